/*
 * Collects details for one or more new barrels and sends them through the mobile interface. It
 * then lets the user give each returned association a scanned asset id and a starting stack
 * location, and sends those associations back. Save runs in two phases, chosen by barrelSaved. The
 * first press validates and submits the barrel. Only a non-null reply fills the list, moves to the
 * second tab, makes this form the passive scan listener and starts reading. The next press
 * collects the list items' tags and the location, sends them and closes. The constructor stops
 * scanning, and reading restarts only after the first save succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PistolGrip.ixlalio;
using Symbol.Barcode;

using Reader = Symbol.Barcode.Reader;
using ReaderData = Symbol.Barcode.ReaderData;
using ScanDataCollection = Symbol.Barcode.ScanDataCollection;

namespace PistolGrip
{
    public class AddBarrelForm : System.Windows.Forms.Form, BarcodeListener
    {
        private MobileInterface mi;
        /// <summary>
        /// The same instance is passed to bp.initialise and later to mi.addBarrel, so whatever bp
        /// stores in it is what gets sent.
        /// </summary>
        private BarrelDTO barrel = new BarrelDTO();
        /// <summary>
        /// Chooses which phase Save runs. It becomes true only after addBarrel returns a non-null
        /// array and is never reset, so from then on Save only associates.
        /// </summary>
        private bool barrelSaved = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private PistolGrip.BarrelProperties bp;
        private System.Windows.Forms.Label label1;
        private PistolGrip.NumericTextBox tbNumber;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox tbAssetId;
        private System.Windows.Forms.ListView lvAssoc;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label3;
        private PistolGrip.StackCoords sc;
        private System.Windows.Forms.Label label2;

        public AddBarrelForm(MobileInterface mi)
        {
            this.mi = mi;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            bp.initialise(mi, barrel);
            // The location control starts from a blank StackCoordDTO; copyDTOToUI gives it a fresh
            // blank one again after a successful save.
            sc.initialise(mi, new StackCoordDTO());
            Scanning.StopRead();
            
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            if (barrelSaved)
            {
                associateBarrel();
            }
            else
            {
                saveBarrel();
            }
        }

        protected void saveBarrel()
        {
            // If validation throws, the message is shown and nothing is sent; barrelSaved stays
            // false, so the next Save repeats this whole step.
            try
            {
                bp.update();
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred validating the barrel data: " + ex.Message);
                return;
            }
            // The count typed in tbNumber goes with the barrel. A null reply leaves the form on
            // the details tab with barrelSaved false, so the user can correct the data and press
            // Save again.
            AssetAssocDTO[] assocs = mi.addBarrel(barrel, tbNumber.IntValue);
            if (assocs != null)
            {
                copyDTOToUI(assocs);
                // Locks the details panel once they have been sent, so the saved values can no
                // longer be edited.
                bp.Enabled = false;
                tabControl1.SelectedIndex = 1; // switch to associate screen
                // Makes this form the receiver of reads and then starts the reader; from here on,
                // onBarcodeRead fills in asset ids.
                Scanning.Passive = this;
                Scanning.StartRead();
                barrelSaved = true;
            }
        }

        protected void associateBarrel()
        {
            // The array is sized to the list and filled in list order from each item's Tag. These
            // tags are the objects addBarrel returned, already changed in place by
            // handleSelectionUpdate, so the entered ids travel with them.
            AssetAssocDTO[] assoc = new AssetAssocDTO[lvAssoc.Items.Count];
            int i = 0;
            foreach (ListViewItem lvi in lvAssoc.Items)
            {
                assoc[i++] = (AssetAssocDTO)lvi.Tag;
            }

            BarrelAssocDTO toSend = new BarrelAssocDTO();
            toSend.assoc = assoc;
            // Coords is read only after sc.update, so the location sent reflects the tab as it is
            // when Save is pressed.
            sc.update();
            toSend.location = sc.Coords;
            mi.associateBarrels(toSend);

            // The form closes straight after associateBarrels, without checking any result.
            Close();
        }


        protected void copyDTOToUI(AssetAssocDTO[] assoc)
        {
            // Clearing first means a repeat call shows only the new array. Each row shows code and
            // asset id and keeps its DTO in Tag for later edits.
            lvAssoc.Items.Clear();

            foreach (AssetAssocDTO a in assoc)
            {
                ListViewItem lvi = new ListViewItem(new string[] { a.code, a.assetId });
                lvi.Tag = a;
                lvAssoc.Items.Add(lvi);
            }
            sc.initialise(mi, new StackCoordDTO());
        }

        private void tbNumber_TextChanged(object sender, System.EventArgs e)
        {
            // More than one barrel disables the code field and shows the placeholder text. For
            // example, 3 gives the placeholder, while 1 gives an enabled, empty field.
            if (tbNumber.IntValue > 1)
            {
                bp.setCodeEnabled(false, "[AUTO-CODE]");
            }
            else
            {
                bp.setCodeEnabled(true, "");
            }
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #region Barcode reading handling
        public void onBarcodeRead(ReaderData readerData)
        {
            string d = readerData.Text;
            // A read with no text is ignored.
            if (d == null) return;
            ScanningContext sc = new ScanningContext(d);
            // Only asset scans are accepted; any other type shows a message and leaves the list
            // and selection unchanged.
            if (sc.ScanType == ScanType.ASSET)
            {
                string aid = sc.CodeValue;
                // make sure we have a selected item
                if (lvAssoc.Items.Count > 0 && lvAssoc.SelectedIndices.Count == 0)
                {
                    lvAssoc.Items[0].Selected = true;
                }
                handleSelectionUpdate(aid);

                // if barcode read, then move to next item in list.
                int i = lvAssoc.SelectedIndices[0];
                // After the update, the selection moves one row down. With 3 rows and row 1
                // selected, row 2 becomes selected; on row 2, the last, only the end message
                // appears and the selection stays put.
                if (i < lvAssoc.Items.Count - 1)
                {
                    lvAssoc.Items[++i].Selected = true;
                }
                else
                {
                    MessageBox.Show("End of list reached");
                }
            }
            else
            {
                MessageBox.Show("Invalid barcode - try again.");
            }
        }

        private void lvAssoc_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This also fires when a selection is cleared; the count check skips that case. A
            // single selection copies its id into tbAssetId for manual editing.
            if (lvAssoc.SelectedIndices.Count == 1)
            {
                ListViewItem lvi = lvAssoc.Items[lvAssoc.SelectedIndices[0]];
                AssetAssocDTO a = (AssetAssocDTO)lvi.Tag;
                tbAssetId.Text = a.assetId;
            }
        }

        private void handleSelectionUpdate(string assetId)
        {
            // Writes the id into the tagged DTO, which is what associateBarrel sends, and into
            // column 1 by replacing the subitem. Without exactly one selection it does nothing.
            if (lvAssoc.SelectedIndices.Count == 1)
            {
                ListViewItem lvi = lvAssoc.Items[lvAssoc.SelectedIndices[0]];
                AssetAssocDTO a = (AssetAssocDTO)lvi.Tag;
                a.assetId = assetId;
                
                ListViewItem.ListViewSubItem si = new ListViewItem.ListViewSubItem();
                si.Text = assetId;
                lvi.SubItems[1] = si;
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // The manual route to the same update, using the typed text instead of a scan.
            handleSelectionUpdate(tbAssetId.Text);
        }
        #endregion

        #region Suspended keyboard handling
        private void AddBarrelForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.bp = new PistolGrip.BarrelProperties();
            this.label1 = new System.Windows.Forms.Label();
            this.tbNumber = new PistolGrip.NumericTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.tbAssetId = new System.Windows.Forms.TextBox();
            this.lvAssoc = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.sc = new PistolGrip.StackCoords();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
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
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 268);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.bp);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.tbNumber);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(240, 245);
            this.tabPage1.Text = "Details";
            // 
            // bp
            // 
            this.bp.AutoScroll = true;
            this.bp.Location = new System.Drawing.Point(0, 26);
            this.bp.Name = "bp";
            this.bp.Size = new System.Drawing.Size(239, 219);
            this.bp.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 20);
            this.label1.Text = "No. of barrels to add";
            // 
            // tbNumber
            // 
            this.tbNumber.Location = new System.Drawing.Point(143, 3);
            this.tbNumber.Name = "tbNumber";
            this.tbNumber.Size = new System.Drawing.Size(82, 20);
            this.tbNumber.TabIndex = 4;
            this.tbNumber.Text = "1";
            this.tbNumber.TextChanged += new System.EventHandler(this.tbNumber_TextChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.tbAssetId);
            this.tabPage2.Controls.Add(this.lvAssoc);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 242);
            this.tabPage2.Text = "Assign barcode";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(230, 20);
            this.label2.Text = "Affix code and barcode before scanning";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(161, 217);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 20);
            this.button1.TabIndex = 6;
            this.button1.Text = "Update";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbAssetId
            // 
            this.tbAssetId.Location = new System.Drawing.Point(5, 217);
            this.tbAssetId.Name = "tbAssetId";
            this.tbAssetId.Size = new System.Drawing.Size(150, 21);
            this.tbAssetId.TabIndex = 5;
            // 
            // lvAssoc
            // 
            this.lvAssoc.Columns.Add(this.columnHeader1);
            this.lvAssoc.Columns.Add(this.columnHeader2);
            this.lvAssoc.FullRowSelect = true;
            this.lvAssoc.Location = new System.Drawing.Point(0, 24);
            this.lvAssoc.MultiSelect = false;
            this.lvAssoc.Name = "lvAssoc";
            this.lvAssoc.Size = new System.Drawing.Size(240, 187);
            this.lvAssoc.TabIndex = 4;
            this.lvAssoc.View = System.Windows.Forms.View.Details;
            this.lvAssoc.SelectedIndexChanged += new System.EventHandler(this.lvAssoc_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Code";
            this.columnHeader1.Width = 91;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Asset Id (Barcode)";
            this.columnHeader2.Width = 146;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label3);
            this.tabPage3.Controls.Add(this.sc);
            this.tabPage3.Location = new System.Drawing.Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 242);
            this.tabPage3.Text = "Location";
            // 
            // label3
            // 
            this.label3.Font = new Font("Tahoma", 9, FontStyle.Italic);
            this.label3.Location = new System.Drawing.Point(7, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(224, 38);
            this.label3.Text = "Indicate the initial location for these barrels";
            // 
            // sc
            // 
            this.sc.Location = new System.Drawing.Point(5, 56);
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(226, 168);
            this.sc.TabIndex = 1;
            // 
            // AddBarrelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "AddBarrelForm";
            this.Text = "Add barrel";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
