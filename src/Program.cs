using System;
using System.Windows.Forms;

namespace PistolGrip
{
	/// <summary>
	/// The program's start, and the flags that the screens share.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The login screen; it stays for the whole run and is used again to log in after a lost
		/// session.
		/// </summary>
		public static LoginForm login;

		/// <summary>
		/// Set when the user cancels a network retry or declines the re-login; the main screen
		/// then closes and the program ends.
		/// </summary>
		public static bool forceExit = false;

		/// <summary>
		/// Set by "Server log": MobileInterface.log sends its lines to the server.
		/// </summary>
		public static bool debug = false;

		public static bool disableRealTimeChecks = false;

		public static string username;

		[STAThread]
		static void Main()
		{
			login = new LoginForm();
			Application.Run(login);
		}
	}
}
