using System;
using System.Collections.Generic;
using System.Data.SQLite;
using PistolGrip.ixlalio;

namespace PistolGrip
{
	// SKELETON: filled by the cache issue.
	class CacheManager
	{
		private static CacheManager instance;

		public static CacheManager getInstance()
		{
			if (instance == null)
			{
				instance = new CacheManager();
			}
			return instance;
		}

		public SQLiteConnection connect() { throw new NotImplementedException(); }
		public void reCreateDatabase(string path) { throw new NotImplementedException(); }
		public BarrelGroupSearchResponse searchForGroups(BarrelGroupSearchRequest request) { throw new NotImplementedException(); }
		public BarrelSearchResponse searchForBarrels(BarrelSearchRequest request) { throw new NotImplementedException(); }
		public BarrelAttribDTO getBarrelAttributes() { throw new NotImplementedException(); }
		public List<CodedDTO> getStorageAreas() { throw new NotImplementedException(); }
		public void loadStorageAreas(SQLiteConnection con, CodedDTO[] areas) { throw new NotImplementedException(); }
		public BarrelDTO locateBarrel(int id) { throw new NotImplementedException(); }
		public BarrelDTO locateBarrel(string assetId) { throw new NotImplementedException(); }
		public BarrelGroupDTO locateBarrelGroup(int id, bool withAssets) { throw new NotImplementedException(); }
		public WineDTO getWineById(int id) { throw new NotImplementedException(); }
		public List<CompositionDTO> getCompositionForWine(int id) { throw new NotImplementedException(); }
		public List<LiveMetricDTO> getLiveMetricsForWine(int id) { throw new NotImplementedException(); }
		public WorksheetDTO locateWorksheet(string code) { throw new NotImplementedException(); }
		public TypedBaseDTO[] quickSearch(string code) { throw new NotImplementedException(); }
		public JobDTO[] getTodaysJobsForResource(string type, int id) { throw new NotImplementedException(); }
		public JobDTO[] getScheduledJobsForOperator(DateTime date) { throw new NotImplementedException(); }
		public VerifyAssetResponse verifyBarrelForJob(string assetId, string jobType) { throw new NotImplementedException(); }
		public void updateJobStatus(string uid, string state) { throw new NotImplementedException(); }
		public void updatePausedInfo(JobInfoDTO info, JobDTO job, bool pauseJob) { throw new NotImplementedException(); }
		public JobInfoDTO findPausedInfo(JobDTO job) { throw new NotImplementedException(); }
		public Dictionary<string, JobInfoDTO> checkForSuspendedJobs(List<string> uids) { throw new NotImplementedException(); }
		public void deleteSyncBackData(string xml, string reference) { throw new NotImplementedException(); }
		public void enqueueSyncBack(string type, string reference, object dto) { throw new NotImplementedException(); }
		public void barrelMovementPending(int id) { throw new NotImplementedException(); }
		public void groupMovementPending(int id) { throw new NotImplementedException(); }
		public void updatePolicy(AuthResponse response) { throw new NotImplementedException(); }
		public void updatePolicyFromDatabase(PolicyInfo info) { throw new NotImplementedException(); }
		public int offlineLogin(string username, string password) { throw new NotImplementedException(); }
		public void sync(UpdateListener listener) { throw new NotImplementedException(); }
	}
}
