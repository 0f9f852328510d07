/*
 * Shows one job and lets the user write notes for it. The constructor gives the job to the details
 * control, then fills the notes box from any paused info in the cache. Both the Save... and Ready
 * to Sync items run submit(false), and Suspend runs submit(true). Each submit builds a JobInfoDTO
 * from the job's id, type, reference and notes, sets the job's cached status, sends the info and
 * closes the form. Cancel closes the form after a Yes without sending anything.
 */
using System;
using System.Windows.Forms;
using PistolGrip.ixlalio;
using PistolGrip.dtoAdapters;

namespace PistolGrip
{
    /// <summary>
    /// A job of a type with no screen of its own: it shows the job and takes notes, which are sent
    /// as the job's info on Save or kept in the cache on Suspend.
    /// </summary>
    public class GenericJobForm : Form
    {
        private JobDTO job;
        private MobileInterface mi;

        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem menuItem4;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private JobDetails jd;
        private TextBox tbNotes;

        public GenericJobForm(JobDTO job)
        {
            mi = MobileInterface.GetInstance();
            this.job = job;
            // The controls must exist before jd.initialise and copyDTOToUI run, because both use
            // jd or tbNotes.
            InitializeComponent();
            this.jd.initialise(job);
            copyDTOToUI(job);
        }

        protected void copyDTOToUI(JobDTO dto)
        {
            // A suspended or pending job brings back the notes it was left with.
            JobInfoDTO pausedInfo = CacheManager.getInstance().findPausedInfo(job);
            // For a pending job, Yes starts over with empty notes. No is the default button and
            // resumes with the cached notes.
            if ("PND".Equals(dto.state))
            {
                DialogResult dr = MessageBox.Show("This job is already pending. Would you like to start again?\nClick no to resume the job", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    pausedInfo = null;
                }
            }
            // With no paused info, or after choosing to start again, the notes box is empty.
            tbNotes.Text = (pausedInfo != null) ? pausedInfo.note : "";
        }

        protected void submit(bool pauseJob)
        {
            JobInfoDTO jobInfo = new JobInfoDTO();
            jobInfo.jobId = job.id;
            jobInfo.type = job.type;
            jobInfo.reference = job.reference;
            jobInfo.note = tbNotes.Text;

            // A suspend marks the job "RES" and keeps its info in the cache; a save marks it "PND"
            // and sends it. Cached data is cleared only when sync is off.
            if (pauseJob)
            {
                CacheManager.getInstance().updateJobStatus(JobDTOAdapter.getJobUID(job), "RES");
                mi.submitJobInfo(jobInfo, job, false, true);
                if (!VINx2Settings.getInstance().UseSync)
                {
                    mi.checkForCacheDataToDelete(job, false, true);
                }
            }
            else
            {
                // Both paths update the cached status before sending the info, and both use the
                // same UID from JobDTOAdapter.
                CacheManager.getInstance().updateJobStatus(JobDTOAdapter.getJobUID(job), "PND");
                mi.submitJobInfo(jobInfo, job);
                if (!VINx2Settings.getInstance().UseSync)
                {
                    mi.checkForCacheDataToDelete(job, false, false);
                }
            }
            // The form closes after either path, whatever the sync setting.
            this.Close();
        }

        /// <summary>
        /// This handler is wired to both Save... and Ready to Sync, so the two items behave the
        /// same.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            submit(false);
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            submit(true);
        }

        private void menuItem2_Click(object sender, EventArgs e)
        {
            // The default is No. A Yes only closes the form, leaving the cached status and notes
            // as they were.
            DialogResult dr = MessageBox.Show("Are you sure you want to Cancel?", "Confirm cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
            {
                this.Close();
            }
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
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.jd = new PistolGrip.JobDetails();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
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
            this.menuItem1.Text = "Save...";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Text = "Suspend";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Ready to Sync";
            this.menuItem4.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Text = "Cancel";
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(240, 268);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.jd);
            this.tabPage1.Location = new System.Drawing.Point(0, 0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(240, 245);
            this.tabPage1.Text = "Job";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.tbNotes);
            this.tabPage2.Location = new System.Drawing.Point(0, 0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(240, 245);
            this.tabPage2.Text = "Notes";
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
            // jd
            // 
            this.jd.Location = new System.Drawing.Point(3, 3);
            this.jd.Name = "jd";
            this.jd.Size = new System.Drawing.Size(234, 239);
            this.jd.TabIndex = 0;
            // 
            // GenericJobForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.tabControl1);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "GenericJobForm";
            this.Text = "Job";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
