/*
 * Displays one WineDTO on five tabs. The Detail tab is filled at construction, while the
 * composition, metrics and jobs lists are requested from the shared MobileInterface only when
 * their tab is shown with an empty list. The menu and the jobs image button only switch tabs, the
 * Add button sends a tasting note, and activating a job row hands that job to an
 * ActiveBarcodeListener.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	/// <summary>
	/// Shows one wine on five tabs; the composition, metrics and jobs tabs are filled lazily from
	/// the mobile interface the first time they are opened, and the Note tab adds a tasting note.
	/// </summary>
	public class WineForm : System.Windows.Forms.Form
	{
		MobileInterface mi;
		WineDTO wine;
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label lbCode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lbDesc;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbAmount;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lbLocation;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lbState;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lbOwnership;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lbProgram;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lbAlco;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lbMalo;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lbContainer;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbJobMessage;
		private PistolGrip.ImageButton ibJobs;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ListView lvComposition;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.ListView lvMetrics;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ListView lvJobs;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox tbNote;
		private System.Windows.Forms.Label lbNoteStatus;
		private System.Windows.Forms.Button bAdd;

		public WineForm(WineDTO wine)
		{
			// The form makes all its calls through the shared MobileInterface rather than taking
			// one as a parameter.
			this.mi = MobileInterface.GetInstance();
			this.wine = wine;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This must follow InitializeComponent, which creates the labels it writes to.
			copyDTOToUI(wine);
		}

		protected void copyDTOToUI(WineDTO dto)
		{
			lbCode.Text = dto.name;
			lbDesc.Text = StringUtil.getText(dto.description);
			lbAmount.Text = StringUtil.getText(dto.amount);
			lbLocation.Text = StringUtil.getText(StringUtil.getTrimmedText(dto.location, 20));
			lbState.Text = StringUtil.getText(dto.productState);
			lbOwnership.Text = StringUtil.getText(dto.ownership);
			lbProgram.Text = StringUtil.getText(dto.programName);
			lbAlco.Text = StringUtil.getText(dto.alcoState);
			lbMalo.Text = StringUtil.getText(dto.maloState);
			lbContainer.Text = StringUtil.getName(dto.container);

			Stream s;
			// todaysJobs picks the message, its colour and one of two images embedded in the
			// assembly. For example, 2 gives "There are 2 job(s) scheduled" in orange.
			if (dto.todaysJobs > 0)
			{
				lbJobMessage.Text = "There are " + dto.todaysJobs + " job(s) scheduled";
				lbJobMessage.ForeColor = Color.Orange;
				s = Assembly.GetExecutingAssembly().GetManifestResourceStream("PistolGrip.Jobs.jpg");
			}
			else
			{
				lbJobMessage.Text = "No jobs scheduled for today";
				lbJobMessage.ForeColor = Color.Black;
				s = Assembly.GetExecutingAssembly().GetManifestResourceStream("PistolGrip.NoJobs.jpg");
			}
			// If a name does not match an embedded resource, the stream is null and the Bitmap
			// cannot be built.
			ibJobs.Image = new Bitmap(s);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.lbCode = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbDesc = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lbAmount = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lbLocation = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lbState = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lbOwnership = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lbProgram = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lbAlco = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lbMalo = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lbContainer = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbJobMessage = new System.Windows.Forms.Label();
			this.ibJobs = new PistolGrip.ImageButton();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lvComposition = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.lvMetrics = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.lvJobs = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.label11 = new System.Windows.Forms.Label();
			this.tbNote = new System.Windows.Forms.TextBox();
			this.lbNoteStatus = new System.Windows.Forms.Label();
			this.bAdd = new System.Windows.Forms.Button();
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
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
			this.menuItem1.MenuItems.Add(this.menuItem3);
			this.menuItem1.Text = "Actions...";
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "Tasting note";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Close";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage1);
			this.tabControl.Controls.Add(this.tabPage2);
			this.tabControl.Controls.Add(this.tabPage3);
			this.tabControl.Controls.Add(this.tabPage4);
			this.tabControl.Controls.Add(this.tabPage5);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(240, 268);
			this.tabControl.TabIndex = 1;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.ibJobs);
			this.tabPage1.Controls.Add(this.lbJobMessage);
			this.tabPage1.Controls.Add(this.panel1);
			this.tabPage1.Controls.Add(this.lbContainer);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.lbMalo);
			this.tabPage1.Controls.Add(this.label9);
			this.tabPage1.Controls.Add(this.lbAlco);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.lbProgram);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.lbOwnership);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.lbState);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.lbLocation);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.lbAmount);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.lbDesc);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.lbCode);
			this.tabPage1.Location = new System.Drawing.Point(0, 0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(240, 245);
			this.tabPage1.Text = "Detail";
			// 
			// lbCode
			// 
			this.lbCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lbCode.Location = new System.Drawing.Point(7, 6);
			this.lbCode.Name = "lbCode";
			this.lbCode.Size = new System.Drawing.Size(227, 27);
			this.lbCode.Text = "--";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 18);
			this.label2.Text = "Description";
			// 
			// lbDesc
			// 
			this.lbDesc.Location = new System.Drawing.Point(84, 36);
			this.lbDesc.Name = "lbDesc";
			this.lbDesc.Size = new System.Drawing.Size(149, 18);
			this.lbDesc.Text = "--";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(7, 54);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 18);
			this.label3.Text = "Amount";
			// 
			// lbAmount
			// 
			this.lbAmount.Location = new System.Drawing.Point(84, 54);
			this.lbAmount.Name = "lbAmount";
			this.lbAmount.Size = new System.Drawing.Size(149, 18);
			this.lbAmount.Text = "--";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(7, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 18);
			this.label4.Text = "Location";
			// 
			// lbLocation
			// 
			this.lbLocation.Location = new System.Drawing.Point(84, 72);
			this.lbLocation.Name = "lbLocation";
			this.lbLocation.Size = new System.Drawing.Size(149, 18);
			this.lbLocation.Text = "--";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 90);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(68, 18);
			this.label5.Text = "State";
			// 
			// lbState
			// 
			this.lbState.Location = new System.Drawing.Point(84, 90);
			this.lbState.Name = "lbState";
			this.lbState.Size = new System.Drawing.Size(149, 18);
			this.lbState.Text = "--";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(7, 108);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 18);
			this.label6.Text = "Ownership";
			// 
			// lbOwnership
			// 
			this.lbOwnership.Location = new System.Drawing.Point(84, 108);
			this.lbOwnership.Name = "lbOwnership";
			this.lbOwnership.Size = new System.Drawing.Size(149, 18);
			this.lbOwnership.Text = "--";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(7, 126);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(68, 18);
			this.label7.Text = "Program";
			// 
			// lbProgram
			// 
			this.lbProgram.Location = new System.Drawing.Point(84, 126);
			this.lbProgram.Name = "lbProgram";
			this.lbProgram.Size = new System.Drawing.Size(149, 18);
			this.lbProgram.Text = "--";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(7, 144);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 18);
			this.label8.Text = "Alcoholic";
			// 
			// lbAlco
			// 
			this.lbAlco.Location = new System.Drawing.Point(84, 144);
			this.lbAlco.Name = "lbAlco";
			this.lbAlco.Size = new System.Drawing.Size(149, 18);
			this.lbAlco.Text = "--";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(7, 162);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 18);
			this.label9.Text = "Malolactic";
			// 
			// lbMalo
			// 
			this.lbMalo.Location = new System.Drawing.Point(84, 162);
			this.lbMalo.Name = "lbMalo";
			this.lbMalo.Size = new System.Drawing.Size(149, 18);
			this.lbMalo.Text = "--";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(7, 180);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(68, 18);
			this.label10.Text = "Container";
			// 
			// lbContainer
			// 
			this.lbContainer.Location = new System.Drawing.Point(84, 180);
			this.lbContainer.Name = "lbContainer";
			this.lbContainer.Size = new System.Drawing.Size(105, 18);
			this.lbContainer.Text = "--";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Black;
			this.panel1.Location = new System.Drawing.Point(76, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(2, 162);
			// 
			// lbJobMessage
			// 
			this.lbJobMessage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
			this.lbJobMessage.Location = new System.Drawing.Point(4, 222);
			this.lbJobMessage.Name = "lbJobMessage";
			this.lbJobMessage.Size = new System.Drawing.Size(183, 20);
			this.lbJobMessage.Text = "No jobs scheduled for today";
			// 
			// ibJobs
			// 
			this.ibJobs.Location = new System.Drawing.Point(193, 199);
			this.ibJobs.Name = "ibJobs";
			this.ibJobs.Size = new System.Drawing.Size(41, 41);
			this.ibJobs.TabIndex = 73;
			this.ibJobs.Click += new System.EventHandler(this.ibJobs_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.lvComposition);
			this.tabPage2.Location = new System.Drawing.Point(0, 0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(232, 242);
			this.tabPage2.Text = "Comp.";
			// 
			// lvComposition
			// 
			this.lvComposition.Columns.Add(this.columnHeader1);
			this.lvComposition.Columns.Add(this.columnHeader2);
			this.lvComposition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvComposition.FullRowSelect = true;
			this.lvComposition.Location = new System.Drawing.Point(0, 0);
			this.lvComposition.Name = "lvComposition";
			this.lvComposition.Size = new System.Drawing.Size(232, 242);
			this.lvComposition.TabIndex = 0;
			this.lvComposition.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Component";
			this.columnHeader1.Width = 160;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "%";
			this.columnHeader2.Width = 60;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.lvMetrics);
			this.tabPage3.Location = new System.Drawing.Point(0, 0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(232, 242);
			this.tabPage3.Text = "Metrics";
			// 
			// lvMetrics
			// 
			this.lvMetrics.Columns.Add(this.columnHeader3);
			this.lvMetrics.Columns.Add(this.columnHeader4);
			this.lvMetrics.Columns.Add(this.columnHeader5);
			this.lvMetrics.Columns.Add(this.columnHeader6);
			this.lvMetrics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvMetrics.FullRowSelect = true;
			this.lvMetrics.Location = new System.Drawing.Point(0, 0);
			this.lvMetrics.Name = "lvMetrics";
			this.lvMetrics.Size = new System.Drawing.Size(232, 242);
			this.lvMetrics.TabIndex = 0;
			this.lvMetrics.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Metric";
			this.columnHeader3.Width = 60;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Value";
			this.columnHeader4.Width = 50;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Unit";
			this.columnHeader5.Width = 40;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Date";
			this.columnHeader6.Width = 120;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.statusBar);
			this.tabPage4.Controls.Add(this.lvJobs);
			this.tabPage4.Location = new System.Drawing.Point(0, 0);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(232, 242);
			this.tabPage4.Text = "Jobs";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 220);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(232, 22);
			this.statusBar.Text = "No jobs against this wine today";
			// 
			// lvJobs
			// 
			this.lvJobs.Columns.Add(this.columnHeader7);
			this.lvJobs.Columns.Add(this.columnHeader8);
			this.lvJobs.Columns.Add(this.columnHeader9);
			this.lvJobs.FullRowSelect = true;
			this.lvJobs.Location = new System.Drawing.Point(0, 0);
			this.lvJobs.Name = "lvJobs";
			this.lvJobs.Size = new System.Drawing.Size(240, 222);
			this.lvJobs.TabIndex = 0;
			this.lvJobs.View = System.Windows.Forms.View.Details;
			this.lvJobs.ItemActivate += new System.EventHandler(this.lvJobs_ItemActivate);
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Sheet";
			this.columnHeader7.Width = 60;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "State";
			this.columnHeader8.Width = 60;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Job";
			this.columnHeader9.Width = 200;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.bAdd);
			this.tabPage5.Controls.Add(this.lbNoteStatus);
			this.tabPage5.Controls.Add(this.tbNote);
			this.tabPage5.Controls.Add(this.label11);
			this.tabPage5.Location = new System.Drawing.Point(0, 0);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(232, 242);
			this.tabPage5.Text = "Note";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(7, 6);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(222, 20);
			this.label11.Text = "Tasting note";
			// 
			// tbNote
			// 
			this.tbNote.Location = new System.Drawing.Point(7, 27);
			this.tbNote.Multiline = true;
			this.tbNote.Name = "tbNote";
			this.tbNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbNote.Size = new System.Drawing.Size(222, 150);
			this.tbNote.TabIndex = 0;
			// 
			// lbNoteStatus
			// 
			this.lbNoteStatus.Location = new System.Drawing.Point(7, 184);
			this.lbNoteStatus.Name = "lbNoteStatus";
			this.lbNoteStatus.Size = new System.Drawing.Size(144, 20);
			// 
			// bAdd
			// 
			this.bAdd.Location = new System.Drawing.Point(157, 183);
			this.bAdd.Name = "bAdd";
			this.bAdd.Size = new System.Drawing.Size(72, 24);
			this.bAdd.TabIndex = 1;
			this.bAdd.Text = "Add";
			this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
			// 
			// WineForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.tabControl);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "WineForm";
			this.Text = "Wine";
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 1 is Composition, 2 Metrics and 3 Jobs. A non-empty list was already loaded;
			// an empty answer (null) leaves it empty, so the next visit asks again.
			if (tabControl.SelectedIndex == 1 && lvComposition.Items.Count == 0)
			{
				CompositionDTO[] comps = mi.getCompositionForWine(wine.id);
				if (comps == null)
				{
					return;
				}
				foreach (CompositionDTO c in comps)
				{
					// Percentages show up to two decimals with no trailing zeros, using the
					// current culture's separator: 12.5 shows as "12.5", 33.333 as "33.33" and 40
					// as "40".
					lvComposition.Items.Add(new ListViewItem(
						new string[] {c.description, String.Format("{0:0.##}", c.percentage)}));
				}
			}
			else if (tabControl.SelectedIndex == 2 && lvMetrics.Items.Count == 0)
			{
				LiveMetricDTO[] metrics = mi.getLiveMetricsForWine(wine.id);
				if (metrics == null)
				{
					return;
				}
				foreach (LiveMetricDTO m in metrics)
				{
					lvMetrics.Items.Add(new ListViewItem(
						new string[] {m.name, m.value, m.unit, m.date}));
				}
			}
			else if (tabControl.SelectedIndex == 3 && lvJobs.Items.Count == 0 && wine.todaysJobs > 0)
			{
				// The Jobs tab calls the server only when the wine has jobs today. Otherwise the
				// status bar keeps its designed text.
				JobDTO[] jobs = mi.getScheduledJobsForWine(wine.id);
				if (jobs == null)
				{
					return;
				}
				foreach (JobDTO job in jobs)
				{
					ListViewItem lvi = new ListViewItem(
						new string[] {job.name, job.state, job.description});
					// The Tag keeps the JobDTO for lvJobs_ItemActivate.
					lvi.Tag = job;
					lvJobs.Items.Add(lvi);
				}
				statusBar.Text = "There are " + jobs.Length + " job(s) for this wine today";
			}
		}

		private void ibJobs_Click(object sender, System.EventArgs e)
		{
			// Setting SelectedIndex raises SelectedIndexChanged, so this also loads the jobs list
			// on first use.
			tabControl.SelectedIndex = 3;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// The Note tab has nothing to load, so the change handler does nothing for index 4.
			tabControl.SelectedIndex = 4;
		}

		private void bAdd_Click(object sender, System.EventArgs e)
		{
			// A note of only spaces or line breaks is rejected, but an accepted note is sent
			// untrimmed.
			if (tbNote.Text.Trim().Length == 0)
			{
				MessageBox.Show("Please enter a tasting note");
				return;
			}
			TastingNoteDTO tn = new TastingNoteDTO();
			tn.wineId = wine.id;
			tn.note = tbNote.Text;
			// The date is formatted with StringUtil.DATE_PORTABLE, and the status line shows the
			// local hour and minute.
			tn.date = DateTime.Now.ToString(StringUtil.DATE_PORTABLE);
			mi.addTastingNote(tn);
			// Clearing the box means a second tap on Add hits the empty-note check instead of
			// resending.
			tbNote.Text = "";
			lbNoteStatus.Text = "Note added " + DateTime.Now.ToString("HH:mm");
		}

		private void lvJobs_ItemActivate(object sender, System.EventArgs e)
		{
			// Only a single selected row is handed on.
			if (lvJobs.SelectedIndices.Count == 1)
			{
				ActiveBarcodeListener bl = new ActiveBarcodeListener(mi);
				// A new ActiveBarcodeListener is built for each activation from the same
				// MobileInterface.
				bl.onJobSelected((JobDTO) lvJobs.Items[lvJobs.SelectedIndices[0]].Tag);
			}
		}
	}
}
