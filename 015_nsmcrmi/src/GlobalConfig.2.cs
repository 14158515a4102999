/*
 * Exposes the program's settings, held by Config, through properties that never throw, and reports
 * when each configuration file was last written. The constructor builds each file path once by
 * putting Config.DataFolder in front of a backslash-led file name, and the write-time properties
 * then read those fields. Every getter catches any exception and returns a fallback instead: an
 * empty string for text, true for Debug and 0 for write times. Nothing is cached, so each read
 * goes back to Config or the file system.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.IO;
using System.Diagnostics;
using nsmcrmi;
using System.Xml.XPath;

namespace nsmcrmi
{
	[Guid("82ce1bad-f926-387c-80f2-ce679c6e4875")]
	public class GlobalConfig : IGlobalConfig
	{
		/// <summary>
		/// Each name starts with a backslash so the constructor can append it directly to the data
		/// folder, e.g. a data folder of C:\Data gives C:\Data\toolcfg_rules.xml.
		/// </summary>
		protected string rulesFile = "\\toolcfg_rules.xml";
		protected string foldersFile = "\\toolcfg_folders.xml";
		protected string alertingOptionsFile = "\\toolcfg_alertingoptions.xml";
		protected string defaultOptionsFile = "\\toolcfg_confdefaults.xml";
		protected string licensingFile = "\\toolcfg_licensing.xml";
		protected string loggingOptionsFile = "\\toolcfg_logging.xml";
		protected string monitoringOptionsFile = "\\toolcfg_monitoringoptions.xml";
		protected string storageFile = "\\nsm.dta";
		protected string usersGroupsFile = "\\toolcfg_usersandgroups.xml";
		protected string remoteMonitoringOptionsFile = "\\toolcfg_remotemonitoringoptions.xml";

		public GlobalConfig()
		{
			// The paths are prefixed in order, so if reading Config.DataFolder throws, every field
			// not yet updated keeps its bare backslash-led name, which Windows resolves against
			// the root of the current drive.
			try
			{
				rulesFile = Config.DataFolder + rulesFile;
				foldersFile = Config.DataFolder + foldersFile;
				alertingOptionsFile = Config.DataFolder + alertingOptionsFile;
				defaultOptionsFile = Config.DataFolder + defaultOptionsFile;
				licensingFile = Config.DataFolder + licensingFile;
				loggingOptionsFile = Config.DataFolder + loggingOptionsFile;
				monitoringOptionsFile = Config.DataFolder + monitoringOptionsFile;
				storageFile = Config.DataFolder + storageFile;
				usersGroupsFile = Config.DataFolder + usersGroupsFile;
				remoteMonitoringOptionsFile = Config.DataFolder + remoteMonitoringOptionsFile;
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// Falls back to true, not false, when Config.Debug throws, so a failure to read the
		/// setting turns debugging on.
		/// </summary>
		public bool Debug
		{
			get
			{
				bool bRet;
		
				try
				{
					bRet = Config.Debug;
				}
				catch(System.Exception)
				{
					bRet = true;
				}

				return bRet;
			}
		}

		/// <summary>
		/// Returns an empty string when Config cannot supply the value; the folder, registry and
		/// build properties below use the same fallback.
		/// </summary>
		public string HomeFolder
		{
			get
			{
				string strRet;

				try
				{
					strRet = Config.HomeFolder;
				}
				catch(System.Exception)
				{
					strRet = "";
				}

				return strRet;
			}
		}

		/// <summary>
		/// Reads Config.DataFolder afresh on each call, whereas the file paths built in the
		/// constructor keep the value read at construction.
		/// </summary>
		public string DataFolder
		{
			get
			{	
				string strRet;

				try
				{
					strRet = Config.DataFolder;
				}
				catch(System.Exception)
				{
					strRet = "";
				}

				return strRet;
			}
		}

		public string DebugFolder
		{
			get
			{
				string strRet;

				try
				{
					strRet = Config.DebugFolder;
				}
				catch(System.Exception)
				{
					strRet = "";
				}

				return strRet;
			}
		}

		public string GeneralFolder
		{
			get
			{
				string strRet;

				try
				{
					strRet = Config.GeneralFolder;
				}
				catch(System.Exception)
				{
					strRet = "";
				}

				return strRet;
			}
		}

		/// <summary>
		/// Passes on Config's registry location as text; this class opens no registry key itself.
		/// </summary>
		public string RegistryHome
		{
			get
			{
				string strRet;

				try
				{
					strRet = Config.RegistryHome;
				}
				catch(System.Exception)
				{
					strRet = "";
				}

				return strRet;
			}
		}

		public string RegistryConfig
		{
			get
			{
				string strRet;

				try
				{
					strRet = Config.RegistryConfig;
				}
				catch(System.Exception)
				{
					strRet = "";
				}

				return strRet;
			}
		}

		/// <summary>
		/// Returns the file's last write time, in local time, as DateTime ticks of 100 nanoseconds,
		/// so a write one second later raises the value by 10,000,000. A missing file does not
		/// throw, because GetLastWriteTime then yields a fixed early placeholder time, so 0 comes
		/// back only when the call itself throws, e.g. on a malformed path.
		/// </summary>
		public long LastRulesWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(rulesFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Same tick encoding and fallback as LastRulesWriteTime, applied to the folders file.
		/// </summary>
		public long LastFoldersWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(foldersFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Same tick encoding and fallback, for the alerting options file.
		/// </summary>
		public long LastAlertingOptionsWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(alertingOptionsFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Same tick encoding and fallback, for the defaults file.
		/// </summary>
		public long LastDefaultOptionsWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(defaultOptionsFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Same tick encoding and fallback, for the users-and-groups file that Groups loads and
		/// saves.
		/// </summary>
		public long LastUsersGroupsWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(usersGroupsFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Same tick encoding and fallback, for the licensing file that Licensing loads and saves.
		/// </summary>
		public long LastLicensingWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(licensingFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Same tick encoding and fallback, for the logging file that LoggingOptions loads and
		/// saves.
		/// </summary>
		public long LastLoggingOptionsWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(loggingOptionsFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Same tick encoding and fallback, for the monitoring file that MonitoringOptions loads
		/// and saves.
		/// </summary>
		public long LastMonitoringOptionsWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(monitoringOptionsFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Same tick encoding and fallback, for the remote monitoring options file.
		/// </summary>
		public long LastRemoteMonitoringOptionsWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(remoteMonitoringOptionsFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Same tick encoding and fallback, for nsm.dta, the only file here without an .xml name.
		/// </summary>
		public long LastStorageWriteTime
		{
			get
			{
				System.DateTime time = new System.DateTime();
				long lRet;

				try
				{
					time = File.GetLastWriteTime(storageFile);
					lRet = time.Ticks;
				}
				catch(System.Exception)
				{
					lRet = 0;
				}

				return lRet;
			}
		}

		/// <summary>
		/// Passes Config.Build through unchanged; an empty string marks a failed read.
		/// </summary>
		public string BuildNumber
		{
			get
			{
				string strRet;

				try
				{
					strRet = Config.Build;
				}
				catch(System.Exception)
				{
					strRet = "";
				}

				return strRet;
			}
		}
	}
}
