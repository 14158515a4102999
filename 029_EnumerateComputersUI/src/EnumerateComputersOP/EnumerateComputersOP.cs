using System;
using System.Collections;
using System.DirectoryServices;
using System.Net.NetworkInformation;
using WindowsNetwork;

namespace EnumerateComputersOP
{
	/// <summary>
	/// What to list: the domain and, unless getAll, the kinds of computers wanted.
	/// </summary>
	public class EnumerateComputersRequest
	{
		public string domain;
		public bool getAll, getWindows2000, getWindows2003, getWindows95, getWindowsNT, getWindowsXP, getNovell, getLinux,
			getMSSQL, getPDC, getBDC, getAFS, getPrintServers, getDialinServers, getWorkstation, getServer, getWfW;

		/// <summary>
		/// True when a browse list entry is of a kind the request asks for.
		/// </summary>
		public bool Matches(SERVER_INFO_101 info)
		{
			uint type = info.sv101_type;
			bool bNT = (type & NetApi32.SV_TYPE_NT) != 0;
			int nVersion = info.sv101_version_major * 10 + info.sv101_version_minor;
			return getAll
				|| (getWindows95 && (type & NetApi32.SV_TYPE_WINDOWS) != 0)
				|| (getWindowsNT && bNT && info.sv101_version_major < 5)
				|| (getWindows2000 && bNT && nVersion == 50)
				|| (getWindowsXP && bNT && nVersion == 51)
				|| (getWindows2003 && bNT && nVersion == 52)
				|| (getNovell && (type & NetApi32.SV_TYPE_NOVELL) != 0)
				|| (getLinux && (type & NetApi32.SV_TYPE_SERVER_UNIX) != 0)
				|| (getMSSQL && (type & NetApi32.SV_TYPE_SQLSERVER) != 0)
				|| (getPDC && (type & NetApi32.SV_TYPE_DOMAIN_CTRL) != 0)
				|| (getBDC && (type & NetApi32.SV_TYPE_DOMAIN_BAKCTRL) != 0)
				|| (getAFS && (type & NetApi32.SV_TYPE_AFP) != 0)
				|| (getPrintServers && (type & NetApi32.SV_TYPE_PRINTQ_SERVER) != 0)
				|| (getDialinServers && (type & NetApi32.SV_TYPE_DIALIN_SERVER) != 0)
				|| (getWorkstation && (type & NetApi32.SV_TYPE_WORKSTATION) != 0)
				|| (getServer && (type & NetApi32.SV_TYPE_SERVER) != 0)
				|| (getWfW && (type & NetApi32.SV_TYPE_WFW) != 0);
		}
	}

	/// <summary>
	/// One computer found.
	/// </summary>
	public class EnumerateComputersResponse
	{
		public string ComputerName = "";
		public string ComputerOS = "";
		public string ComputerOSVersionMajor = "";
		public string ComputerType = "";
		public bool ComputerRespondsToPing;

		/// <summary>
		/// A browse list entry: the system from the platform, version and type bits, the role from the type bits.
		/// </summary>
		public EnumerateComputersResponse(SERVER_INFO_101 info)
		{
			uint type = info.sv101_type;
			ComputerName = info.sv101_name;
			ComputerOSVersionMajor = info.sv101_version_major.ToString();
			if ((type & NetApi32.SV_TYPE_NOVELL) != 0)
				ComputerOS = "Novell";
			else if ((type & NetApi32.SV_TYPE_SERVER_UNIX) != 0)
				ComputerOS = "Unix / Linux";
			else if ((type & NetApi32.SV_TYPE_WINDOWS) != 0)
				ComputerOS = "Windows 95 / 98 / ME";
			else if ((type & NetApi32.SV_TYPE_WFW) != 0)
				ComputerOS = "Windows for workgroups";
			else if (info.sv101_platform_id == NetApi32.PLATFORM_ID_NT)
			{
				switch (info.sv101_version_major * 10 + info.sv101_version_minor)
				{
					case 50: ComputerOS = "Windows 2000"; break;
					case 51: ComputerOS = "Windows XP"; break;
					case 52: ComputerOS = "Windows 2003"; break;
					default: ComputerOS = info.sv101_version_major < 5 ? "Windows NT" : "Windows " + info.sv101_version_major + "." + info.sv101_version_minor; break;
				}
			}
			else
				ComputerOS = info.sv101_platform_id == NetApi32.PLATFORM_ID_OS2 ? "OS/2" : "DOS";
			if ((type & NetApi32.SV_TYPE_DOMAIN_CTRL) != 0)
				ComputerType = "PDC";
			else if ((type & NetApi32.SV_TYPE_DOMAIN_BAKCTRL) != 0)
				ComputerType = "BDC";
			else if ((type & (NetApi32.SV_TYPE_SERVER_NT | NetApi32.SV_TYPE_SERVER)) != 0)
				ComputerType = "Server";
			else
				ComputerType = "Workstation";
		}

