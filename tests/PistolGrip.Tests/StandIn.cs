extern alias server;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using PistolGrip;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PistolGrip.Tests
{
	/// <summary>
	/// The cellar server stand-in (stubs/MobileServer), started once per test run in-process on a
	/// free loopback port with the seed's data, and the program's MobileInterface logged in to it
	/// as cellar through the proxy's own login (the program's login refuses the stand-in).
	/// </summary>
	public static class StandIn
	{
		private static server::MobileServer.Server stub;

		public static string Url { get; private set; }

		public static MobileInterface Start()
		{
			VINx2Settings settings = VINx2Settings.getInstance();
			if (stub == null)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				Url = "http://127.0.0.1:" + port + "/ixlalio/MobileWebService";
				// The seed is copied beside the server's assembly (CodeBase: the test host shadow-copies).
				string dir = Path.GetDirectoryName(new Uri(typeof(server::MobileServer.Server).Assembly.CodeBase).LocalPath);
				stub = new server::MobileServer.Server(Url, Path.Combine(dir, "seed.xml"));
				stub.Start();
				settings.CacheFile = Path.Combine(Path.GetTempPath(), "pg-tests-" + port + ".db");
			}
			settings.UseSync = false;
			MobileInterface mi = MobileInterface.GetInstance();
			mi.setServerURL(Url);
			CFMobileService ms = (CFMobileService)typeof(MobileInterface).GetField("ms", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mi);
			ms.login("cellar", "cellar");
			Program.username = "cellar";
			return mi;
		}

		/// <summary>
		/// Runs call while a timer on this thread answers each message box it shows with No, or
		/// Cancel, or OK; gives the captions of the boxes answered.
		/// </summary>
		public static List<string> answering(Action call)
		{
			string[] answers = { "No", "Cancel", "OK" };
			List<string> captions = new List<string>();
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += delegate
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
					{
						Button answer = box.Controls.OfType<Button>().Where(b => answers.Contains(b.Text)).OrderBy(b => Array.IndexOf(answers, b.Text)).First();
						captions.Add(box.Text);
						answer.PerformClick();
					}
				};
				timer.Start();
				call();
			}
			return captions;
		}
	}
}
