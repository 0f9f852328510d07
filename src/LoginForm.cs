/*
 * Login screen with three tabs: credentials, connection (server URL, timeout, logging, real-time
 * checks) and sync (cache file, offline start, start sync page). The constructor loads the
 * settings object and copies it into the controls. Every login or save first copies the controls
 * back into it and into static Program fields. A login then goes either to the cache for an
 * offline check or to MobileInterface for an online one. On success it saves settings, opens
 * MainForm and hides this form, and closing the form exits the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PistolGrip
{
    public class LoginForm : System.Windows.Forms.Form
    {

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox cbRemeber;
        private System.Windows.Forms.Button bLogin;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbUsername;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabControl tabControl1;

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox tbServer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label lbLoad;
        private System.Windows.Forms.MenuItem menuItem1;
        private CheckBox cbLog;
        private CheckBox cbRealTime;
        private Label label5;
        private Label lbTimeout;
        private NumericUpDown nmTimeout;
        private TabPage tabPage3;
        private Button btnSave2;
        private Button btnClear;
        private Label lbCachePath;
        private TextBox tbCacheFile;
        private CheckBox cbUseSync;
        private Button btnTests;
        private Label lbOfflineNote;
        private CheckBox cbOffline;
        private Label lbStartDescription;
        private Label lblStartSyncPage;
        private NumericTextBox ntbStartSyncPage;

        /// <summary>
        /// Settings object read at construction; the controls are copied into it before each login
        /// or save, and storeSettings persists it.
        /// </summary>
        VINx2Settings settings;
        private bool exiting;

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.nmTimeout = new System.Windows.Forms.NumericUpDown();
            this.lbTimeout = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbRealTime = new System.Windows.Forms.CheckBox();
            this.cbLog = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lbLoad = new System.Windows.Forms.Label();
            this.cbRemeber = new System.Windows.Forms.CheckBox();
            this.bLogin = new System.Windows.Forms.Button();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbUsername = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.lbStartDescription = new System.Windows.Forms.Label();
            this.lblStartSyncPage = new System.Windows.Forms.Label();
            this.ntbStartSyncPage = new PistolGrip.NumericTextBox();
            this.lbOfflineNote = new System.Windows.Forms.Label();
            this.cbOffline = new System.Windows.Forms.CheckBox();
            this.btnTests = new System.Windows.Forms.Button();
            this.btnSave2 = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.lbCachePath = new System.Windows.Forms.Label();
            this.tbCacheFile = new System.Windows.Forms.TextBox();
            this.cbUseSync = new System.Windows.Forms.CheckBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.nmTimeout);
            this.tabPage2.Controls.Add(this.lbTimeout);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.cbRealTime);
            this.tabPage2.Controls.Add(this.cbLog);
            this.tabPage2.Controls.Add(this.button1);
            this.tabPage2.Controls.Add(this.tbServer);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(240, 245);
            this.tabPage2.Text = "Connection";
            // 
            // nmTimeout
            // 
            this.nmTimeout.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nmTimeout.Location = new System.Drawing.Point(150, 118);
            this.nmTimeout.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nmTimeout.Name = "nmTimeout";
            this.nmTimeout.Size = new System.Drawing.Size(82, 22);
            this.nmTimeout.TabIndex = 15;
            this.nmTimeout.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lbTimeout
            // 
            this.lbTimeout.Location = new System.Drawing.Point(8, 121);
            this.lbTimeout.Name = "lbTimeout";
            this.lbTimeout.Size = new System.Drawing.Size(136, 20);
            this.lbTimeout.Text = "Network timeout (secs)";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(7, 95);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(226, 22);
            this.label5.Text = "e.g. http://10.1.1.1/<db>/MobileWebService";
            // 
            // cbRealTime
            // 
            this.cbRealTime.Location = new System.Drawing.Point(7, 185);
            this.cbRealTime.Name = "cbRealTime";
            this.cbRealTime.Size = new System.Drawing.Size(225, 20);
            this.cbRealTime.TabIndex = 11;
            this.cbRealTime.Text = "Disable real time barrel verification";
            // 
            // cbLog
            // 
            this.cbLog.Location = new System.Drawing.Point(7, 161);
            this.cbLog.Name = "cbLog";
            this.cbLog.Size = new System.Drawing.Size(225, 20);
            this.cbLog.TabIndex = 8;
            this.cbLog.Text = "Server log (will slow connection)";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(165, 222);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 20);
            this.button1.TabIndex = 5;
            this.button1.Text = "Save";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(87, 68);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(146, 21);
            this.tbServer.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(7, 68);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 27);
            this.label4.Text = "solremex URL";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(226, 51);
            this.label3.Text = "Please provide information about your network configuration and solremex database " +
                "here:";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lbLoad);
            this.tabPage1.Controls.Add(this.cbRemeber);
            this.tabPage1.Controls.Add(this.bLogin);
            this.tabPage1.Controls.Add(this.tbPassword);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.tbUsername);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(240, 245);
            this.tabPage1.Text = "Login";
            // 
            // lbLoad
            // 
            this.lbLoad.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.lbLoad.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(173)))), ((int)(((byte)(167)))));
            this.lbLoad.Location = new System.Drawing.Point(17, 141);
            this.lbLoad.Name = "lbLoad";
            this.lbLoad.Size = new System.Drawing.Size(206, 20);
            this.lbLoad.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbRemeber
            // 
            this.cbRemeber.Location = new System.Drawing.Point(17, 221);
            this.cbRemeber.Name = "cbRemeber";
            this.cbRemeber.Size = new System.Drawing.Size(128, 20);
            this.cbRemeber.TabIndex = 11;
            this.cbRemeber.Text = "Remember me";
            // 
            // bLogin
            // 
            this.bLogin.Location = new System.Drawing.Point(151, 219);
            this.bLogin.Name = "bLogin";
            this.bLogin.Size = new System.Drawing.Size(72, 20);
            this.bLogin.TabIndex = 10;
            this.bLogin.Text = "Login";
            this.bLogin.Click += new System.EventHandler(this.bLogin_Click);
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(123, 192);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(100, 21);
            this.tbPassword.TabIndex = 9;
            this.tbPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPassword_KeyPress);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(17, 194);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Password";
            // 
            // tbUsername
            // 
            this.tbUsername.Location = new System.Drawing.Point(123, 165);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(100, 21);
            this.tbUsername.TabIndex = 8;
            this.tbUsername.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUsername_KeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(17, 167);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Username";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(17, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(206, 136);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 268);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.lbStartDescription);
            this.tabPage3.Controls.Add(this.lblStartSyncPage);
            this.tabPage3.Controls.Add(this.ntbStartSyncPage);
            this.tabPage3.Controls.Add(this.lbOfflineNote);
            this.tabPage3.Controls.Add(this.cbOffline);
            this.tabPage3.Controls.Add(this.btnTests);
            this.tabPage3.Controls.Add(this.btnSave2);
            this.tabPage3.Controls.Add(this.btnClear);
            this.tabPage3.Controls.Add(this.lbCachePath);
            this.tabPage3.Controls.Add(this.tbCacheFile);
            this.tabPage3.Controls.Add(this.cbUseSync);
            this.tabPage3.Location = new System.Drawing.Point(0, 0);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(232, 242);
            this.tabPage3.Text = "Sync";
            // 
            // lbStartDescription
            // 
            this.lbStartDescription.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
            this.lbStartDescription.Location = new System.Drawing.Point(16, 142);
            this.lbStartDescription.Name = "lbStartDescription";
            this.lbStartDescription.Size = new System.Drawing.Size(206, 31);
            this.lbStartDescription.Text = "(only use this option if you have been instructed to by Support)";
            // 
            // lblStartSyncPage
            // 
            this.lblStartSyncPage.Location = new System.Drawing.Point(16, 118);
            this.lblStartSyncPage.Name = "lblStartSyncPage";
            this.lblStartSyncPage.Size = new System.Drawing.Size(100, 20);
            this.lblStartSyncPage.Text = "Start sync page";
            // 
            // ntbStartSyncPage
            // 
            this.ntbStartSyncPage.Location = new System.Drawing.Point(122, 118);
            this.ntbStartSyncPage.Name = "ntbStartSyncPage";
            this.ntbStartSyncPage.Size = new System.Drawing.Size(100, 20);
            this.ntbStartSyncPage.TabIndex = 10;
            // 
            // lbOfflineNote
            // 
            this.lbOfflineNote.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
            this.lbOfflineNote.Location = new System.Drawing.Point(8, 81);
            this.lbOfflineNote.Name = "lbOfflineNote";
            this.lbOfflineNote.Size = new System.Drawing.Size(214, 33);
            this.lbOfflineNote.Text = " *  requires your last online login to be from the same account";
            this.lbOfflineNote.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cbOffline
            // 
            this.cbOffline.Location = new System.Drawing.Point(8, 58);
            this.cbOffline.Name = "cbOffline";
            this.cbOffline.Size = new System.Drawing.Size(214, 20);
            this.cbOffline.TabIndex = 8;
            this.cbOffline.Text = "Start offline *";
            // 
            // btnTests
            // 
            this.btnTests.Location = new System.Drawing.Point(165, 196);
            this.btnTests.Name = "btnTests";
            this.btnTests.Size = new System.Drawing.Size(72, 20);
            this.btnTests.TabIndex = 6;
            this.btnTests.Text = "Tests";
            this.btnTests.Visible = false;
            this.btnTests.Click += new System.EventHandler(this.btnTests_Click);
            // 
            // btnSave2
            // 
            this.btnSave2.Location = new System.Drawing.Point(165, 222);
            this.btnSave2.Name = "btnSave2";
            this.btnSave2.Size = new System.Drawing.Size(72, 20);
            this.btnSave2.TabIndex = 4;
            this.btnSave2.Text = "Save";
            this.btnSave2.Click += new System.EventHandler(this.btnSave2_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(3, 222);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(82, 20);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "Clear Cache";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lbCachePath
            // 
            this.lbCachePath.Location = new System.Drawing.Point(8, 34);
            this.lbCachePath.Name = "lbCachePath";
            this.lbCachePath.Size = new System.Drawing.Size(108, 20);
            this.lbCachePath.Text = "Cache file location";
            // 
            // tbCacheFile
            // 
            this.tbCacheFile.Location = new System.Drawing.Point(122, 33);
            this.tbCacheFile.Name = "tbCacheFile";
            this.tbCacheFile.Size = new System.Drawing.Size(100, 21);
            this.tbCacheFile.TabIndex = 1;
            // 
            // cbUseSync
            // 
            this.cbUseSync.Location = new System.Drawing.Point(8, 8);
            this.cbUseSync.Name = "cbUseSync";
            this.cbUseSync.Size = new System.Drawing.Size(157, 20);
            this.cbUseSync.TabIndex = 0;
            this.cbUseSync.Text = "Enable sync support";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Text = "Exit";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.Text = "solremex Mobile";
            this.TopMost = true;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.LoginForm_Closing);
            this.tabPage2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private bool quietMode = false;

        /// <summary>
        /// When true, the login methods show no message boxes and open no MainForm; they still
        /// check, log in, save settings and hide the form, reporting the outcome only through their
        /// bool result.
        /// </summary>
        public bool QuietMode
        {
            get { return quietMode; }
            set { this.quietMode = value; }
        }

        
        
        public LoginForm()
        {  
            // Settings load before the controls exist, and setUIFromSettings must come after
            // InitializeComponent because it writes into those controls.
            settings = loadSettings();
            InitializeComponent();

            setUIFromSettings();
            tbUsername.Focus();
        }



        private VINx2Settings loadSettings()
        {
            return VINx2Settings.getInstance();
        }

        private void storeSettings()
        {
            settings.save();
            
        }

        private void setSettingsFromUI()
        {
            settings.Username = this.tbUsername.Text;
            settings.Password = this.tbPassword.Text;
            settings.Server = this.tbServer.Text;
            settings.DisableRealTimeChecks = this.cbRealTime.Checked;
            settings.TimeoutSeconds = (int)this.nmTimeout.Value;
            settings.UseSync = this.cbUseSync.Checked;
            settings.OfflineLogin = this.cbOffline.Checked;
            settings.CacheFile = tbCacheFile.Text;
            // An empty or unparsable page entry stores null; "25" stores 25, while text that
            // int.Parse rejects falls into the catch and also stores null.
            if (this.ntbStartSyncPage.Text != null && this.ntbStartSyncPage.Text.Length > 0)
            {
                try { settings.StartSyncPage = int.Parse(this.ntbStartSyncPage.Text); }
                catch (Exception) { settings.StartSyncPage = null; }
            }
            else
                settings.StartSyncPage = null;
            // These statics are set on every copy, not only on login, so pressing either Save
            // button changes them too.
            Program.debug = this.cbLog.Checked;
            Program.disableRealTimeChecks = this.cbRealTime.Checked;
            Program.username = settings.Username;
        }

        private void setUIFromSettings()
        {
            this.tbUsername.Text = settings.Username;
            this.tbPassword.Text = settings.Password;
            this.tbServer.Text = settings.Server;
            this.cbRealTime.Checked = settings.DisableRealTimeChecks;
            this.nmTimeout.Value = settings.TimeoutSeconds;
            this.cbUseSync.Checked = settings.UseSync;
            this.cbOffline.Checked = settings.OfflineLogin;

            // With no stored page the text box is left unchanged.
            if (settings.StartSyncPage != null)
                this.ntbStartSyncPage.Text = string.Format("{0}", settings.StartSyncPage.Value);

            this.tbCacheFile.Text = settings.CacheFile;

            // Remember me is ticked only when a username was stored; saveSettings nulls the
            // credentials when it is unticked, so the box comes back in the same state on the next
            // start.
            if (settings.Username != null)
                this.cbRemeber.Checked = true;
        }
        
        private void saveSettings()
        {
            // Credentials are dropped before persisting unless Remember me is ticked, and this
            // holds for the Save buttons as well as for login.
            if (!this.cbRemeber.Checked)
            {
                settings.Username = null;
                settings.Password = null;
            }
            storeSettings();
        }

        private void bLogin_Click(object sender, EventArgs e)
        {
            userLogin();
        }

        private void userLogin()
        {
            lock (this)
            {
                setSettingsFromUI();
            }
            // The Start offline box on the sync tab, just copied into settings, picks the path.
            if (settings.OfflineLogin)
                offlineLogin();
            else
                login();
        }

        public bool offlineLogin()
        {
            lbLoad.Text = "Checking username/password, please wait...";
            lbLoad.Refresh();

            // Runs after the status text is set; on failure checkMandatoryUI clears that text
            // itself.
            if (!checkMandatoryUI()) return false;

            // MobileInterface gets the server URL and timeout on the offline path too, the same as
            // in login.
            MobileInterface.GetInstance().setServerURL(settings.Server);
            MobileInterface.GetInstance().setTimeoutSeconds(settings.TimeoutSeconds);

            // 0 means success, 1 that no earlier online login exists to check against, and any
            // other value a failed check, matching the messages below.
            int retCode = CacheManager.getInstance().offlineLogin(settings.Username, settings.Password);
            if (retCode == 0)
            {
                saveSettings();
                Program.forceExit = false;
                
                if (!quietMode)
                {
                    MainForm mf = new MainForm();
                    mf.Show();
                }

                // Hidden rather than closed: closing runs LoginForm_Closing, which would exit the
                // whole application including the new MainForm.
                this.Visible = false;
                return true;
            }
            else if (retCode == 1)
            {
                if (!quietMode)
                    MessageBox.Show("Sorry, you need to have had at least one previous successful login in on-line mode to start offline", "Login error");
            }
            else
            {
                if (!quietMode)
                    MessageBox.Show("Offline login unsuccessful, try again", "Login error");
            }
            lbLoad.Text = "";
            return false;
        }

        public bool login()
        {
            lock (this)
            {
                // Copies the controls again, so login behaves the same whether reached through
                // userLogin or called directly.
                setSettingsFromUI();
                lbLoad.Text = "Connecting, please wait...";
                lbLoad.Refresh();

                if (!checkMandatoryUI()) return false;

                MobileInterface.GetInstance().setServerURL(settings.Server);
                MobileInterface.GetInstance().setTimeoutSeconds(settings.TimeoutSeconds);

                bool ok = MobileInterface.GetInstance().login(settings.Username, settings.Password);
                if (ok)
                {
                    saveSettings();

                    Program.forceExit = false;

                    if (!quietMode)
                    {
                        MainForm mf = new MainForm();
                        mf.Show();
                    }

                    this.Visible = false;
                    return true;
                }
                else
                {
                    if (!quietMode)
                        MessageBox.Show("Login unsuccessful, try again", "Login error");
                }
                lbLoad.Text = "";
                return false;
            }
        }

        /// <summary>
        /// Compares against empty text only; on failure it names the missing field unless quiet,
        /// clears the status label and returns false so the caller stops before contacting the
        /// server or cache.
        /// </summary>
        private bool checkMandatoryUI()
        {
            if (settings.Username == "" || settings.Password == "")
            {
                if (!quietMode)
                    MessageBox.Show("Both a username and password are required.", "Error");
                lbLoad.Text = "";
                return false;
            }
            if (settings.Server == "")
            {
                if (!quietMode)
                    MessageBox.Show("Please set a Server URL under the connection tab", "Error");
                lbLoad.Text = "";
                return false;
            }
            return true;
        }

        private void tbPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the password box logs in like the Login button, while Enter in the username
            // box only moves focus here.
            if (e.KeyChar == '\r')
                userLogin();
        }
        
        /// <summary>
        /// Saves from the connection tab, but setSettingsFromUI copies every control, so all
        /// settings are persisted, not only the connection fields.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            setSettingsFromUI();
            saveSettings();
        }

        private void tbUsername_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                tbPassword.Focus();
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            // Close raises Closing, so the Exit menu ends the application.
            Close();
        }

        private void LoginForm_Closing(object sender, CancelEventArgs e)
        {
            // Closing the login form ends the whole application, including any main form already
            // shown. Application.Exit closes this form again, so it runs once.
            if (exiting) return;
            exiting = true;
            Application.Exit();
        }

        /// <summary>
        /// Same save as the connection tab's button.
        /// </summary>
        private void btnSave2_Click(object sender, EventArgs e)
        {
            setSettingsFromUI();
            saveSettings();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to reset the cache? (your next sync could take longer)", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Uses the path currently typed in the box, even if it has not been saved yet.
                CacheManager.getInstance().reCreateDatabase(tbCacheFile.Text);
            }
        }

        private void btnTests_Click(object sender, EventArgs e)
        {
        }
    }
}
