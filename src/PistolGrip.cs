/*
 * Two dialogs that list DTOs and pass the chosen row on. QuickSearchForm shows search results in
 * three columns and keeps each DTO in its row's Tag. When a row is activated or Select is clicked,
 * it looks up the full record by its type code and opens a modal form for it; with exactly one
 * result it does this on load and then closes. JobSelectForm lists either one worksheet's jobs or
 * the operator's scheduled jobs for the picked date, and hands the chosen job to a handler set by
 * the caller. It calls Scanning.StopRead when built and after each selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PistolGrip.ixlalio;
using System.Security.Cryptography;

namespace PistolGrip
{
	public class QuickSearchForm : System.Windows.Forms.Form
	{
		MobileInterface mi;
		/// <summary>
		/// Kept for the load handler, which opens a lone result at once.
		/// </summary>
		TypedBaseDTO[] results;
		private System.Windows.Forms.ListView lvResults;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miSelect;
		private System.Windows.Forms.MenuItem miClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// copyDTOToUI must follow InitializeComponent, because lvResults exists only after it.
		/// </summary>
		public QuickSearchForm(MobileInterface mi, TypedBaseDTO[] results)
		{
			this.mi = mi;
			this.results = results;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			copyDTOToUI(results);
		}

		/// <summary>
		/// Null results clear the list. Otherwise rows are appended in array order without clearing
		/// first, and the type, name and description cells match the three column headers.
		/// </summary>
		protected void copyDTOToUI(TypedBaseDTO[] results)
		{
			if (results == null)
			{
				lvResults.Items.Clear();
				return;
			}

			foreach (TypedBaseDTO td in results)
			{
				ListViewItem lvi = new ListViewItem(
					new String[] {
						td.type,
						td.name,
						td.description
					});
				lvi.Tag = td;

				lvResults.Items.Add(lvi);
			}
		}

		/// <summary>
		/// Dispatches on the two-letter type code. WB, BA and BG open a form only when the lookup
		/// returns non-null. WS passes the name to ActiveBarcodeListener as a worksheet scan and
		/// opens no form here. Any other code does nothing.
		/// </summary>
		private void itemSelected(TypedBaseDTO result)
		{
			Form form = null;

			// Wine
			if (result.type == "WB")
			{
				WineDTO wine = mi.locateWine(result.id);
				if (wine != null)
				{
					form = new WineForm(wine);
				}
			}
			// Barrel
			else if (result.type == "BA")
			{
				BarrelDTO barrel = mi.locateBarrel(result.id);
				if (barrel != null)
				{
					form = new BarrelForm(mi, barrel);
				}
			}
			// Worksheet
			else if (result.type == "WS")
			{
				ActiveBarcodeListener abl = new ActiveBarcodeListener(mi);
				abl.handleScanWorksheet(result.name);
			}
			// Group
			else if (result.type == "BG")
			{
				BarrelGroupDTO group = mi.locateGroup(result.id);
				if (group != null)
				{
					form = new GroupForm(mi, group);
				}
			}

			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// once it returns.
			if (form != null)
			{
				form.ShowDialog();
				form.Dispose();
			}
		}

		private void lvResults_ItemActivate(object sender, System.EventArgs e)
		{
			// Acts only when exactly one row is selected; the Tag holds the DTO that copyDTOToUI
			// stored.
			if (lvResults.SelectedIndices.Count == 1)
			{
				ListViewItem lvi = lvResults.Items[lvResults.SelectedIndices[0]];
				itemSelected((TypedBaseDTO)lvi.Tag);
			} // if
		} // lvResults_ItemActivate()

		private void QuickSearchForm_Load(object sender, System.EventArgs e)
		{
			// A single result skips the list. For example, one result of type "BA" shows
			// BarrelForm, and this form closes after that dialog returns.
			if (results != null && results.Length == 1)
			{
				itemSelected(results[0]);
				Close();
			}
		}

		private void miClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void miSelect_Click(object sender, EventArgs e)
		{
			if (lvResults.SelectedIndices.Count == 1)
			{
				ListViewItem lvi = lvResults.Items[lvResults.SelectedIndices[0]];
				itemSelected((TypedBaseDTO)lvi.Tag);
			} // if
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.lvResults = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miSelect = new System.Windows.Forms.MenuItem();
			this.miClose = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			//
			// lvResults
			//
			this.lvResults.Columns.Add(this.columnHeader1);
			this.lvResults.Columns.Add(this.columnHeader2);
			this.lvResults.Columns.Add(this.columnHeader3);
			this.lvResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvResults.FullRowSelect = true;
			this.lvResults.Location = new System.Drawing.Point(0, 0);
			this.lvResults.Name = "lvResults";
			this.lvResults.Size = new System.Drawing.Size(240, 268);
			this.lvResults.TabIndex = 12;
			this.lvResults.View = System.Windows.Forms.View.Details;
			this.lvResults.ItemActivate += new System.EventHandler(this.lvResults_ItemActivate);
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "Type";
			this.columnHeader1.Width = 44;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "Name";
			this.columnHeader2.Width = 123;
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "Description";
			this.columnHeader3.Width = 132;
			//
			// mainMenu1
			//
			this.mainMenu1.MenuItems.Add(this.miSelect);
			this.mainMenu1.MenuItems.Add(this.miClose);
			//
			// miSelect
			//
			this.miSelect.Text = "Select";
			this.miSelect.Click += new System.EventHandler(this.miSelect_Click);
			//
			// miClose
			//
			this.miClose.Text = "Close";
			this.miClose.Click += new System.EventHandler(this.miClose_Click);
			//
			// QuickSearchForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lvResults);
			this.KeyPreview = true;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "QuickSearchForm";
			this.Text = "QuickSearch";
			this.Load += new System.EventHandler(this.QuickSearchForm_Load);
			this.ResumeLayout(false);
		}
	}

	public class JobSelectForm : System.Windows.Forms.Form
	{
		MobileInterface mi;
		private System.Windows.Forms.ListView lvJobs;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// When not null, jobs come from this worksheet code, and the date picker is disabled
		/// because the date plays no part.
		/// </summary>
		string twlCode;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.Label lbDate;
		private System.Windows.Forms.DateTimePicker dtJob;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button button1;
		private event JobSelectEventHandler jobSelectHandler;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// jobs must not be null, since copyDTOToUI enumerates it without a check.
		/// </summary>
		public JobSelectForm(JobDTO[] jobs, string twlCode)
		{
			mi = MobileInterface.GetInstance();
			this.twlCode = twlCode;
			InitializeComponent();

			copyDTOToUI(jobs);

			if (twlCode != null)
				dtJob.Enabled = false;

			Scanning.StopRead();
		}

		/// <summary>
		/// Without a handler, selecting a job does nothing.
		/// </summary>
		public JobSelectEventHandler JobSelectHandler
		{
			set { jobSelectHandler = value; }
			get { return jobSelectHandler; }
		}

		protected void copyDTOToUI(JobDTO[] jobs)
		{
			// Clears before filling, so each search replaces the previous list instead of adding
			// to it.
			lvJobs.Items.Clear();
			foreach (JobDTO td in jobs)
			{
				ListViewItem lvi = new ListViewItem(
					new String[] {
						td.name,
						td.state,
						td.description
					});
				lvi.Tag = td;

				lvJobs.Items.Add(lvi);
			}
		}

		private void lvJobs_ItemActivate(object sender, System.EventArgs e)
		{
			onJobSelected();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			onJobSelected();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void onJobSelected()
		{
			// Requires both exactly one selected row and a handler; the handler receives the
			// JobDTO from the row's Tag.
			if (lvJobs.SelectedIndices.Count == 1 && jobSelectHandler != null)
			{
				ListViewItem item = lvJobs.Items[lvJobs.SelectedIndices[0]];
				jobSelectHandler((JobDTO)item.Tag);
				// The job form started reading for itself; this list reads no scans.
				Scanning.StopRead();
			}
		}

		private void dtJob_ValueChanged(object sender, System.EventArgs e)
		{
			searchJobs();
		}

		/// <summary>
		/// Called on date change and on Refresh. With twlCode set, it takes that worksheet's jobs;
		/// otherwise it takes Program.username's scheduled jobs for dtJob.Value. A null array
		/// leaves the current list as it is.
		/// </summary>
		private void searchJobs()
		{
			JobDTO[] jobs = null;
			if (twlCode != null)
				jobs = mi.locateWorksheet(twlCode).jobs;
			else
			{
				jobs=mi.getScheduledJobsForOperator(Program.username,dtJob.Value);
			}

			if (jobs == null)
				return;

			copyDTOToUI(jobs);
		}

		private void JobSelectForm_Load(object sender, EventArgs e)
		{

		}

		private void button1_Click(object sender, EventArgs e)
		{
			searchJobs();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.lvJobs = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.lbDate = new System.Windows.Forms.Label();
			this.dtJob = new System.Windows.Forms.DateTimePicker();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lvJobs
			//
			this.lvJobs.Columns.Add(this.columnHeader3);
			this.lvJobs.Columns.Add(this.columnHeader2);
			this.lvJobs.Columns.Add(this.columnHeader1);
			this.lvJobs.FullRowSelect = true;
			this.lvJobs.Location = new System.Drawing.Point(0, 33);
			this.lvJobs.Name = "lvJobs";
			this.lvJobs.Size = new System.Drawing.Size(240, 235);
			this.lvJobs.TabIndex = 0;
			this.lvJobs.View = System.Windows.Forms.View.Details;
			this.lvJobs.ItemActivate += new System.EventHandler(this.lvJobs_ItemActivate);
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "Note";
			this.columnHeader3.Width = 60;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "State";
			this.columnHeader2.Width = 60;
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "Job";
			this.columnHeader1.Width = 401;
			//
			// mainMenu1
			//
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			//
			// menuItem1
			//
			this.menuItem1.Text = "Select job";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			//
			// menuItem2
			//
			this.menuItem2.Text = "Exit";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			//
			// lbDate
			//
			this.lbDate.Location = new System.Drawing.Point(3, 8);
			this.lbDate.Name = "lbDate";
			this.lbDate.Size = new System.Drawing.Size(65, 20);
			this.lbDate.Text = "Date";
			//
			// dtJob
			//
			this.dtJob.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtJob.Location = new System.Drawing.Point(48, 5);
			this.dtJob.Name = "dtJob";
			this.dtJob.Size = new System.Drawing.Size(97, 22);
			this.dtJob.TabIndex = 2;
			this.dtJob.ValueChanged += new System.EventHandler(this.dtJob_ValueChanged);
			//
			// button1
			//
			this.button1.Location = new System.Drawing.Point(162, 5);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(61, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = "Refresh";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			//
			// JobSelectForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.dtJob);
			this.Controls.Add(this.lbDate);
			this.Controls.Add(this.lvJobs);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "JobSelectForm";
			this.Text = "Select a job";
			this.Load += new System.EventHandler(this.JobSelectForm_Load);
			this.ResumeLayout(false);
		}
	}

}
