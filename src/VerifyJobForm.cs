/*
 * Verifies a job's barrels against scans. The barrel grid holds the expected barrels in red; a
 * scanned row turns green, and when a job is resumed, scans that match no expected barrel are
 * added in blue. onBarcodeRead sends asset scans to handleScan and fixed-location scans to
 * handleAddLocation. The shared okScanCount holds the number of non-red rows, and updateStatus and
 * the save prompts compare it with the row count. submit builds a JobInfoDTO from the two grids
 * and the notes, records the job's cache status, hands it to MobileInterface and closes the form.
 */
using PistolGrip.ixlalio;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Symbol.Barcode;
using Symbol.Generic;
using PistolGrip.dtoAdapters;

namespace PistolGrip
{
    public partial class VerifyJobForm : Form, BarcodeListener
    {
        /// <summary>
        /// The job being verified. copyDTOToUI reloads from it, onBarcodeRead and addClicked read
        /// its flags, and submit copies its id, type and reference.
        /// </summary>
        JobDTO job;
        MobileInterface mi;
        /// <summary>
        /// Number of barrel rows that are green or blue. The rows still to scan are
        /// lvAssoc.Items.Count minus this value; for example, 5 rows with 3 scanned leaves 2.
        /// </summary>
        int okScanCount = 0;
        /// <summary>
        /// Starts false, so the form opens in adding mode; btnModeToggle flips it.
        /// </summary>
        bool removeMode;

        #region Constructors

        /// <summary>
        /// The order matters here. mi must exist before sc.initialise uses it, and
        /// InitializeComponent must run first because it creates jd, sc and the grids. copyDTOToUI
        /// can show a modal question during construction when the job is already pending.
        /// </summary>
        public VerifyJobForm(JobDTO job)
        {
            mi = MobileInterface.GetInstance();
            this.job = job;
            InitializeComponent();
            this.jd.initialise(job);
            this.sc.initialise(mi, new StackCoordDTO());
            // Routes key presses from the location entry control here, so Enter adds a location
            // just as the Add button does.
            this.sc.KeyPressSC = new StackCoordsEvent(sc_KeyPress);
            copyDTOToUI(job);

            renderRemoveOptions();
        }

        protected void sc_KeyPress(object o, KeyPressEventArgs e)
        {
            // Only a carriage return acts; every other key is ignored.
            if (e.KeyChar == '\r')
            {
                addClicked();
            }
        }

        #endregion Constructors

        #region Logic

