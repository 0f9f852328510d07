using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PistolGrip;
using Xunit;
using static PistolGrip.Tests.StandIn;

namespace PistolGrip.Tests
{
	/// <summary>
	/// The login screen's jobs: the start, the online and offline logins, the settings, and the
	/// network error and server log paths of MobileInterface.
	/// </summary>
	public class LoginTests
	{
		private MobileInterface mi = StandIn.Start();

		[Fact]
		public void StartShowsTheLoginScreenAndTheStandInAnswers()
		{
			using (LoginForm form = new LoginForm())
			{
				form.Show();
				Assert.True(form.Visible);
				Assert.Equal(VINx2Settings.getInstance().Server, field<TextBox>(form, "tbServer").Text);
			}
			Assert.Empty(StandIn.answering(() => mi.ping("hello")));
		}

		[Fact]
		public void OnlineLoginChecksTheFieldsThenRefusesAServerWithoutTheAuthKey()
		{
			using (LoginForm form = new LoginForm())
			{
				Program.login = form;
				form.QuietMode = true;
				field<TextBox>(form, "tbServer").Text = StandIn.Url;
				field<TextBox>(form, "tbUsername").Text = "";
				field<TextBox>(form, "tbPassword").Text = "cellar";
				Assert.False(form.login());

				field<TextBox>(form, "tbUsername").Text = "cellar";
				bool ok = true;
				List<string> asked = StandIn.answering(() => ok = form.login());
				Assert.False(ok);
				Assert.Single(asked);
				// The refused login stores no policy, so an offline start is still refused.
				Assert.Equal(1, CacheManager.getInstance().offlineLogin("cellar", "cellar"));
			}
			StandIn.Start();
		}

		[Fact]
		public void SavedSettingsAreReadBackAtTheNextStart()
		{
			string saved = VINx2Settings.SettingsFile;
			FieldInfo instance = typeof(VINx2Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static);
			object current = instance.GetValue(null);
			VINx2Settings.SettingsFile = Path.GetTempFileName();
			File.Delete(VINx2Settings.SettingsFile);
			try
			{
				instance.SetValue(null, null);
				Assert.Equal(100, VINx2Settings.getInstance().TimeoutSeconds);
				using (LoginForm form = new LoginForm())
				{
					field<TextBox>(form, "tbServer").Text = "http://127.0.0.1:9/ixlalio/MobileWebService";
					field<TextBox>(form, "tbUsername").Text = "cellar";
					field<CheckBox>(form, "cbUseSync").Checked = true;
					field<NumericTextBox>(form, "ntbStartSyncPage").Text = "3";
					click(form, "btnSave2_Click");
				}
				instance.SetValue(null, null);
				VINx2Settings read = VINx2Settings.getInstance();
				Assert.Equal("http://127.0.0.1:9/ixlalio/MobileWebService", read.Server);
				Assert.True(read.UseSync);
				Assert.Equal(3, read.StartSyncPage);
				// Without "Remember me" the username is not kept.
				Assert.Null(read.Username);
			}
			finally
			{
				File.Delete(VINx2Settings.SettingsFile);
				VINx2Settings.SettingsFile = saved;
				instance.SetValue(null, current);
			}
		}

		[Fact]
		public void NetworkErrorAsksToRetryAndCancelEndsTheRun()
		{
			Assert.Equal(new[] { "Network error" }, cancelEndsTheRun(mf => field<Button>(mf, "btnGo").PerformClick(), null));
			// Cancel pressed while the Find barrel screen is open; on the device the UI may go idle
			// twice before that screen's loop takes a message, which the second call stands for.
			Assert.Equal(new[] { "BarrelSearchForm", "Network error" }, cancelEndsTheRun(mf => invoke(mf, "open_Click", field<MenuItem>(mf, "miFindBarrel"), EventArgs.Empty),
				(mf, d) => d.BeginInvoke((Action)delegate
				{
					field<TextBox>(d, "tbCode").Text = "R-2";
					click(d, "btnSearch_Click");
					invoke(mf, "application_Idle", null, EventArgs.Empty);
					invoke(mf, "application_Idle", null, EventArgs.Empty);
				})));
		}

		/// <summary>
		/// Runs the program's loop on the login form, as Application.Run(login) does, with call
		/// posted on the main screen while the server is out of reach, Cancel answering the network
		/// error; asserts that the loop ends, and not after 5 s (the limit takes the closed login
		/// form out of the context so that its quit message is not lost), and gives what was asked.
		/// </summary>
		private List<string> cancelEndsTheRun(Action<MainForm> call, Action<MainForm, Form> onDialog)
		{
			using (LoginForm login = new LoginForm())
			using (MainForm mf = new MainForm())
			{
				Program.login = login;
				login.Show();
				mf.Show();
				login.Visible = false;
				field<TextBox>(mf, "tbSearch").Text = "B000";
				mi.setServerURL("http://127.0.0.1:9/ixlalio/MobileWebService");
				try
				{
					bool ended = true;
					List<string> asked;
					ApplicationContext context = new ApplicationContext(login);
					using (Timer limit = new Timer { Interval = 5000 })
					{
						limit.Tick += delegate { ended = false; context.MainForm = null; Application.ExitThread(); };
						limit.Start();
						mf.BeginInvoke((Action)delegate { call(mf); });
						asked = StandIn.answering(() => Application.Run(context), d => onDialog(mf, d));
					}
					Assert.True(ended);
					return asked;
				}
				finally
				{
					Program.forceExit = false;
					StandIn.Start();
				}
			}
		}

		[Fact]
		public void ServerLogLinesReachTheServerOnlyWhenTicked()
		{
			string output = serverLog(() =>
			{
				mi.log("not ticked");
				Program.debug = true;
				mi.log("ticked");
			});
			Program.debug = false;
			Assert.Contains("log: ticked", output);
			Assert.DoesNotContain("not ticked", output);
		}
	}
}
