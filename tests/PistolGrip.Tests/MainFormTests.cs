using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using PistolGrip.ixlalio;
using Xunit;
using static PistolGrip.Tests.StandIn;

namespace PistolGrip.Tests
{
	/// <summary>
	/// The main screen builds the screen it would show (createForm) without showing it; the
	/// search screens are driven through their own button and menu handlers.
	/// </summary>
	public class MainFormTests
	{

		/// <summary>
		/// Passes the private control or menu item named by source as createForm's only argument; a
		/// null result casts to a null Form rather than failing.
		/// </summary>
		static Form opened(MainForm mf, string source)
		{
			return (Form)invoke(mf, "createForm", field<object>(mf, source));
		}

		[Fact]
		public void QuickSearchOpensTheServersMatches()
		{
			StandIn.Start();
			using (MainForm mf = new MainForm())
			{
				field<TextBox>(mf, "tbSearch").Text = "B000";
				using (Form f = opened(mf, "btnGo"))
				{
					QuickSearchForm qs = Assert.IsType<QuickSearchForm>(f);
					// Range(1, 8) yields B0001 to B0008, which must match the second column of the
					// results list in that order.
					Assert.Equal(Enumerable.Range(1, 8).Select(i => "B000" + i), column(field<ListView>(qs, "lvResults"), 1));
				}
			}
		}

		[Fact]
		public void QuickSearchWithAnEmptyBoxAsksForTextInstead()
		{
			StandIn.Start();
			using (MainForm mf = new MainForm())
			{
				Form f = null;
				// With tbSearch left empty, createForm raises a box captioned "Quick search",
				// which the default answers close, and returns no form.
				Assert.Equal(new[] { "Quick search" }, StandIn.answering(() => f = opened(mf, "btnGo")));
				Assert.Null(f);
			}
		}

		[Fact]
		public void MyJobsListsTodaysJobsAndOpensAChosenOneThroughTheScanRouting()
		{
			StandIn.Start();
			using (MainForm mf = new MainForm())
			using (Form f = opened(mf, "miMyJobs"))
			{
				JobSelectForm jsf = Assert.IsType<JobSelectForm>(f);
				// WS-200 is expected twice, so duplicate worksheet entries are kept as separate
				// rows.
				Assert.Equal(new[] { "WS-100", "WS-101", "WS-102", "WS-200", "WS-200" }, column(field<ListView>(jsf, "lvJobs"), 0));
				// A completed job stops at the listener's message instead of opening a job screen.
				Assert.Equal(new[] { "Job already completed" },
					StandIn.answering(() => jsf.JobSelectHandler(new JobDTO { completed = true })));
				// Back on the list after a job, a scan reaches neither the closed job nor a new screen.
				jsf.Show();
				field<ListView>(jsf, "lvJobs").Items[3].Selected = true;
				// Choosing the selected row opens a VerifyJobForm as a modal dialog, which
				// answering closes by default.
				Assert.Equal(new[] { "VerifyJobForm" }, StandIn.answering(() => click(jsf, "menuItem1_Click")));
				// Once that dialog has closed, a scan of A0004 through the dispatcher must raise
				// no box and open no dialog.
				Assert.Empty(StandIn.answering(() => BarcodeDispatcher.GetInstance(MobileInterface.GetInstance()).Barcode.Read("A0004")));
			}
		}

		[Fact]
		public void AddBarrelsOpensWithTheServersAttributes()
		{
			StandIn.Start();
			using (MainForm mf = new MainForm())
			using (Form f = opened(mf, "miAddBarrels"))
			{
				Assert.IsType<AddBarrelForm>(f);
				ComboBox owner = (ComboBox)f.Controls.Find("cbOwner", true).Single();
				// DataSource is read as a plain IEnumerable of CodedDTO, and EST must be among its
				// codes.
				Assert.Contains("EST", ((IEnumerable)owner.DataSource).Cast<CodedDTO>().Select(c => c.code));
			}
		}

		[Fact]
		public void BarrelSearchFiltersListsAndHandsTheChosenRowOn()
		{
			MobileInterface mi = StandIn.Start();
			BarrelSearchResult chosen = null;
			using (BarrelSearchForm bsf = new BarrelSearchForm(mi))
			{
				bsf.ResultEventHandler = r => chosen = r;
				ListView lv = field<ListView>(bsf, "lvResults");
				field<TextBox>(bsf, "tbCode").Text = "B000";
				click(bsf, "btnSearch_Click");
				// B0005 is absent here because the default search leaves inactive barrels out.
				Assert.Equal(new[] { "B0001", "B0002", "B0003", "B0004", "B0006", "B0007", "B0008" }, column(lv, 0));
				Assert.Equal("North", lv.Items[2].SubItems[2].Text);

				// With both boxes ticked, B0005 appears and B0001 drops out, so these options
				// change which rows match and don't just add rows.
				field<CheckBox>(bsf, "cbInactive").Checked = true;
				field<CheckBox>(bsf, "cbEmpty").Checked = true;
				click(bsf, "btnSearch_Click");
				Assert.Contains("B0005", column(lv, 0));
				Assert.DoesNotContain("B0001", column(lv, 0));

				bsf.Show();
				lv.Items.Cast<ListViewItem>().First(i => i.Text == "B0003").Selected = true;
				click(bsf, "miSelect_Click");
				Assert.Equal(3, chosen.id);
				// Choosing a row hands it to ResultEventHandler and disposes the form.
				Assert.True(bsf.IsDisposed);
			}
		}

		[Fact]
		public void GroupSearchListsAndHandsTheChosenRowOn()
		{
			MobileInterface mi = StandIn.Start();
			BarrelGroupSearchResult chosen = null;
			using (GroupSearchForm gsf = new GroupSearchForm(mi))
			{
				gsf.ResultEventHandler = r => chosen = r;
				ListView lv = field<ListView>(gsf, "lvResults");
				field<TextBox>(gsf, "tbName").Text = "G00";
				click(gsf, "btnSearch_Click");
				Assert.Equal(new[] { "G001", "G002" }, column(lv, 0));
				// A group row holds its name, then "2", then its storage area name.
				Assert.Equal(new[] { "G001", "2", "North" }, lv.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));

				gsf.Show();
				lv.Items[0].Selected = true;
				click(gsf, "lvResults_ItemActivate");
				Assert.Equal(1, chosen.id);
			}
		}

		[Fact]
		public void SyncRunsOffTheScreenAndShowsItsStatusLines()
		{
			StandIn.Start();
			VINx2Settings.getInstance().UseSync = true;
			try
			{
				using (MainForm mf = new MainForm())
				{
					// Reading Handle creates the window handle before sync starts, since
					// marshalling work back onto the form needs one.
					IntPtr handle = mf.Handle;
					MenuItem sync = field<MenuItem>(mf, "miSync");
					Assert.True(sync.Visible);
					click(mf, "miSync_Click");
					ListBox status = field<ListBox>(mf, "lbStatus");
					DateTime until = DateTime.Now.AddSeconds(30);
					// Pumps messages for at most 30 seconds until sync re-enables its menu item,
					// letting status updates posted to this thread run.
					while (!sync.Enabled && DateTime.Now < until)
					{
						Application.DoEvents();
					}
					Assert.True(sync.Enabled);
					Assert.StartsWith("Fetching page", (string)status.Items[0]);
					Assert.Equal("Sync complete", status.Items[status.Items.Count - 1]);
				}
			}
			finally
			{
				// Reset in finally so later tests see sync off even when an assertion here fails.
				VINx2Settings.getInstance().UseSync = false;
			}
		}
	}
}
