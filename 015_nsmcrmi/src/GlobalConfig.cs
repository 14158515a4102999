/*
 * Exposes global settings from Config (folder locations, registry locations, debug state and build
 * number) and reports when each of several configuration files under the data folder was last
 * written. The constructor turns each file name into a full path once. Every timestamp getter then
 * reads the file system afresh, so repeated reads show changes made in between. Every getter
 * swallows exceptions and falls back to a fixed value: 0 for times, "" for strings and true for
 * Debug.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

using GarreNo;

namespace nsmcrmi
{
	/// <summary>
	/// GlobalConfig object
	/// </summary>
	[Guid("82ce1bad-f926-387c-80f2-ce679c6e4875")]
	public class GlobalConfig : IGlobalConfig
	{
		/// <summary>
		/// Each name starts with a backslash so that prefixing the data folder gives a full path;
		/// for example "C:\Data" plus "\toolcfg_rules.xml" becomes "C:\Data\toolcfg_rules.xml".
		/// </summary>
		protected string rulesFile				= @"\toolcfg_rules.xml"; 
		protected string foldersFile			= @"\toolcfg_folders.xml";
		protected string alertingOptionsFile	= @"\toolcfg_alertingoptions.xml";
		protected string defaultOptionsFile		= @"\toolcfg_confdefaults.xml";
		protected string licensingFile			= @"\toolcfg_licensing.xml";	
		protected string loggingOptionsFile		= @"\toolcfg_logging.xml";
		protected string monitoringOptionsFile	= @"\toolcfg_monitoringoptions.xml";
		protected string storageFile			= @"\nsm.dta";
		protected string usersGroupsFile		= @"\toolcfg_usersandgroups.xml";
		protected string remoteMonitoringOptionsFile	= @"\toolcfg_remotemonitoringoptions.xml";


		public GlobalConfig()
		{
			try
			{
				// Paths are joined one after another. If reading Config.DataFolder throws, this
				// field and those after it keep their bare backslash form, and the empty catch
				// leaves them that way.
				rulesFile			= Config.DataFolder + rulesFile;
				foldersFile	 		= Config.DataFolder + foldersFile;
				alertingOptionsFile	 = Config.DataFolder + alertingOptionsFile;
				defaultOptionsFile	 = Config.DataFolder + defaultOptionsFile;
				licensingFile	 = Config.DataFolder + licensingFile;
				loggingOptionsFile = Config.DataFolder + loggingOptionsFile;
				monitoringOptionsFile = Config.DataFolder + monitoringOptionsFile;
				storageFile	 = Config.DataFolder + storageFile;
				usersGroupsFile = Config.DataFolder + usersGroupsFile;
				remoteMonitoringOptionsFile = Config.DataFolder + remoteMonitoringOptionsFile;
			}
			catch (Exception)
			{				
			}
		}


		/// <summary>
		/// Gets debug status
		/// </summary>
		public bool Debug
		{
			get
			{
				try
				{
					return Config.Debug;
				}
				catch (Exception)
				{
				}
				// Falls back to true, not false, when Config.Debug throws, so a failed read
				// reports debug as on.
				return true;
			}
		}

		/// <summary>
		/// Gets home folder
		/// </summary>
		public string HomeFolder
		{
			get
			{
				try
				{
					return Config.HomeFolder;
				}
				catch (Exception)
				{
				}
				// An empty string here means the value could not be read; callers cannot tell it
				// from a genuinely empty setting.
				return "";
			}
		}

		/// <summary>
		/// Gets data folder
		/// </summary>
		public string DataFolder
		{
			get
			{
				try
				{
					return Config.DataFolder;
				}
				catch (Exception)
				{
				}
				return "";
			}
		}

		/// <summary>
		/// Gets debug folder
		/// </summary>
		public string DebugFolder
		{
			get
			{
				try
				{
					return Config.DebugFolder;
				}
				catch (Exception)
				{
				}
				return "";
			}
		}

		/// <summary>
		/// Gets general message folder
		/// </summary>
		public string GeneralFolder
		{
			get
			{
				try
				{
					return Config.GeneralFolder;
				}
				catch (Exception)
				{
				}
				return "";
			}
		}
		

		/// <summary>
		/// Gets registry home
		/// </summary>
		public string RegistryHome
		{
			get
			{
				try
				{
					return Config.RegistryHome;
				}
				catch (Exception)
				{
				}
				return "";
			}
		}

		/// <summary>
		/// Gets registry configuration location
		/// </summary>
		public string RegistryConfig
		{
			get
			{
				try
				{
					// RegistryConfig and RegistryHome are returned as Config supplies them; this
					// class neither opens nor checks the registry.
					return Config.RegistryConfig;
				}
				catch(Exception)
				{
				}
				return "";
			}
		}

		/// <summary>
		///  Gets last write time of toolcfg_rules.xml file
		/// </summary>
		public long LastRulesWriteTime
		{
			get
			{
				try
				{
					// Ticks of the local last write time; comparing two readings shows whether the
					// file changed between them, and 0 means the lookup threw.
					DateTime lwt = File.GetLastWriteTime(rulesFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}


		/// <summary>
		/// Gets last write time of toolcfg_folders.xml file
		/// </summary>
		public long LastFoldersWriteTime
		{
			get
			{
				try
				{
					DateTime lwt = File.GetLastWriteTime(foldersFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets last write time of toolcfg_alertingoptions.xml file
		/// </summary>
		public long LastAlertingOptionsWriteTime
		{
			get
			{
				try
				{
					DateTime lwt = File.GetLastWriteTime(alertingOptionsFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets last write time of toolcfg_confdefaults.xml file
		/// </summary>
		public long LastDefaultOptionsWriteTime
		{
			get
			{
				try
				{
					DateTime lwt = File.GetLastWriteTime(defaultOptionsFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets last write time of toolcfg_usersandgroups.xml file
		/// </summary>
		public long LastUsersGroupsWriteTime
		{
			get
			{
				try
				{
					DateTime lwt = File.GetLastWriteTime(usersGroupsFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets last write time of toolcfg_licensing.xml file
		/// </summary>
		public long LastLicensingWriteTime
		{
			get
			{
				try
				{
					DateTime lwt = File.GetLastWriteTime(licensingFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}
		
		/// <summary>
		/// Gets last write time of toolcfg_logging.xml file
		/// </summary>
		public long LastLoggingOptionsWriteTime
		{
			get
			{
				try
				{
					DateTime lwt = File.GetLastWriteTime(loggingOptionsFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}
		
		
		/// <summary>
		/// Gets last write time of toolcfg_monitoringoptions.xml file
		/// </summary>
		public long LastMonitoringOptionsWriteTime
		{
			get
			{
				try
				{
					DateTime lwt = File.GetLastWriteTime(monitoringOptionsFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets last write time of toolcfg_remotemonitoringoptions.xml file
		/// </summary>
		public long LastRemoteMonitoringOptionsWriteTime
		{
			get
			{
				try
				{
					DateTime lwt = File.GetLastWriteTime(remoteMonitoringOptionsFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets last write time of nsm.dta file
		/// </summary>
		public long LastStorageWriteTime
		{
			get
			{
				try
				{
					// If the constructor left this path in its bare backslash form, the time is
					// taken for a file at the root of the current drive, not in the data folder.
					DateTime lwt = File.GetLastWriteTime(storageFile);
					return lwt.Ticks;
				}
				catch(Exception)
				{
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets build number
		/// </summary>
		public string BuildNumber
		{
			get
			{
				try
				{
					// The build string is passed through unchanged from Config; it is "" only when
					// reading it throws.
					return Config.Build;
				}
				catch (Exception)
				{
				}
				return "";
			}
		}

	}
}