		/// <summary>
		/// A computer object of the directory: the role from its account flags (userAccountControl).
		/// </summary>
		public EnumerateComputersResponse(ResultPropertyCollection properties)
		{
			ComputerName = Value(properties, "cn");
			ComputerOS = Value(properties, "operatingSystem");
			ComputerOSVersionMajor = Value(properties, "operatingSystemVersion");
			int nFlags;
			Int32.TryParse(Value(properties, "userAccountControl"), out nFlags);
			if ((nFlags & 0x2000) != 0)
				ComputerType = "Domain controller";
			else if (ComputerOS.IndexOf("Server", StringComparison.OrdinalIgnoreCase) >= 0)
				ComputerType = "Server";
			else
				ComputerType = "Workstation";
		}

		internal static string Value(ResultPropertyCollection properties, string name)
		{
			ResultPropertyValueCollection values = properties[name.ToLower()];
			return values != null && values.Count > 0 ? values[0].ToString() : "";
		}
	}

	/// <summary>
	/// Lists domains and computers on a thread of its own and reports through OnData (control words in
	/// the domain argument: ConnectedWithCredentials, ShowComputerCount, OperationStoppedByUser,
	/// ThreadIsTerminated) and OnError.
	/// </summary>
	public class EnumerateComputersThreadClass
	{
		public delegate void OnDataDelegate(string p_strDomain, ArrayList p_arResults);
		public delegate void OnErrorDelegate(string p_strError);

		public event OnDataDelegate OnData;
		public event OnErrorDelegate OnError;

		public EnumerateComputersRequest m_request;
		public string m_strUsername = "";
		public string m_strPassword = "";
		public bool m_bEnumerateComputersThreadStopped;
		public bool m_bPingAllEnumeratedComputersAD;

		private const int BatchSize = 20;

		/// <summary>
		/// The directory server (host[:port]), from the settings (module plenumeratecomputersop, DirectoryServer).
		/// </summary>
		public static string DirectoryServer
		{
			get
			{
				nsmcrmi.Settings settings = new nsmcrmi.Settings();
				settings.SetModule("plenumeratecomputersop");
				return settings.GetString("DirectoryServer").Trim();
			}
		}

		/// <summary>
		/// The domains of the directory: one per naming context, named by its first component (dc=nsm,dc=test: NSM).
		/// </summary>
		public static Hashtable DirectoryDomains()
		{
			Hashtable htDomains = new Hashtable(StringComparer.OrdinalIgnoreCase);
			if (DirectoryServer == "")
				return htDomains;
			DirectorySearcher dsRoot = new DirectorySearcher(new DirectoryEntry("LDAP://" + DirectoryServer), "(objectClass=*)",
				new string[] { "namingContexts" }, SearchScope.Base);
			foreach (SearchResult srRoot in dsRoot.FindAll())
				foreach (object oContext in srRoot.Properties["namingcontexts"])
				{
					string strContext = oContext.ToString();
					string strFirst = strContext.Split(',')[0];
					htDomains[strFirst.Substring(strFirst.IndexOf('=') + 1).ToUpper()] = strContext;
				}
			return htDomains;
		}

