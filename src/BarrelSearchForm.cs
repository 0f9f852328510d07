/*
 * Looks barrels up by code and batch code, with in-use, empty and inactive filters, through
 * mi.searchForBarrels. Each hit is listed by name, description and location, and its
 * BarrelSearchResult is kept in the row's Tag. Activating a row or choosing Select both lead to
 * onItemSelected. That method either hands the result to ResultEventHandler and closes, or fetches
 * the full barrel with locateBarrel and shows it modally in BarrelForm.
 */
using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	/// <summary>
	/// Searches barrels by code and batch. A chosen row goes to ResultEventHandler and the form
	/// closes; with no handler the barrel's own screen opens.
	/// </summary>
	public class BarrelSearchForm : System.Windows.Forms.Form
	{
		MobileInterface mi;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbCode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbBatch;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.CheckBox cbInUse;
		private System.Windows.Forms.CheckBox cbEmpty;
		private System.Windows.Forms.CheckBox cbInactive;
		private System.Windows.Forms.Label lbMessage;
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

		public BarrelSearchForm(MobileInterface mi)
		{
			this.mi = mi;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// A scan while searching would start another lookup over this one.
			Scanning.StopRead();
		}

		/// <summary>
		/// Must be set before a row is chosen to take effect; when it is null, rows open in
		/// BarrelForm instead.
		/// </summary>
		public BarrelResultEventHandler ResultEventHandler { get; set; }

		protected void copyDTOToUI(BarrelSearchResponse response)
		{
			lvResults.Items.Clear();
			// The response's message shows only when the results are flagged as limited; otherwise
			// the label is blanked.
			lbMessage.Text = response.limited ? response.message : "";
			// A null list leaves the view empty after the clear above.
			if (response.barrels == null)
				return;

			foreach (BarrelSearchResult r in response.barrels)
			{
				ListViewItem lvi = new ListViewItem(
					new String[] {
						r.name,
						r.description,
						r.location
					});
				lvi.Tag = r;

				lvResults.Items.Add(lvi);
			}
		}

		private void search()
		{
			BarrelSearchRequest request = new BarrelSearchRequest();
			// Empty boxes are sent as empty strings, and each checkbox is sent as a flag.
			request.name = tbCode.Text;
			request.batchCode = tbBatch.Text;
			request.inUse = cbInUse.Checked;
			request.empty = cbEmpty.Checked;
			request.inactive = cbInactive.Checked;

			BarrelSearchResponse response = mi.searchForBarrels(request);
			// A null response keeps the previous results on screen.
			if (response != null)
				copyDTOToUI(response);
		}

		private void onItemSelected()
		{
			// With no row or several rows selected, nothing happens.
			if (lvResults.SelectedIndices.Count != 1)
				return;

			BarrelSearchResult result = (BarrelSearchResult)lvResults.Items[lvResults.SelectedIndices[0]].Tag;
			if (ResultEventHandler != null)
			{
				ResultEventHandler(result);
				// The handler runs before Close, so the caller has the result before the form goes
				// away.
				Close();
				return;
			}

			BarrelDTO barrel = mi.locateBarrel(result.id);
			if (barrel != null)
			{
				BarrelForm bf = new BarrelForm(mi, barrel);
				// BarrelForm starts reading on load, so once a barrel has been opened, scans are
				// read again while this form stays open.
				bf.ShowDialog();
				bf.Dispose();
			}
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			search();
		}

		private void lvResults_ItemActivate(object sender, EventArgs e)
		{
			onItemSelected();
		}

		private void miSelect_Click(object sender, EventArgs e)
		{
			onItemSelected();
		}

		private void miClose_Click(object sender, EventArgs e)
		{
			Close();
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
			this.label1 = new System.Windows.Forms.Label();
			this.tbCode = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbBatch = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.cbInUse = new System.Windows.Forms.CheckBox();
			this.cbEmpty = new System.Windows.Forms.CheckBox();
			this.cbInactive = new System.Windows.Forms.CheckBox();
			this.lbMessage = new System.Windows.Forms.Label();
			this.lvResults = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miSelect = new System.Windows.Forms.MenuItem();
			this.miClose = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 20);
			this.label1.Text = "Code";
			//
			// tbCode
			//
			this.tbCode.Location = new System.Drawing.Point(56, 3);
			this.tbCode.Name = "tbCode";
			this.tbCode.Size = new System.Drawing.Size(115, 21);
			this.tbCode.TabIndex = 0;
			//
			// label2
			//
			this.label2.Location = new System.Drawing.Point(3, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 20);
			this.label2.Text = "Batch";
			//
			// tbBatch
			//
			this.tbBatch.Location = new System.Drawing.Point(56, 27);
			this.tbBatch.Name = "tbBatch";
			this.tbBatch.Size = new System.Drawing.Size(115, 21);
			this.tbBatch.TabIndex = 1;
			//
			// btnSearch
			//
			this.btnSearch.Location = new System.Drawing.Point(176, 2);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(61, 23);
			this.btnSearch.TabIndex = 5;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			//
			// cbInUse
			//
			this.cbInUse.Location = new System.Drawing.Point(3, 51);
			this.cbInUse.Name = "cbInUse";
			this.cbInUse.Size = new System.Drawing.Size(72, 20);
			this.cbInUse.TabIndex = 2;
			this.cbInUse.Text = "In use";
			//
			// cbEmpty
			//
			this.cbEmpty.Location = new System.Drawing.Point(78, 51);
			this.cbEmpty.Name = "cbEmpty";
			this.cbEmpty.Size = new System.Drawing.Size(72, 20);
			this.cbEmpty.TabIndex = 3;
			this.cbEmpty.Text = "Empty";
			//
			// cbInactive
			//
			this.cbInactive.Location = new System.Drawing.Point(153, 51);
			this.cbInactive.Name = "cbInactive";
			this.cbInactive.Size = new System.Drawing.Size(84, 20);
			this.cbInactive.TabIndex = 4;
			this.cbInactive.Text = "Inactive";
			//
			// lbMessage
			//
			this.lbMessage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
			this.lbMessage.Location = new System.Drawing.Point(3, 73);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Size = new System.Drawing.Size(234, 16);
			//
			// lvResults
			//
			this.lvResults.Columns.Add(this.columnHeader1);
			this.lvResults.Columns.Add(this.columnHeader2);
			this.lvResults.Columns.Add(this.columnHeader3);
			this.lvResults.FullRowSelect = true;
			this.lvResults.Location = new System.Drawing.Point(0, 91);
			this.lvResults.Name = "lvResults";
			this.lvResults.Size = new System.Drawing.Size(240, 177);
			this.lvResults.TabIndex = 6;
			this.lvResults.View = System.Windows.Forms.View.Details;
			this.lvResults.ItemActivate += new System.EventHandler(this.lvResults_ItemActivate);
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 70;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "Description";
			this.columnHeader2.Width = 90;
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "Location";
			this.columnHeader3.Width = 76;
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
			// BarrelSearchForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lvResults);
			this.Controls.Add(this.lbMessage);
			this.Controls.Add(this.cbInactive);
			this.Controls.Add(this.cbEmpty);
			this.Controls.Add(this.cbInUse);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.tbBatch);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbCode);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "BarrelSearchForm";
			this.Text = "Find barrel";
			this.ResumeLayout(false);
		}
	}
}
