/*
 * Lets the user fill in a barrel group's asset ids and locations before a single load-up call. The
 * Barrels tab lists group.assetAssoc, and each scanned or typed asset id is written into the
 * selected row, which then moves down. The Location tab collects StackCoordDTO rows, either typed
 * through the StackCoords control or scanned as fixed-location barcodes. The form registers as the
 * passive barcode listener when it loads, and Save builds arrays from the row Tags in list order.
 */
using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;
using Symbol.Barcode;

namespace PistolGrip
{
    /// <summary>
    /// Loads up a barrel group: each barrel in the list gets its asset barcode, scanned or typed,
    /// in list order, and the group gets its locations; Save sends both in one call.
    /// </summary>
    public class VBGLoadupForm : System.Windows.Forms.Form, BarcodeListener
    {
        private MobileInterface mi;
        private BarrelGroupDTO group;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ListView lvAssoc;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.TextBox tbAssetId;
        private System.Windows.Forms.Button button1;
        private StackCoords sc;
        private System.Windows.Forms.Button bAdd;
        private System.Windows.Forms.Button bRemove;
        private System.Windows.Forms.ListView lvLocations;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;

        public VBGLoadupForm(MobileInterface mi, BarrelGroupDTO group)
        {
            this.mi = mi;
            this.group = group;
            InitializeComponent();
            // sc exists only after InitializeComponent. It starts from an empty coordinate, so no
            // area id matches and the drop-down keeps the selection it got on binding.
            sc.initialise(mi, new StackCoordDTO());
            // Routing the control's keys here lets Enter in any of its text boxes add the
            // location.
            sc.KeyPressSC = new StackCoordsEvent(sc_KeyPress);
            copyDTOToUI(group.assetAssoc);
        }

        protected void copyDTOToUI(AssetAssocDTO[] assoc)
        {
            lvAssoc.Items.Clear();
            if (assoc == null) return;
            foreach (AssetAssocDTO a in assoc)
            {
                ListViewItem lvi = new ListViewItem(new string[] { a.code, a.assetId });
                // The Tag is the same AssetAssocDTO object as in group.assetAssoc, so later edits
                // to a row also change the group's entry.
                lvi.Tag = a;
                lvAssoc.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Sends the load-up and returns the lines the server answers with, or null when the call
        /// failed.
        /// </summary>
        protected string[] loadup()
        {
            AssetAssocDTO[] assoc = new AssetAssocDTO[lvAssoc.Items.Count];
            int i = 0;
            foreach (ListViewItem lvi in lvAssoc.Items)
            {
                assoc[i++] = (AssetAssocDTO)lvi.Tag;
            }
            StackCoordDTO[] locs = new StackCoordDTO[lvLocations.Items.Count];
            i = 0;
            foreach (ListViewItem lvi in lvLocations.Items)
            {
                locs[i++] = (StackCoordDTO)lvi.Tag;
            }
            return mi.loadupVBG(group.id, locs, assoc);
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            // On failure the form stays open with its lists, so Save can be retried.
            string[] lines = loadup();
            if (lines == null) return;
            MessageBox.Show(String.Join("\n", lines), "Load-up");
            this.Close();
        }

        private void menuItem2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #region Location handling
        protected void sc_KeyPress(Object o, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                addClicked();
            }
        }

        private void addClicked()
        {
            StackCoordDTO c = new StackCoordDTO();
            // A fresh DTO per row is needed: if update wrote into the previous Coords, it would
            // overwrite the object already stored in the last row's Tag.
            sc.Coords = c;
            sc.update();
            // Nothing is validated here, so a row with empty aisle, stack and stop stack is added
            // as well.
            ListViewItem lvi = new ListViewItem(new string[] { c.storageAreaName, c.aisle, c.stack, c.stopStack });
            lvi.Tag = c;
            lvLocations.Items.Add(lvi);
            sc.clear();
        }

        private void bAdd_Click(object sender, System.EventArgs e)
        {
            addClicked();
        }

        private void lvLocations_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bRemove.Enabled = true;
        }