        /// <summary>
        /// Rebuilds both grids from scratch. It runs from the constructor and from Reset barrels,
        /// so the counter must be zeroed along with the items, or a reset would count scans twice.
        /// </summary>
        protected void copyDTOToUI(JobDTO dto)
        {
            // Clear datagrids
            lvAssoc.Items.Clear();
            okScanCount = 0;
            lvLocations.Items.Clear();

            // Check if we have paused info
            JobInfoDTO pausedInfo = CacheManager.getInstance().findPausedInfo(job);
            
            // A pending job gets a choice. Yes drops any paused info, so the grids reload from the
            // job's defaults. No is the default button and keeps the paused info.
            if("PND".Equals(dto.state))
            {
                DialogResult dr = MessageBox.Show("This job is already pending. Would you like to start again?\nClick no to resume the job", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if(dr == DialogResult.Yes)
                {
                    pausedInfo = null;
                }
            }
            if (pausedInfo != null)
            {
                copyPausedInfoToUI(dto, pausedInfo);
            }
            // No paused info set the default barrel/locations state
            else
            {
                // Populate the data grid
                if (dto.coords != null)
                {
                    foreach (StackCoordDTO sc in dto.coords)
                    {
                        if (sc != null)
                        {
                            // The StackCoordDTO rides in Tag because submit later rebuilds the
                            // location array from the Tags.
                            ListViewItem lvi = new ListViewItem(new string[] { sc.storageAreaName, sc.aisle, sc.stack, sc.stopStack });
                            lvi.Tag = sc;
                            lvLocations.Items.Add(lvi);
                        }
                    }
                }

                // Populate the association grid
                if (dto.associations != null)
                {
                    foreach (AssetAssocDTO aad in dto.associations)
                    {
                        if (aad != null)
                        {
                            ListViewItem lvi = new ListViewItem(new string[] { aad.code, aad.assetId });
                            // Red marks an unscanned barrel. handleScan and submit rely on the
                            // colour and on the AssetAssocDTO in Tag.
                            lvi.ForeColor = Color.Red;
                            lvi.Tag = aad;
                            lvAssoc.Items.Add(lvi);
                        }
                    }
                }
            }

            // Read-only coordinates disable both location buttons. addClicked and
            // lvLocations_SelectedIndexChanged also check editableCoords themselves.
            if(!dto.editableCoords)
            {
                bAdd.Enabled = false;
                bStackRemove.Enabled = false;
            }

            updateStatus();
        }

        /// <summary>
        /// Resumes a paused job. Locations come from the paused info instead of the job,
        /// associations still come from the job, and the recorded scans then recolour rows and
        /// rebuild okScanCount.
        /// </summary>
        protected void copyPausedInfoToUI(JobDTO dto, JobInfoDTO jobInfo)
        {
            // Setup dictionary for retreiving quickly around scanned locations
            Dictionary<string,ListViewItem> dic = new Dictionary<string,ListViewItem>();
            // Populate the data grid
            // everything can be set normally for the Location Grid
            if (jobInfo.locations != null)
            {
                foreach (StackCoordDTO sc in jobInfo.locations)
                {
                    if (sc != null)
                    {
                        ListViewItem lvi = new ListViewItem(new string[] { sc.storageAreaName, sc.aisle, sc.stack, sc.stopStack });
                        lvi.Tag = sc;
                        lvLocations.Items.Add(lvi);
                    }
                }
            }

            // Populate the association grid
            if (dto.associations != null)
            {
                foreach (AssetAssocDTO aad in dto.associations)
                {
                    if (aad != null)
                    {
                        ListViewItem lvi = new ListViewItem(new string[] { aad.code, aad.assetId });
                        lvi.ForeColor = Color.Red;
                        lvi.Tag = aad;
                        lvAssoc.Items.Add(lvi);
                        // Rows without an asset id are left out of the lookup, so no paused scan
                        // can turn them green.
                        if(aad.assetId != null)
                        {
                            dic.Add(aad.assetId, lvi);
                        }
                    }
                }
            }

            // Go through and set the scanned items GREEN! (or BLUE if they do not exist)
            if (jobInfo.assetLocations != null)
            {
                foreach (ScannedAssetLocationDTO scan in jobInfo.assetLocations)
                {
                    if (scan != null)
                    {
                        ListViewItem lvi = null;
                        if (dic.TryGetValue(scan.assetId, out lvi))
                        {
                            // A recorded scan that matches an expected barrel turns its row green
                            // and counts it.
                            lvi.ForeColor = Color.Green;
                            okScanCount++;
                        }
                        else
                        {
                            // A recorded scan that matches no association gets its barrel code
                            // looked up through mi and is added as a blue row that also counts.
                            // For example, 4 associations plus 3 matched scans and 1 extra give 5
                            // rows with okScanCount 4, so 1 is left.
                            string barrelCode = mi.locateBarrel(scan.assetId).name;
                            ListViewItem lviBlue = new ListViewItem(new string[] { barrelCode, scan.assetId });
                            lviBlue.ForeColor = Color.Blue;
                            AssetAssocDTO aadb = new AssetAssocDTO();
                            aadb.assetId = scan.assetId;
                            aadb.code = barrelCode;
                            lviBlue.Tag = aadb;
                            lvAssoc.Items.Add(lviBlue);
                            okScanCount++;
                        }
                    }
                }
            }

        }

        #endregion Logic

        #region Event Handlers
        private void VerifyJobForm_Load(object sender, EventArgs e)
        {
            // Registers this form as the passive listener and starts reading, which is how scans
            // reach onBarcodeRead.
            Scanning.Passive = this;
            Scanning.StartRead();
        }

        /// <summary>
        /// Parses the raw text with ScanningContext and searches the barrel rows for an exact asset
        /// id match, keeping the first match.
        /// </summary>
        protected void handleScan(string code)
        {
            ScanningContext ssc = new ScanningContext(code);
            string codeValue = ssc.CodeValue;

            // handle a scan - find it in the list.
            int pos = -1;
            foreach(ListViewItem lvi in lvAssoc.Items)
            {
                AssetAssocDTO aad = (AssetAssocDTO)lvi.Tag;
                if(aad.assetId == codeValue)
                {
                    pos = lvAssoc.Items.IndexOf(lvi);
                    break;
                }
            }
            // If a position was found, highlight as green, if not, warn the user but do not increment counter
            if(pos > -1)
            {
                // In remove mode a matching scan unmarks the barrel instead of marking it.
                if (removeMode)
                {
                    removeBarrel(pos);
                }
                else {
                    // okScanCount counts green and blue rows. Rescanning a barrel that is already
                    // counted must not count it twice, or the save prompt fires early.
                    if (lvAssoc.Items[pos].ForeColor == Color.Red)
                    {
                        okScanCount++;
                    }
                    lvAssoc.Items[pos].ForeColor = Color.Green;
                }
            }
            else if (!removeMode)
            {
                DialogResult dr = MessageBox.Show("The barrel with asset id " + codeValue + " was not in the list. Are you sure it should be used for this job?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if(dr == DialogResult.Yes)
                {
                    // The note records the raw scanned text, not the parsed CodeValue.
                    tbNotes.Text += "\n(WARNING): Barrel with asset id " + code + " has been scanned but was not originally linked to the barrel group. Check to see if there are outstanding cellar notes that need to be completed before this one.";
                    MessageBox.Show("A note has been added to the job", "Thanks", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
            updateStatus();

            // If the number of items ok now == number of items required, tell the user it's time to save
            if (lvAssoc.Items.Count == okScanCount)
            {
                DialogResult dr = MessageBox.Show("There are no more barrels in the list. Would you like to save this job?", "Save", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    // false means a full save: no scanned barrel list and no partial flag.
                    submit(false);
                }
            }
        }

        private void removeBarrel(int idx) {
            // This mirrors the add path. The count only drops when the row was green or blue, so
            // unmarking an unscanned barrel keeps the count from going negative.
            if (lvAssoc.Items[idx].ForeColor != Color.Red) {
                okScanCount--;
            }
            lvAssoc.Items[idx].ForeColor = Color.Red;
        }

        /// <summary>
        /// Adds a scanned fixed location. Text that FixedLocationUtil cannot parse returns null and
        /// is dropped silently.
        /// </summary>
        protected void handleAddLocation(string location)
        {
            FixedLocationBean flb = FixedLocationUtil.getFixedLocationFromBarcodeString(location);
            if (flb == null)
            {
                return;
            }

            StackCoordDTO sco = new StackCoordDTO();
            sco.storageArea = flb.StorageAreaId;
            sco.storageAreaName = flb.StorageAreaName;
            // The bay goes into aisle and the position is kept, but stack and stopStack stay
            // unset, so those grid columns show blank.
            sco.aisle = flb.Bay;
            sco.position = flb.Position;

            // Make sure it isn't already in the list (comparing the data object)
            foreach (ListViewItem lvi in lvLocations.Items)
            {
                StackCoordDTO inList = (StackCoordDTO)lvi.Tag;
                if (inList.storageArea == sco.storageArea)
                {
                    // A location counts as a duplicate when the storage area matches and either
                    // the new aisle is empty or the aisles match ignoring case. For example, area
                    // 7 aisle "b" repeats an existing area 7 aisle "B", and area 7 with no aisle
                    // repeats any row in area 7.
                    if (sco.aisle == null || sco.aisle.Length == 0 || sco.aisle.Equals(inList.aisle, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("The scanned location is already in the list.");
                        return;
                    }
                }
            }

            // add it to the list if it's ok and not a duplicate
            ListViewItem lvi2 = new ListViewItem(new string[] { sco.storageAreaName, sco.aisle, "", "" });
            lvi2.Tag = sco;
            lvLocations.Items.Add(lvi2);
        }

        protected void updateStatus()
        {
            // Example: 6 rows with 4 counted gives 2, which takes the plural message. A result of
            // 1 takes the singular one.
            int barrelsleft = (lvAssoc.Items.Count - okScanCount);

            if(barrelsleft == 0)
            {
                statusBar.Text = "All barrels scanned";
            }
            else if (barrelsleft == 1)
            {
                statusBar.Text = "There is " + barrelsleft + " barrel left to scan";
            }
            else
            {
                statusBar.Text = "There are " + barrelsleft + " barrels left to scan";
            }
        }

        public void onBarcodeRead(Symbol.Barcode.ReaderData readerData)
        {
            // Reads that did not succeed are ignored.
            if (readerData.Result == Symbol.Results.SUCCESS)
            {
                ScanningContext ssc = new ScanningContext(readerData.Text);
                if (ssc.ScanType == ScanType.FIXED_LOCATION)
                {
                    // can't add locations for a forced location job
                    if (job.forceLocation)
                    {
                        // A fixed-location scan is ignored when the job forces its location. It is
                        // also ignored when the coordinates are not editable, because neither
                        // branch handles it then.
                        return;
                    }
                    // Editable coords means the user can enter new coordinates
                    if (job.editableCoords)
                    {
                        // Index 2 is the Locations tab, so the user sees the location being added.
                        tabControl1.SelectedIndex = 2;
                        handleAddLocation(ssc.CodeValue);
                        return;
                    }
                }
                else
                {
                    // Auto switch to asset pages
                    tabControl1.SelectedIndex = 1;
                    // Index 1 is the Barrels tab. The raw text is passed on, and handleScan parses
                    // it again.
                    handleScan(readerData.Text);
                }
            }
        }

        private void menuItem4_Click(object sender, EventArgs e)
        {
            // Closes without submitting anything. No is the default button.
            DialogResult dr = MessageBox.Show("Are you sure you want to Cancel?", "Confirm cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if(dr == DialogResult.Yes)
            {
                this.Close();
            }
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            // Reset barrels discards the scans made in this session and reloads the paused state,
            // or the defaults, which can ask the pending question again.
            copyDTOToUI(job);
        }

        private void menuItem1_Click(object sender, EventArgs e)
        {
            if (okScanCount != lvAssoc.Items.Count)
            {
                // Yes submits as complete even though some barrels are unscanned. No submits only
                // the green and blue rows and flags a partial save. Cancel keeps the form open.
                DialogResult dr = MessageBox.Show("Not all barrels in the group have been scanned. Should I assume ALL barrels have been scanned? By selecting NO, I will only attach the scanned barrels to the cellar note.", "WARNING", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if(dr == DialogResult.Yes)
                {
                    submit(false);
                }
                else if (dr == DialogResult.No)
                {
                    submit(true);
                }
            }
            else
            {
                // When every row is counted, the job is saved as complete without asking.
                submit(false);
            }
        }

        protected void submit(bool sendBarrels)
        {
            // The single-flag form never pauses the job.
            submit(sendBarrels, false);
        }

        /// <summary>
        /// Both paths append to tbNotes before its text is copied, so the sent note includes the
        /// warning or confirmation line. Both paths end by closing the form.
        /// </summary>
        protected void submit(bool sendBarrels, bool pauseJob)
        {
            // Create a dto for moving the locations and notes for this job
            JobInfoDTO jobInfo = new JobInfoDTO();

            // Set the job id
            jobInfo.jobId = job.id;

            // Tell the backend when not all barrels are accounted for
            // And send all the barrels scanned alongside the partial group assignment
            if (sendBarrels)
            {
                tbNotes.Text += "\n(WARNING): Please be aware that the scanner operator has not scanned all of the barrels for this group. Barrels scanned include:";
                List<ScannedAssetLocationDTO> scannedItems = new List<ScannedAssetLocationDTO>();

                foreach (ListViewItem lvi in lvAssoc.Items)
                {
                    // Non-red rows include both green and blue, so unexpected barrels from a
                    // resumed job are sent too.
                    if (lvi.ForeColor != Color.Red)
                    {
                        AssetAssocDTO asset = (AssetAssocDTO)lvi.Tag;
                        ScannedAssetLocationDTO scanned = new ScannedAssetLocationDTO();
                        scanned.assetId = asset.assetId;
                        scannedItems.Add(scanned);

                        // And add them to the notes
                        tbNotes.Text += "\n" + asset.code + " with asset id (barcode): " + asset.assetId;
                    }
                }

                jobInfo.assetLocations = scannedItems.ToArray();

                // Make sure the backend knows it was a "partial save"
                jobInfo.miscId = 1;
            }
            else
            {
                tbNotes.Text += "\n(Mobile scanner): All barrels corresponding to the barrel group were accounted for";
            }

            // Set the notes
            jobInfo.note = tbNotes.Text;

            // Set the job type - so the mobile service knows what job it should be proccessing against
            jobInfo.type = job.type;

            // Set the reference
            jobInfo.reference = job.reference;

            // And set all the locations for this barrel group
            StackCoordDTO[] stackCoords = new StackCoordDTO[lvLocations.Items.Count];
            // The locations are sent in grid order, taken from each row's Tag.
            int index = 0;
            foreach (ListViewItem lvi in this.lvLocations.Items)
            {
                stackCoords[index++] = (StackCoordDTO)lvi.Tag;
            }
            jobInfo.locations = stackCoords;

            // Suspend is the only caller that pauses. It marks the cache entry "RES" and uses the
            // four-argument submitJobInfo. The other path marks it "PND".
            if (pauseJob)
            {
                CacheManager.getInstance().updateJobStatus(JobDTOAdapter.getJobUID(job), "RES");
                mi.submitJobInfo(jobInfo, job, false, true);
                // Cached data is checked for deletion only when sync is off.
                if (!VINx2Settings.getInstance().UseSync) {
                    mi.checkForCacheDataToDelete(job, false, true);
                }
            }
            else {
                CacheManager.getInstance().updateJobStatus(JobDTOAdapter.getJobUID(job), "PND");
                
                // Submit the job to the mobile interface to send
                mi.submitJobInfo(jobInfo, job);

                // Remove from cache if not using sync
                if (!VINx2Settings.getInstance().UseSync)
                {
                    mi.checkForCacheDataToDelete(job, false, false);
                }
            }

            // Close the form
            this.Close();
        }

        private void addClicked()
        {
            // Does nothing for jobs whose coordinates are not editable, even when Enter is pressed
            // in the entry control.
            if (!job.editableCoords)
            {
                return;
            }

            // From the values in the text boxes, build a stackcoord
            StackCoordDTO dto = new StackCoordDTO();
            // A fresh DTO is handed to sc before update, and its fields then fill the new row.
            // Unlike a scanned location, no duplicate check is made.
            this.sc.Coords = dto;
            this.sc.update();

            // add it to the list
            ListViewItem lvi = new ListViewItem(new string[] { dto.storageAreaName, dto.aisle, dto.stack, dto.stopStack });
            lvi.Tag = dto;
            lvLocations.Items.Add(lvi);

            // clear the UI text fields
            this.sc.clear();
        }

        private void bAdd_Click(object sender, EventArgs e)
        {
            addClicked();
        }

        private void lvLocations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (job.editableCoords)
            {
                // Remove is enabled on the first selection and stays enabled after that.
                bStackRemove.Enabled = true;
            }
        }

        private void bStackRemove_Click(object sender, EventArgs e)
        {
            // Removes a row only when exactly one is selected; otherwise nothing happens.
            if (this.lvLocations.SelectedIndices.Count == 1)
            {
                this.lvLocations.Items.RemoveAt(this.lvLocations.SelectedIndices[0]);
            }
        }

        private void menuItem5_Click(object sender, EventArgs e)
        {
            // Reading stops, an ActiveBarcodeListener built on mi is installed, and reading starts
            // again.
            Scanning.StopRead();
            Scanning.Active = new ActiveBarcodeListener(mi);
            Scanning.StartRead();
        }

        private void menuItem6_Click(object sender, EventArgs e)
        {
            // Suspend sends only the scanned barrels, sets the partial flag and pauses the job.
            submit(true,true);
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            // Ready to Sync runs exactly the same path as Save.
            menuItem1_Click(sender, e);
        }

        private void jd_Click(object sender, EventArgs e)
        {

        }

        private void btnModeToggle_Click(object sender, EventArgs e)
        {
            // Only the mode and its display change; row colours and okScanCount are untouched.
            removeMode = !removeMode;
            renderRemoveOptions();
        }

        /// <summary>
        /// Keeps the label, the button text and the grid background in step with removeMode. The
        /// constructor calls it so the opening display matches the default mode.
        /// </summary>
        private void renderRemoveOptions()
        {
            if (removeMode)
            {
                lbMode.Text = "Removing barrels";
                btnModeToggle.Text = "Add barrels";
                lbMode.ForeColor = Color.Red;
                lvAssoc.BackColor = Color.MistyRose;
            }
            else
            {
                lbMode.Text = "Adding barrels";
                btnModeToggle.Text = "Remove barrels";
                lbMode.ForeColor = Color.LimeGreen;
                lvAssoc.BackColor = Color.White;
            }
        }

        #endregion Event Handlers

    }
}
