/*
 * Lets an operator scan barrels and storage locations against one job on a handheld scanner, then
 * save the job or suspend it. The constructor fills the lists either from paused data in the cache
 * or from the job DTO. Once Load has run, scans arrive in onBarcodeRead. Barrel scans add or
 * remove rows depending on removeMode. Location scans either fill a one-shot buffer (forceLocation
 * jobs) or add a row to the Location tab. Each list row carries its DTO in Tag, and submit gathers
 * those DTOs into a JobInfoDTO, sets the cached job status and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Symbol.Generic;
using Symbol.Barcode;

using PistolGrip.ixlalio;
using PistolGrip.dtoAdapters;

namespace PistolGrip {
    /// <summary>
    /// Implements BarcodeListener so Scanning can hand reads to onBarcodeRead once Load registers
    /// the form.
    /// </summary>
    public class AssocJobForm : Form, BarcodeListener {
        private IContainer components;
        private MainMenu mainMenu1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ListView lvAssets;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private ListView lvWarnings;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private TabPage tabPage3;
        private Button bStackRemove;
        private Button bAdd;
        private ListView lvLocations;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        /// <summary>
        /// Stack-coordinate entry control on the Location tab; pressing Enter in it adds a location
        /// row through addClicked.
        /// </summary>
        private StackCoords sc;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private TabPage tabPage4;
        private JobDetails jd;
        private TabPage tabPage5;
        private TextBox tbNotes;
        /// <summary>
        /// Shared MobileInterface singleton, used for barrel verification, lookup, logging and job
        /// submission.
        /// </summary>
        private MobileInterface mi;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        /// <summary>
        /// The job being worked on; its forceLocation, allowInactiveAssets, id, type and reference
        /// steer scanning and submission.
        /// </summary>
        private PistolGrip.ixlalio.JobDTO job;
        private Label lbLocationStatus;
        private Label lbBBLCount;
        private Button button1;
        private TextBox textBox1;
        private MenuItem menuItem5;
        private MenuItem menuItem6;
        private MenuItem menuItem8;
        private MenuItem menuItem10;
        private MenuItem menuItem11;
        private MenuItem menuItem13;
        private Button btnMode;
        private Label lbMode;
        private ContextMenu bblListCtxMenu;
        private MenuItem miRemoveBarrel;
        private MenuItem menuItem18;
        private MenuItem menuItem19;
        private MenuItem miClearAll;
        private MenuItem menuItem17;
        private MenuItem menuItem15;
        private MenuItem menuItem21;
        private MenuItem miRemoveSelectedBarrel;
        private MenuItem menuItem23;
        private MenuItem menuItem24;
        /// <summary>
        /// Last fixed location scanned for a forceLocation job. It is cleared after the next barrel
        /// scan attempt, so each barrel needs its own location scan first.
        /// </summary>
        private FixedLocationBean fixedLocationBuffer;
        /// <summary>
        /// When true, barrel scans remove matching rows instead of adding them; btnMode toggles it.
        /// </summary>
        private bool removeMode = false;

        #region Constructors, dispose
        protected override void Dispose( bool disposing ) {
            if( disposing && (components!=null) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region UI Init
        /// <summary>
        /// Tab order set here is Job 0, Barrels 1, Location 2, Warnings 3, Notes 4; onBarcodeRead
        /// and submit switch tabs by these indexes.
        /// </summary>
        private void InitializeComponent() {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.lbBBLCount = new System.Windows.Forms.Label();
            this.lvAssets = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lbLocationStatus = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.bStackRemove = new System.Windows.Forms.Button();
            this.bAdd = new System.Windows.Forms.Button();
            this.lvLocations = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lvWarnings = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem13 = new System.Windows.Forms.MenuItem();
            this.lbMode = new System.Windows.Forms.Label();
            this.btnMode = new System.Windows.Forms.Button();
            this.bblListCtxMenu = new System.Windows.Forms.ContextMenu();
            this.miRemoveBarrel = new System.Windows.Forms.MenuItem();
            this.miClearAll = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem19 = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuItem17 = new System.Windows.Forms.MenuItem();
            this.miRemoveSelectedBarrel = new System.Windows.Forms.MenuItem();
            this.menuItem21 = new System.Windows.Forms.MenuItem();
            this.menuItem23 = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.jd = new PistolGrip.JobDetails();
            this.sc = new PistolGrip.StackCoords();
            this.tabControl1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.menuItem23);
            this.menuItem1.MenuItems.Add(this.menuItem5);
            this.menuItem1.MenuItems.Add(this.menuItem8);
            this.menuItem1.MenuItems.Add(this.menuItem6);
            this.menuItem1.MenuItems.Add(this.menuItem10);
            this.menuItem1.Text = "Save...";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "Suspend";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "Ready to Sync";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItem24);
            this.menuItem2.MenuItems.Add(this.menuItem3);
            this.menuItem2.MenuItems.Add(this.menuItem21);
            this.menuItem2.MenuItems.Add(this.miRemoveSelectedBarrel);
            this.menuItem2.MenuItems.Add(this.menuItem17);
            this.menuItem2.MenuItems.Add(this.menuItem15);
            this.menuItem2.MenuItems.Add(this.menuItem11);
            this.menuItem2.MenuItems.Add(this.menuItem4);
            this.menuItem2.MenuItems.Add(this.menuItem13);
            this.menuItem2.Text = "Options...";
            this.menuItem2.Popup += new System.EventHandler(this.menuItem2_Popup);
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Reset Scanner";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Cancel";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 268);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.jd);
            this.tabPage4.Location = new System.Drawing.Point(0, 0);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(240, 245);
            this.tabPage4.Text = "Job";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btnMode);
            this.tabPage1.Controls.Add(this.lbMode);
            this.tabPage1.Controls.Add(this.textBox1);
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.lbBBLCount);
            this.tabPage1.Controls.Add(this.lvAssets);
            this.tabPage1.Controls.Add(this.lbLocationStatus);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(240, 245);
            this.tabPage1.Text = "Barrels";
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 8.5F, System.Drawing.FontStyle.Regular);
            this.textBox1.Location = new System.Drawing.Point(182, 220);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(55, 20);
            this.textBox1.TabIndex = 14;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(134, 220);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(48, 20);
            this.button1.TabIndex = 11;
            this.button1.Text = "Partial";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // lbBBLCount
            // 
            this.lbBBLCount.Location = new System.Drawing.Point(3, 220);
            this.lbBBLCount.Name = "lbBBLCount";
            this.lbBBLCount.Size = new System.Drawing.Size(68, 20);
            this.lbBBLCount.Text = "# 0";
            // 
            // lvAssets
            // 
            this.lvAssets.Columns.Add(this.columnHeader1);
            this.lvAssets.Columns.Add(this.columnHeader2);
            this.lvAssets.ContextMenu = this.bblListCtxMenu;
            this.lvAssets.FullRowSelect = true;
            this.lvAssets.Location = new System.Drawing.Point(0, 0);
            this.lvAssets.MultiSelect = false;
            this.lvAssets.Name = "lvAssets";
            this.lvAssets.Size = new System.Drawing.Size(240, 173);
            this.lvAssets.TabIndex = 4;
            this.lvAssets.View = System.Windows.Forms.View.Details;
            this.lvAssets.SelectedIndexChanged += new System.EventHandler(this.lvAssets_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Code";
            this.columnHeader1.Width = 117;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Asset Id (Barcode)";
            this.columnHeader2.Width = 125;
            // 
            // lbLocationStatus
            // 
            this.lbLocationStatus.Location = new System.Drawing.Point(8, 176);
            this.lbLocationStatus.Name = "lbLocationStatus";
            this.lbLocationStatus.Size = new System.Drawing.Size(225, 15);
            this.lbLocationStatus.Text = "** Scan a location code first **";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.bStackRemove);
            this.tabPage3.Controls.Add(this.bAdd);
            this.tabPage3.Controls.Add(this.lvLocations);
            this.tabPage3.Controls.Add(this.sc);
            this.tabPage3.Location = new System.Drawing.Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 242);
            this.tabPage3.Text = "Location";
            // 
            // bStackRemove
            // 
            this.bStackRemove.Enabled = false;
            this.bStackRemove.Location = new System.Drawing.Point(161, 135);
            this.bStackRemove.Name = "bStackRemove";
            this.bStackRemove.Size = new System.Drawing.Size(72, 20);
            this.bStackRemove.TabIndex = 8;
            this.bStackRemove.Text = "Remove";
            this.bStackRemove.Click += new System.EventHandler(this.bStackRemove_Click);
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(83, 135);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(72, 20);
            this.bAdd.TabIndex = 7;
            this.bAdd.Text = "Add";
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // lvLocations
            // 
            this.lvLocations.Columns.Add(this.columnHeader9);
            this.lvLocations.Columns.Add(this.columnHeader10);
            this.lvLocations.Columns.Add(this.columnHeader11);
            this.lvLocations.Columns.Add(this.columnHeader12);
            this.lvLocations.FullRowSelect = true;
            this.lvLocations.Location = new System.Drawing.Point(0, 161);
            this.lvLocations.Name = "lvLocations";
            this.lvLocations.Size = new System.Drawing.Size(240, 84);
            this.lvLocations.TabIndex = 6;
            this.lvLocations.View = System.Windows.Forms.View.Details;
            this.lvLocations.SelectedIndexChanged += new System.EventHandler(this.lvLocations_SelectedIndexChanged);
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Location";
            this.columnHeader9.Width = 104;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "";
            this.columnHeader10.Width = 52;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "";
            this.columnHeader11.Width = 40;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "";
            this.columnHeader12.Width = 38;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lvWarnings);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(232, 242);
            this.tabPage2.Text = "Warnings";
            // 
            // lvWarnings
            // 
            this.lvWarnings.Columns.Add(this.columnHeader3);
            this.lvWarnings.Columns.Add(this.columnHeader4);
            this.lvWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvWarnings.Location = new System.Drawing.Point(0, 0);
            this.lvWarnings.Name = "lvWarnings";
            this.lvWarnings.Size = new System.Drawing.Size(232, 242);
            this.lvWarnings.TabIndex = 0;
            this.lvWarnings.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Code";
            this.columnHeader3.Width = 83;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Warning";
            this.columnHeader4.Width = 319;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.tbNotes);
            this.tabPage5.Location = new System.Drawing.Point(0, 0);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(232, 242);
            this.tabPage5.Text = "Notes";
            // 
            // tbNotes
            // 
            this.tbNotes.Location = new System.Drawing.Point(0, -1);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNotes.Size = new System.Drawing.Size(240, 247);
            this.tbNotes.TabIndex = 1;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Location";
            this.columnHeader5.Width = 104;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "";
            this.columnHeader6.Width = 52;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "";
            this.columnHeader7.Width = 40;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "";
            this.columnHeader8.Width = 38;
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "-";
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "-";
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // menuItem13
            // 
            this.menuItem13.Text = "-";
            // 
            // lbMode
            // 
            this.lbMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbMode.ForeColor = System.Drawing.Color.LimeGreen;
            this.lbMode.Location = new System.Drawing.Point(6, 199);
            this.lbMode.Name = "lbMode";
            this.lbMode.Size = new System.Drawing.Size(118, 18);
            this.lbMode.Text = "Adding barrels";
            // 
            // btnMode
            // 
            this.btnMode.Location = new System.Drawing.Point(134, 197);
            this.btnMode.Name = "btnMode";
            this.btnMode.Size = new System.Drawing.Size(103, 20);
            this.btnMode.TabIndex = 18;
            this.btnMode.Text = "Remove barrels";
            this.btnMode.Click += new System.EventHandler(this.btnMode_Click);
            // 
            // bblListCtxMenu
            // 
            this.bblListCtxMenu.MenuItems.Add(this.miRemoveBarrel);
            this.bblListCtxMenu.MenuItems.Add(this.menuItem18);
            this.bblListCtxMenu.MenuItems.Add(this.menuItem19);
            this.bblListCtxMenu.MenuItems.Add(this.miClearAll);
            this.bblListCtxMenu.Popup += new System.EventHandler(this.bblListCtxMenu_Popup);
            // 
            // miRemoveBarrel
            // 
            this.miRemoveBarrel.Text = "Remove Barrel";
            this.miRemoveBarrel.Click += new System.EventHandler(this.miRemoveBarrel_Click);
            // 
            // miClearAll
            // 
            this.miClearAll.Text = "Clear all";
            this.miClearAll.Click += new System.EventHandler(this.miClearAll_Click);
            // 
            // menuItem18
            // 
            this.menuItem18.Text = "-";
            // 
            // menuItem19
            // 
            this.menuItem19.Text = "-";
            // 
            // menuItem15
            // 
            this.menuItem15.Text = "Clear all barrels";
            this.menuItem15.Click += new System.EventHandler(this.menuItem15_Click);
            // 
            // menuItem17
            // 
            this.menuItem17.Text = "-";
            // 
            // miRemoveSelectedBarrel
            // 
            this.miRemoveSelectedBarrel.Text = "Remove selected barrel";
            this.miRemoveSelectedBarrel.Click += new System.EventHandler(this.miRemoveSelectedBarrel_Click);
            // 
            // menuItem21
            // 
            this.menuItem21.Text = "-";
            // 
            // menuItem23
            // 
            this.menuItem23.Text = "-";
            // 
            // menuItem24
            // 
            this.menuItem24.Text = "-";
            // 
            // jd
            // 
            this.jd.Location = new System.Drawing.Point(3, 3);
            this.jd.Name = "jd";
            this.jd.Size = new System.Drawing.Size(234, 239);
            this.jd.TabIndex = 0;
            // 
            // sc
            // 
            this.sc.Location = new System.Drawing.Point(7, 7);
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(226, 119);
            this.sc.TabIndex = 5;
            // 
            // AssocJobForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "AssocJobForm";
            this.Text = "Add barrels to job";
            this.Load += new System.EventHandler(this.AssocJobForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// mi and job are set before anything else because sc.initialise and copyDTOToUI use them.
        /// InitializeComponent must run before sc and jd are touched, since it creates them.
        /// </summary>
        public AssocJobForm(PistolGrip.ixlalio.JobDTO job) {
            mi = MobileInterface.GetInstance();
            this.job = job;
            InitializeComponent();
            
            sc.initialise( mi, new StackCoordDTO() );
            sc.KeyPressSC = new StackCoordsEvent( sc_KeyPress );
            
            jd.initialise( job );
            copyDTOToUI( job );
            renderScanMode();
        }

        /// <summary>
        /// Paused data found in the cache for the job field takes precedence over dto.coords and
        /// dto.associations. For a job already in state "PND" the operator may discard that paused
        /// data and start from the DTO instead.
        /// </summary>
        protected void copyDTOToUI( PistolGrip.ixlalio.JobDTO dto ) {
            lvAssets.Items.Clear();
            lvLocations.Items.Clear();
            
            JobInfoDTO pausedInfo = CacheManager.getInstance().findPausedInfo( job );
            if( "PND".Equals( dto.state ) ) {
                // The default button is No, which resumes from the paused data.
                DialogResult dr = MessageBox.Show( "This job is already pending. Would you like to start again?\nClick no to resume the job", "Warning", MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2 );
                if( dr == DialogResult.Yes ) {
                    pausedInfo = null;
                }
            }
            
            if( pausedInfo != null ) {
                // Passes null associations so only the saved locations are listed here; barrels
                // come from assetLocations below.
                copyDTOInfoToUI( pausedInfo.locations, null );
                foreach( ScannedAssetLocationDTO slassoc in pausedInfo.assetLocations ) {
                    if( slassoc != null ) {
                        String present = slassoc.assetId;
                        // The barrel name comes from locateBarrel, but a partial entry replaces it
                        // with the asset id plus a suffix. For example, partialAmount -1 gives "B1
                        // [P]" and 2.5 gives "B1 [P 2.5]".
                        String name = mi.locateBarrel( present ).name;
                        if( slassoc.partialAmount != null ) {
                            if( slassoc.partialAmount == -1 ) {
                                name = present + " [P]";
                            } else {
                                name = present + " [P " + slassoc.partialAmount + "]";
                            }
                        }
                        ListViewItem lvi = new ListViewItem( new String[] { name, present } );
                        lvi.ForeColor = Color.DarkGreen;
                        lvi.Tag = slassoc;
                        lvAssets.Items.Add( lvi );
                    }
                }
                updateBBLCount();
            } else {
                copyDTOInfoToUI( dto.coords, dto.associations );
            }
        }
        
        /// <summary>
        /// Skips null arrays and null entries. Location rows keep their StackCoordDTO as Tag, and
        /// barrel rows get a fresh ScannedAssetLocationDTO with no fixed location, so submit can
        /// read every row's Tag the same way.
        /// </summary>
        private void copyDTOInfoToUI( StackCoordDTO[] coords, AssetAssocDTO[] assocs ) {
            if( coords != null ) {
                foreach( StackCoordDTO sc in coords ) {
                    if( sc != null ) {
                        ListViewItem lvi = new ListViewItem( new String[] { sc.storageAreaName, sc.aisle, sc.stack, sc.stopStack } );
                        lvi.Tag = sc;
                        lvLocations.Items.Add( lvi );
                    }
                }
            }
            
            if( assocs != null ) {
                foreach( AssetAssocDTO aad in assocs ) {
                    if( aad != null ) {
                        ListViewItem lvi = new ListViewItem( new String[] { aad.code, aad.assetId } );
                        lvi.ForeColor = Color.DarkGreen;
                        lvi.Tag = createScannedAssetLocation( aad.assetId, false );
                        lvAssets.Items.Add( lvi );
                    }
                }
            }
            // A resumed job counts again once its saved barrels are listed.
            updateBBLCount();
        }
        
        /// <summary>
        /// Only carriage return adds a location; other keys pass through to the control.
        /// </summary>
        protected void sc_KeyPress( Object o, KeyPressEventArgs e ) {
            if( e.KeyChar == '\r') {
                addClicked();
            }
        }
        
        /// <summary>
        /// Finds the first barrel row whose Tag has this asset id and removes it along with its
        /// warning rows. An id not in the list changes nothing apart from refreshing the count.
        /// </summary>
        protected void handleRemoveAsset( String data ) {
            String uid = data;
            ListViewItem lvi = null;
            foreach( ListViewItem iLvi in lvAssets.Items ) {
                ScannedAssetLocationDTO slDTO = (ScannedAssetLocationDTO) iLvi.Tag;
                if( uid.Equals( slDTO.assetId ) ) {
                    lvi = iLvi;
                    break;
                }
            }
            if( lvi != null ) {
                lvAssets.Items.Remove( lvi );
                removeWarnings( uid );
            }
            updateBBLCount();
        }

        protected void handleAddAsset( String data ) {
            String uid = data;
            // The server verification runs before the duplicate check below, so a barrel already
            // listed is still verified and then silently ignored.
            VerifyAssetResponse response = job.allowInactiveAssets?
                    mi.verifyBarrelForReactivateJob( job.id, uid, job.type, job.reference ):
                    mi.verifyBarrelForJob( job.id, uid, job.type, job.reference );
                
            // A null response adds nothing and leaves the count label as it was.
            if( response == null ) {
                return;
            }

            foreach( ListViewItem iLvi in lvAssets.Items ) {
                ScannedAssetLocationDTO slDTO = (ScannedAssetLocationDTO) iLvi.Tag;
                if( uid.Equals( slDTO.assetId ) ) {
                    return;
                }
            }

            ListViewItem ls = new ListViewItem( new String[] { response.name, data } );
            ls.Tag = createScannedAssetLocation( uid, job.forceLocation );
            // Colours the row green when there are no warnings, where a single empty string also
            // counts as none. A row with any warning starting "Inactive Barrel" turns dark blue;
            // any other warnings turn it orange.
            if( response.warnings == null || response.warnings.Length == 0 || ( response.warnings.Length == 1 && response.warnings[ 0 ] == "" ) ) {
                ls.ForeColor = Color.DarkGreen;
            } else {
                List<String> warnings = new List<String>( response.warnings );
                String inactiveWarning = warnings.Find( delegate( String s ) { return s.StartsWith( "Inactive Barrel" ); } );
                bool warningShown = false;
                if( inactiveWarning != null ) {
                    ls.ForeColor = Color.DarkBlue;
                    warningShown = true;
                } 
                mi.log( "warnings length = " + warnings.Count );
                if( ! warningShown ) {
                    ls.ForeColor = Color.DarkOrange;
                    warningShown = true;
                }
                foreach( String warning in warnings ) {
                    ListViewItem warningLvi = new ListViewItem( new String[] { response.name, warning } );
                    // The asset id in Tag lets removeWarnings drop these rows when the barrel is
                    // removed.
                    warningLvi.Tag = uid;
                    if( warning.StartsWith( "Inactive Barrel" ) )
                        warningLvi.ForeColor = Color.DarkBlue;
                    lvWarnings.Items.Add(warningLvi);
                }
            }
            
            lvAssets.Items.Add( ls );

            // Selects the new row so the Partial button and the remove menu items act on the
            // barrel just scanned.
            lvAssets.Items[lvAssets.Items.Count-1].Selected = true;

            updateBBLCount();
        }

        /// <summary>
        /// An unparseable location barcode is ignored. A location counts as a duplicate when its
        /// storage area matches an existing row and its bay is empty or equal to that row's aisle
        /// ignoring case. For example, with area 5 aisle "a" listed, scanning 5/"A" or 5 with no
        /// bay is rejected, while 5/"B" is added.
        /// </summary>
        protected void handleAddLocation( String location ) {
            FixedLocationBean loc = FixedLocationUtil.getFixedLocationFromBarcodeString(location);
            
            if( loc == null ) {
                return;
            }

            StackCoordDTO c = new StackCoordDTO();
            c.storageArea = loc.StorageAreaId;
            c.storageAreaName = loc.StorageAreaName;
            c.aisle = loc.Bay;
            c.position = loc.Position;
            
            foreach( ListViewItem iLvi in lvLocations.Items ) {
                StackCoordDTO sc = (StackCoordDTO) iLvi.Tag;
                if( sc.storageArea == c.storageArea ) {
                    if( c.aisle == null || c.aisle.Length == 0 || c.aisle.Equals( sc.aisle, StringComparison.OrdinalIgnoreCase ) ) {
						MessageBox.Show( "The scanned location is already in the list." );
                        return;
                    }
                }
            }

            
            // Stack columns stay blank for scanned locations; position is kept only in the Tag.
            ListViewItem ls = new ListViewItem( new String[] { c.storageAreaName, c.aisle, "", "" } );
            ls.Tag = c;
            lvLocations.Items.Add( ls );

        }
        
        /// <summary>
        /// Copies the buffered fixed location only when asked to and when the buffer holds a
        /// positive storage area id; otherwise the DTO carries just the asset id. A null Position
        /// leaves the DTO's position untouched.
        /// </summary>
        private ScannedAssetLocationDTO createScannedAssetLocation( String code, bool useFixedLocation ) {
            ScannedAssetLocationDTO rv = new ScannedAssetLocationDTO();
            rv.assetId = code;

            if( useFixedLocation && fixedLocationBuffer != null && fixedLocationBuffer.StorageAreaId > 0 ) {
                rv.storageAreaId = fixedLocationBuffer.StorageAreaId;
                rv.bay = fixedLocationBuffer.Bay;
                if( fixedLocationBuffer.Position != null ) {
                    rv.position = fixedLocationBuffer.Position;
                }
            }
            return rv;
        }
        

        #region Button callbacks
        /// <summary>
        /// Clears every barrel and every warning, since warnings only describe listed barrels.
        /// </summary>
        private void bClear_Click( object sender, EventArgs e ) {
            lvAssets.Items.Clear();
            lvWarnings.Items.Clear();
            updateBBLCount();
        }

        private void bRemove_Click( object sender, EventArgs e ) {
            if( lvAssets.SelectedIndices.Count == 1 ) {
                // Warnings are removed before the row because the asset id is read from the row's
                // Tag.
                removeWarnings( ( (ScannedAssetLocationDTO) lvAssets.Items[ lvAssets.SelectedIndices[ 0 ] ].Tag ).assetId );
                lvAssets.Items.RemoveAt( lvAssets.SelectedIndices[ 0 ] );
            }
            updateBBLCount();
        }

        /// <summary>
        /// Drops the Warnings tab rows of a removed barrel, so submit no longer asks about them.
        /// </summary>
        private void removeWarnings( String assetId ) {
            // Walks backwards so RemoveAt does not shift rows that are still to be checked.
            for( int i = lvWarnings.Items.Count - 1; i >= 0; i-- ) {
                if( assetId.Equals( lvWarnings.Items[ i ].Tag ) ) {
                    lvWarnings.Items.RemoveAt( i );
                }
            }
        }
        #endregion

        #region Event handling
        /// <summary>
        /// Without forced locations the barrel list grows over the location-status label, which
        /// only matters for forceLocation jobs. Scanning starts only here, after the form has
        /// loaded.
        /// </summary>
        private void AssocJobForm_Load( object sender, EventArgs e ) {
            if( ! job.forceLocation ) {
                lvAssets.Height = 196;
            }
            Scanning.Passive = this;
            Scanning.StartRead();
        }

		public void onBarcodeRead(Symbol.Barcode.ReaderData readerData)
		{
            ScanningContext scanCtx = new ScanningContext(readerData.Text);
            if (scanCtx.ScanType == ScanType.ASSET)
            {
                if (removeMode)
                {
                    handleRemoveAsset(scanCtx.CodeValue);
                }
                else
                {
                    // Shows the Barrels tab before adding.
                    tabControl1.SelectedIndex = 1;
                    if (job.forceLocation)
                    {
                        // A forceLocation job rejects barrel scans until a location with a
                        // positive storage area id is buffered.
                        if ((fixedLocationBuffer == null) || (fixedLocationBuffer.StorageAreaId <= 0))
                        {
                            MessageBox.Show("You must scan a location before scanning a barrel");
                            return;
                        }
                    }
                    handleAddAsset(scanCtx.CodeValue);
                    if (job.forceLocation)
                    {
                        // The buffer is cleared even when handleAddAsset returned early (null
                        // response or duplicate), so the location must be scanned again.
                        fixedLocationBuffer = null;
                        updateLocationBufferStatus();
                    }
                }
            }
            else if (scanCtx.ScanType == ScanType.FIXED_LOCATION)
            {
                if (job.forceLocation)
                {
                    // A barcode that fails to parse leaves the buffer null, and the status label
                    // then asks for a location again.
                    fixedLocationBuffer = FixedLocationUtil.getFixedLocationFromBarcodeString(scanCtx.CodeValue);
                    updateLocationBufferStatus();
                }
                else
                {
                    // Switches to the Location tab.
                    tabControl1.SelectedIndex = 2;
                    handleAddLocation(scanCtx.CodeValue);
                }
            }
		}
        #endregion
        
        private void updateBBLCount() {
            // Shows the barrel row count, for example "# 3".
            lbBBLCount.Text = String.Format("# {0}", lvAssets.Items.Count );
        }

        private void updateLocationBufferStatus() {
            if( fixedLocationBuffer != null ) {
                lbLocationStatus.Text = String.Format("Loc: {0}", fixedLocationBuffer.ToBreakDownString());
            } else {
                lbLocationStatus.Text = "** Scan a location code first **";
            }
        }

        private void menuItem2_Click( object sender, EventArgs e ) {
        }

        /// <summary>
        /// Checks run in this order: at least one barrel, then a location unless the policy uses
        /// fixed locations, then confirmation of any warnings. Answering No returns the operator to
        /// the relevant tab without saving.
        /// </summary>
        protected void submit( bool pauseJob ) {

            // This really is a pathological condition so don't allow it
            if( lvAssets.Items.Count == 0 ) {
				MessageBox.Show( "Please scan at least one barrel for the job" );
				return;
			}
            // This is a warning though
            if( ! PolicyInfo.getInstance().FixedLocation && lvLocations.Items.Count == 0 ) {
                DialogResult dr = MessageBox.Show( "A location has not been specified for these barrels. Continue anyway?", "Warning", MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2 );
                if( dr == DialogResult.No ) {
                    tabControl1.SelectedIndex = 2;
                    return;
                }
                // The text is appended before the warnings question, so answering No there keeps
                // it in the notes box, and a later submit appends it again.
                tbNotes.Text += "(Mobile scanner): No updated location provided for barrels by operator";
            }

            if( lvWarnings.Items.Count > 0 ) {
                DialogResult dr = MessageBox.Show( "There are warnings for the barrel(s) scanned. Continue anyway?", "Warning", MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2 );
                if( dr == DialogResult.No ) {
                    tabControl1.SelectedIndex = 3;
                    return;
                }
            }

            // Barrels and locations are sent in list order, taken straight from each row's Tag.
            JobInfoDTO jobInfo = new JobInfoDTO();
            jobInfo.jobId = job.id;
            jobInfo.note = tbNotes.Text;
            jobInfo.reference = job.reference;
            List<ScannedAssetLocationDTO> sals = new List<ScannedAssetLocationDTO>();
            foreach( ListViewItem iLvi in lvAssets.Items ) {
                sals.Add( (ScannedAssetLocationDTO) iLvi.Tag );
            }
            jobInfo.assetLocations = sals.ToArray();
            List<StackCoordDTO> locations = new List<StackCoordDTO>();
            foreach( ListViewItem iLvi in lvLocations.Items ) {
                locations.Add( ( StackCoordDTO ) iLvi.Tag );
            }
            jobInfo.locations = locations.ToArray();
            jobInfo.type = job.type;
            
            // Suspending marks the cached job "RES"; saving marks it "PND", which triggers the
            // start-again question the next time the job is opened. The cache-deletion check runs
            // only when sync is off.
            if( pauseJob ) {
                CacheManager.getInstance().updateJobStatus( JobDTOAdapter.getJobUID( job ), "RES" );
                mi.submitJobInfo( jobInfo, job, false, true );
                if( ! VINx2Settings.getInstance().UseSync ) {
                    mi.checkForCacheDataToDelete( job, false, true );
                }
            } else {
                CacheManager.getInstance().updateJobStatus( JobDTOAdapter.getJobUID( job ), "PND" );
                mi.submitJobInfo( jobInfo, job );
                if( ! VINx2Settings.getInstance().UseSync ) {
                    mi.checkForCacheDataToDelete( job, false, false );
                }
            }
            Close();
        }

        private void menuItem1_Click( object sender, EventArgs e ) {
            submit( false );
        }

        /// <summary>
        /// Hands a fresh StackCoordDTO to sc and lists whatever it holds after sc.update(), then
        /// clears the control for the next entry. Unlike handleAddLocation, this does no duplicate
        /// check.
        /// </summary>
        private void addClicked() {
            StackCoordDTO c = new StackCoordDTO();
            sc.Coords = c;
            sc.update();
            
            ListViewItem ls = new ListViewItem( new String[] { c.storageAreaName, c.aisle, c.stack, c.stopStack } );
            ls.Tag = c;
            lvLocations.Items.Add( ls );

            sc.clear();
        }

        #region Location controls
        private void bAdd_Click( object sender, EventArgs e ) {
            addClicked();
        }

        private void lvLocations_SelectedIndexChanged( object sender, EventArgs e ) {
            // Enabled on any selection change; the remove handler re-checks that exactly one row
            // is selected.
            bStackRemove.Enabled = true;
        }

        private void bStackRemove_Click( object sender, EventArgs e ) {
            if( lvLocations.SelectedIndices.Count == 1 ) {
                lvLocations.Items.RemoveAt( lvLocations.SelectedIndices[ 0 ] );
            }
        }
        #endregion

        private void menuItem4_Click( object sender, EventArgs e ) {
            // The default is No; Yes closes the form without saving anything.
            DialogResult dr = MessageBox.Show( "Are you sure you want to Cancel?", "Confirm cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2 );
            if( dr == DialogResult.Yes ) {
                Close();
            }
        }

        /// <summary>
        /// Restarts the reader with a new active listener built on mi. The passive listener set in
        /// Load is not touched here.
        /// </summary>
        private void menuItem3_Click( object sender, EventArgs e ) {
            Scanning.StopRead();
			Scanning.Active = new ActiveBarcodeListener(mi);
            Scanning.StartRead();
        }

        private void tabPage1_Click( object sender, EventArgs e ) {
        }

        /// <summary>
        /// Marks the single selected barrel as partial. A numeric amount is stored as
        /// partialAmount; an empty box stores -1, meaning partial with no amount. A non-numeric
        /// entry shows a message and leaves the row and its DTO unchanged.
        /// </summary>
        private void button1_Click_1( object sender, EventArgs e ) {
            if( lvAssets.SelectedIndices.Count == 1 ) {
                ScannedAssetLocationDTO slassoc = ( ScannedAssetLocationDTO ) lvAssets.Items[ lvAssets.SelectedIndices[ 0 ] ].Tag;
                String present = lvAssets.Items[ lvAssets.SelectedIndices[ 0 ] ].SubItems[0].Text;
                // Takes the label text up to its " [P" suffix, e.g. "B123 [P 2]" gives "B123", so
                // repeated partial entries don't stack suffixes.
                int suffix = present.IndexOf( " [P" );
                if( suffix >= 0 ) {
                    present = present.Substring( 0, suffix );
                }
                if( textBox1.Text != null && textBox1.Text.Length > 0 ) {
                    try {
                        slassoc.partialAmount = double.Parse( textBox1.Text );
                        present = present + " [P " + textBox1.Text + "]";
                    } catch( Exception ) {
                        MessageBox.Show( textBox1.Tag + " must be numeric." );
                        return;
                    }
                } else {
                    slassoc.partialAmount = -1;
                    present = present + " [P]";
                        
                }
                lvAssets.Items[ lvAssets.SelectedIndices[ 0 ] ].SubItems[0].Text = present;

            }
        }

        private void lvAssets_SelectedIndexChanged( object sender, EventArgs e ) {
        }

        private void textBox1_TextChanged( object sender, EventArgs e ) {
        }

        /// <summary>
        /// Returns false and sets result to -1 when double.Parse throws.
        /// </summary>
        private bool TryParseDouble( String source, out double result ) {
            try {
                result = double.Parse( source );
            } catch( Exception ) {
                result = -1;
                return false;
            }

            return true;
        }

        /// <summary>
        /// "Ready to Sync" performs the same save as the Save menu.
        /// </summary>
        private void menuItem6_Click( object sender, EventArgs e ) {
            menuItem1_Click( sender, e );
        }

        /// <summary>
        /// Suspend saves the scans as paused so the job can be resumed.
        /// </summary>
        private void menuItem5_Click( object sender, EventArgs e ) {
            submit( true );
        }

        private void btnMode_Click( object sender, EventArgs e ) {
            removeMode = !removeMode;
            renderScanMode();
        
        }
        /// <summary>
        /// Updates the label, button text and list colours to match removeMode, so the operator can
        /// see which way the next barrel scan will act.
        /// </summary>
        private void renderScanMode() {
            if( removeMode ) {
                lbMode.Text = "Removing barrels";
                btnMode.Text = "Add barrels";
                lbMode.ForeColor = Color.Red;
                lvAssets.BackColor = Color.MistyRose;
            } else {
                lbMode.Text = "Adding barrels";
                btnMode.Text = "Remove barrels";
                lbMode.ForeColor = Color.LimeGreen;
                lvAssets.BackColor = Color.White;
            }
            
        }

        private void miClearAll_Click( object sender, EventArgs e ) {
            bClear_Click( sender, e );
        }

        private void miRemoveBarrel_Click( object sender, EventArgs e ) {
            bRemove_Click( sender, e );
        }

        /// <summary>
        /// Enables the remove items only when exactly one barrel is selected, matching the check in
        /// bRemove_Click.
        /// </summary>
        private void bblListCtxMenu_Popup( object sender, EventArgs e ) {
            if( lvAssets.SelectedIndices.Count == 1 ) {
                miRemoveBarrel.Enabled = true;
                miRemoveSelectedBarrel.Enabled = true;
            } else {
                miRemoveBarrel.Enabled = false;
                miRemoveSelectedBarrel.Enabled = false;
            }
        }

        private void menuItem15_Click( object sender, EventArgs e ) {
            bClear_Click( sender, e );
        }

        private void menuItem2_Popup( object sender, EventArgs e ) {
            // The Options menu applies the same enable rule to its remove item.
            bblListCtxMenu_Popup( sender, e );
        }

        private void miRemoveSelectedBarrel_Click( object sender, EventArgs e ) {
            bRemove_Click( sender, e );
        }
    }
}
