using System;
using System.Linq;
using System.Windows.Forms;
using PistolGrip;
using PistolGrip.ixlalio;
using Symbol.Barcode;
using Xunit;
using static PistolGrip.Tests.StandIn;

namespace PistolGrip.Tests
{
	/// <summary>
	/// The group, add-barrels, verify and add-barrels-to-job screens against the server stand-in.
	/// Changes group 1 (moved, then put back), job 103 (completed) and adds three barrels.
	/// </summary>
	public class JobScreensTests : IDisposable
	{
		private MobileInterface mi = StandIn.Start();

		public void Dispose()
		{
			// Scanning, Program.forceExit and the settings are static, so they are reset here
			// instead of carrying over into other tests.
			Scanning.StopRead();
			Program.forceExit = false;
			VINx2Settings.getInstance().UseSync = false;
		}

		static void Place(object form, int area, string aisle)
		{
			StackCoords sc = field<StackCoords>(form, "sc");
			field<ComboBox>(sc, "cbStorageArea").SelectedIndex = area;
			field<TextBox>(sc, "tbAisle").Text = aisle;
		}

		[Fact]
		public void GroupScreenShowsTheGroupAndMovesIt()
		{
			BarrelGroupDTO g = mi.locateGroup(1);
			using (GroupForm f = new GroupForm(mi, g))
			{
				f.Show();
				Assert.Equal(new[] { "G001", "North", "Estate", "2" }, new[] { "lbCode", "lbLocation", "lbOwner", "lbNoBarrels" }.Select(l => field<Label>(f, l).Text));
				Assert.Equal(new[] { "North" }, column(field<ListView>(f, "lvLocations"), 0));
				TabControl tabs = field<TabControl>(f, "tabControl");
				tabs.SelectedIndex = 2;
				Assert.Equal(new[] { "WS-100" }, column(field<ListView>(f, "lvJobs"), 0));
				// Once the job opened here closes, a scan opens the barrel instead of reaching the job.
				field<ListView>(f, "lvJobs").Items[0].Selected = true;
				Assert.Equal(new[] { "VerifyJobForm" }, StandIn.answering(() => click(f, "lvJobs_ItemActivate")));
				Assert.Equal(new[] { "BarrelForm" }, StandIn.answering(() => BarcodeDispatcher.GetInstance(mi).Barcode.Read("A0003")));
				tabs.SelectedIndex = 3;
				Assert.Equal(new[] { "B0003", "B0004" }, column(field<ListView>(f, "lvAssets"), 0));
				Assert.Equal(new[] { "A0003", "A0004" }, column(field<ListView>(f, "lvAssets"), 1));

				// The second argument fills the move dialog once it opens: it places the group at
				// South aisle C4, adds that location, then runs menuItem1_Click.
				Assert.Equal(new[] { "MoveGroupForm" }, StandIn.answering(() => click(f, "menuItem3_Click"), d =>
				{
					Place(d, 1, "C4");
					click(d, "bAdd_Click");
					click(d, "menuItem1_Click");
				}));
				// The move form hands the moved group back to the group screen.
				Assert.Equal("South C4", field<Label>(f, "lbLocation").Text);
				Assert.Equal(new[] { "South C4" }, column(field<ListView>(f, "lvLocations"), 0));
			}
			// The server holds the same single location once the form has closed.
			Assert.Equal(new[] { "South C4" }, mi.locateGroup(1).locations);
		}

