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
	/// The barrel and wine screens on the server stand-in. Changes barrel 2 (an edit and a move)
	/// and wine 2 (a tasting note); barrel 1 and wine 1 are only read.
	/// </summary>
	public class BarrelWineTests
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets the MobileInterface from
		/// its own StandIn.Start call.
		/// </summary>
		private MobileInterface mi = StandIn.Start();

		[Fact]
		public void BarrelScreenShowsTheBarrelAndTodaysJobs()
		{
			using (BarrelForm f = new BarrelForm(mi, mi.locateBarrel(1)))
			{
				Assert.Equal("B0001", field<Label>(f, "lbCode").Text);
				Assert.Equal("A0001", field<Label>(f, "lbAssetId").Text);
				Assert.Equal("SHZ-2026", field<LinkLabel>(f, "lbBatch").Text);
				Assert.Equal("Estate", field<Label>(f, "lbOwner").Text);
			}
			using (BarrelForm f = new BarrelForm(mi, mi.locateBarrel(2)))
			{
				// Unlike barrel 1, this form is shown before it is read, and its job list is
				// checked only after ibJobs_Click has run.
				f.Show();
				Assert.False(field<LinkLabel>(f, "lbBatch").Enabled);
				Assert.Equal("There are 1 job(s) scheduled", field<Label>(f, "lbJobMessage").Text);
				click(f, "ibJobs_Click");
				Assert.Equal(new[] { "WS-101" }, column(field<ListView>(f, "lvJobs"), 0));
				f.Close();
			}
		}

		[Fact]
		public void EditAndMoveReachTheServerAndTheScreenShowsTheAnswer()
		{
			using (BarrelForm f = new BarrelForm(mi, mi.locateBarrel(2)))
			{
				f.Show();
				click(f, "menuItem3_Click");
				BarrelProperties bp = field<BarrelProperties>(f, "bp");
				field<TextBox>(bp, "tbGrain").Text = "Tight";
				field<TextBox>(bp, "tbCapacity").Text = "300";
				// A year that is no number is refused with a message; nothing is sent.
				field<TextBox>(bp, "tbYear").Text = "soon";
				// answering gives back the dialogs raised. Exactly one is expected, the refusal of
				// the year, and both the label and the server still hold the old capacity of 225.
				Assert.Single(StandIn.answering(() => click(f, "bSave_Click")));
				Assert.Equal("225.00", field<Label>(f, "lbCapacity").Text);
				Assert.Equal(225, mi.locateBarrel(2).capacity);

				// The grain and capacity typed before the refused save are still in the boxes, so
				// this save sends Tight and 300 together.
				field<TextBox>(bp, "tbYear").Text = "2025";
				click(f, "bSave_Click");
				Assert.Equal("300.00", field<Label>(f, "lbCapacity").Text);
				Assert.Equal("Tight", mi.locateBarrel(2).grain);

				// A scanned fixed location fills the Move tab; Move sends it with its position.
				f.onBarcodeRead(new ReaderData("FLS,B3,2", Symbol.Results.SUCCESS));
				Assert.Equal(3, field<TabControl>(f, "tabControl").SelectedIndex);
				click(f, "bMove_Click");
				Assert.Equal("South B3 2", field<Label>(f, "lbLocation").Text);
				Assert.Equal("South B3 2", mi.locateBarrel(2).location);
				// The capacity is still 300 after the move, so moving the barrel leaves the
				// earlier edit in place.
				Assert.Equal(300, mi.locateBarrel(2).capacity);
				f.Close();
			}
		}

		[Fact]
		public void WineScreenListsComeFromTheServer()
		{
			using (WineForm f = new WineForm(mi.locateWine(1)))
			{
				f.Show();
				Assert.Equal("Shiraz 2026", field<Label>(f, "lbDesc").Text);
				TabControl tabs = field<TabControl>(f, "tabControl");
				// Each tab is selected before its list is read: index 1 for composition, 2 for
				// metrics and 3 for jobs.
				tabs.SelectedIndex = 1;
				Assert.Equal(new[] { "Shiraz", "Viognier" }, column(field<ListView>(f, "lvComposition"), 0));
				Assert.Equal(new[] { "85", "15" }, column(field<ListView>(f, "lvComposition"), 1));
				tabs.SelectedIndex = 2;
				Assert.Equal(new[] { "3.6", "13.2" }, column(field<ListView>(f, "lvMetrics"), 1));
				Assert.Equal(new[] { "", "Be" }, column(field<ListView>(f, "lvMetrics"), 2));
				tabs.SelectedIndex = 3;
				Assert.Contains("WS-101", column(field<ListView>(f, "lvJobs"), 0));
				f.Close();
			}
		}

		[Fact]
		public void TastingNoteReachesTheServerAndAnEmptyOneDoesNot()
		{
			using (WineForm f = new WineForm(mi.locateWine(2)))
			{
				TextBox note = field<TextBox>(f, "tbNote");
				note.Text = "Lemon, flint";
				Assert.Contains("tasting note for wine 2: Lemon, flint", serverLog(() => click(f, "bAdd_Click")));
				Assert.Equal("", note.Text);

				note.Text = "  ";
				string log = null;
				// log is assigned inside the lambda so it can still be checked once answering
				// returns. A note of only spaces raises one dialog and writes nothing to the log.
				Assert.Single(StandIn.answering(() => log = serverLog(() => click(f, "bAdd_Click"))));
				Assert.DoesNotContain("tasting note", log);
			}
		}
	}
}
