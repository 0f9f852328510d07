/*
 * Displays one JobDTO as pairs of caption and value labels, with the note in a read-only multiline
 * box. All values come from initialise, which must run after construction because
 * InitializeComponent leaves the value labels empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PistolGrip.ixlalio;

namespace PistolGrip
{
    /// <summary>
    /// Read-only view of one job's details. Call initialise with the job to show.
    /// </summary>
    public class JobDetails : System.Windows.Forms.UserControl
    {
        #region UI Controls
        private System.ComponentModel.IContainer components;
        private Label lbCapName;
        private Label lbName;
        private Label lbCapType;
        private Label lbType;
        private Label lbCapState;
        private Label lbState;
        private Label lbCapDescription;
        private Label lbDescription;
        private Label lbCapReference;
        private Label lbReference;
        private Label lbCapScheduled;
        private Label lbScheduled;
        private Label lbCapAssignedBy;
        private Label lbAssignedBy;
        private Label lbCapAssignedTo;
        private Label lbAssignedTo;
        private Label lbCapNote;
        private TextBox tbNote;
        #endregion
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Places the captions in an 80-pixel column at x=3 and the values at x=86. There is one
        /// row every 20 pixels, from y=3 to y=163, and the note box sits below at y=183.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbCapName = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.lbCapType = new System.Windows.Forms.Label();
            this.lbType = new System.Windows.Forms.Label();
            this.lbCapState = new System.Windows.Forms.Label();
            this.lbState = new System.Windows.Forms.Label();
            this.lbCapDescription = new System.Windows.Forms.Label();
            this.lbDescription = new System.Windows.Forms.Label();
            this.lbCapReference = new System.Windows.Forms.Label();
            this.lbReference = new System.Windows.Forms.Label();
            this.lbCapScheduled = new System.Windows.Forms.Label();
            this.lbScheduled = new System.Windows.Forms.Label();
            this.lbCapAssignedBy = new System.Windows.Forms.Label();
            this.lbAssignedBy = new System.Windows.Forms.Label();
            this.lbCapAssignedTo = new System.Windows.Forms.Label();
            this.lbAssignedTo = new System.Windows.Forms.Label();
            this.lbCapNote = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbCapName
            // 
            this.lbCapName.Location = new System.Drawing.Point(3, 3);
            this.lbCapName.Name = "lbCapName";
            this.lbCapName.Size = new System.Drawing.Size(80, 20);
            this.lbCapName.Text = "Job";
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(86, 3);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(145, 20);
            // 
            // lbCapType
            // 
            this.lbCapType.Location = new System.Drawing.Point(3, 23);
            this.lbCapType.Name = "lbCapType";
            this.lbCapType.Size = new System.Drawing.Size(80, 20);
            this.lbCapType.Text = "Type";
            // 
            // lbType
            // 
            this.lbType.Location = new System.Drawing.Point(86, 23);
            this.lbType.Name = "lbType";
            this.lbType.Size = new System.Drawing.Size(145, 20);
            // 
            // lbCapState
            // 
            this.lbCapState.Location = new System.Drawing.Point(3, 43);
            this.lbCapState.Name = "lbCapState";
            this.lbCapState.Size = new System.Drawing.Size(80, 20);
            this.lbCapState.Text = "State";
            // 
            // lbState
            // 
            this.lbState.Location = new System.Drawing.Point(86, 43);
            this.lbState.Name = "lbState";
            this.lbState.Size = new System.Drawing.Size(145, 20);
            // 
            // lbCapDescription
            // 
            this.lbCapDescription.Location = new System.Drawing.Point(3, 63);
            this.lbCapDescription.Name = "lbCapDescription";
            this.lbCapDescription.Size = new System.Drawing.Size(80, 20);
            this.lbCapDescription.Text = "Description";
            // 
            // lbDescription
            // 
            this.lbDescription.Location = new System.Drawing.Point(86, 63);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(145, 20);
            // 
            // lbCapReference
            // 
            this.lbCapReference.Location = new System.Drawing.Point(3, 83);
            this.lbCapReference.Name = "lbCapReference";
            this.lbCapReference.Size = new System.Drawing.Size(80, 20);
            this.lbCapReference.Text = "Reference";
            // 
            // lbReference
            // 
            this.lbReference.Location = new System.Drawing.Point(86, 83);
            this.lbReference.Name = "lbReference";
            this.lbReference.Size = new System.Drawing.Size(145, 20);
            // 
            // lbCapScheduled
            // 
            this.lbCapScheduled.Location = new System.Drawing.Point(3, 103);
            this.lbCapScheduled.Name = "lbCapScheduled";
            this.lbCapScheduled.Size = new System.Drawing.Size(80, 20);
            this.lbCapScheduled.Text = "Scheduled";
            // 
            // lbScheduled
            // 
            this.lbScheduled.Location = new System.Drawing.Point(86, 103);
            this.lbScheduled.Name = "lbScheduled";
            this.lbScheduled.Size = new System.Drawing.Size(145, 20);
            // 
            // lbCapAssignedBy
            // 
            this.lbCapAssignedBy.Location = new System.Drawing.Point(3, 123);
            this.lbCapAssignedBy.Name = "lbCapAssignedBy";
            this.lbCapAssignedBy.Size = new System.Drawing.Size(80, 20);
            this.lbCapAssignedBy.Text = "Assigned by";
            // 
            // lbAssignedBy
            // 
            this.lbAssignedBy.Location = new System.Drawing.Point(86, 123);
            this.lbAssignedBy.Name = "lbAssignedBy";
            this.lbAssignedBy.Size = new System.Drawing.Size(145, 20);
            // 
            // lbCapAssignedTo
            // 
            this.lbCapAssignedTo.Location = new System.Drawing.Point(3, 143);
            this.lbCapAssignedTo.Name = "lbCapAssignedTo";
            this.lbCapAssignedTo.Size = new System.Drawing.Size(80, 20);
            this.lbCapAssignedTo.Text = "Assigned to";
            // 
            // lbAssignedTo
            // 
            this.lbAssignedTo.Location = new System.Drawing.Point(86, 143);
            this.lbAssignedTo.Name = "lbAssignedTo";
            this.lbAssignedTo.Size = new System.Drawing.Size(145, 20);
            // 
            // lbCapNote
            // 
            this.lbCapNote.Location = new System.Drawing.Point(3, 163);
            this.lbCapNote.Name = "lbCapNote";
            this.lbCapNote.Size = new System.Drawing.Size(80, 20);
            this.lbCapNote.Text = "Note";
            // 
            // tbNote
            // 
            this.tbNote.Location = new System.Drawing.Point(3, 183);
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.ReadOnly = true;
            this.tbNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNote.Size = new System.Drawing.Size(228, 53);
            this.tbNote.TabIndex = 10;
            // 
            // JobDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.lbCapNote);
            this.Controls.Add(this.lbCapAssignedTo);
            this.Controls.Add(this.lbAssignedTo);
            this.Controls.Add(this.lbCapAssignedBy);
            this.Controls.Add(this.lbAssignedBy);
            this.Controls.Add(this.lbCapScheduled);
            this.Controls.Add(this.lbScheduled);
            this.Controls.Add(this.lbCapReference);
            this.Controls.Add(this.lbReference);
            this.Controls.Add(this.lbCapDescription);
            this.Controls.Add(this.lbDescription);
            this.Controls.Add(this.lbCapState);
            this.Controls.Add(this.lbState);
            this.Controls.Add(this.lbCapType);
            this.Controls.Add(this.lbType);
            this.Controls.Add(this.lbCapName);
            this.Controls.Add(this.lbName);
            this.Name = "JobDetails";
            this.Size = new System.Drawing.Size(234, 239);
            this.ResumeLayout(false);

        }

        public JobDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Missing values show as the "--" placeholder, except the note, which stays blank.
        /// </summary>
        public void initialise(JobDTO job)
        {
            // job must not be null, since every field is read from it without a check.
            lbName.Text = StringUtil.getText(job.name);
            lbType.Text = StringUtil.getText(job.type);
            lbState.Text = StringUtil.getText(job.state);
            lbDescription.Text = StringUtil.getText(job.description);
            lbReference.Text = StringUtil.getText(job.reference);
            lbScheduled.Text = StringUtil.getText(job.scheduledDate);
            lbAssignedBy.Text = StringUtil.getText(job.assignedByName);
            lbAssignedTo.Text = StringUtil.getText(job.assignedToName);
            // The note goes into the box directly, without StringUtil.getText. The box scrolls
            // vertically when the note is longer than it.
            tbNote.Text = job.note;
        }
    }
}