		/// <summary>
		/// The domains: those of the browse list marked '#', those of the directory marked '*'.
		/// </summary>
		public void EnumerateDomainsAdvanced()
		{
			ArrayList arDomains = new ArrayList();
			SERVER_INFO_101[] arServers;
			if (NetApi32.NetServerEnum(null, NetApi32.SV_TYPE_DOMAIN_ENUM, out arServers) == NetApi32.NERR_Success)
				foreach (SERVER_INFO_101 info in arServers)
					arDomains.Add(info.sv101_name + "#");
			try
			{
				foreach (string strDomain in DirectoryDomains().Keys)
					arDomains.Add(strDomain + "*");
			}
			catch (Exception ex)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lError, "Directory domains: " + ex.Message);
			}
			if (OnData != null)
				OnData("", arDomains);
		}

		/// <summary>
		/// The computers of the domain's browse list that match the request.
		/// </summary>
		public void EnumerateFromSMB()
		{
			string strDomain = (m_request.domain == "Primary domain") ? null : m_request.domain;
			SERVER_INFO_101[] arServers;
			int nResult = NetApi32.NetServerEnum(strDomain, NetApi32.SV_TYPE_ALL, out arServers);
			if (nResult != NetApi32.NERR_Success)
			{
				if (OnError != null)
					OnError("Could not get the browse list of " + m_request.domain + " (error " + nResult + ").");
				return;
			}
			ArrayList arResults = new ArrayList();
			foreach (SERVER_INFO_101 info in arServers)
				if (m_request.Matches(info))
					arResults.Add(new EnumerateComputersResponse(info));
			if (m_bEnumerateComputersThreadStopped)
				OnData("OperationStoppedByUser", null);
			else
				OnData(m_request.domain, arResults);
			OnData("ThreadIsTerminated", null);
		}

		/// <summary>
		/// The computer objects of the domain's directory, read with the user's credentials (a user name
		/// that is not a DN is taken as cn=name under the domain), in batches; each pinged when asked.
		/// </summary>
		public void EnumerateFromAD()
		{
			try
			{
				string strBase = (string)DirectoryDomains()[m_request.domain];
				if (strBase == null)
				{
					OnError("The directory at " + DirectoryServer + " holds no domain " + m_request.domain + ".");
					return;
				}
				string strUser = m_strUsername;
				if (strUser != "" && strUser.IndexOf('=') < 0)
					strUser = "cn=" + strUser + "," + strBase;
				DirectoryEntry deDomain = new DirectoryEntry("LDAP://" + DirectoryServer + "/" + strBase, strUser, m_strPassword);
				DirectorySearcher dsComputers = new DirectorySearcher(deDomain, "(objectClass=computer)",
					new string[] { "cn", "dNSHostName", "operatingSystem", "operatingSystemVersion", "userAccountControl" });
				IEnumerator enResults = dsComputers.FindAll().GetEnumerator();
				bool bMore = enResults.MoveNext();
				OnData("ConnectedWithCredentials", null);

				ArrayList arBatch = new ArrayList();
				Ping pingSender = new Ping();
				for (; bMore; bMore = enResults.MoveNext())
				{
					if (m_bEnumerateComputersThreadStopped)
					{
						OnData("OperationStoppedByUser", null);
						OnData("ThreadIsTerminated", null);
						return;
					}
					SearchResult srComputer = (SearchResult)enResults.Current;
					EnumerateComputersResponse response = new EnumerateComputersResponse(srComputer.Properties);
					if (m_bPingAllEnumeratedComputersAD)
					{
						string strHost = EnumerateComputersResponse.Value(srComputer.Properties, "dNSHostName");
						try
						{
							response.ComputerRespondsToPing = pingSender.Send(strHost != "" ? strHost : response.ComputerName, 1000).Status == IPStatus.Success;
						}
						catch (Exception)
						{
							response.ComputerRespondsToPing = false;
						}
					}
					arBatch.Add(response);
					if (arBatch.Count == BatchSize)
					{
						OnData(m_request.domain, arBatch);
						arBatch = new ArrayList();
					}
				}
				OnData(m_request.domain, arBatch);
				OnData("ShowComputerCount", null);
				OnData("ThreadIsTerminated", null);
			}
			catch (Exception ex)
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lError, "EnumerateFromAD: " + ex.Message);
				if (OnError != null)
					OnError(ex.Message);
			}
		}
	}

	/// <summary>
	/// Sends a message to each computer's messenger service; OnError lists those it did not reach (none: all got it).
	/// </summary>
	public class NetSendThreadClass
	{
		public delegate void OnErrorDelegate(string msg, ArrayList unableToSendToHosts);

		public event OnErrorDelegate OnError;

		public ArrayList m_arrAddresses = new ArrayList();
		public string m_strMessage = "";
		public string m_strSender = "";

		public void SendSMBMessages()
		{
			ArrayList arFailed = new ArrayList();
			foreach (string strHost in m_arrAddresses)
				if (NetApi32.NetMessageBufferSend(null, strHost, m_strSender, m_strMessage) != NetApi32.NERR_Success)
					arFailed.Add(strHost);
			if (OnError != null)
				OnError("send", arFailed);
		}
	}

	/// <summary>
	/// Shuts down or reboots each computer; OnError ("reboot" or "halt") lists those that refused (none: all did).
	/// </summary>
	public class NetShutdownThreadClass
	{
		public delegate void OnErrorDelegate(string msg, ArrayList failedHosts);

		public event OnErrorDelegate OnError;

		public ArrayList m_arrAddresses = new ArrayList();
		public string m_strMessage = "";
		public int m_nTimeout;
		public bool m_bReboot, m_bForce;

		public void SMBShutdown()
		{
			ArrayList arFailed = new ArrayList();
			foreach (string strHost in m_arrAddresses)
				if (!AdvApi32.InitiateSystemShutdown(@"\\" + strHost, m_strMessage, m_nTimeout, m_bForce, m_bReboot))
				{
					GarreNo.GFILog.LogEntry(GarreNo.GFILogType.lError, "Shutdown of " + strHost + " refused, error " + AdvApi32.GetLastError());
					arFailed.Add(strHost);
				}
			if (OnError != null)
				OnError(m_bReboot ? "reboot" : "halt", arFailed);
		}
	}
}