		[Fact]
		public void AddedBarrelsGetTheirAssetIdsAndLocation()
		{
			using (AddBarrelForm f = new AddBarrelForm(mi))
			{
				f.Show();
				BarrelProperties bp = field<BarrelProperties>(f, "bp");
				TextBox number = field<NumericTextBox>(f, "tbNumber"), code = field<TextBox>(bp, "tbCode");
				// With a count of 3 the code box is disabled and shows [AUTO-CODE]. The three
				// added barrels later come back with three distinct names.
				number.Text = "3";
				Assert.False(code.Enabled);
				Assert.Equal("[AUTO-CODE]", code.Text);
				field<TextBox>(bp, "tbCapacity").Text = "300";
				// This first menuItem1 click moves to tab 1 with one row per barrel. The second
				// click, after the location is placed, saves.
				click(f, "menuItem1_Click");
				Assert.Equal(1, field<TabControl>(f, "tabControl1").SelectedIndex);
				ListView lv = field<ListView>(f, "lvAssoc");
				Assert.Equal(3, lv.Items.Count);

				lv.Items[0].Selected = true;
				field<TextBox>(f, "tbAssetId").Text = "N0009";
				// The typed id fills row 0 first. The three scans then fill rows 0 to 2, so N0009
				// is replaced and is never found on the server.
				click(f, "button1_Click");
				Assert.Equal("N0009", lv.Items[0].SubItems[1].Text);
				// Each scan fills the selected row and moves on; the last row reached is told.
				scan(f, "N0001");
				scan(f, "N0002");
				// Only the scan of the last row raises a dialog.
				Assert.Single(StandIn.answering(() => scan(f, "N0003")));
				Assert.Equal(new[] { "N0001", "N0002", "N0003" }, column(lv, 1));
				Place(f, 1, "D1");
				click(f, "menuItem1_Click");
			}
			BarrelDTO[] added = new[] { "N0001", "N0002", "N0003" }.Select(id => mi.locateBarrel(id)).ToArray();
			Assert.Equal(3, added.Select(b => b.name).Distinct().Count());
			Assert.All(added, b => Assert.Equal("South D1", b.location));
			// The capacity of 300 typed once reaches the first added barrel.
			Assert.Equal(300, added[0].capacity);
			Assert.Null(mi.locateBarrel("N0009"));
		}

		[Fact]
		public void VerifyJobIsSuspendedResumedAndCompleted()
		{
			// Job 103 is taken from worksheet WS-200.
			JobDTO job = mi.locateWorksheet("WS-200").jobs.Single(j => j.id == 103);
			using (VerifyJobForm f = new VerifyJobForm(job))
			{
				Assert.Equal(new[] { "A0004" }, column(field<ListView>(f, "lvAssoc"), 1));
				// Job 103's coordinates are not editable: a scanned location is dropped.
				scan(f, "FLN,B2,4");
				Assert.Equal(new[] { "North" }, column(field<ListView>(f, "lvLocations"), 0));
				Assert.False(field<Button>(f, "bAdd").Enabled);

				// A0001 is not part of this job. After Yes to the warning and OK to the thanks,
				// its id is written into the notes.
				Assert.Equal(new[] { "WARNING", "Thanks" }, StandIn.answering(() => scan(f, "A0001"), null, "Yes", "OK"));
				Assert.Contains("A0001", field<TextBox>(f, "tbNotes").Text);
				// The last barrel asks to save (No).
				Assert.Equal(new[] { "Save" }, StandIn.answering(() => scan(f, "A0004")));
				Assert.Equal("All barrels scanned", field<StatusBar>(f, "statusBar").Text);

				// Remove mode turns the barrel back and ignores unknown ones without asking.
				click(f, "btnModeToggle_Click");
				Assert.Empty(StandIn.answering(() => { scan(f, "A0004"); scan(f, "A0002"); }));
				Assert.Equal("There is 1 barrel left to scan", field<StatusBar>(f, "statusBar").Text);
				click(f, "btnModeToggle_Click");
				Assert.Equal(new[] { "Save" }, StandIn.answering(() => scan(f, "A0004")));
				// This handler suspends the job, and the cache then holds the scanned barrel and
				// the note.
				click(f, "menuItem6_Click");
			}
			// Suspended: kept in the cache, not sent.
			JobInfoDTO paused = CacheManager.getInstance().findPausedInfo(job);
			Assert.Equal("A0004", paused.assetLocations.Single().assetId);
			Assert.Contains("A0001", paused.note);
			JobDTO resumed = todaysJob(103);
			Assert.Equal("RES", resumed.state);
			// Reopened in state RES, the form restores the scans, and menuItem1 completes the job
			// without a dialog, which also clears the paused info.
			using (VerifyJobForm f = new VerifyJobForm(resumed))
			{
				Assert.Equal("All barrels scanned", field<StatusBar>(f, "statusBar").Text);
				Assert.Empty(StandIn.answering(() => click(f, "menuItem1_Click")));
			}
			Assert.True(todaysJob(103).completed);
			Assert.Null(CacheManager.getInstance().findPausedInfo(job));
		}

