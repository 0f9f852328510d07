/*
 * Lets the user search barrel groups through MobileInterface and act on one result. The Search
 * button runs search, which fills a request from the two text boxes and passes any non-null
 * response to copyDTOToUI. Each row keeps its BarrelGroupSearchResult in Tag. Activating a row and
 * the Select menu item both go through onItemSelected, which reads that Tag back.
 */
using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	/// <summary>
	/// Searches barrel groups by name and batch. A chosen row goes to ResultEventHandler and the
	/// form closes; with no handler the group's own screen opens.
	/// </summary>
	public class GroupSearchForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The service used for both the search and the group lookup. It is supplied by the caller
		/// and not created here.
		/// </summary>
		MobileInterface mi;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbBatch;
		private System.Windows.Forms.Button btnSearch;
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

		public GroupSearchForm(MobileInterface mi)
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
		/// The caller sets this before showing the form. When it is null, a selection opens
		/// GroupForm instead.
		/// </summary>
		public GroupResultEventHandler ResultEventHandler { get; set; }

		protected void copyDTOToUI(BarrelGroupSearchResponse response)
		{
			lvResults.Items.Clear();
			// The message shows only for a limited response, so text left by an earlier search is
			// cleared otherwise.
			lbMessage.Text = response.limited ? response.message : "";
			// When there are no groups, the list stays cleared and nothing is added.
			if (response.barrelGroups == null)
				return;

			foreach (BarrelGroupSearchResult r in response.barrelGroups)
			{
				ListViewItem lvi = new ListViewItem(
					new String[] {
						r.name,
						Convert.ToString(r.noOfBarrels),
						r.location
					});
				// onItemSelected reads the result back from Tag, so every row must carry it.
				lvi.Tag = r;

				lvResults.Items.Add(lvi);
			}
		}

		private void search()
		{
			BarrelGroupSearchRequest request = new BarrelGroupSearchRequest();
			request.name = tbName.Text;
			request.batchCode = tbBatch.Text;

			BarrelGroupSearchResponse response = mi.searchForBarrelGroups(request);
			// A null response leaves the previous rows and message as they were.
			if (response != null)
				copyDTOToUI(response);
		}

		private void onItemSelected()
		{
			// Nothing happens when zero rows or several rows are selected.
			if (lvResults.SelectedIndices.Count != 1)
				return;

			BarrelGroupSearchResult result = (BarrelGroupSearchResult)lvResults.Items[lvResults.SelectedIndices[0]].Tag;
			if (ResultEventHandler != null)
			{
				ResultEventHandler(result);
				Close();
				return;
			}

			// The group is fetched by its id, and a null result opens no screen. GroupForm runs
			// modally and is disposed once it closes.
			BarrelGroupDTO group = mi.locateGroup(result.id);
			if (group != null)
			{
				GroupForm gf = new GroupForm(mi, group);
				gf.ShowDialog();
				gf.Dispose();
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
			this.tbName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbBatch = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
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
			this.label1.Text = "Name";
			//
			// tbName
			//
			this.tbName.Location = new System.Drawing.Point(56, 3);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(115, 21);
			this.tbName.TabIndex = 0;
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
			this.btnSearch.TabIndex = 2;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			//
			// lbMessage
			//
			this.lbMessage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
			this.lbMessage.Location = new System.Drawing.Point(3, 51);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Size = new System.Drawing.Size(234, 16);
			//
			// lvResults
			//
			this.lvResults.Columns.Add(this.columnHeader1);
			this.lvResults.Columns.Add(this.columnHeader2);
			this.lvResults.Columns.Add(this.columnHeader3);
			this.lvResults.FullRowSelect = true;
			this.lvResults.Location = new System.Drawing.Point(0, 69);
			this.lvResults.Name = "lvResults";
			this.lvResults.Size = new System.Drawing.Size(240, 199);
			this.lvResults.TabIndex = 3;
			this.lvResults.View = System.Windows.Forms.View.Details;
			this.lvResults.ItemActivate += new System.EventHandler(this.lvResults_ItemActivate);
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "Name";
			this.columnHeader1.Width = 80;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "Barrels";
			this.columnHeader2.Width = 56;
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "Location";
			this.columnHeader3.Width = 100;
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
			// GroupSearchForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lvResults);
			this.Controls.Add(this.lbMessage);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.tbBatch);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "GroupSearchForm";
			this.Text = "Find group";
			this.ResumeLayout(false);
		}
	}
}
