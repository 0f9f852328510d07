/*
 * Shows one barrel group on a four-tab form: Detail, Locations, Jobs and Barrels. The constructor
 * copies the group DTO into the controls, while the Jobs and Barrels lists are fetched from
 * MobileInterface only when their tab is selected. The Move menu opens MoveGroupForm, whose
 * callback replaces the held group and repaints the controls. Activating a job row passes it to
 * ActiveBarcodeListener.onJobSelected, which opens the matching job form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Web.Services;
using System.IO;
using System.Reflection;


namespace PistolGrip
{
	public class GroupForm : System.Windows.Forms.Form
	{
		MobileInterface mi;
		/// <summary>
		/// Used for the tab loads and the Move dialog; onGroupUpdated replaces it.
		/// </summary>
		ixlalio.BarrelGroupDTO group;
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lbDesc;
		private PistolGrip.ImageButton ibJobs;
		private System.Windows.Forms.LinkLabel lbBatch;
		private System.Windows.Forms.Label lbNoBarrels;
		private System.Windows.Forms.Label lbTotalVol;
		private System.Windows.Forms.Label lbOwner;
		private System.Windows.Forms.Label lbLocation;
		private System.Windows.Forms.Label lbJobMessage;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbCode;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ListView lvJobs;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ListView lvLocations;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.ListView lvAssets;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.TextBox taLocationText;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem7;

		public GroupForm(MobileInterface mi, ixlalio.BarrelGroupDTO dto)
		{
			this.mi = mi;
			this.group = dto;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, because it writes into the controls that method
			// creates.
			copyDTOToUI(dto);
		}

		protected void copyDTOToUI(ixlalio.BarrelGroupDTO dto)
		{
			// Clearing lvJobs makes the Jobs tab fetch again on its next selection. lvAssets is
			// not cleared here, so the Barrels list keeps the rows it first loaded.
			lvJobs.Items.Clear();
			lvLocations.Items.Clear();

			lbCode.Text = dto.name;
			if (dto.product == null)
			{
				// With no product the link is disabled. Tag is set only when a product exists, and
				// lbBatch_Click reads it to find the wine.
				lbBatch.Enabled = false;
			} 
			else
			{
				lbBatch.Text = StringUtil.getName(dto.product);
				lbBatch.Tag = dto.product;
				lbDesc.Text = StringUtil.getText(dto.product.description);
			}

			lbOwner.Text = StringUtil.getName(dto.owner);

			// "{0:f}" formats as fixed-point with the culture's default number of decimals; with
			// two digits, 225.5 shows as 225.50.
			lbTotalVol.Text = String.Format("{0:f}", dto.capacity);
			lbNoBarrels.Text = Convert.ToString(dto.noOfBarrels);

			// The list is used only when the array has a non-null first entry. Otherwise the free
			// text is shown, trimmed to 20 characters in the summary label and in full on the
			// Locations tab.
			if (dto.locations != null && dto.locations.Length > 0 && dto.locations[0] != null)
			{
				lbLocation.Text = dto.locations[0];
				foreach (string s in dto.locations)
				{
					ListViewItem lvi = new ListViewItem(s);
					lvLocations.Items.Add(lvi);
				}
				lvLocations.Visible = true;
				taLocationText.Visible = false;
			} 
			else 
			{
				lbLocation.Text = StringUtil.getTrimmedText(dto.locationText, 20);
				taLocationText.Text = dto.locationText;
				lvLocations.Visible = false;
				taLocationText.Visible = true;
			}

			if (dto.todaysJobs > 0) 
			{
				lbJobMessage.Text = "There are " + dto.todaysJobs + " job(s) scheduled";
				lbJobMessage.ForeColor = Color.Orange;
				// A job count above zero picks the Jobs image and orange text; the resource name
				// must match the embedded file's name including its namespace prefix.
				Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("PistolGrip.Jobs.jpg");
				ibJobs.Image = new Bitmap(s);
				
			}
			else 
			{
				lvJobs.Items.Clear();
				lbJobMessage.Text = "No jobs scheduled for today";
				lbJobMessage.ForeColor = Color.Black;
				Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("PistolGrip.NoJobs.jpg");
				ibJobs.Image = new Bitmap(s);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The order in which pages are added to tabControl fixes the indices 0 to 3 that
		/// tabControl_SelectedIndexChanged tests.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label8 = new System.Windows.Forms.Label();
			this.lbDesc = new System.Windows.Forms.Label();
			this.lbBatch = new System.Windows.Forms.LinkLabel();
			this.lbNoBarrels = new System.Windows.Forms.Label();
			this.lbTotalVol = new System.Windows.Forms.Label();
			this.lbOwner = new System.Windows.Forms.Label();
			this.lbLocation = new System.Windows.Forms.Label();
			this.lbJobMessage = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbCode = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.lvLocations = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.taLocationText = new System.Windows.Forms.TextBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.lvJobs = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.lvAssets = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.ibJobs = new PistolGrip.ImageButton();
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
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
			this.menuItem1.MenuItems.Add(this.menuItem4);
			this.menuItem1.MenuItems.Add(this.menuItem3);
			this.menuItem1.MenuItems.Add(this.menuItem7);
			this.menuItem1.Text = "Actions...";
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "Move";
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
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(240, 268);
			this.tabControl.TabIndex = 1;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.lbDesc);
			this.tabPage1.Controls.Add(this.ibJobs);
			this.tabPage1.Controls.Add(this.lbBatch);
			this.tabPage1.Controls.Add(this.lbNoBarrels);
			this.tabPage1.Controls.Add(this.lbTotalVol);
			this.tabPage1.Controls.Add(this.lbOwner);
			this.tabPage1.Controls.Add(this.lbLocation);
			this.tabPage1.Controls.Add(this.lbJobMessage);
			this.tabPage1.Controls.Add(this.panel1);
			this.tabPage1.Controls.Add(this.lbCode);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Location = new System.Drawing.Point(0, 0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(240, 245);
			this.tabPage1.Text = "Detail";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(7, 60);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 20);
			this.label8.Text = "Description";
			// 
			// lbDesc
			// 
			this.lbDesc.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbDesc.Location = new System.Drawing.Point(84, 60);
			this.lbDesc.Name = "lbDesc";
			this.lbDesc.Size = new System.Drawing.Size(149, 39);
			this.lbDesc.Text = "--";
			// 
			// lbBatch
			// 
			this.lbBatch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
			this.lbBatch.Location = new System.Drawing.Point(85, 39);
			this.lbBatch.Name = "lbBatch";
			this.lbBatch.Size = new System.Drawing.Size(152, 20);
			this.lbBatch.TabIndex = 52;
			this.lbBatch.TabStop = false;
			this.lbBatch.Click += new System.EventHandler(this.lbBatch_Click);
			// 
			// lbNoBarrels
			// 
			this.lbNoBarrels.Location = new System.Drawing.Point(84, 159);
			this.lbNoBarrels.Name = "lbNoBarrels";
			this.lbNoBarrels.Size = new System.Drawing.Size(149, 20);
			this.lbNoBarrels.Text = "--";
			// 
			// lbTotalVol
			// 
			this.lbTotalVol.Location = new System.Drawing.Point(84, 139);
			this.lbTotalVol.Name = "lbTotalVol";
			this.lbTotalVol.Size = new System.Drawing.Size(149, 20);
			this.lbTotalVol.Text = "--";
			// 
			// lbOwner
			// 
			this.lbOwner.Location = new System.Drawing.Point(84, 119);
			this.lbOwner.Name = "lbOwner";
			this.lbOwner.Size = new System.Drawing.Size(149, 20);
			this.lbOwner.Text = "--";
			// 
			// lbLocation
			// 
			this.lbLocation.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lbLocation.Location = new System.Drawing.Point(84, 99);
			this.lbLocation.Name = "lbLocation";
			this.lbLocation.Size = new System.Drawing.Size(149, 20);
			this.lbLocation.Text = "--";
			// 
			// lbJobMessage
			// 
			this.lbJobMessage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
			this.lbJobMessage.Location = new System.Drawing.Point(4, 222);
			this.lbJobMessage.Name = "lbJobMessage";
			this.lbJobMessage.Size = new System.Drawing.Size(183, 20);
			this.lbJobMessage.Text = "No jobs scheduled for today";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Black;
			this.panel1.Location = new System.Drawing.Point(76, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(2, 180);
			// 
			// lbCode
			// 
			this.lbCode.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.lbCode.Location = new System.Drawing.Point(7, 6);
			this.lbCode.Name = "lbCode";
			this.lbCode.Size = new System.Drawing.Size(227, 27);
			this.lbCode.Text = "--";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(7, 159);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 20);
			this.label7.Text = "No. Barrels";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(7, 139);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 20);
			this.label6.Text = "Total Vol.";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 119);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 20);
			this.label5.Text = "Owner";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(7, 99);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 20);
			this.label3.Text = "Location";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(7, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Wine";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.lvLocations);
			this.tabPage2.Controls.Add(this.taLocationText);
			this.tabPage2.Location = new System.Drawing.Point(0, 0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(232, 242);
			this.tabPage2.Text = "Locations";
			// 
			// lvLocations
			// 
			this.lvLocations.Columns.Add(this.columnHeader3);
			this.lvLocations.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvLocations.FullRowSelect = true;
			this.lvLocations.Location = new System.Drawing.Point(0, 0);
			this.lvLocations.Name = "lvLocations";
			this.lvLocations.Size = new System.Drawing.Size(232, 242);
			this.lvLocations.TabIndex = 0;
			this.lvLocations.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Location";
			this.columnHeader3.Width = 273;
			// 
			// taLocationText
			// 
			this.taLocationText.Location = new System.Drawing.Point(0, 0);
			this.taLocationText.Multiline = true;
			this.taLocationText.Name = "taLocationText";
			this.taLocationText.ReadOnly = true;
			this.taLocationText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.taLocationText.Size = new System.Drawing.Size(240, 245);
			this.taLocationText.TabIndex = 1;
			this.taLocationText.Visible = false;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.statusBar);
			this.tabPage3.Controls.Add(this.lvJobs);
			this.tabPage3.Location = new System.Drawing.Point(0, 0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(232, 242);
			this.tabPage3.Text = "Jobs";
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 220);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(232, 22);
			this.statusBar.Text = "No jobs against this barrel today";
			// 
			// lvJobs
			// 
			this.lvJobs.Columns.Add(this.columnHeader1);
			this.lvJobs.Columns.Add(this.columnHeader6);
			this.lvJobs.Columns.Add(this.columnHeader2);
			this.lvJobs.FullRowSelect = true;
			this.lvJobs.Location = new System.Drawing.Point(0, 0);
			this.lvJobs.Name = "lvJobs";
			this.lvJobs.Size = new System.Drawing.Size(240, 222);
			this.lvJobs.TabIndex = 0;
			this.lvJobs.View = System.Windows.Forms.View.Details;
			this.lvJobs.ItemActivate += new System.EventHandler(this.lvJobs_ItemActivate);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Note";
			this.columnHeader1.Width = 49;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "State";
			this.columnHeader6.Width = 60;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Job";
			this.columnHeader2.Width = 482;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.lvAssets);
			this.tabPage4.Location = new System.Drawing.Point(0, 0);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(232, 242);
			this.tabPage4.Text = "Barrels";
			// 
			// lvAssets
			// 
			this.lvAssets.Columns.Add(this.columnHeader4);
			this.lvAssets.Columns.Add(this.columnHeader5);
			this.lvAssets.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvAssets.FullRowSelect = true;
			this.lvAssets.Location = new System.Drawing.Point(0, 0);
			this.lvAssets.Name = "lvAssets";
			this.lvAssets.Size = new System.Drawing.Size(232, 242);
			this.lvAssets.TabIndex = 5;
			this.lvAssets.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Code";
			this.columnHeader4.Width = 117;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Asset Id (Barcode)";
			this.columnHeader5.Width = 125;
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "-";
			// 
			// menuItem7
			// 
			this.menuItem7.Text = "-";
			// 
			// ibJobs
			// 
			this.ibJobs.Image = ((System.Drawing.Image)(resources.GetObject("ibJobs.Image")));
			this.ibJobs.Location = new System.Drawing.Point(193, 199);
			this.ibJobs.Name = "ibJobs";
			this.ibJobs.Size = new System.Drawing.Size(41, 41);
			this.ibJobs.TabIndex = 73;
			this.ibJobs.Text = "imageButton1";
			this.ibJobs.Click += new System.EventHandler(this.ibJobs_Click);
			// 
			// GroupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.tabControl);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "GroupForm";
			this.Text = "Barrel Group";
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 2 is the Jobs page and index 3 the Barrels page, following the order in which
			// they are added to tabControl.
			if (tabControl.SelectedIndex == 2)
			{
				// A non-empty list means the tab is already loaded, so no second fetch is made.
				if (lvJobs.Items.Count > 0)
				{
					return;
				}

				lvJobs.Items.Clear();
				// With no jobs today the list stays empty and the status bar keeps its initial
				// text.
				if (group.todaysJobs > 0) 
				{
					ixlalio.JobDTO[] jobs = mi.getScheduledJobsForGroup(group.id);
					if (jobs == null) 
					{
						return;
					}

					foreach (ixlalio.JobDTO job in jobs) 
					{
						ListViewItem lvi = new ListViewItem(
							new string[] {job.name, job.state, job.description});
						// The JobDTO is kept in Tag for lvJobs_ItemActivate.
						lvi.Tag = job;
						lvJobs.Items.Add(lvi);
					}
					statusBar.Text = "There are " + jobs.Length + " job(s) for this barrel today";
				}
			}
			else if (tabControl.SelectedIndex == 3) 
			{
				if (lvAssets.Items.Count > 0)
				{
					return;
				}

				lvAssets.Items.Clear();
				// Barrel rows come from a fresh lookup by group id. A null result or a null
				// assetAssoc leaves the list empty, so the tab tries again on its next selection.
				ixlalio.BarrelGroupDTO avbgdto = mi.locateGroupWithAssets(group.id);
				if (avbgdto != null && avbgdto.assetAssoc != null)
				{
					foreach (ixlalio.AssetAssocDTO aa in avbgdto.assetAssoc) 
					{
						ListViewItem lvi = new ListViewItem(
							new string[] {aa.code, aa.assetId});
						lvi.Tag = aa;
						lvAssets.Items.Add(lvi);
					}
				}

			}
		}

		private void lbBatch_Click(object sender, System.EventArgs e)
		{
			if (lbBatch.Tag == null)
			{
				return;
			}

			// Tag holds the product set by copyDTOToUI, and its id selects the wine.
			ixlalio.BaseDTO bdto = (ixlalio.BaseDTO) lbBatch.Tag;
			ixlalio.WineDTO dto = mi.locateWine(bdto.id);
			WineForm wf = new WineForm(dto);
			wf.ShowDialog();
			wf.Dispose();
		}

		private void ibJobs_Click(object sender, System.EventArgs e)
		{
			// When the index changes, SelectedIndexChanged loads the jobs list.
			tabControl.SelectedIndex = 2;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			MoveGroupForm mbgf = new MoveGroupForm(mi, group);
			mbgf.UpdatedHandler = new GroupUpdatedHandler(onGroupUpdated);
			mbgf.ShowDialog();
		}

		// This method gets passed the group dto
		// that is returned by the MoveGroupForm.
		// It copies the dto to the UI
		private void onGroupUpdated(ixlalio.BarrelGroupDTO dto)
		{
			// Replacing group first makes later tab loads and moves use the returned DTO.
			group = dto;
			copyDTOToUI(dto);
		}

		private void lvJobs_ItemActivate(object sender, System.EventArgs e)
		{
			// Acts only on a single selection; the row's Tag holds the JobDTO stored when the list
			// was filled.
			if (lvJobs.SelectedIndices.Count == 1)
			{
				// A fresh listener supplies the same job routing used for scanned worksheets,
				// including resetting Scanning.Active afterwards.
				ActiveBarcodeListener bl = new ActiveBarcodeListener(MobileInterface.GetInstance());
				bl.onJobSelected( (ixlalio.JobDTO) lvJobs.Items[lvJobs.SelectedIndices[0] ].Tag);
			}
		}
	}
}