		[Fact]
		public void ResetBarrelsStartsTheCountAgainSoSaveAsksForAPartialSave()
		{
			// Job 100 is the group screen's job: the stand-in starts again from the seed after.
			string log = null;
			try
			{
				log = serverLog(() =>
				{
					using (VerifyJobForm f = new VerifyJobForm(todaysJob(100)))
					{
						scan(f, "A0003");
						Assert.Equal(new[] { "Save" }, StandIn.answering(() => scan(f, "A0004")));
						// menuItem3 resets the scans. Rescanning A0003 leaves one barrel to go, so
						// saving warns of a partial save, and the log records only A0003.
						click(f, "menuItem3_Click");
						Assert.Empty(StandIn.answering(() => scan(f, "A0003")));
						Assert.Equal("There is 1 barrel left to scan", field<StatusBar>(f, "statusBar").Text);
						Assert.Equal(new[] { "WARNING" }, StandIn.answering(() => click(f, "menuItem1_Click")));
					}
				});
			}
			finally
			{
				// Runs even when an assertion fails, so job 100's completion does not reach the
				// group screen test.
				StandIn.Start(true);
			}
			Assert.Contains("job 100 (VRFY) completed", log);
			Assert.Contains("not scanned all of the barrels", log);
			Assert.Contains("asset id (barcode): A0003", log);
			Assert.DoesNotContain("A0004", log);
		}

		[Fact]
		public void AssocJobChecksScannedBarrelsWithTheServer()
		{
			JobDTO job = todaysJob(101);
			// A listed barrel without an asset id (B0006 has none) is passed over by the scans.
			AssetAssocDTO[] listed = job.associations;
			// B0006 is put first, so the scans must pass over a row with no asset id. Scanning
			// A0003 twice still adds B0003 only once.
			job.associations = new[] { new AssetAssocDTO { code = "B0006" } }.Concat(listed).ToArray();
			using (AssocJobForm f = new AssocJobForm(job))
			{
				scan(f, "A0003");
				scan(f, "A0003");
				Assert.Equal(new[] { "B0006", "B0002", "B0003" }, column(field<ListView>(f, "lvAssets"), 0));
				click(f, "btnMode_Click");
				// In remove mode the same scan takes B0003 off the list again.
				scan(f, "A0003");
				Assert.Equal(new[] { "B0006", "B0002" }, column(field<ListView>(f, "lvAssets"), 0));
			}
			// The original associations are put back for the form that is shown next.
			job.associations = listed;
			using (AssocJobForm f = new AssocJobForm(job))
			{
				f.Show();
				Assert.Equal(new[] { "A0002" }, column(field<ListView>(f, "lvAssets"), 1));
				// The server refuses an inactive barrel with a fault; it is not added.
				Assert.Equal(new[] { "An error occurred" }, StandIn.answering(() => scan(f, "A0005")));
				Assert.Equal(new[] { "A0002" }, column(field<ListView>(f, "lvAssets"), 1));
				Assert.Empty(field<ListView>(f, "lvWarnings").Items);

				click(f, "btnMode_Click");
				scan(f, "A0002");
				Assert.Empty(field<ListView>(f, "lvAssets").Items);
				click(f, "btnMode_Click");
				scan(f, "A0002");
				Assert.Equal(new[] { "B0002" }, column(field<ListView>(f, "lvAssets"), 0));
				field<TextBox>(f, "textBox1").Text = "2.5";
				// The typed 2.5 is applied to B0002 and shows on its row as [P 2.5].
				click(f, "button1_Click_1");
				Assert.Equal(new[] { "B0002 [P 2.5]" }, column(field<ListView>(f, "lvAssets"), 0));

				// Suspended: kept in the cache, not sent.
				Assert.Empty(StandIn.answering(() => click(f, "menuItem5_Click")));
			}
			Assert.False(todaysJob(101).completed);
			using (AssocJobForm f = new AssocJobForm(job))
			{
				// Restored from the cache, the row shows the asset id with its [P 2.5] suffix
				// instead of the code. menuItem6 then completes the job.
				Assert.Equal(new[] { "A0002 [P 2.5]" }, column(field<ListView>(f, "lvAssets"), 0));
				Assert.Empty(StandIn.answering(() => click(f, "menuItem6_Click")));
			}
			Assert.True(todaysJob(101).completed);
			Assert.Null(CacheManager.getInstance().findPausedInfo(job));
		}
	}
}
