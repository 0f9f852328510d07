using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PistolGrip;
using PistolGrip.ixlalio;
using Symbol.Barcode;
using Xunit;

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

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static void Call(object o, string name)
		{
			o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
		}

		static string[] Column(object form, string list, int i)
		{
			return Field<ListView>(form, list).Items.Cast<ListViewItem>().Select(r => r.SubItems[i].Text).ToArray();
		}

		static void Scan(BarcodeListener f, string text)
		{
			f.onBarcodeRead(new ReaderData(text, Symbol.Results.SUCCESS));
		}

		static void Place(object form, int area, string aisle)
		{
			StackCoords sc = Field<StackCoords>(form, "sc");
			Field<ComboBox>(sc, "cbStorageArea").SelectedIndex = area;
			Field<TextBox>(sc, "tbAisle").Text = aisle;
		}

		JobDTO TodaysJob(int id)
		{
			return mi.getScheduledJobsForOperator("cellar", DateTime.Today).Single(j => j.id == id);
		}

		[Fact]
		public void GroupScreenShowsTheGroupAndMovesIt()
		{
			BarrelGroupDTO g = mi.locateGroup(1);
			using (GroupForm f = new GroupForm(mi, g))
			{
				f.Show();
				Assert.Equal(new[] { "G001", "North", "Estate", "2" }, new[] { "lbCode", "lbLocation", "lbOwner", "lbNoBarrels" }.Select(l => Field<Label>(f, l).Text));
				Assert.Equal(new[] { "North" }, Column(f, "lvLocations", 0));
				TabControl tabs = Field<TabControl>(f, "tabControl");
				tabs.SelectedIndex = 2;
				Assert.Equal(new[] { "WS-100" }, Column(f, "lvJobs", 0));
				tabs.SelectedIndex = 3;
				Assert.Equal(new[] { "B0003", "B0004" }, Column(f, "lvAssets", 0));
				Assert.Equal(new[] { "A0003", "A0004" }, Column(f, "lvAssets", 1));

				Assert.Equal(new[] { "MoveGroupForm" }, StandIn.answering(() => Call(f, "menuItem3_Click"), d =>
				{
					Place(d, 1, "C4");
					Call(d, "bAdd_Click");
					Call(d, "menuItem1_Click");
				}));
				// The move form hands the moved group back to the group screen.
				Assert.Equal("South C4", Field<Label>(f, "lbLocation").Text);
				Assert.Equal(new[] { "South C4" }, Column(f, "lvLocations", 0));
			}
			Assert.Equal(new[] { "South C4" }, mi.locateGroup(1).locations);
		}

		[Fact]
		public void AddedBarrelGetsItsAssetIdAndLocation()
		{
			using (AddBarrelForm f = new AddBarrelForm(mi))
			{
				f.Show();
				BarrelProperties bp = Field<BarrelProperties>(f, "bp");
				TextBox number = Field<NumericTextBox>(f, "tbNumber"), code = Field<TextBox>(bp, "tbCode");
				number.Text = "2";
				Assert.False(code.Enabled);
				Assert.Equal("[AUTO-CODE]", code.Text);
				// One barrel keeps its own code (more would get B00nn codes the search tests count).
				number.Text = "1";
				code.Text = "NB-1";
				Field<TextBox>(bp, "tbCapacity").Text = "300";
				Call(f, "menuItem1_Click");
				Assert.Equal(1, Field<TabControl>(f, "tabControl1").SelectedIndex);
				Assert.Equal(new[] { "NB-1" }, Column(f, "lvAssoc", 0));

				Field<ListView>(f, "lvAssoc").Items[0].Selected = true;
				Field<TextBox>(f, "tbAssetId").Text = "N0002";
				Call(f, "button1_Click");
				Assert.Equal(new[] { "N0002" }, Column(f, "lvAssoc", 1));
				// A scan replaces it; the last row reached is told.
				Assert.Single(StandIn.answering(() => Scan(f, "N0001")));
				Assert.Equal(new[] { "N0001" }, Column(f, "lvAssoc", 1));
				Place(f, 1, "D1");
				Call(f, "menuItem1_Click");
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
				Assert.Equal(new[] { "A0004" }, Column(f, "lvAssoc", 1));
				// Job 103's coordinates are not editable: a scanned location is dropped.
				Scan(f, "FLN,B2,4");
				Assert.Equal(new[] { "North" }, Column(f, "lvLocations", 0));
				Assert.False(Field<Button>(f, "bAdd").Enabled);

				Assert.Equal(new[] { "WARNING", "Thanks" }, StandIn.answering(() => Scan(f, "A0001"), null, "Yes", "OK"));
				Assert.Contains("A0001", Field<TextBox>(f, "tbNotes").Text);
				// The last barrel asks to save (No).
				Assert.Equal(new[] { "Save" }, StandIn.answering(() => Scan(f, "A0004")));
				Assert.Equal("All barrels scanned", Field<StatusBar>(f, "statusBar").Text);

				// Remove mode turns the barrel back and ignores unknown ones without asking.
				Call(f, "btnModeToggle_Click");
				Assert.Empty(StandIn.answering(() => { Scan(f, "A0004"); Scan(f, "A0002"); }));
				Assert.Equal("There is 1 barrel left to scan", Field<StatusBar>(f, "statusBar").Text);
				Call(f, "btnModeToggle_Click");
				Assert.Equal(new[] { "Save" }, StandIn.answering(() => Scan(f, "A0004")));
				Call(f, "menuItem6_Click");
			}
			// Suspended: kept in the cache, not sent.
			JobInfoDTO paused = CacheManager.getInstance().findPausedInfo(job);
			Assert.Equal("A0004", paused.assetLocations.Single().assetId);
			Assert.Contains("A0001", paused.note);
			JobDTO resumed = TodaysJob(103);
			Assert.Equal("RES", resumed.state);
			using (VerifyJobForm f = new VerifyJobForm(resumed))
			{
				Assert.Equal("All barrels scanned", Field<StatusBar>(f, "statusBar").Text);
				Assert.Empty(StandIn.answering(() => Call(f, "menuItem1_Click")));
			}
			Assert.True(TodaysJob(103).completed);
			Assert.Null(CacheManager.getInstance().findPausedInfo(job));
		}

		[Fact]
		public void AssocJobChecksScannedBarrelsWithTheServer()
		{
			JobDTO job = TodaysJob(101);
			using (AssocJobForm f = new AssocJobForm(job))
			{
				f.Show();
				Assert.Equal(new[] { "A0002" }, Column(f, "lvAssets", 1));
				// The server refuses an inactive barrel with a fault; it is not added.
				Assert.Equal(new[] { "An error occurred" }, StandIn.answering(() => Scan(f, "A0005")));
				Assert.Equal(new[] { "A0002" }, Column(f, "lvAssets", 1));
				Assert.Empty(Field<ListView>(f, "lvWarnings").Items);

				Call(f, "btnMode_Click");
				Scan(f, "A0002");
				Assert.Empty(Field<ListView>(f, "lvAssets").Items);
				Call(f, "btnMode_Click");
				Scan(f, "A0002");
				Assert.Equal(new[] { "B0002" }, Column(f, "lvAssets", 0));
				Field<TextBox>(f, "textBox1").Text = "2.5";
				Call(f, "button1_Click_1");
				Assert.Equal(new[] { "B0002 [P 2.5]" }, Column(f, "lvAssets", 0));

				// Suspended: kept in the cache, not sent.
				Assert.Empty(StandIn.answering(() => Call(f, "menuItem5_Click")));
			}
			Assert.False(TodaysJob(101).completed);
			using (AssocJobForm f = new AssocJobForm(job))
			{
				Assert.Equal(new[] { "A0002 [P 2.5]" }, Column(f, "lvAssets", 0));
				Assert.Empty(StandIn.answering(() => Call(f, "menuItem6_Click")));
			}
			Assert.True(TodaysJob(101).completed);
			Assert.Null(CacheManager.getInstance().findPausedInfo(job));
		}
	}
}
