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
	/// Changes group 1 (moved, then put back), job 103 (completed) and adds barrel "NB-1".
	/// </summary>
	public class JobScreensTests : IDisposable
	{
		private MobileInterface mi = StandIn.Start();

		public void Dispose()
		{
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
				tabs.SelectedIndex = 3;
				Assert.Equal(new[] { "B0003", "B0004" }, column(field<ListView>(f, "lvAssets"), 0));
				Assert.Equal(new[] { "A0003", "A0004" }, column(field<ListView>(f, "lvAssets"), 1));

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
			Assert.Equal(new[] { "South C4" }, mi.locateGroup(1).locations);
		}

		[Fact]
		public void AddedBarrelGetsItsAssetIdAndLocation()
		{
			using (AddBarrelForm f = new AddBarrelForm(mi))
			{
				f.Show();
				BarrelProperties bp = field<BarrelProperties>(f, "bp");
				TextBox number = field<NumericTextBox>(f, "tbNumber"), code = field<TextBox>(bp, "tbCode");
				number.Text = "2";
				Assert.False(code.Enabled);
				Assert.Equal("[AUTO-CODE]", code.Text);
				// One barrel keeps its own code (more would get B00nn codes the search tests count).
				number.Text = "1";
				code.Text = "NB-1";
				field<TextBox>(bp, "tbCapacity").Text = "300";
				click(f, "menuItem1_Click");
				Assert.Equal(1, field<TabControl>(f, "tabControl1").SelectedIndex);
				Assert.Equal(new[] { "NB-1" }, column(field<ListView>(f, "lvAssoc"), 0));

				field<ListView>(f, "lvAssoc").Items[0].Selected = true;
				field<TextBox>(f, "tbAssetId").Text = "N0002";
				click(f, "button1_Click");
				Assert.Equal(new[] { "N0002" }, column(field<ListView>(f, "lvAssoc"), 1));
				// A scan replaces it; the last row reached is told.
				Assert.Single(StandIn.answering(() => scan(f, "N0001")));
				Assert.Equal(new[] { "N0001" }, column(field<ListView>(f, "lvAssoc"), 1));
				Place(f, 1, "D1");
				click(f, "menuItem1_Click");
			}
			BarrelDTO b = mi.locateBarrel("N0001");
			Assert.Equal("NB-1", b.name);
			Assert.Equal("South D1", b.location);
			Assert.Equal(300, b.capacity);
			Assert.Null(mi.locateBarrel("N0002"));
		}

		[Fact]
		public void VerifyJobIsSuspendedResumedAndCompleted()
		{
			JobDTO job = mi.locateWorksheet("WS-200").jobs.Single(j => j.id == 103);
			using (VerifyJobForm f = new VerifyJobForm(job))
			{
				Assert.Equal(new[] { "A0004" }, column(field<ListView>(f, "lvAssoc"), 1));
				// Job 103's coordinates are not editable: a scanned location is dropped.
				scan(f, "FLN,B2,4");
				Assert.Equal(new[] { "North" }, column(field<ListView>(f, "lvLocations"), 0));
				Assert.False(field<Button>(f, "bAdd").Enabled);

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
				click(f, "menuItem6_Click");
			}
			// Suspended: kept in the cache, not sent.
			JobInfoDTO paused = CacheManager.getInstance().findPausedInfo(job);
			Assert.Equal("A0004", paused.assetLocations.Single().assetId);
			Assert.Contains("A0001", paused.note);
			JobDTO resumed = todaysJob(103);
			Assert.Equal("RES", resumed.state);
			using (VerifyJobForm f = new VerifyJobForm(resumed))
			{
				Assert.Equal("All barrels scanned", field<StatusBar>(f, "statusBar").Text);
				Assert.Empty(StandIn.answering(() => click(f, "menuItem1_Click")));
			}
			Assert.True(todaysJob(103).completed);
			Assert.Null(CacheManager.getInstance().findPausedInfo(job));
		}

		[Fact]
		public void AssocJobChecksScannedBarrelsWithTheServer()
		{
			JobDTO job = todaysJob(101);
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
				click(f, "button1_Click_1");
				Assert.Equal(new[] { "B0002 [P 2.5]" }, column(field<ListView>(f, "lvAssets"), 0));

				// Suspended: kept in the cache, not sent.
				Assert.Empty(StandIn.answering(() => click(f, "menuItem5_Click")));
			}
			Assert.False(todaysJob(101).completed);
			using (AssocJobForm f = new AssocJobForm(job))
			{
				Assert.Equal(new[] { "A0002 [P 2.5]" }, column(field<ListView>(f, "lvAssets"), 0));
				Assert.Empty(StandIn.answering(() => click(f, "menuItem6_Click")));
			}
			Assert.True(todaysJob(101).completed);
			Assert.Null(CacheManager.getInstance().findPausedInfo(job));
		}
	}
}