        private void bRemove_Click(object sender, System.EventArgs e)
        {
            // Removal needs exactly one selected row; with none or several, nothing happens.
            if (lvLocations.SelectedIndices.Count == 1)
            {
                lvLocations.Items.RemoveAt(lvLocations.SelectedIndices[0]);
            }
        }

        protected void handleAddLocation(string location)
        {
            // When the parser returns null, the scan is dropped without a message.
            FixedLocationBean fl = FixedLocationUtil.getFixedLocationFromBarcodeString(location);
            if (fl == null) return;
            StackCoordDTO c = new StackCoordDTO();
            c.storageArea = fl.StorageAreaId;
            c.storageAreaName = fl.StorageAreaName;
            // The location's bay goes into aisle and its position into position. Stack and stop
            // stack stay unset, which is why the row shows two blank columns.
            c.aisle = fl.Bay;
            c.position = fl.Position;
            foreach (ListViewItem lvi in lvLocations.Items)
            {
                StackCoordDTO cc = (StackCoordDTO)lvi.Tag;
                if (cc.storageArea == c.storageArea)
                {
                    // A scan counts as a duplicate when a row has the same area and either the
                    // scan has no bay or the bays match ignoring case. For example, a row in area
                    // 5 with aisle "b3" blocks a scan of area 5 bay "B3", and a scan of area 5
                    // with an empty bay is blocked by any area-5 row.
                    if (c.aisle == null || c.aisle.Length == 0 || c.aisle.Equals(cc.aisle, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("The scanned location is already in the list.");
                        return;
                    }
                }
            }
            ListViewItem nlvi = new ListViewItem(new string[] { c.storageAreaName, c.aisle, "", "" });
            nlvi.Tag = c;
            lvLocations.Items.Add(nlvi);
        }
        #endregion

        #region Barcode reading handling
        private void VBGLoadupForm_Load(object sender, System.EventArgs e)
        {
            // Registering as the passive listener before starting the reader makes the reads that
            // follow arrive in onBarcodeRead.
            Scanning.Passive = this;
            Scanning.StartRead();
        }

        public void onBarcodeRead(ReaderData readerData)
        {
            if (readerData.Result != Symbol.Results.SUCCESS) return;
            ScanningContext ssc = new ScanningContext(readerData.Text);
            // Only asset and fixed-location codes apply here. Worksheet and group codes, which
            // ScanningContext also recognises, get the invalid-barcode message, and failed reads
            // are dropped above.
            if (ssc.ScanType == ScanType.ASSET)
            {
                tabControl1.SelectedIndex = 0;
                handleSelectionUpdate(ssc.CodeValue);
            }
            else if (ssc.ScanType == ScanType.FIXED_LOCATION)
            {
                tabControl1.SelectedIndex = 1;
                handleAddLocation(ssc.CodeValue);
            }
            else
            {
                MessageBox.Show("Invalid barcode - try again.");
            }
        }

        private void lvAssoc_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (lvAssoc.SelectedIndices.Count == 1)
            {
                // Selecting a row copies its current asset id into the text box, so Update can
                // correct it.
                tbAssetId.Text = ((AssetAssocDTO)lvAssoc.Items[lvAssoc.SelectedIndices[0]].Tag).assetId;
            }
        }

