extern alias server;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using PistolGrip;
using PistolGrip.ixlalio;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PistolGrip.Tests
{
	/// <summary>
	/// The cellar server stand-in (stubs/MobileServer), started for each test class in-process on a
	/// free loopback port with the seed's data, and the program's MobileInterface logged in to it
	/// as cellar through the proxy's own login (the program's login refuses the stand-in).
	/// </summary>
	public static class StandIn
	{
		private static server::MobileServer.Server stub;
		private static Type owner;

		public static string Url { get; private set; }

		/// <summary>
		/// Logs in to the calling class's stand-in; fresh starts it again from the seed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static MobileInterface Start(bool fresh = false)
		{
			VINx2Settings settings = VINx2Settings.getInstance();
			// Each test class gets a stand-in of its own, so no class sees another's changes.
			Type caller = new StackFrame(1).GetMethod().DeclaringType;
			while (caller.DeclaringType != null)
				caller = caller.DeclaringType;
			if (caller != owner || fresh)
			{
				if (stub != null)
					stub.Stop();
				owner = caller;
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
		/// A private field of a form or control.
		/// </summary>
		public static T field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		/// <summary>
		/// Calls a private method of a form or control with the arguments given.
		/// </summary>
		public static object invoke(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
		}

		/// <summary>
		/// Calls a private event handler as a click on the control does.
		/// </summary>
		public static void click(object o, string name)
		{
			invoke(o, name, o, EventArgs.Empty);
		}

		/// <summary>
		/// The texts of one column of a list.
		/// </summary>
		public static string[] column(ListView lv, int i)
		{
			return lv.Items.Cast<ListViewItem>().Select(item => item.SubItems[i].Text).ToArray();
		}

		/// <summary>
		/// Hands a listener one successful read of text, as the scanner does.
		/// </summary>
		internal static void scan(BarcodeListener listener, string text)
		{
			listener.onBarcodeRead(new Symbol.Barcode.ReaderData(text, Symbol.Results.SUCCESS));
		}

		/// <summary>
		/// What the stand-in writes on the console while call runs.
		/// </summary>
		public static string serverLog(Action call)
		{
			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(log);
			try
			{
				call();
			}
			finally
			{
				Console.SetOut(console);
			}
			return log.ToString();
		}

		/// <summary>
		/// One of the operator's jobs for today, or null.
		/// </summary>
		public static JobDTO todaysJob(int id)
		{
			return Array.Find(MobileInterface.GetInstance().getScheduledJobsForOperator("cellar", DateTime.Today), j => j.id == id);
		}

		/// <summary>
		/// Runs call while a timer on this thread answers each message box it shows with the first
		/// of answers that it offers (by default No, or Cancel, or OK), and hands each of the
		/// program's own dialogs to onDialog (by default it is closed); gives the captions of the
		/// boxes answered and the type names of the dialogs.
		/// </summary>
		public static List<string> answering(Action call, Action<Form> onDialog = null, params string[] answers)
		{
			if (answers.Length == 0)
				answers = new[] { "No", "Cancel", "OK" };
			List<string> captions = new List<string>();
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += delegate
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !captions.Contains(f.GetType().Name + "#" + f.GetHashCode())).ToList())
					{
						if (box.GetType().Namespace != "System.Windows.Forms")
						{
							captions.Add(box.GetType().Name + "#" + box.GetHashCode());
							(onDialog ?? (f => f.Close()))(box);
							continue;
						}
						Button answer = box.Controls.OfType<Button>().Where(b => answers.Contains(b.Text)).OrderBy(b => Array.IndexOf(answers, b.Text)).First();
						captions.Add(box.Text);
						answer.PerformClick();
					}
				};
				timer.Start();
				call();
			}
			return captions.Select(c => c.Split('#')[0]).ToList();
		}
	}
}
