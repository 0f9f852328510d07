/*
 * Exercises CacheManager's SQLite offline cache, with each test pointed at its own temporary file.
 * The constructor swaps VINx2Settings.CacheFile to a unique path, and Dispose turns sync off,
 * restores the old path and deletes the file. storePage writes a sync page directly and switches
 * UseSync on, so that MobileInterface answers from the cache. Other tests cover paused job info,
 * the SyncBack queue pushed by sync, and offline login against a stored policy. The class is also
 * the UpdateListener passed to sync, so that sync's status messages are collected for assertions.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PistolGrip.dtoAdapters;
using PistolGrip.ixlalio;
using Xunit;

namespace PistolGrip.Tests
{
	/// <summary>
	/// The offline cache, each test on its own temporary cache file.
	/// </summary>
	public class CacheTests : IDisposable, UpdateListener
	{
		/// <summary>
		/// CacheManager and VINx2Settings are reached through getInstance and shared with other
		/// test classes, which is why the settings are saved here and put back in Dispose.
		/// </summary>
		private CacheManager cm = CacheManager.getInstance();
		private string oldCacheFile = VINx2Settings.getInstance().CacheFile;
		/// <summary>
		/// A GUID in the file name keeps each test's cache file apart from every other test's.
		/// </summary>
		private string cacheFile = Path.Combine(Path.GetTempPath(), "cache-test-" + Guid.NewGuid() + ".db");
		private List<string> status = new List<string>();

		public CacheTests()
		{
			VINx2Settings.getInstance().CacheFile = cacheFile;
		}

		public void Dispose()
		{
			// Some tests set UseSync on the shared settings object. Clearing it here keeps it off
			// for whatever test runs next.
			VINx2Settings.getInstance().UseSync = false;
			VINx2Settings.getInstance().CacheFile = oldCacheFile;
			File.Delete(cacheFile);
		}

		/// <summary>
		/// Records every status line that sync reports. The tests treat the last line as the
		/// outcome.
		/// </summary>
		void UpdateListener.onUpdateStatus(string msg)
		{
			status.Add(msg);
		}

		/// <summary>
		/// Builds a ready, actionable job scheduled for today with one task resource, typed BG for
		/// a VRFY job and BA for any other job. For example, job(100, "WS-100", "VRFY", 1) gets a
		/// BG resource with id 1.
		/// </summary>
		private static JobDTO job(int id, string worksheet, string type, int resId)
		{
			return new JobDTO() { id = id, name = worksheet, type = type, state = "RDY", actionable = true,
				scheduledDate = DateTime.Today.ToString(StringUtil.DATE_PORTABLE),
				taskResources = new TypedBaseDTO[] { new TypedBaseDTO() { type = type == "VRFY" ? "BG" : "BA", id = resId } } };
		}

		/// <summary>
		/// Stores a page the way sync does, then reads it back through MobileInterface with sync on.
		/// </summary>
		private MobileInterface storePage()
		{
			// Group 1 claims two barrels, but only barrel 3 points to it. Barrel 5 is inactive,
			// and barrel 1 is in use and carries product SHZ-2026, so the lookup and search tests
			// each have a distinct case.
			CodedDTO estate = new CodedDTO() { id = 1, name = "Estate", code = "EST" };
			BaseDTO shiraz = new BaseDTO() { id = 1, name = "SHZ-2026" };
			JobDTO undated = job(101, "WS-101", "ASOC", 2);
			// Job 101's date is cleared so the page also holds an undated job; it must come back
			// with a null date.
			undated.scheduledDate = null;
			SyncDataDTO page = new SyncDataDTO() {
				storageAreas = new CodedDTO[] { new CodedDTO() { id = 1, name = "North", code = "N" } },
				attributes = new BarrelAttribDTO() { owners = new CodedDTO[] { estate }, oakTypes = new string[] { "French" } },
				wines = new WineDTO[] { new WineDTO() { id = 1, name = "SHZ-2026", description = "Shiraz 2026",
					compositions = new CompositionDTO[] { new CompositionDTO() { description = "Shiraz", percentage = 85 } } } },
				groups = new BarrelGroupDTO[] { new BarrelGroupDTO() { id = 1, name = "G001", locationText = "North", noOfBarrels = 2 } },
				barrels = new BarrelDTO[] {
					new BarrelDTO() { id = 1, name = "B0001", assetId = "A0001", product = shiraz, owner = estate, inUse = true },
					new BarrelDTO() { id = 3, name = "B0003", assetId = "A0003", group = new BaseDTO() { id = 1 } },
					new BarrelDTO() { id = 5, name = "B0005", inactive = true } },
				jobs = new JobDTO[] { job(100, "WS-100", "VRFY", 1), job(102, "WS-102", "TOP", 1), undated }
			};
			// The page is stored before UseSync is turned on, so the MobileInterface returned next
			// answers from this page.
			cm.storeSyncPage(page, null);
			VINx2Settings.getInstance().UseSync = true;
			return MobileInterface.GetInstance();
		}

		[Fact]
		public void OfflineReadsAnswerFromAStoredPage()
		{
			MobileInterface mi = storePage();
			BarrelDTO barrel = mi.locateBarrel("A0001");
			Assert.Equal("SHZ-2026", barrel.product.name);
			Assert.Equal("EST", barrel.owner.code);
			// Barrel 1 counts one job today. WS-102 has a BA resource with id 1. WS-100's resource
			// is BG, so it counts towards group 1 instead.
			Assert.Equal(1L, barrel.todaysJobs);
			// Barrel 5 is inactive, so looking it up gives null.
			Assert.Null(mi.locateBarrel(5));
			BarrelGroupDTO group = mi.locateGroupWithAssets(1);
			Assert.Equal("A0003", Assert.Single(group.assetAssoc).assetId);
			Assert.Equal(1L, group.todaysJobs);
			Assert.Equal("Shiraz 2026", mi.locateWine(1).description);
			Assert.Equal(85, Assert.Single(mi.getCompositionForWine(1)).percentage);
			JobDTO worksheetJob = Assert.Single(mi.locateWorksheet("WS-100").jobs);
			Assert.Equal("BG", worksheetJob.taskResources[0].type);
			Assert.Null(mi.locateWorksheet("WS-999"));
			Assert.Null(Assert.Single(mi.locateWorksheet("WS-101").jobs).scheduledDate);
			// The lower-case b000 matches B0001 and B0003. The inactive B0005 is left out.
			Assert.Equal(new[] { "B0001", "B0003" }, Array.ConvertAll(mi.quickSearch("b000"), t => t.name));
			Assert.Equal("WS", Assert.Single(mi.quickSearch("WS-102")).type);
			// Only two of the three jobs fall on today because WS-101 has no date, and none falls
			// on tomorrow.
			Assert.Equal(2, mi.getScheduledJobsForOperator("cellar", DateTime.Today).Length);
			Assert.Empty(mi.getScheduledJobsForOperator("cellar", DateTime.Today.AddDays(1)));
			Assert.Equal("French", Assert.Single(mi.getBarrelAttributes().oakTypes));
		}

		[Fact]
		public void SearchFiltersOnTheRequestsFields()
		{
			MobileInterface mi = storePage();
			// shz matches B0001's product SHZ-2026. empty=true finds only B0003, as B0001 is in
			// use. ownerId 1 finds no group, because the stored group has no owner.
			Assert.Equal("B0001", Assert.Single(mi.searchForBarrels(new BarrelSearchRequest() { batchCode = "shz" }).barrels).name);
			Assert.Equal("B0003", Assert.Single(mi.searchForBarrels(new BarrelSearchRequest() { empty = true }).barrels).name);
			Assert.Empty(mi.searchForBarrels(new BarrelSearchRequest() { name = "B0003", inUse = true }).barrels);
			Assert.Single(mi.searchForBarrelGroups(new BarrelGroupSearchRequest() { name = "g00" }).barrelGroups);
			Assert.Empty(mi.searchForBarrelGroups(new BarrelGroupSearchRequest() { ownerId = 1 }).barrelGroups);
		}

		[Fact]
		public void PausedInfoIsFoundListedAndDeleted()
		{
			JobDTO paused = job(102, "WS-102", "TOP", 1);
			paused.part = 2;
			cm.updatePausedInfo(new JobInfoDTO() { jobId = 102, note = "half done" }, paused, true);
			Assert.Equal("half done", cm.findPausedInfo(paused).note);
			// getPausedJobUID gives the key that checkForSuspendedJobs recognises. Of the two keys
			// passed in, only this one comes back.
			string uid = JobDTOAdapter.getPausedJobUID(paused);
			Assert.Equal(new[] { uid }, cm.checkForSuspendedJobs(new List<string>() { uid, "1/0/" }).Keys);
			// With both flags false, the call removes the paused info stored above.
			MobileInterface.GetInstance().checkForCacheDataToDelete(paused, false, false);
			Assert.Null(cm.findPausedInfo(paused));
		}

		[Fact]
		public void QueuedChangesReachTheServerAtSync()
		{
			MobileInterface mi = StandIn.Start();
			// The cache path and sync are set again after StandIn.Start, so the move and the
			// suspended job are held in the cache until sync runs.
			VINx2Settings.getInstance().CacheFile = cacheFile;
			VINx2Settings.getInstance().UseSync = true;
			mi.moveBarrel(new MoveBarrelDTO() { barrelId = 6, stackCoord = new StackCoordDTO() { storageArea = 2, aisle = "C", stack = "7" } });
			JobDTO suspended = job(104, "WS-200", "TOP", 6);
			cm.updatePausedInfo(new JobInfoDTO() { jobId = 104 }, suspended, true);
			cm.sync(this);
			Assert.Equal("Sync complete", status[status.Count - 1]);
			Assert.Equal("South C 7", mi.locateBarrel(6).location);
			Assert.Equal(2, mi.locateWine(1).compositions.Length);
			// queueTypes joins the sb_type of every SyncBack row, and SJ is what remains after
			// this sync.
			Assert.Equal("SJ", queueTypes());
			VINx2Settings.getInstance().UseSync = false;
			// With sync off the barrel is read from the server itself, which shows the queued move
			// was pushed.
			Assert.Equal("South C 7", mi.locateBarrel(6).location);
		}

		[Fact]
		public void APushFailureStopsTheSyncAndKeepsTheEntry()
		{
			StandIn.Start();
			VINx2Settings.getInstance().CacheFile = cacheFile;
			cm.enqueueSyncBack("TN", null, new TastingNoteDTO() { wineId = 999, note = "no such wine" });
			cm.sync(this);
			Assert.StartsWith("Sending changes failed", status[status.Count - 1]);
			Assert.Equal("TN", queueTypes());
		}

		/// <summary>
		/// Returns every SyncBack row's type as one string. The connection is disposed once the
		/// scalar has been read.
		/// </summary>
		private object queueTypes()
		{
			using (SQLiteConnection con = cm.connect())
			{
				return new SQLiteCommand("select group_concat(sb_type) from SyncBack", con).ExecuteScalar();
			}
		}

		[Fact]
		public void OfflineLoginNeedsAStoredPolicyThatChecks()
		{
			// offlineLogin returns 1 while no policy is stored and 2 once a stored policy's key
			// fails the check.
			Assert.Equal(1, cm.offlineLogin("cellar", "cellar"));
			cm.updatePolicy(new AuthResponse() { contextName = "demo", authKey = "bm90IGEga2V5",
				policies = new BarrelPolicyInfo[] { new BarrelPolicyInfo() { key = "fixedLocation", value = "true" } } });
			Assert.True(PolicyInfo.getInstance().FixedLocation);
			// A key that does not decrypt makes checkAuthKey tell the user: the timer closes that box.
			Timer closer = new Timer() { Interval = 200 };
			closer.Tick += delegate {
				// OpenForms is copied into a list first, because closing a form changes the
				// collection being enumerated.
				foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
				{
					f.Close();
				}
			};
			closer.Start();
			Assert.Equal(2, cm.offlineLogin("cellar", "cellar"));
			closer.Stop();
		}
	}
}
