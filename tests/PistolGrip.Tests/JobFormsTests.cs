using System;
using System.Windows.Forms;
using PistolGrip;
using PistolGrip.ixlalio;
using Symbol.Barcode;
using Xunit;
using static PistolGrip.Tests.StandIn;

namespace PistolGrip.Tests
{
	public class JobFormsTests
	{

		[Fact]
		public void SavedGenericJobSendsItsNotesAndIsCompleted()
		{
			MobileInterface mi = StandIn.Start();
			// The stand-in logs each job info it takes on the console.
			string log = serverLog(() =>
			{
				using (GenericJobForm f = new GenericJobForm(todaysJob(102)))
				{
					field<TextBox>(f, "tbNotes").Text = "Topped up with 2 L";
					click(f, "menuItem1_Click");
				}
			});
			Assert.Contains("job 102 (TOP) completed: Topped up with 2 L", log);
			JobDTO after = todaysJob(102);
			// Once completed, a job may either drop out of today's jobs or come back marked
			// completed, so both outcomes pass.
			Assert.True(after == null || after.completed);
		}

		[Fact]
		public void SuspendedGenericJobReopensWithItsNotes()
		{
			MobileInterface mi = StandIn.Start();
			using (GenericJobForm f = new GenericJobForm(todaysJob(104)))
			{
				field<TextBox>(f, "tbNotes").Text = "Half done";
				// After this handler the job comes back in state RES, and a new form over it shows
				// the notes typed before.
				click(f, "menuItem3_Click");
			}
			JobDTO job = todaysJob(104);
			Assert.Equal("RES", job.state);
			using (GenericJobForm f = new GenericJobForm(job))
			{
				Assert.Equal("Half done", field<TextBox>(f, "tbNotes").Text);
			}
		}

		[Fact]
		public void LoadupSendsScannedAssetIdsAndLocation()
		{
			MobileInterface mi = StandIn.Start();
			using (VBGLoadupForm f = new VBGLoadupForm(mi, mi.locateGroupWithAssets(2)))
			{
				f.Show();
				// Group 2's two barrels get A0007 and A0008 in list order, and then the location
				// is scanned.
				scan(f, "A0007");
				scan(f, "A0008");
				// After the last barrel the form moves on to the location.
				Assert.Equal(1, field<TabControl>(f, "tabControl1").SelectedIndex);
				scan(f, "FLS,C3,2");
				// The private loadup method is called directly and must give a non-null result.
				// The group read afterwards shows the ids and South C3 2.
				Assert.NotNull(invoke(f, "loadup"));
			}
			BarrelGroupDTO g = mi.locateGroupWithAssets(2);
			Assert.Equal(new[] { "B0007", "B0008" }, Array.ConvertAll(g.assetAssoc, a => a.code));
			Assert.Equal(new[] { "A0007", "A0008" }, Array.ConvertAll(g.assetAssoc, a => a.assetId));
			Assert.Equal("South C3 2", g.locationText);
		}

		[Fact]
		public void TypedAssetIdGoesToTheSelectedBarrelAndMovesOn()
		{
			MobileInterface mi = StandIn.Start();
			// A group of three barrels, C0 to C2, with no asset ids, built here instead of read
			// from the server.
			BarrelGroupDTO g = new BarrelGroupDTO();
			g.assetAssoc = new AssetAssocDTO[3];
			for (int i = 0; i < 3; i++)
			{
				g.assetAssoc[i] = new AssetAssocDTO();
				g.assetAssoc[i].code = "C" + i;
			}
			using (VBGLoadupForm f = new VBGLoadupForm(mi, g))
			{
				f.Show();
				ListView lv = field<ListView>(f, "lvAssoc");
				// With row 1 selected, the typed id goes to C1 only, row 0 stays empty, and the
				// selection moves on to row 2.
				lv.Items[1].Selected = true;
				field<TextBox>(f, "tbAssetId").Text = "X1";
				click(f, "button1_Click");
				Assert.Equal("X1", g.assetAssoc[1].assetId);
				Assert.Equal("X1", lv.Items[1].SubItems[1].Text);
				Assert.Null(g.assetAssoc[0].assetId);
				Assert.Equal(2, (int)Assert.Single(lv.SelectedIndices));
			}
		}
	}
}
