using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PistolGrip.ixlalio;
using PistolGrip.Utils;
using System.Web.Services.Protocols;
using PistolGrip.dtoAdapters;

namespace PistolGrip {
    /// <summary>
    /// Holds one service proxy and wraps every remote call in the same cache-or-server choice and
    /// retry-on-fault pattern.
    /// </summary>
    public class MobileInterface {

        /// <summary>
        /// The one shared instance, created lazily by GetInstance.
        /// </summary>
        private static MobileInterface instance;

        /// <summary>
        /// One proxy is shared by every call, so the URL and timeout set on it stay in force for
        /// all later requests.
        /// </summary>
        private CFMobileService ms = new CFMobileService();
        private FaultHandler faultHandler;

        private MobileInterface(FaultHandler faultHandler) {
            this.faultHandler = faultHandler;
        }

        /// <summary>
        /// Creates the instance on the first call only; later calls return it unchanged and their
        /// handler argument is not used.
        /// </summary>
        public static MobileInterface GetInstance(FaultHandler fh) {
            if (instance == null) {
                instance = new MobileInterface(fh);
            }
            return instance;
        }

        /// <summary>
        /// Supplies a MobileFaultHandler, which only matters if this is the first call.
        /// </summary>
        public static MobileInterface GetInstance() {
            return GetInstance(new MobileFaultHandler());
        }

        /// <summary>
        /// Returns true only when the fault was "NO_AUTH" and the user chose to log in again and
        /// that login succeeded; callers then repeat their request.
        /// </summary>
        public bool handleSOAPFault(SoapException ex) {
            // The SOAP fault code's Name is used as the fault type, so matching is on the code
            // name, not on the message text.
            Fault webFault = new Fault() { Message = ex.Message, FaultType = ex.Code.Name };
            if (webFault.FaultType == "NO_AUTH") {
                DialogResult r = MessageBox.Show("You are not logged in or the login has timed out. Would you like to login again?", "Not logged in", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                // Processes pending window messages, such as repaints, before the login or exit
                // path runs.
                Application.DoEvents();
                if (r == DialogResult.Yes) {
                    // QuietMode is set before login() is called so that it is already in effect
                    // for that login.
                    Program.login.QuietMode = true;
                    return Program.login.login();
                } else {
                    // Declining re-login sets the global exit flag and falls through to return
                    // false, so the caller gives up.
                    Program.forceExit = true;
                }
            } else {
                MessageBox.Show("An error occurred: '" + ex.Message + "'.", "An error occurred", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            return false;
        }

        /// <summary>
        /// Decides whether a failed call should be repeated: SOAP faults take the auth path above,
        /// and anything else is treated as a network error.
        /// </summary>
        public bool handleWebFault(Exception ex) {
            if (ex is SoapException) {
                return handleSOAPFault((SoapException)ex);
            }
            // A RetryCancel dialog yields Retry or Cancel; only Cancel stops the retry.
            DialogResult r = MessageBox.Show("A network error occurred: '" + ex.Message + "'. Please check that you are in range - would you like to retry?", "Network error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            Application.DoEvents();
            // Cancel also sets the exit flag, so the app can wind down instead of leaving the
            // caller with a null result to act on.
            if(r == DialogResult.Cancel) {
                Program.forceExit = true;
                return false;
            }
            // True tells the caller to repeat its request, and the prompt shows again if it fails
            // again, so retries continue for as long as the user picks Retry.
            return true;
        }

        /// <summary>
        /// Changes the endpoint for every later call made through the shared proxy.
        /// </summary>
        public void setServerURL(string url) {
            ms.Url = url;
        }

        /// <summary>
        /// The proxy timeout is in milliseconds, so 30 seconds becomes 30000.
        /// </summary>
        public void setTimeoutSeconds(int timeoutSecs) {
            ms.Timeout = timeoutSecs* 1000;
        }

        /// <summary>
        /// Succeeds only when the server says "AUTH" and the returned key checks out; any other
        /// message falls through to false without a dialog.
        /// </summary>
        public bool login(string username, string password) {
            try {
                AuthResponse response = ms.login(username, password);
                if ("AUTH".Equals(response.authMessage)){
                    // Online login passes offline=false, so a key mismatch is reported to the
                    // user.
                    if (checkAuthKey(response.authKey, response.contextName, username, password, false)) {
                        // The cache policy is updated from the login response only after the key
                        // has been checked.
                        CacheManager.getInstance().updatePolicy(response);
                        return true;
                    } else {
                        return false;
                    }
                }
            } catch (Exception ex) {
                // On a fault the whole login is retried with the same credentials, which includes
                // a new key check.
                if(handleWebFault(ex)) {
                    return login(username, password);
                }
            }
            return false;
        }

        /// <summary>
        /// Confirms that the server's key, once decrypted, equals a hash of the context name,
        /// username and password.
        /// </summary>
        public bool checkAuthKey(string key, string ctx, string username, string password, bool offline) {
            string decrKey = CryptUtils.Decrypt(key);
            // The fields are joined with semicolons before hashing; context "c1", user "u1" and
            // password "p1" hash the string "c1;u1;p1".
            string hashVals = CryptUtils.Hash(string.Format("{0};{1};{2}", ctx, username, password));
            // A null from either utility shows a generic error even in offline mode and counts as
            // a failed check.
            if (decrKey == null || hashVals == null) {
                MessageBox.Show("An error occurred checking the auth Key");
                return false;
            }
            // With offline set, a mismatch returns false silently, so cached credentials can be
            // checked without a dialog.
            if (!decrKey.Equals(hashVals)) {
                if (!offline) {
                    MessageBox.Show("The authentication code from the server does not match.  You can only use this Application with an official solremex server");
                }
                return false;
            } else {
                return true;
            }
        }

        /// <summary>
        /// In sync mode the search is answered from the cache with no network call; otherwise the
        /// server is asked, with retries on fault.
        /// </summary>
        public BarrelGroupSearchResponse searchForBarrelGroups(BarrelGroupSearchRequest request) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().searchForGroups(request);
            }
            try {
                return ms.searchForBarrelGroups(request);
            } catch (Exception ex) {
                // This same retry-by-recursion pattern is used by every remote call below: true
                // from the handler repeats the call with the same arguments, and false leads to
                // the default return.
                if (handleWebFault(ex)) {
                    return searchForBarrelGroups(request);
                }
            }
            return null;
        }
                
        /// <summary>
        /// Same cache-or-server choice as the group search, for single barrels.
        /// </summary>
        public BarrelSearchResponse searchForBarrels(BarrelSearchRequest request) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().searchForBarrels(request);
            }
            try {
                return ms.searchForBarrels(request);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return searchForBarrels(request);
                }
            }
            return null;
        }

