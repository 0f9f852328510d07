using System;
using System.Threading;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	/// <summary>
	/// The screen after login: a quick search, the menu of the other screens and the sync status.
	/// Scans made here are routed by the active barcode listener.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form, UpdateListener
	{
		MobileInterface mi;
		/// <summary>
		/// The dialog that application_Idle cancelled last; it stays Modal until its loop has ended.
		/// </summary>
		private Form cancelled;
		private System.Windows.Forms.TextBox tbSearch;
		private System.Windows.Forms.Button btnGo;
		private System.Windows.Forms.Label lbHint;
		private System.Windows.Forms.ListBox lbStatus;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem miMenu;
		private System.Windows.Forms.MenuItem miFindBarrel;
		private System.Windows.Forms.MenuItem miFindGroup;
		private System.Windows.Forms.MenuItem miAddBarrels;
		private System.Windows.Forms.MenuItem miMyJobs;
		private System.Windows.Forms.MenuItem miSync;
		private System.Windows.Forms.MenuItem miExit;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainForm()
		{
			mi = MobileInterface.GetInstance();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			miSync.Visible = VINx2Settings.getInstance().UseSync;
		}

		/// <summary>
		/// Builds the screen that the Go button or a menu item opens; null when there is nothing
		/// to show.
		/// </summary>
		private Form createForm(object source)
		{
			if (source == btnGo)
				return quickSearchForm();
			if (source == miFindBarrel)
				return new BarrelSearchForm(mi);
			if (source == miFindGroup)
				return new GroupSearchForm(mi);
			if (source == miAddBarrels)
				return new AddBarrelForm(mi);
			return myJobsForm();
		}

		private Form quickSearchForm()
		{
			if (tbSearch.Text.Length == 0)
			{
				MessageBox.Show("Please enter something to search for.", "Quick search");
				return null;
			}
			TypedBaseDTO[] results = mi.quickSearch(tbSearch.Text);
			if (results == null)
				return null;
			return new QuickSearchForm(mi, results);
		}

		private Form myJobsForm()
		{
			JobDTO[] jobs = mi.getScheduledJobsForOperator(Program.username, DateTime.Today);
			if (jobs == null)
				return null;
			JobSelectForm jsf = new JobSelectForm(jobs, null);
			jsf.JobSelectHandler = new JobSelectEventHandler(new ActiveBarcodeListener(mi).onJobSelected);
			return jsf;
		}

		private void open_Click(object sender, EventArgs e)
		{
			Form form = createForm(sender);
			if (form != null)
			{
				form.ShowDialog();
				form.Dispose();
			}
		}

		private void miSync_Click(object sender, EventArgs e)
		{
			miSync.Enabled = false;
			lbStatus.Items.Clear();
			Thread t = new Thread(new ThreadStart(runSync));
			t.IsBackground = true;
			t.Start();
		}

		/// <summary>
		/// Runs on the worker thread; the status lines come back through onUpdateStatus.
		/// </summary>
		private void runSync()
		{
			try
			{
				CacheManager.getInstance().sync(this);
			}
			catch (Exception ex)
			{
				onUpdateStatus("Sync failed: " + ex.Message);
			}
			BeginInvoke(new MethodInvoker(syncDone));
		}

		private void syncDone()
		{
			miSync.Enabled = true;
			activate();
		}

		/// <summary>
		/// Called from the sync thread; the line is added on the UI thread.
		/// </summary>
		public void onUpdateStatus(String msg)
		{
			BeginInvoke(new MethodInvoker(delegate
			{
				lbStatus.Items.Add(msg);
				lbStatus.SelectedIndex = lbStatus.Items.Count - 1;
			}));
		}

		/// <summary>
		/// Puts the scanner in active mode for this screen.
		/// </summary>
		private void activate()
		{
			Scanning.Active = new ActiveBarcodeListener(mi);
			Scanning.StartRead();
		}

		private void miExit_Click(object sender, EventArgs e)
		{
			Program.login.Close();
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			Application.Idle += new EventHandler(application_Idle);
			activate();
		}

		/// <summary>
		/// A call sets forceExit only after its message box has closed, so the flag is checked
		/// whenever the UI goes idle: an open dialog is cancelled first, the last opened first
		/// (under Mono a form under a dialog ignores Close); once none is open and the cancelled
		/// dialog's loop has ended, the login form is closed, which ends the program. It is not
		/// closed from a dialog's loop (such as on EnabledChanged, or while a cancelled dialog,
		/// already gone from OpenForms, is still in its loop): that loop would take the program's
		/// quit message and the run would hang.
		/// </summary>
		private void application_Idle(object sender, EventArgs e)
		{
			if (Program.forceExit)
			{
				Form top = Program.login;
				foreach (Form f in Application.OpenForms)
				{
					if (f.Modal)
					{
						top = f;
					}
				}
				if (top.Modal)
				{
					top.DialogResult = DialogResult.Cancel;
					cancelled = top;
				}
				else if (cancelled == null || !cancelled.Modal)
				{
					top.Close();
				}
			}
		}

		private void MainForm_Activated(object sender, EventArgs e)
		{
			activate();
		}

		/// <summary>
		/// Under Mono a dialog disables this screen while it is open and no Activated follows its
		/// closing, so the screen takes the scanner back when it is enabled again.
		/// </summary>
		private void MainForm_EnabledChanged(object sender, EventArgs e)
		{
			if (Enabled)
			{
				activate();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			Application.Idle -= new EventHandler(application_Idle);
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tbSearch = new System.Windows.Forms.TextBox();
			this.btnGo = new System.Windows.Forms.Button();
			this.lbHint = new System.Windows.Forms.Label();
			this.lbStatus = new System.Windows.Forms.ListBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.miMenu = new System.Windows.Forms.MenuItem();
			this.miFindBarrel = new System.Windows.Forms.MenuItem();
			this.miFindGroup = new System.Windows.Forms.MenuItem();
			this.miAddBarrels = new System.Windows.Forms.MenuItem();
			this.miMyJobs = new System.Windows.Forms.MenuItem();
			this.miSync = new System.Windows.Forms.MenuItem();
			this.miExit = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			//
			// tbSearch
			//
			this.tbSearch.Location = new System.Drawing.Point(3, 5);
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new System.Drawing.Size(170, 21);
			this.tbSearch.TabIndex = 0;
			//
			// btnGo
			//
			this.btnGo.Location = new System.Drawing.Point(179, 4);
			this.btnGo.Name = "btnGo";
			this.btnGo.Size = new System.Drawing.Size(58, 23);
			this.btnGo.TabIndex = 1;
			this.btnGo.Text = "Go";
			this.btnGo.Click += new System.EventHandler(this.open_Click);
			//
			// lbHint
			//
			this.lbHint.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
			this.lbHint.Location = new System.Drawing.Point(3, 32);
			this.lbHint.Name = "lbHint";
			this.lbHint.Size = new System.Drawing.Size(234, 20);
			this.lbHint.Text = "Scan a barcode, search, or use the menu";
			//
			// lbStatus
			//
			this.lbStatus.Location = new System.Drawing.Point(0, 55);
			this.lbStatus.Name = "lbStatus";
			this.lbStatus.Size = new System.Drawing.Size(240, 213);
			this.lbStatus.TabIndex = 2;
			//
			// mainMenu1
			//
			this.mainMenu1.MenuItems.Add(this.miMenu);
			this.mainMenu1.MenuItems.Add(this.miExit);
			//
			// miMenu
			//
			this.miMenu.MenuItems.Add(this.miFindBarrel);
			this.miMenu.MenuItems.Add(this.miFindGroup);
			this.miMenu.MenuItems.Add(this.miAddBarrels);
			this.miMenu.MenuItems.Add(this.miMyJobs);
			this.miMenu.MenuItems.Add(this.miSync);
			this.miMenu.Text = "Menu";
			//
			// miFindBarrel
			//
			this.miFindBarrel.Text = "Find barrel";
			this.miFindBarrel.Click += new System.EventHandler(this.open_Click);
			//
			// miFindGroup
			//
			this.miFindGroup.Text = "Find group";
			this.miFindGroup.Click += new System.EventHandler(this.open_Click);
			//
			// miAddBarrels
			//
			this.miAddBarrels.Text = "Add barrels";
			this.miAddBarrels.Click += new System.EventHandler(this.open_Click);
			//
			// miMyJobs
			//
			this.miMyJobs.Text = "My jobs";
			this.miMyJobs.Click += new System.EventHandler(this.open_Click);
			//
			// miSync
			//
			this.miSync.Text = "Sync";
			this.miSync.Click += new System.EventHandler(this.miSync_Click);
			//
			// miExit
			//
			this.miExit.Text = "Exit";
			this.miExit.Click += new System.EventHandler(this.miExit_Click);
			//
			// MainForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lbStatus);
			this.Controls.Add(this.lbHint);
			this.Controls.Add(this.btnGo);
			this.Controls.Add(this.tbSearch);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.Text = "Main";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.EnabledChanged += new System.EventHandler(this.MainForm_EnabledChanged);
			this.ResumeLayout(false);
		}
	}
}
