/*
 * A user control for one stack location: a drop-down of storage areas and text boxes for aisle,
 * stack and stop stack. initialise fills the drop-down from AttributeManager and shows a
 * StackCoordDTO, update copies the control back into Coords, and clear empties the text boxes
 * between entries. Every key typed in the three text boxes is passed on through KeyPressSC, so the
 * hosting form decides what Enter does.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
    /// <summary>
    /// Entry for one stack location: storage area, aisle, stack and stop stack. Call initialise
    /// before use and update to write the entry into Coords.
    /// </summary>
    public class StackCoords : System.Windows.Forms.UserControl
    {
        #region UI Controls
        private System.ComponentModel.IContainer components;
        private Label lbArea;
        private ComboBox cbStorageArea;
        private Label lbAisle;
        private TextBox tbAisle;
        private Label lbStack;
        private TextBox tbStack;
        private Label lbStopStack;
        private TextBox tbStopStack;
        #endregion

        /// <summary>
        /// Called with every key pressed in the text fields, so a form can act on Enter.
        /// </summary>
        public StackCoordsEvent KeyPressSC;

        /// <summary>
        /// The coordinate that update writes into.
        /// </summary>
        public StackCoordDTO Coords { get; set; }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The three text boxes share tb_KeyPress, and the tab order runs area, aisle, stack, stop
        /// stack (TabIndex 10 to 40).
        /// </summary>
        private void InitializeComponent()
        {
            this.lbArea = new System.Windows.Forms.Label();
            this.cbStorageArea = new System.Windows.Forms.ComboBox();
            this.lbAisle = new System.Windows.Forms.Label();
            this.tbAisle = new System.Windows.Forms.TextBox();
            this.lbStack = new System.Windows.Forms.Label();
            this.tbStack = new System.Windows.Forms.TextBox();
            this.lbStopStack = new System.Windows.Forms.Label();
            this.tbStopStack = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbArea
            // 
            this.lbArea.Location = new System.Drawing.Point(7, 6);
            this.lbArea.Name = "lbArea";
            this.lbArea.Size = new System.Drawing.Size(80, 20);
            this.lbArea.Text = "Area";
            // 
            // cbStorageArea
            // 
            this.cbStorageArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStorageArea.Location = new System.Drawing.Point(95, 3);
            this.cbStorageArea.Name = "cbStorageArea";
            this.cbStorageArea.Size = new System.Drawing.Size(125, 22);
            this.cbStorageArea.TabIndex = 10;
            // 
            // lbAisle
            // 
            this.lbAisle.Location = new System.Drawing.Point(7, 35);
            this.lbAisle.Name = "lbAisle";
            this.lbAisle.Size = new System.Drawing.Size(80, 20);
            this.lbAisle.Text = "Aisle";
            // 
            // tbAisle
            // 
            this.tbAisle.Location = new System.Drawing.Point(95, 32);
            this.tbAisle.Name = "tbAisle";
            this.tbAisle.Size = new System.Drawing.Size(125, 21);
            this.tbAisle.TabIndex = 20;
            this.tbAisle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            // 
            // lbStack
            // 
            this.lbStack.Location = new System.Drawing.Point(7, 63);
            this.lbStack.Name = "lbStack";
            this.lbStack.Size = new System.Drawing.Size(80, 20);
            this.lbStack.Text = "Stack";
            // 
            // tbStack
            // 
            this.tbStack.Location = new System.Drawing.Point(95, 60);
            this.tbStack.Name = "tbStack";
            this.tbStack.Size = new System.Drawing.Size(125, 21);
            this.tbStack.TabIndex = 30;
            this.tbStack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            // 
            // lbStopStack
            // 
            this.lbStopStack.Location = new System.Drawing.Point(7, 91);
            this.lbStopStack.Name = "lbStopStack";
            this.lbStopStack.Size = new System.Drawing.Size(80, 20);
            this.lbStopStack.Text = "Stop stack";
            // 
            // tbStopStack
            // 
            this.tbStopStack.Location = new System.Drawing.Point(95, 88);
            this.tbStopStack.Name = "tbStopStack";
            this.tbStopStack.Size = new System.Drawing.Size(125, 21);
            this.tbStopStack.TabIndex = 40;
            this.tbStopStack.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb_KeyPress);
            // 
            // StackCoords
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tbStopStack);
            this.Controls.Add(this.lbStopStack);
            this.Controls.Add(this.tbStack);
            this.Controls.Add(this.lbStack);
            this.Controls.Add(this.tbAisle);
            this.Controls.Add(this.lbAisle);
            this.Controls.Add(this.cbStorageArea);
            this.Controls.Add(this.lbArea);
            this.Name = "StackCoords";
            this.Size = new System.Drawing.Size(226, 119);
            this.ResumeLayout(false);

        }

        public StackCoords()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the storage areas before copyDTOToUI, which selects the coordinate's area from
        /// the bound items.
        /// </summary>
        public void initialise(MobileInterface mi, StackCoordDTO coords)
        {
            this.Coords = coords;
            // When no areas come back the drop-down stays unbound, so copyDTOToUI finds no item to
            // select and update leaves the area fields untouched.
            BaseDTO[] areas = AttributeManager.GetInstance(mi).GetStorageAreas();
            if (areas != null)
            {
                cbStorageArea.DataSource = areas;
                // Each BaseDTO is shown by its name field, while SelectedItem still returns the
                // whole BaseDTO, which update reads for both id and name.
                cbStorageArea.DisplayMember = "name";
            }
            copyDTOToUI(coords);
        }

        protected void copyDTOToUI(StackCoordDTO dto)
        {
            // Areas match by id; an unknown id keeps the default selection.
            foreach (Object o in cbStorageArea.Items)
            {
                // The loop does not stop at a match, so if two areas share an id the later one
                // ends up selected.
                if (((BaseDTO)o).id == dto.storageArea)
                {
                    cbStorageArea.SelectedItem = o;
                }
            }
            tbAisle.Text = dto.aisle;
            tbStack.Text = dto.stack;
            tbStopStack.Text = dto.stopStack;
        }

        /// <summary>
        /// Writes the entry into Coords, creating it when there is none. With no area selected
        /// the area fields are left as they were.
        /// </summary>
        public void update()
        {
            if (Coords == null)
            {
                Coords = new StackCoordDTO();
            }
            // SelectedItem is one of the bound BaseDTO objects, or null when nothing is bound or
            // chosen.
            BaseDTO area = (BaseDTO)cbStorageArea.SelectedItem;
            if (area != null)
            {
                Coords.storageArea = area.id;
                Coords.storageAreaName = area.name;
            }
            Coords.aisle = tbAisle.Text;
            Coords.stack = tbStack.Text;
            Coords.stopStack = tbStopStack.Text;
        }

        /// <summary>
        /// Empties the text fields for the next entry; the area stays chosen, as the next stack
        /// is usually in the same area.
        /// </summary>
        public void clear()
        {
            tbAisle.Text = "";
            tbStack.Text = "";
            tbStopStack.Text = "";
        }

        #region Event Handling

        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With no subscriber the keys go only to the text box.
            if (KeyPressSC != null)
            {
                KeyPressSC(sender, e);
            }
        }

        #endregion
    }
}