        /// <summary>
        /// Attribute lists come from the cache in sync mode, otherwise from the server.
        /// </summary>
        public BarrelAttribDTO getBarrelAttributes() {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().getBarrelAttributes();
            }
            try {
                return ms.getBarrelAttributes();
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return getBarrelAttributes();
                }
            }
            return null;
        }

        /// <summary>
        /// Always goes to the server, even in sync mode; returns null if the user cancels after a
        /// fault.
        /// </summary>
        public AssetAssocDTO[] addBarrel(BarrelDTO dto, int noOfBarrels) {
            try {
                return ms.addBarrel(dto, noOfBarrels);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return addBarrel(dto, noOfBarrels);
                }
            }
            return null;
        }
         
        /// <summary>
        /// Always goes to the server, and returns nothing, so callers cannot tell a cancelled call
        /// from a successful one.
        /// </summary>
        public void associateBarrels(BarrelAssocDTO dto) {
            try {
                ms.associateBarrels(dto);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    associateBarrels(dto);
                }
            }
        }
        
        /// <summary>
        /// Looks a barrel up by numeric id, from the cache in sync mode.
        /// </summary>
        public BarrelDTO locateBarrel(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().locateBarrel(id);
            }
            try {
                BarrelDTO barrel = ms.locateBarrel(id);
                // A DTO with id 0 is treated the same as null, so an empty reply from the server
                // yields null.
                if(isNullObject(barrel)) {
                    return null;
                }
                return ms.locateBarrel(id);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return locateBarrel(id);
                }
            }
            return null;
        }

        /// <summary>
        /// Looks a barrel up by asset id; online this uses the server's asset-id lookup and the
        /// same empty-DTO check.
        /// </summary>
        public BarrelDTO locateBarrel(string assetId) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().locateBarrel(assetId);
            }
            try {
                BarrelDTO barrel = ms.locateBarrelFromAssetId(assetId);
                if(isNullObject(barrel)) {
                    return null;
                }
                return barrel;
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return locateBarrel(assetId);
                }
            }
            return null;
        }
       
        /// <summary>
        /// Saving always goes to the server; an empty returned DTO is reported as null.
        /// </summary>
        public BarrelDTO saveBarrel(BarrelDTO dto) {
            try {
                BarrelDTO savedBarrel = ms.saveBarrel(dto);
                if(isNullObject(savedBarrel)) {
                    return null;
                }
                return savedBarrel;
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return saveBarrel(dto);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Worksheets are looked up by code, from the cache in sync mode.
        /// </summary>
        public WorksheetDTO locateWorksheet(string code) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().locateWorksheet(code);
            }
            try {
                WorksheetDTO worksheet = ms.locateWorksheet(code);
                if (isNullObject(worksheet)) {
                    return null;
                }
                return worksheet;
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return locateWorksheet(code);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Wine lookup by id; in sync mode it uses the cache's getWineById.
        /// </summary>
        public WineDTO locateWine(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().getWineById(id);
            }
            try {
                WineDTO wine = ms.locateWine(id);
                if(isNullObject(wine)) {
                    return null;
                }
                return wine;
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return locateWine(id);
                }
            }
            return null;
        }
       
        /// <summary>
        /// Storage areas come from the cache as a list in sync mode and are turned into an array to
        /// match the server's return type.
        /// </summary>
        public CodedDTO[] getStorageAreas() {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().getStorageAreas().ToArray();
            }
            try {
                return ms.getStorageAreas();
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return getStorageAreas();
                }
            }
            return null;
        }
        
        /// <summary>
        /// Default form: not forced online and not pausing.
        /// </summary>
        public void submitJobInfo(JobInfoDTO dto, JobDTO job) {
            submitJobInfo(dto, job, false, false);
        }

        /// <summary>
        /// Either stores job info locally as paused data or sends it to the server.
        /// </summary>
        public void submitJobInfo(JobInfoDTO dto, JobDTO job, bool forceOnline, bool pauseJob) {
            // Pausing, or sync mode without forceOnline, keeps the info in the cache; forceOnline
            // always reaches the server, even when pauseJob is true.
            if (!forceOnline && (pauseJob || VINx2Settings.getInstance().UseSync)) {
                CacheManager.getInstance().updatePausedInfo(dto, job, pauseJob);
                return;
            }
            try {
                ms.submitJobInfo(dto);
            } catch (Exception ex) {
                // With forceOnline the error goes to the caller instead of the user dialog, so a
                // sync-back process can handle it.
                if (forceOnline) {
                    throw ex;
                }
                if (handleWebFault(ex)) {
                    submitJobInfo(dto, job, forceOnline, pauseJob);
                }
            }
        }

        /// <summary>
        /// Removes cached sync-back data for a job once its info is no longer held as paused.
        /// </summary>
        public void checkForCacheDataToDelete(JobDTO dto, bool forceOnline, bool pauseJob) {
            // Uses the same rule as submitJobInfo: when a pause is kept locally, the cached data
            // must stay.
            if (!forceOnline && pauseJob) {
                return;
            }
            JobInfoDTO pjinfo = CacheManager.getInstance().findPausedInfo(dto);
            if (pjinfo != null) {
                // The data is found by the job's paused-job UID, the same key used when grouping
                // jobs for operators below; the first argument is passed as an empty string.
                CacheManager.getInstance().deleteSyncBackData("", JobDTOAdapter.getPausedJobUID(dto));
            }
        }

        /// <summary>
        /// In sync mode the cache returns today's jobs for resource type "BA" with this id.
        /// </summary>
        public JobDTO[] getScheduledJobsForBarrel(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().getTodaysJobsForResource("BA", id);
            }
            try {
                return ms.getScheduledJobsForBarrel(id);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return getScheduledJobsForBarrel(id);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Same as the barrel version, with resource type "BG" for the cache and the barrel-group
        /// call online.
        /// </summary>
        public JobDTO[] getScheduledJobsForGroup(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().getTodaysJobsForResource("BG", id);
            }
            try {
                return ms.getScheduledJobsForBarrelGroup(id);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return getScheduledJobsForGroup(id);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Same pattern, with resource type "WB" for the cache.
        /// </summary>
        public JobDTO[] getScheduledJobsForWine(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().getTodaysJobsForResource("WB", id);
            }
            try {
                return ms.getScheduledJobsForWine(id);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return getScheduledJobsForWine(id);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Online, an empty array becomes null; in sync mode the cache's list is returned as an
        /// array even when empty.
        /// </summary>
        public CompositionDTO[] getCompositionForWine(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().getCompositionForWine(id).ToArray();
            }
            try {
                CompositionDTO[] comps = ms.getCompositionForWine(id);
                // Callers of the online path therefore see null for both "no composition" and a
                // cancelled fault.
                if(comps.Length == 0) {
                    return null;
                }
                return comps;
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return getCompositionForWine(id);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Same empty-to-null rule as the composition call, for live metrics.
        /// </summary>
        public LiveMetricDTO[] getLiveMetricsForWine(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().getLiveMetricsForWine(id).ToArray();
            }
            try {
                LiveMetricDTO[] metrics = ms.getLiveMetricsForWine(id);
                if(metrics.Length == 0) {
                    return null;
                }
                return metrics;
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return getLiveMetricsForWine(id);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Default form lets sync mode queue the move.
        /// </summary>
        public BarrelDTO moveBarrel(MoveBarrelDTO dto) {
            return moveBarrel(dto, false);
        }
        /// <summary>
        /// Moves a barrel on the server, or queues the move when offline.
        /// </summary>
        public BarrelDTO moveBarrel(MoveBarrelDTO dto, bool forceOnline) {
            // Offline, the move is queued under "MB", the barrel is flagged as having a pending
            // move, and the cached barrel is returned as it stands.
            if (!forceOnline && VINx2Settings.getInstance().UseSync) {
                CacheManager.getInstance().enqueueSyncBack("MB", null, dto);
                CacheManager.getInstance().barrelMovementPending(dto.barrelId);
                return CacheManager.getInstance().locateBarrel(dto.barrelId);
            }
            try {
                BarrelDTO movedBarrel = ms.moveBarrel(dto);
                if(isNullObject(movedBarrel)) {
                    return null;
                }
                return movedBarrel;
            } catch (Exception ex) {
                // forceOnline rethrows instead of prompting, as in submitJobInfo.
                if (forceOnline) {
                    throw ex;
                }
                if (handleWebFault(ex)) {
                    return moveBarrel(dto, forceOnline);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Quick search by code, from the cache in sync mode.
        /// </summary>
        public TypedBaseDTO[] quickSearch(string code) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().quickSearch(code);
            }
            try {
                return ms.quickSearch(code);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return quickSearch(code);
                }
            }
            return null;
        }

        /// <summary>
        /// Fetches one page of data for syncing; it always goes to the server, since it is what
        /// fills the cache.
        /// </summary>
        public SyncDataDTO syncData(DateTime? syncFrom, int page) {
            try {
                // A null start date is sent as an empty string; otherwise the date is formatted
                // with the shared portable format.
                string date = syncFrom == null ? "" : ((DateTime)syncFrom).ToString(StringUtil.DATE_PORTABLE);
                return ms.syncData(date, page);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return syncData(syncFrom, page);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the id of the product held in the barrel with this asset id.
        /// </summary>
        public int checkForContents(string assetId) {
            if (VINx2Settings.getInstance().UseSync) {
                BarrelDTO barrel = CacheManager.getInstance().locateBarrel(assetId);
                // Offline, a barrel that is missing or has no product gives -1.
                if (barrel != null && barrel.product != null) {
                    return barrel.product.id;
                } 
                return -1;
            }
            try {
                return ms.checkForContents(assetId);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return checkForContents(assetId);
                }
            }
            // Online, a cancelled fault gives 0, not the -1 used offline.
            return 0;
        }

        /// <summary>
        /// Looks up a barrel group without its asset associations; the cache is asked with false
        /// for that flag.
        /// </summary>
        public BarrelGroupDTO locateGroup(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().locateBarrelGroup(id, false);
            }
            try {
                BarrelGroupDTO vbg = ms.locateBarrelGroup(id);
                if (isNullObject(vbg)) {
                    return null;
                }
                return ms.locateBarrelGroup(id);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return locateGroup(id);
                }
            }
            return null;
        }
        
        public BarrelGroupDTO moveBarrelGroup(MoveBarrelGroupDTO dto) {
            return moveBarrelGroup(dto, false);
        }
        /// <summary>
        /// Same queue-or-send pattern as moveBarrel, using "MG" and the group id.
        /// </summary>
        public BarrelGroupDTO moveBarrelGroup(MoveBarrelGroupDTO dto, bool forceOnline) {
            if (!forceOnline && VINx2Settings.getInstance().UseSync) {
                CacheManager.getInstance().enqueueSyncBack("MG", null, dto);
                CacheManager.getInstance().groupMovementPending(dto.barrelGroupId);
                return CacheManager.getInstance().locateBarrelGroup(dto.barrelGroupId, false);
            } 
            try {
                BarrelGroupDTO movedGroup = ms.moveBarrelGroup(dto);
                if (isNullObject(movedGroup)) {
                    return null;
                }
                return movedGroup;
            } catch (Exception ex) {
                if (forceOnline) {
                    throw ex;
                }
                if (handleWebFault(ex)) {
                    return moveBarrelGroup(dto, forceOnline);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Offline, the associations are read from the cached group loaded with assets; a missing
        /// group gives null.
        /// </summary>
        public AssetAssocDTO[] getAssetIdAssocForVBG(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                BarrelGroupDTO vbg = CacheManager.getInstance().locateBarrelGroup(id, true);
                if(vbg != null) {
                    return vbg.assetAssoc;
                }
                return null;
            }
            try {
                return ms.getAssetIdAssocForVBG(id);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return getAssetIdAssocForVBG(id);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Loads a group with its asset associations, passing true to the cache in sync mode.
        /// </summary>
        public BarrelGroupDTO locateGroupWithAssets(int id) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().locateBarrelGroup(id, true);
            }
            try {
                BarrelGroupDTO vbg = ms.locateBarrelGroupWithAssets(id);
                if (isNullObject(vbg)) {
                    return null;
                }
                return vbg;
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return locateGroupWithAssets(id);
                }
            }
            return null;
        }

        /// <summary>
        /// Always calls the server with the group id, stack coordinates and associations, and
        /// returns its string array.
        /// </summary>
        public string[] loadupVBG(int id, StackCoordDTO[] coords, AssetAssocDTO[] assoc) {
            try {
                return ms.loadupVBG(id, coords, assoc);
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return loadupVBG(id, coords, assoc);
                } 
            }
            return null;
        }
        
        /// <summary>
        /// Always goes to the server, even in sync mode.
        /// </summary>
        public VerifyAssetResponse verifyBarrelForReactivateJob(int jobId, string assetId, string jobType, string reference) {
                try {
                    VerifyAssetResponse varesp = ms.verifyBarrelForReactivateJob(jobId, assetId, jobType, reference);
                    // A response with both name and warnings null counts as no result and becomes
                    // null.
                    if (varesp.name == null && varesp.warnings == null) {
                        return null;
                    }
                    return varesp;
                } catch (Exception ex) {
                    if (handleWebFault(ex)) {
                        return verifyBarrelForReactivateJob(jobId, assetId, jobType, reference);
                    } 
                }
                return null;
        }

        /// <summary>
        /// Offline, verification uses only the asset id and job type; the job id and reference are
        /// not passed to the cache.
        /// </summary>
        public VerifyAssetResponse verifyBarrelForJob(int jobId, string assetId, string jobType, string reference) {
            if(VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().verifyBarrelForJob(assetId, jobType);
            }
            try {
                VerifyAssetResponse varesp = ms.verifyBarrelForJob(jobId, assetId, jobType, reference);
                if(varesp.name == null && varesp.warnings == null) {
                    return null;
                }
                return varesp;
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return verifyBarrelForJob(jobId, assetId, jobType, reference);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true only after the server call completes without an exception.
        /// </summary>
        public bool assignAssetId(int id, string assetId) {
            try {
                ms.assignAssetId(id, assetId);
                return true;
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return assignAssetId(id, assetId);
                }
            }
            return false;
        }
        
        public void addTastingNote(TastingNoteDTO dto) {
            addTastingNote(dto, false);
        }
        /// <summary>
        /// Offline, the note is queued under "TN" for later sync-back; online failures are prompted
        /// or, with forceOnline, rethrown.
        /// </summary>
        public void addTastingNote(TastingNoteDTO dto, bool forceOnline) {
            if (!forceOnline && VINx2Settings.getInstance().UseSync) {
                CacheManager.getInstance().enqueueSyncBack("TN", null, dto);
                return;
            }
            try {
                ms.addTastingNote(dto);
            } catch (Exception ex) {
                if (forceOnline) {
                    throw ex;
                }
                if (handleWebFault(ex)) {
                    addTastingNote(dto, forceOnline);
                }
            }
        }

        /// <summary>
        /// Loads an operator's jobs for a date and marks those that have locally paused info.
        /// </summary>
        public JobDTO[] getScheduledJobsForOperator(string username, DateTime dt) {
            if (VINx2Settings.getInstance().UseSync) {
                return CacheManager.getInstance().getScheduledJobsForOperator(dt);
            } 
            // The date is sent as a string in the shared portable format; the username is not used
            // by the cache path.
            string daDate = dt.ToString(StringUtil.DATE_PORTABLE);
            try {
                JobDTO[] foundDtos = ms.getScheduledJobsForOperator(username, daDate);
                // Jobs are grouped by paused-job UID, since several returned jobs can share one
                // UID.
                Dictionary<string, List<JobDTO>> all = new Dictionary<string, List<JobDTO>>();
                foreach (JobDTO jobDto in foundDtos) {
                    string jobUID = JobDTOAdapter.getPausedJobUID(jobDto);
                    if(!all.ContainsKey(jobUID)) {
                        all.Add(jobUID, new List<JobDTO>());
                    }
                    all[jobUID].Add(jobDto);
                }
                // The cache reports which of these UIDs have suspended info.
                Dictionary<string, JobInfoDTO> paused = CacheManager.getInstance().checkForSuspendedJobs(new List<string>(all.Keys));
                foreach (string pausedKey in paused.Keys) {
                    if(all.ContainsKey(pausedKey)) {
                        List<JobDTO> jobs = all[pausedKey];
                        foreach (JobDTO job in jobs) {
                            // Only jobs in "RDY" are changed, to "RES"; jobs in other states keep
                            // their state. With two "RDY" jobs sharing a paused UID, both become
                            // "RES".
                            if(job.state == "RDY") {
                                job.state = "RES";
                            }
                        }
                    }
                }
                // The grouped lists hold the same objects as foundDtos, so the state changes show
                // up in the returned array.
                return (new List<JobDTO>(foundDtos)).ToArray();
            } catch (Exception ex) {
                if (handleWebFault(ex)) {
                    return getScheduledJobsForOperator(username, dt);
                }
            }
            return null;
        }

        /// <summary>
        /// Sends a debug message to the server only when the debug flag is set.
        /// </summary>
        public void log(string s) {
            if(!Program.debug) {
                return;
            }
            // Logging failures are swallowed with no prompt or retry, so logging can never
            // interrupt the app.
            try {
               ms.log(s);
            } catch (Exception) {}
        }

        /// <summary>
        /// Sends a message to the server and repeats it on fault if the user picks Retry.
        /// </summary>
        public void ping(string msg) {
            try {
                ms.ping(msg);
            } catch (Exception ex) {
                if(handleWebFault(ex)) {
                    ping(msg);
                }
            }
        }

        /// <summary>
        /// Treats null and any DTO with id 0 as "no object"; the lookups above use this to turn
        /// empty server replies into null.
        /// </summary>
        public bool isNullObject(BaseDTO dto) {
            if(dto == null || dto.id == 0) {
                return true;
            }
            return false;
        }

    }
}
