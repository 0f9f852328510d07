using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PistolGrip;
using PistolGrip.ixlalio;
using Symbol.Barcode;
using Xunit;

namespace PistolGrip.Tests
{
	public class JobFormsTests
	{
		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

		static JobDTO TodaysJob(MobileInterface mi, int id)
		{
			return Array.Find(mi.getScheduledJobsForOperator("cellar", DateTime.Today), j => j.id == id);
		}

		static void Scan(VBGLoadupForm f, string text)
		{
			f.onBarcodeRead(new ReaderData(text, Symbol.Results.SUCCESS));
		}

		[Fact]
		public void SavedGenericJobSendsItsNotesAndIsCompleted()
		{
			MobileInterface mi = StandIn.Start();
			// The stand-in logs each job info it takes on the console.
			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(log);
			try
			{
				using (GenericJobForm f = new GenericJobForm(TodaysJob(mi, 102)))
				{
					Field<TextBox>(f, "tbNotes").Text = "Topped up with 2 L";
					Call(f, "menuItem1_Click", f, EventArgs.Empty);
				}
			}
			finally
			{
				Console.SetOut(console);
			}
			Assert.Contains("job 102 (TOP) completed: Topped up with 2 L", log.ToString());
			JobDTO after = TodaysJob(mi, 102);
			Assert.True(after == null || after.completed);
		}

		[Fact]
		public void SuspendedGenericJobReopensWithItsNotes()
		{
			MobileInterface mi = StandIn.Start();
			using (GenericJobForm f = new GenericJobForm(TodaysJob(mi, 104)))
			{
				Field<TextBox>(f, "tbNotes").Text = "Half done";
				Call(f, "menuItem3_Click", f, EventArgs.Empty);
			}
			JobDTO job = TodaysJob(mi, 104);
			Assert.Equal("RES", job.state);
			using (GenericJobForm f = new GenericJobForm(job))
			{
				Assert.Equal("Half done", Field<TextBox>(f, "tbNotes").Text);
			}
		}

		[Fact]
		public void LoadupSendsScannedAssetIdsAndLocation()
		{
			MobileInterface mi = StandIn.Start();
			using (VBGLoadupForm f = new VBGLoadupForm(mi, mi.locateGroupWithAssets(2)))
			{
				f.Show();
				Scan(f, "A0007");
				Scan(f, "A0008");
				// After the last barrel the form moves on to the location.
				Assert.Equal(1, Field<TabControl>(f, "tabControl1").SelectedIndex);
				Scan(f, "FLS,C3,2");
				Assert.NotNull(Call(f, "loadup"));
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
				ListView lv = Field<ListView>(f, "lvAssoc");
				lv.Items[1].Selected = true;
				Field<TextBox>(f, "tbAssetId").Text = "X1";
				Call(f, "button1_Click", f, EventArgs.Empty);
				Assert.Equal("X1", g.assetAssoc[1].assetId);
				Assert.Equal("X1", lv.Items[1].SubItems[1].Text);
				Assert.Null(g.assetAssoc[0].assetId);
				Assert.Equal(2, (int)Assert.Single(lv.SelectedIndices));
			}
		}
	}
}
