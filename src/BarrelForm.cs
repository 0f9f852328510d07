/*
 * Displays one barrel and lets the operator edit or relocate it, with every server call going
 * through the MobileInterface held in mi. The constructor fills the Detail tab from the DTO, and
 * tab changes set up the Jobs list, the property editor and the coordinate entry on demand,
 * guarded by editLoaded and moveLoaded. Save and Move both send the current barrel and pass any
 * returned DTO through updatedHandler to onBarrelUpdated. That method replaces barrel, resets the
 * Edit and Move state and returns to Detail. onBarcodeRead turns a fixed-location barcode into the
 * coordinate that moveClicked prefers over typed input.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using PistolGrip.ixlalio;

using Symbol.Barcode;

namespace PistolGrip
{
	/// <summary>
	/// Shows one barrel on four tabs. The Jobs tab is filled lazily the first time it is opened;
	/// the Edit and Move tabs save the barrel's fields or one new location, and the barrel that
	/// comes back is shown. While the screen is open it takes the scans, so a scanned fixed
	/// location fills the Move tab.
	/// </summary>
	public class BarrelForm : System.Windows.Forms.Form, BarcodeListener
	{
		MobileInterface mi;
		/// <summary>
		/// The barrel shown; each DTO returned by a save or a move replaces it, and bp edits it in
		/// place before a save.
		/// </summary>
		BarrelDTO barrel;
		/// <summary>
		/// Receives the barrel returned by a save or a move, as GroupUpdatedHandler does for
		/// MoveGroupForm.
		/// </summary>
		private BarrelUpdatedEvent updatedHandler;
		/// <summary>
		/// The last scanned fixed location; when set, Move sends it instead of the typed one.
		/// </summary>
		private StackCoordDTO scanned;
		/// <summary>
		/// Set once bp has been initialised for the current barrel; onBarrelUpdated clears it so
		/// the next visit to Edit initialises bp with the new barrel.
		/// </summary>
		private bool editLoaded;
		/// <summary>
		/// Set once sc has been initialised and never cleared afterwards, so onBarrelUpdated clears
		/// sc instead of initialising it again.
		/// </summary>
		private bool moveLoaded;
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label lbCode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lbAssetId;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel lbBatch;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lbOwner;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lbCapacity;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lbLocation;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lbGroup;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lbJobMessage;
		private PistolGrip.ImageButton ibJobs;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ListView lvJobs;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.TabPage tabPage3;
		private PistolGrip.BarrelProperties bp;
		private System.Windows.Forms.Button bSave;
		private System.Windows.Forms.TabPage tabPage4;
		private PistolGrip.StackCoords sc;
		private System.Windows.Forms.Label lbScanned;
		private System.Windows.Forms.Button bMove;

		public BarrelForm(MobileInterface mi, BarrelDTO barrel)
		{
			this.mi = mi;
			this.barrel = barrel;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			updatedHandler = new BarrelUpdatedEvent(onBarrelUpdated);
			// Pressing Enter in the coordinate entry moves the barrel, the same as the Move button.
			sc.KeyPressSC = new StackCoordsEvent(sc_KeyPress);

			// Runs after InitializeComponent because it writes to the labels and image button that
			// InitializeComponent creates.
			copyDTOToUI(barrel);
		}

		/// <summary>
		/// Also called again after an edit or a move, so the jobs list is cleared and reloads on
		/// the next visit to its tab.
		/// </summary>
		protected void copyDTOToUI(BarrelDTO dto)
		{
			lvJobs.Items.Clear();

			lbCode.Text = dto.name;
			lbAssetId.Text = StringUtil.getText(dto.assetId);
			// Without a product the link is disabled and its Tag is null, so lbBatch_Click returns
			// without a lookup.
			if (dto.product == null)
			{
				lbBatch.Text = StringUtil.UNKNOWN;
				lbBatch.Tag = null;
				lbBatch.Enabled = false;
			}
			else
			{
				lbBatch.Text = StringUtil.getName(dto.product);
				lbBatch.Tag = dto.product;
				lbBatch.Enabled = true;
			}
			lbOwner.Text = StringUtil.getName(dto.owner);
			// The "f" format gives fixed-point digits, e.g. 225 shows as 225.00 under the usual
			// two-decimal culture setting.
			lbCapacity.Text = String.Format("{0:f}", dto.capacity);
			lbLocation.Text = StringUtil.getText(StringUtil.getTrimmedText(dto.location, 20));
			lbGroup.Text = StringUtil.getName(dto.group);

			Stream s;
			// todaysJobs chooses both the message and the embedded image; e.g. 3 gives "There are
			// 3 job(s) scheduled" in orange with Jobs.jpg, while 0 gives the black message and
			// NoJobs.jpg.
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
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.lbCode = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbAssetId = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lbBatch = new System.Windows.Forms.LinkLabel();
			this.label4 = new System.Windows.Forms.Label();
			this.lbOwner = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lbCapacity = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lbLocation = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lbGroup = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lbJobMessage = new System.Windows.Forms.Label();
			this.ibJobs = new PistolGrip.ImageButton();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.lvJobs = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.bp = new PistolGrip.BarrelProperties();
			this.bSave = new System.Windows.Forms.Button();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.sc = new PistolGrip.StackCoords();
			this.lbScanned = new System.Windows.Forms.Label();
			this.bMove = new System.Windows.Forms.Button();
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
			this.menuItem1.MenuItems.Add(this.menuItem3);
			this.menuItem1.MenuItems.Add(this.menuItem4);
			this.menuItem1.Text = "Actions...";
			// 
			// menuItem3
			// 
			this.menuItem3.Text = "Edit";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "Move";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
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
			this.tabPage1.Controls.Add(this.ibJobs);
			this.tabPage1.Controls.Add(this.lbJobMessage);
			this.tabPage1.Controls.Add(this.panel1);
			this.tabPage1.Controls.Add(this.lbGroup);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.lbLocation);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.lbCapacity);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.lbOwner);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.lbBatch);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.lbAssetId);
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
			this.label2.Location = new System.Drawing.Point(7, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 20);
			this.label2.Text = "Asset Id";
			// 
			// lbAssetId
			// 
			this.lbAssetId.Location = new System.Drawing.Point(84, 39);
			this.lbAssetId.Name = "lbAssetId";
			this.lbAssetId.Size = new System.Drawing.Size(149, 20);
			this.lbAssetId.Text = "--";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(7, 59);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 20);
			this.label3.Text = "Wine";
			// 
			// lbBatch
			// 
			this.lbBatch.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Underline);
			this.lbBatch.Location = new System.Drawing.Point(84, 59);
			this.lbBatch.Name = "lbBatch";
			this.lbBatch.Size = new System.Drawing.Size(149, 20);
			this.lbBatch.TabIndex = 52;
			this.lbBatch.TabStop = false;
			this.lbBatch.Click += new System.EventHandler(this.lbBatch_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(7, 79);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 20);
			this.label4.Text = "Owner";
			// 
			// lbOwner
			// 
			this.lbOwner.Location = new System.Drawing.Point(84, 79);
			this.lbOwner.Name = "lbOwner";
			this.lbOwner.Size = new System.Drawing.Size(149, 20);
			this.lbOwner.Text = "--";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(7, 99);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(68, 20);
			this.label5.Text = "Capacity";
			// 
			// lbCapacity
			// 
			this.lbCapacity.Location = new System.Drawing.Point(84, 99);
			this.lbCapacity.Name = "lbCapacity";
			this.lbCapacity.Size = new System.Drawing.Size(149, 20);
			this.lbCapacity.Text = "--";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(7, 119);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(68, 20);
			this.label6.Text = "Location";
			// 
			// lbLocation
			// 
			this.lbLocation.Location = new System.Drawing.Point(84, 119);
			this.lbLocation.Name = "lbLocation";
			this.lbLocation.Size = new System.Drawing.Size(149, 20);
			this.lbLocation.Text = "--";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(7, 139);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(68, 20);
			this.label7.Text = "Group";
			// 
			// lbGroup
			// 
			this.lbGroup.Location = new System.Drawing.Point(84, 139);
			this.lbGroup.Name = "lbGroup";
			this.lbGroup.Size = new System.Drawing.Size(149, 20);
			this.lbGroup.Text = "--";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Black;
			this.panel1.Location = new System.Drawing.Point(76, 36);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(2, 123);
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
			this.tabPage2.Controls.Add(this.statusBar);
			this.tabPage2.Controls.Add(this.lvJobs);
			this.tabPage2.Location = new System.Drawing.Point(0, 0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(232, 242);
			this.tabPage2.Text = "Jobs";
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
			this.lvJobs.Columns.Add(this.columnHeader2);
			this.lvJobs.Columns.Add(this.columnHeader3);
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
			this.columnHeader1.Text = "Sheet";
			this.columnHeader1.Width = 60;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "State";
			this.columnHeader2.Width = 60;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Job";
			this.columnHeader3.Width = 200;
			// 
			// tabPage3
			// 
			this.tabPage3.AutoScroll = true;
			this.tabPage3.Controls.Add(this.bSave);
			this.tabPage3.Controls.Add(this.bp);
			this.tabPage3.Location = new System.Drawing.Point(0, 0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(232, 242);
			this.tabPage3.Text = "Edit";
			// 
			// bp
			// 
			this.bp.Location = new System.Drawing.Point(0, 0);
			this.bp.Name = "bp";
			this.bp.Size = new System.Drawing.Size(214, 366);
			this.bp.TabIndex = 0;
			// 
			// bSave
			// 
			this.bSave.Location = new System.Drawing.Point(104, 370);
			this.bSave.Name = "bSave";
			this.bSave.Size = new System.Drawing.Size(106, 24);
			this.bSave.TabIndex = 1;
			this.bSave.Text = "Save";
			this.bSave.Click += new System.EventHandler(this.bSave_Click);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.bMove);
			this.tabPage4.Controls.Add(this.lbScanned);
			this.tabPage4.Controls.Add(this.sc);
			this.tabPage4.Location = new System.Drawing.Point(0, 0);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(232, 242);
			this.tabPage4.Text = "Move";
			// 
			// sc
			// 
			this.sc.Location = new System.Drawing.Point(3, 6);
			this.sc.Name = "sc";
			this.sc.Size = new System.Drawing.Size(226, 119);
			this.sc.TabIndex = 0;
			// 
			// lbScanned
			// 
			this.lbScanned.Location = new System.Drawing.Point(7, 131);
			this.lbScanned.Name = "lbScanned";
			this.lbScanned.Size = new System.Drawing.Size(222, 40);
			this.lbScanned.Text = "Enter the new location, or scan a fixed location";
			// 
			// bMove
			// 
			this.bMove.Location = new System.Drawing.Point(157, 177);
			this.bMove.Name = "bMove";
			this.bMove.Size = new System.Drawing.Size(72, 24);
			this.bMove.TabIndex = 1;
			this.bMove.Text = "Move";
			this.bMove.Click += new System.EventHandler(this.bMove_Click);
			// 
			// BarrelForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.tabControl);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "BarrelForm";
			this.Text = "Barrel";
			this.Load += new System.EventHandler(this.BarrelForm_Load);
			this.Closed += new System.EventHandler(this.BarrelForm_Closed);
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 1 is Jobs, 2 Edit and 3 Move; reordering the tabs in InitializeComponent
			// changes these indexes.
			if (tabControl.SelectedIndex == 1)
			{
				// The fetch happens only while the list is empty and the DTO reports jobs today,
				// so going back to the tab makes no second call.
				if (lvJobs.Items.Count > 0 || barrel.todaysJobs == 0)
				{
					return;
				}
				JobDTO[] jobs = mi.getScheduledJobsForBarrel(barrel.id);
				// A null answer leaves the list empty, so the next visit to the tab tries again.
				if (jobs == null)
				{
					return;
				}
				foreach (JobDTO job in jobs)
				{
					// Columns follow the Sheet, State and Job headers; the job is kept in Tag for
					// lvJobs_ItemActivate.
					ListViewItem lvi = new ListViewItem(
						new string[] {job.name, job.state, job.description});
					lvi.Tag = job;
					lvJobs.Items.Add(lvi);
				}
				statusBar.Text = "There are " + jobs.Length + " job(s) for this barrel today";
			}
			else if (tabControl.SelectedIndex == 2 && !editLoaded)
			{
				// The editor writes into this form's barrel; it is initialised again after the
				// barrel is replaced by an answer.
				bp.initialise(mi, barrel);
				editLoaded = true;
			}
			else if (tabControl.SelectedIndex == 3 && !moveLoaded)
			{
				// sc starts from an empty coordinate; moveClicked gives it a fresh one before each
				// read.
				sc.initialise(mi, new StackCoordDTO());
				moveLoaded = true;
			}
		}

		private void lbBatch_Click(object sender, System.EventArgs e)
		{
			if (lbBatch.Tag == null)
			{
				return;
			}

			// Tag holds the barrel's product; only its id is used to look up the wine.
			WineDTO dto = mi.locateWine(((BaseDTO) lbBatch.Tag).id);
			// On a null answer nothing opens.
			if (dto == null)
			{
				return;
			}
			WineForm wf = new WineForm(dto);
			wf.ShowDialog();
			// Screens opened from there may have taken the scans.
			Scanning.Passive = this;
		}

		private void ibJobs_Click(object sender, System.EventArgs e)
		{
			// Changing SelectedIndex raises SelectedIndexChanged, so the jobs load exactly as if
			// the tab had been tapped.
			tabControl.SelectedIndex = 1;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			tabControl.SelectedIndex = 2;
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			tabControl.SelectedIndex = 3;
		}

		private void bSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from bp.update is shown and nothing is sent to the server.
				bp.update();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			BarrelDTO dto = mi.saveBarrel(barrel);
			// On failure the screen stays as it was, with the edits in place for another try.
			if (dto != null)
			{
				updatedHandler(dto);
			}
		}

		private void bMove_Click(object sender, System.EventArgs e)
		{
			moveClicked();
		}

		protected void sc_KeyPress(Object o, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				moveClicked();
			}
			else if (scanned != null)
			{
				// Typing drops a scanned location, so Move sends what is typed.
				scanned = null;
				lbScanned.Text = "Enter the new location, or scan a fixed location";
			}
		}

		private void moveClicked()
		{
			// A scanned location wins; otherwise sc.update fills a new coordinate from the typed
			// fields.
			StackCoordDTO c = scanned;
			if (c == null)
			{
				c = new StackCoordDTO();
				sc.Coords = c;
				sc.update();
			}
			MoveBarrelDTO mb = new MoveBarrelDTO();
			mb.barrelId = barrel.id;
			mb.stackCoord = c;
			// On a null answer nothing changes and a scanned location stays in place for another
			// try.
			BarrelDTO dto = mi.moveBarrel(mb);
			if (dto != null)
			{
				updatedHandler(dto);
			}
		}

		// This method gets passed the barrel dto that is returned by a save or a move.
		// It copies the dto to the UI and returns to the Detail tab.
		private void onBarrelUpdated(BarrelDTO dto)
		{
			barrel = dto;
			// The next visit to Edit then initialises bp with the new barrel; sc is only cleared
			// because moveLoaded stays true.
			editLoaded = false;
			scanned = null;
			lbScanned.Text = "Enter the new location, or scan a fixed location";
			if (moveLoaded)
			{
				sc.clear();
			}
			copyDTOToUI(dto);
			// copyDTOToUI has already emptied lvJobs, so the Jobs tab fetches again on its next
			// visit.
			tabControl.SelectedIndex = 0;
		}

		private void lvJobs_ItemActivate(object sender, System.EventArgs e)
		{
			// Only a single selected row opens a job; afterwards this form takes the scans back
			// from whatever the job handling installed.
			if (lvJobs.SelectedIndices.Count == 1)
			{
				ActiveBarcodeListener bl = new ActiveBarcodeListener(MobileInterface.GetInstance());
				bl.onJobSelected((JobDTO) lvJobs.Items[lvJobs.SelectedIndices[0]].Tag);
				Scanning.Passive = this;
			}
		}

		#region Barcode reading handling

		private void BarrelForm_Load(object sender, System.EventArgs e)
		{
			Scanning.Passive = this;
			Scanning.StartRead();
		}

		private void BarrelForm_Closed(object sender, System.EventArgs e)
		{
			// The screens that open barrels read with the active listener.
			Scanning.Active = new ActiveBarcodeListener(mi);
		}

		public void onBarcodeRead(ReaderData readerData)
		{
			// Failed reads, barcodes of any other kind, and fixed-location strings that give no
			// bean are all ignored.
			if (readerData.Result != Symbol.Results.SUCCESS)
			{
				return;
			}
			ScanningContext ctx = new ScanningContext(readerData.Text);
			if (ctx.ScanType != ScanType.FIXED_LOCATION)
			{
				return;
			}
			FixedLocationBean fl = FixedLocationUtil.getFixedLocationFromBarcodeString(ctx.CodeValue);
			if (fl == null)
			{
				return;
			}
			// Selecting Move first lets the tab handler initialise sc; the scanned value then
			// overrides typed input until a key is typed in sc or the barrel is updated. For
			// example, area Cellar A, bay 3 and position 12 show as "Scanned: Cellar A 3 12", with
			// the bay stored as aisle.
			tabControl.SelectedIndex = 3;
			scanned = new StackCoordDTO();
			scanned.storageArea = fl.StorageAreaId;
			scanned.storageAreaName = fl.StorageAreaName;
			scanned.aisle = fl.Bay;
			scanned.position = fl.Position;
			lbScanned.Text = "Scanned: " + fl.StorageAreaName + " " + fl.Bay + " " + fl.Position;
		}
		#endregion
	}
}
