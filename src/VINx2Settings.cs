/*
 * Holds the connection and login options as one shared instance, loaded once from an XML file and
 * written back by save. Field initialisers supply the defaults.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace PistolGrip
{
	/// <summary>
	/// The login screen's settings, kept in an XML file beside the program. A missing file gives
	/// the defaults.
	/// </summary>
	public class VINx2Settings
	{
		private static VINx2Settings instance;

		private string username;
		private string password;
		private string server = "http://localhost:8080/ixlalio/MobileWebService";
		private bool disableRealTimeChecks;
		private int timeoutSeconds = 100;
		private bool useSync;
		private bool offlineLogin;
		/// <summary>
		/// The local cache defaults to a file in the program's folder.
		/// </summary>
		private string cacheFile = Path.Combine(AppFolder(), "PistolGrip.db");
		private int? startSyncPage;

		/// <summary>
		/// The file the settings are kept in.
		/// </summary>
		public static string SettingsFile = Path.Combine(AppFolder(), "VINx2Settings.xml");

		private static string AppFolder()
		{
			return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		}

		/// <summary>
		/// The first call builds a default instance and, when the file exists, replaces it with the
		/// deserialised one. XmlSerializer builds that object through the same constructor, so
		/// options absent from the file keep their defaults. Later calls return the same object, so
		/// edits made before save are seen everywhere.
		/// </summary>
		public static VINx2Settings getInstance()
		{
			if (instance == null)
			{
				instance = new VINx2Settings();
				if (File.Exists(SettingsFile))
				{
					using (FileStream fs = File.OpenRead(SettingsFile))
					{
						instance = (VINx2Settings)new XmlSerializer(typeof(VINx2Settings)).Deserialize(fs);
					}
				}
			}
			return instance;
		}

		public void save()
		{
			// File.Create truncates any existing file, and every public read-write property is
			// written.
			using (FileStream fs = File.Create(SettingsFile))
			{
				new XmlSerializer(typeof(VINx2Settings)).Serialize(fs, this);
			}
		}

		public string Username
		{
			get { return username; }
			set { username = value; }
		}

		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		public string Server
		{
			get { return server; }
			set { server = value; }
		}

		public bool DisableRealTimeChecks
		{
			get { return disableRealTimeChecks; }
			set { disableRealTimeChecks = value; }
		}

		public int TimeoutSeconds
		{
			get { return timeoutSeconds; }
			set { timeoutSeconds = value; }
		}

		public bool UseSync
		{
			get { return useSync; }
			set { useSync = value; }
		}

		public bool OfflineLogin
		{
			get { return offlineLogin; }
			set { offlineLogin = value; }
		}

		public string CacheFile
		{
			get { return cacheFile; }
			set { cacheFile = value; }
		}

		public int? StartSyncPage
		{
			get { return startSyncPage; }
			set { startSyncPage = value; }
		}
	}
}
