/*
 * Builds a list of stack locations and asks the mobile interface to move a barrel group to them.
 * Locations enter the list in three ways: the Add button, Enter in the coordinate control, or a
 * fixed-location barcode scanned after the form has loaded and registered as the passive scan
 * listener. Each row's Tag holds its StackCoordDTO. Save copies those tags in list order into a
 * MoveBarrelGroupDTO carrying the group's id. On a non-null reply, Save passes the returned group
 * to UpdatedHandler, if one is set, and closes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PistolGrip.ixlalio;
using System;

using Symbol.Barcode;

namespace PistolGrip
{
    public class MoveGroupForm : System.Windows.Forms.Form, BarcodeListener
    {
        private MobileInterface mi;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private StackCoords sc;
        private System.Windows.Forms.ListView lvLocations;
        private System.Windows.Forms.Button bAdd;
        private System.Windows.Forms.Button bRemove;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private BarrelGroupDTO group;
        /// <summary>
        /// Optional callback that receives the updated group after a successful move; when null,
        /// nothing is notified.
        /// </summary>
        private GroupUpdatedHandler updatedHandler;

        public GroupUpdatedHandler UpdatedHandler
        {
            get { return updatedHandler; }
            set { updatedHandler = value; }
        }

        public MoveGroupForm(MobileInterface mi, BarrelGroupDTO group)
        {
            this.mi = mi;
            this.group = group;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            sc.initialise(mi, new StackCoordDTO());
            // Hooks key presses in the coordinate control so that Enter adds the location, just
            // like the Add button.
            sc.KeyPressSC = new StackCoordsEvent(sc_KeyPress);
        }

        protected void sc_KeyPress(Object o, KeyPressEventArgs e)
        {
            // Only carriage return triggers an add; other keys pass through untouched here.
            if (e.KeyChar == '\r')
            {
                addClicked();
            }
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void addClicked()
        {
            // A new DTO is assigned before update, so each row's Tag is a separate StackCoordDTO.
            // The control is then cleared, ready for the next entry.
            StackCoordDTO c = new StackCoordDTO();
            sc.Coords = c;
            sc.update();
            ListViewItem lvi = new ListViewItem(new string[] { c.storageAreaName, c.aisle, c.stack, c.stopStack });
            lvi.Tag = c;
            lvLocations.Items.Add(lvi);
            sc.clear();
        }

        private void bAdd_Click(object sender, System.EventArgs e)
        {
            addClicked();
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // Saving with an empty list is refused with a message, and no request is built.
            if (lvLocations.Items.Count == 0)
            {
                MessageBox.Show("Please add atleast one stack location before saving");
                return;
            }

            // build up move request
            StackCoordDTO[] locs = new StackCoordDTO[lvLocations.Items.Count];
            int i = 0;
            foreach (ListViewItem lvi in lvLocations.Items)
            {
                locs[i++] = (StackCoordDTO)lvi.Tag;
            }
            MoveBarrelGroupDTO mbg = new MoveBarrelGroupDTO();
            mbg.barrelGroupId = group.id;
            mbg.locations = locs;

            // move
            BarrelGroupDTO bg = mi.moveBarrelGroup(mbg);
            // A null reply returns and leaves the form open with the list intact, so Save can be
            // tried again.
            if (bg == null)
            {
                // move failed.
                return;
            }
            else
            {
                if (updatedHandler != null)
                {
                   updatedHandler(bg);
                }
                this.Close();
            }
        }

        private void lvLocations_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Enables Remove on any selection change, deselection included. The button stays
            // enabled, but bRemove_Click only acts when exactly one row is selected.
            bRemove.Enabled = true;
        }

        private void bRemove_Click(object sender, System.EventArgs e)
        {
            if (lvLocations.SelectedIndices.Count == 1)
            {
                lvLocations.Items.RemoveAt(lvLocations.SelectedIndices[0]);
            }
        }

        #region Barcode reading handling

        private void MoveGroupForm_Load(object sender, System.EventArgs e)
        {
            // Registers as the scan receiver on Load rather than in the constructor, then starts
            // the reader.
            Scanning.Passive = this;
            Scanning.StartRead();
        }

        protected void handleAddLocation(string location)
        {
            FixedLocationBean fl = FixedLocationUtil.getFixedLocationFromBarcodeString(location);
            // A barcode that yields no fixed location is ignored without a message.
            if (fl == null) return;
            StackCoordDTO c = new StackCoordDTO();
            c.storageArea = fl.StorageAreaId;
            c.storageAreaName = fl.StorageAreaName;
            c.aisle = fl.Bay;
            c.position = fl.Position;
            // A scan counts as a duplicate when its storage area matches a listed row and its
            // aisle is empty or equal, ignoring case. For example, with area 5 aisle "a" listed:
            // area 5 aisle "A" is rejected, area 5 aisle "B" is added, and area 5 with no aisle is
            // rejected.
            foreach (ListViewItem lvi in lvLocations.Items)
            {
                StackCoordDTO cc = (StackCoordDTO)lvi.Tag;
                if (cc.storageArea == c.storageArea)
                {
                    if (c.aisle == null || c.aisle.Length == 0 || c.aisle.Equals(cc.aisle, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("The scanned location is already in the list.");
                        return;
                    }
                }
                // otherwise, add new one below
            }
            // Scanned rows show only area and aisle; the stack columns stay blank, and the
            // position is kept in the DTO but not displayed.
            ListViewItem nlvi = new ListViewItem(new string[] { c.storageAreaName, c.aisle, "", "" });
            nlvi.Tag = c;
            lvLocations.Items.Add(nlvi);
        }
        public void onBarcodeRead(ReaderData readerData)
        {
            // Unsuccessful reads and non-fixed-location scans are dropped silently.
            if (readerData.Result == Symbol.Results.SUCCESS)
            {
                ScanningContext sc = new ScanningContext(readerData.Text);
                if (sc.ScanType == ScanType.FIXED_LOCATION)
                {
                    handleAddLocation(sc.CodeValue);
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }




        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.lvLocations = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.bAdd = new System.Windows.Forms.Button();
            this.bRemove = new System.Windows.Forms.Button();
            this.sc = new PistolGrip.StackCoords();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Save";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancel";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // lvLocations
            // 
            this.lvLocations.Columns.Add(this.columnHeader1);
            this.lvLocations.Columns.Add(this.columnHeader2);
            this.lvLocations.Columns.Add(this.columnHeader3);
            this.lvLocations.Columns.Add(this.columnHeader4);
            this.lvLocations.FullRowSelect = true;
            this.lvLocations.Location = new System.Drawing.Point(0, 161);
            this.lvLocations.Name = "lvLocations";
            this.lvLocations.Size = new System.Drawing.Size(240, 107);
            this.lvLocations.TabIndex = 2;
            this.lvLocations.View = System.Windows.Forms.View.Details;
            this.lvLocations.SelectedIndexChanged += new System.EventHandler(this.lvLocations_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Location";
            this.columnHeader1.Width = 104;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 52;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 40;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 38;
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(83, 135);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(72, 20);
            this.bAdd.TabIndex = 3;
            this.bAdd.Text = "Add";
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // bRemove
            // 
            this.bRemove.Enabled = false;
            this.bRemove.Location = new System.Drawing.Point(161, 135);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(72, 20);
            this.bRemove.TabIndex = 4;
            this.bRemove.Text = "Remove";
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // sc
            // 
            this.sc.Location = new System.Drawing.Point(7, 10);
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(226, 119);
            this.sc.TabIndex = 1;
            // 
            // MoveGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.bRemove);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.lvLocations);
            this.Controls.Add(this.sc);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "MoveGroupForm";
            this.Text = "Move Group";
            this.Load += new System.EventHandler(this.MoveGroupForm_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
