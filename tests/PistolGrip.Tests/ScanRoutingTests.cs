using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PistolGrip.ixlalio;
using Xunit;
using static PistolGrip.Tests.StandIn;

namespace PistolGrip.Tests
{
	/// <summary>
	/// Scans on the main screen, routed by its active listener to the screens they open, and the
	/// login screen's cache reset.
	/// </summary>
	public class ScanRoutingTests : IDisposable
	{
		private MobileInterface mi = StandIn.Start();
		private bool debug = Program.debug, forceExit = Program.forceExit;

		public void Dispose()
		{
			Scanning.StopRead();
			Program.debug = debug;
			Program.forceExit = forceExit;
		}

		/// <summary>
		/// Reads text as the main screen does: active listener set and reading started.
		/// </summary>
		private List<string> scan(string text, Action<Form> onDialog = null, params string[] answers)
		{
			Scanning.Active = new ActiveBarcodeListener(mi);
			Scanning.StartRead();
			return StandIn.answering(() => BarcodeDispatcher.GetInstance(mi).Barcode.Read(text), onDialog, answers);
		}

		[Fact]
		public void AssetScanOpensTheWineOrTheBarrelOrLinksAnUnknownBarcode()
		{
			Assert.Equal(new[] { "WineForm" }, scan("A0001"));
			Assert.Equal(new[] { "BarrelForm" }, scan("A0002"));
			// Choosing barrel 6 opens its BarrelForm from the search form's handler; it is posted so
			// the driver's timer, which does not tick inside its own tick, can close that one too.
			List<string> asked = scan("A0600", f =>
			{
				BarrelSearchForm search = f as BarrelSearchForm;
				if (search == null)
					f.Close();
				else
					f.BeginInvoke((Action)delegate
					{
						search.ResultEventHandler(new BarrelSearchResult { id = 6, name = "B0006" });
						f.Close();
					});
			}, "Yes");
			Assert.Equal(new[] { "Not found", "BarrelSearchForm", "BarrelForm" }, asked);
			Assert.Equal("B0006", mi.locateBarrel("A0600").name);
		}

		[Fact]
		public void WorksheetScanOpensItsJobOrAsksWhichOrSaysWhyNot()
		{
			int job = 0;
			Assert.Equal(new[] { "GenericJobForm" }, scan("TWLWS-102", f => { job = field<JobDTO>(f, "job").id; f.Close(); }));
			Assert.Equal(102, job);
			Assert.Equal(new[] { "JobSelectForm" }, scan("TWLWS-200"));
			Assert.Equal(new[] { "Error" }, scan("TWLNOPE"));
		}

		[Fact]
		public void GroupLoadupScanOpensTheGroupsLoadup()
		{
			int group = 0;
			Assert.Equal(new[] { "VBGLoadupForm" },
				scan("VBG1", f => { group = field<BarrelGroupDTO>(f, "group").id; f.Close(); }));
			Assert.Equal(1, group);
		}

		[Fact]
		public void ClearCacheRebuildsAnEmptyCacheAtThePathInTheBox()
		{
			VINx2Settings settings = VINx2Settings.getInstance();
			CacheManager cm = CacheManager.getInstance();
			string old = settings.CacheFile, file = Path.GetTempFileName();
			settings.CacheFile = file;
			try
			{
				using (SQLiteConnection con = cm.connect())
					cm.loadStorageAreas(con, new[] { new CodedDTO { id = 1, name = "North", code = "N" } });
				Assert.Single(cm.getStorageAreas());
				using (LoginForm form = new LoginForm())
				{
					Assert.Equal(file, field<TextBox>(form, "tbCacheFile").Text);
					MethodInfo clear = typeof(LoginForm).GetMethod("btnClear_Click", BindingFlags.NonPublic | BindingFlags.Instance);
					Assert.Equal(new[] { "Confirm" },
						StandIn.answering(() => clear.Invoke(form, new object[] { null, EventArgs.Empty }), null, "Yes"));
				}
				Assert.Empty(cm.getStorageAreas());
			}
			finally
			{
				settings.CacheFile = old;
				File.Delete(file);
			}
		}
	}
}