        /// <summary>
        /// Sets the selected barrel's asset id (the first barrel when none is selected) and moves
        /// to the next one; after the last barrel it moves on to the Location tab.
        /// </summary>
        private void handleSelectionUpdate(string assetId)
        {
            if (lvAssoc.Items.Count == 0) return;
            if (lvAssoc.SelectedIndices.Count == 0)
            {
                lvAssoc.Items[0].Selected = true;
            }
            int i = lvAssoc.SelectedIndices[0];
            ListViewItem lvi = lvAssoc.Items[i];
            ((AssetAssocDTO)lvi.Tag).assetId = assetId;
            lvi.SubItems[1].Text = assetId;
            // Example with three barrels and none selected: the first scan fills row 0 and selects
            // row 1, the second fills row 1 and selects row 2, and the third fills row 2 and opens
            // the Location tab. Row 2 stays selected, so any further asset scan overwrites it.
            if (i < lvAssoc.Items.Count - 1)
            {
                lvi.Selected = false;
                lvAssoc.Items[i + 1].Selected = true;
            }
            else
            {
                tabControl1.SelectedIndex = 1;
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            handleSelectionUpdate(tbAssetId.Text);
        }
        #endregion

        #region Windows Form Designer generated code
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
            this.lvAssoc = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tbAssetId = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.sc = new PistolGrip.StackCoords();
            this.bAdd = new System.Windows.Forms.Button();
            this.bRemove = new System.Windows.Forms.Button();
            this.lvLocations = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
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
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 268);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.tbAssetId);
            this.tabPage1.Controls.Add(this.lvAssoc);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(240, 245);
            this.tabPage1.Text = "Barrels";
            // 
            // lvAssoc
            // 
            this.lvAssoc.Columns.Add(this.columnHeader1);
            this.lvAssoc.Columns.Add(this.columnHeader2);
            this.lvAssoc.FullRowSelect = true;
            this.lvAssoc.HideSelection = false;
            this.lvAssoc.Location = new System.Drawing.Point(0, 0);
            this.lvAssoc.Name = "lvAssoc";
            this.lvAssoc.Size = new System.Drawing.Size(240, 214);
            this.lvAssoc.TabIndex = 1;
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
            // tbAssetId
            // 
            this.tbAssetId.Location = new System.Drawing.Point(5, 220);
            this.tbAssetId.Name = "tbAssetId";
            this.tbAssetId.Size = new System.Drawing.Size(150, 21);
            this.tbAssetId.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(161, 220);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 20);
            this.button1.TabIndex = 3;
            this.button1.Text = "Update";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.bRemove);
            this.tabPage2.Controls.Add(this.bAdd);
            this.tabPage2.Controls.Add(this.lvLocations);
            this.tabPage2.Controls.Add(this.sc);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(240, 245);
            this.tabPage2.Text = "Location";
            // 
            // sc
            // 
            this.sc.Location = new System.Drawing.Point(7, 7);
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(226, 119);
            this.sc.TabIndex = 1;
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(83, 135);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(72, 20);
            this.bAdd.TabIndex = 2;
            this.bAdd.Text = "Add";
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // bRemove
            // 
            this.bRemove.Enabled = false;
            this.bRemove.Location = new System.Drawing.Point(161, 135);
            this.bRemove.Name = "bRemove";
            this.bRemove.Size = new System.Drawing.Size(72, 20);
            this.bRemove.TabIndex = 3;
            this.bRemove.Text = "Remove";
            this.bRemove.Click += new System.EventHandler(this.bRemove_Click);
            // 
            // lvLocations
            // 
            this.lvLocations.Columns.Add(this.columnHeader3);
            this.lvLocations.Columns.Add(this.columnHeader4);
            this.lvLocations.Columns.Add(this.columnHeader5);
            this.lvLocations.Columns.Add(this.columnHeader6);
            this.lvLocations.FullRowSelect = true;
            this.lvLocations.Location = new System.Drawing.Point(0, 161);
            this.lvLocations.Name = "lvLocations";
            this.lvLocations.Size = new System.Drawing.Size(240, 84);
            this.lvLocations.TabIndex = 4;
            this.lvLocations.View = System.Windows.Forms.View.Details;
            this.lvLocations.SelectedIndexChanged += new System.EventHandler(this.lvLocations_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Location";
            this.columnHeader3.Width = 104;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 52;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            this.columnHeader5.Width = 40;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "";
            this.columnHeader6.Width = 38;
            // 
            // VBGLoadupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "VBGLoadupForm";
            this.Text = "Group load-up";
            this.Load += new System.EventHandler(this.VBGLoadupForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
