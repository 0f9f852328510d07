using PistolGrip.ixlalio;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PistolGrip
{
    public partial class VerifyJobForm : Form, BarcodeListener
    {
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        
        #region Windows Form Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.lvAssoc = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.bStackRemove = new System.Windows.Forms.Button();
            this.bAdd = new System.Windows.Forms.Button();
            this.lvLocations = new System.Windows.Forms.ListView();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.btnModeToggle = new System.Windows.Forms.Button();
            this.lbMode = new System.Windows.Forms.Label();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem12 = new System.Windows.Forms.MenuItem();
            this.menuItem14 = new System.Windows.Forms.MenuItem();
            this.menuItem16 = new System.Windows.Forms.MenuItem();
            this.menuItem18 = new System.Windows.Forms.MenuItem();
            this.menuItem20 = new System.Windows.Forms.MenuItem();
            this.jd = new PistolGrip.JobDetails();
            this.sc = new PistolGrip.StackCoords();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.menuItem18);
            this.menuItem1.MenuItems.Add(this.menuItem6);
            this.menuItem1.MenuItems.Add(this.menuItem8);
            this.menuItem1.MenuItems.Add(this.menuItem7);
            this.menuItem1.MenuItems.Add(this.menuItem11);
            this.menuItem1.Text = "Save...";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "Suspend";
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "Ready to Sync";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.MenuItems.Add(this.menuItem20);
            this.menuItem2.MenuItems.Add(this.menuItem5);
            this.menuItem2.MenuItems.Add(this.menuItem12);
            this.menuItem2.MenuItems.Add(this.menuItem3);
            this.menuItem2.MenuItems.Add(this.menuItem14);
            this.menuItem2.MenuItems.Add(this.menuItem4);
            this.menuItem2.MenuItems.Add(this.menuItem16);
            this.menuItem2.Text = "Options...";
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "Reset Scanner";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Reset barrels";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Cancel";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 268);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.jd);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(240, 245);
            this.tabPage2.Text = "Job";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lbMode);
            this.tabPage1.Controls.Add(this.btnModeToggle);
            this.tabPage1.Controls.Add(this.statusBar);
            this.tabPage1.Controls.Add(this.lvAssoc);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(240, 245);
            this.tabPage1.Text = "Barrels";
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 223);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(240, 22);
            this.statusBar.Text = "--";
            // 
            // lvAssoc
            // 
            this.lvAssoc.Columns.Add(this.columnHeader1);
            this.lvAssoc.Columns.Add(this.columnHeader2);
            this.lvAssoc.FullRowSelect = true;
            this.lvAssoc.Location = new System.Drawing.Point(0, 0);
            this.lvAssoc.Name = "lvAssoc";
            this.lvAssoc.Size = new System.Drawing.Size(240, 200);
            this.lvAssoc.TabIndex = 15;
            this.lvAssoc.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Code";
            this.columnHeader1.Width = 113;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Asset Id (Barcode)";
            this.columnHeader2.Width = 149;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.bStackRemove);
            this.tabPage3.Controls.Add(this.bAdd);
            this.tabPage3.Controls.Add(this.lvLocations);
            this.tabPage3.Controls.Add(this.sc);
            this.tabPage3.Location = new System.Drawing.Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(240, 245);
            this.tabPage3.Text = "Locations";
            // 
            // bStackRemove
            // 
            this.bStackRemove.Enabled = false;
            this.bStackRemove.Location = new System.Drawing.Point(161, 134);
            this.bStackRemove.Name = "bStackRemove";
            this.bStackRemove.Size = new System.Drawing.Size(72, 20);
            this.bStackRemove.TabIndex = 12;
            this.bStackRemove.Text = "Remove";
            this.bStackRemove.Click += new System.EventHandler(this.bStackRemove_Click);
            // 
            // bAdd
            // 
            this.bAdd.Location = new System.Drawing.Point(83, 134);
            this.bAdd.Name = "bAdd";
            this.bAdd.Size = new System.Drawing.Size(72, 20);
            this.bAdd.TabIndex = 11;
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
            this.lvLocations.Location = new System.Drawing.Point(0, 160);
            this.lvLocations.Name = "lvLocations";
            this.lvLocations.Size = new System.Drawing.Size(240, 85);
            this.lvLocations.TabIndex = 10;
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
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.tbNotes);
            this.tabPage4.Location = new System.Drawing.Point(0, 0);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(240, 245);
            this.tabPage4.Text = "Notes";
            // 
            // tbNotes
            // 
            this.tbNotes.Location = new System.Drawing.Point(0, -2);
            this.tbNotes.Multiline = true;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNotes.Size = new System.Drawing.Size(240, 247);
            this.tbNotes.TabIndex = 0;
            // 
            // btnModeToggle
            // 
            this.btnModeToggle.Location = new System.Drawing.Point(126, 202);
            this.btnModeToggle.Name = "btnModeToggle";
            this.btnModeToggle.Size = new System.Drawing.Size(111, 20);
            this.btnModeToggle.TabIndex = 16;
            this.btnModeToggle.Text = "Remove barrels";
            this.btnModeToggle.Click += new System.EventHandler(this.btnModeToggle_Click);
            // 
            // lbMode
            // 
            this.lbMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbMode.ForeColor = System.Drawing.Color.LimeGreen;
            this.lbMode.Location = new System.Drawing.Point(4, 204);
            this.lbMode.Name = "lbMode";
            this.lbMode.Size = new System.Drawing.Size(116, 16);
            this.lbMode.Text = "Adding barrels";
            this.lbMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "-";
            // 
            // menuItem11
            // 
            this.menuItem11.Text = "-";
            // 
            // menuItem12
            // 
            this.menuItem12.Text = "-";
            // 
            // menuItem14
            // 
            this.menuItem14.Text = "-";
            // 
            // menuItem16
            // 
            this.menuItem16.Text = "-";
            // 
            // menuItem18
            // 
            this.menuItem18.Text = "-";
            // 
            // menuItem20
            // 
            this.menuItem20.Text = "-";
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
            this.sc.Location = new System.Drawing.Point(7, 6);
            this.sc.Name = "sc";
            this.sc.Size = new System.Drawing.Size(226, 119);
            this.sc.TabIndex = 9;
            // 
            // VerifyJobForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "VerifyJobForm";
            this.Text = "Verify barrels";
            this.Load += new System.EventHandler(this.VerifyJobForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        
        private MainMenu mainMenu1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private StatusBar statusBar;
        private ListView lvAssoc;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private JobDetails jd;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private TabPage tabPage4;
        private TextBox tbNotes;
        private Button bStackRemove;
        private Button bAdd;
        private ListView lvLocations;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ColumnHeader columnHeader11;
        private ColumnHeader columnHeader12;
        private StackCoords sc;
        private MenuItem menuItem5;
        private MenuItem menuItem6;
        private MenuItem menuItem7;
        private Button btnModeToggle;
        private Label lbMode;
        private MenuItem menuItem8;
    private MenuItem menuItem11;
        private MenuItem menuItem12;
        private MenuItem menuItem14;
        private MenuItem menuItem16;
        private MenuItem menuItem18;
        private MenuItem menuItem20;
    }
}
