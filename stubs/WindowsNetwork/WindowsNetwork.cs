// Stands in for the Windows network services the enumerate-computers tool (029) uses through
// netapi32/advapi32: the browse list (NetServerEnum), the messenger (NetMessageBufferSend) and remote
// shutdown (InitiateSystemShutdown). These are services of other Windows machines; here the network
// is this machine alone. Its browse list holds this machine, in its workgroup; a message to this
// machine is written to its standard error; shutdown is refused (this machine is not shut down from
// a tool, and no other machine answers). Results are Win32 error codes, as the real calls return.
using System;
using System.Net.NetworkInformation;

namespace WindowsNetwork
{
	public class SERVER_INFO_101
	{
		public int sv101_platform_id;
		public string sv101_name;
		public int sv101_version_major;
		public int sv101_version_minor;
		public uint sv101_type;
		public string sv101_comment;
	}

	public static class NetApi32
	{
		public const int PLATFORM_ID_DOS = 300, PLATFORM_ID_OS2 = 400, PLATFORM_ID_NT = 500;

		public const uint SV_TYPE_WORKSTATION = 0x1, SV_TYPE_SERVER = 0x2, SV_TYPE_SQLSERVER = 0x4,
			SV_TYPE_DOMAIN_CTRL = 0x8, SV_TYPE_DOMAIN_BAKCTRL = 0x10, SV_TYPE_AFP = 0x40, SV_TYPE_NOVELL = 0x80,
			SV_TYPE_PRINTQ_SERVER = 0x200, SV_TYPE_DIALIN_SERVER = 0x400, SV_TYPE_SERVER_UNIX = 0x800,
			SV_TYPE_NT = 0x1000, SV_TYPE_WFW = 0x2000, SV_TYPE_SERVER_NT = 0x8000, SV_TYPE_WINDOWS = 0x400000,
			SV_TYPE_DOMAIN_ENUM = 0x80000000, SV_TYPE_ALL = 0xFFFFFFFF;

		public const int NERR_Success = 0, ERROR_ACCESS_DENIED = 5, ERROR_BAD_NETPATH = 53,
			NERR_NameNotFound = 2273, ERROR_NO_BROWSER_SERVERS_FOUND = 6118;

		/// <summary>
		/// The workgroup of this machine: the first label of its domain name, else WORKGROUP.
		/// </summary>
		public static string Workgroup
		{
			get
			{
				string dns = IPGlobalProperties.GetIPGlobalProperties().DomainName;
				return String.IsNullOrEmpty(dns) || dns == "(none)" ? "WORKGROUP" : dns.Split('.')[0].ToUpper();
			}
		}

		/// <summary>
		/// True for a name of this machine.
		/// </summary>
		public static bool IsThisMachine(string name)
		{
			string n = name.TrimStart('\\').ToLower();
			return n == "." || n == "localhost" || n == "127.0.0.1" || n == Environment.MachineName.ToLower()
				|| n == IPGlobalProperties.GetIPGlobalProperties().HostName.ToLower();
		}

		/// <summary>
		/// The browse list of a domain (null: the primary one): the entries of any of the given types.
		/// </summary>
		public static int NetServerEnum(string domain, uint serverType, out SERVER_INFO_101[] servers)
		{
			servers = new SERVER_INFO_101[0];
			if (domain != null && !String.Equals(domain, Workgroup, StringComparison.OrdinalIgnoreCase))
				return ERROR_NO_BROWSER_SERVERS_FOUND;
			SERVER_INFO_101 info = new SERVER_INFO_101();
			info.sv101_platform_id = PLATFORM_ID_NT;
			if (serverType == SV_TYPE_DOMAIN_ENUM)
			{
				info.sv101_name = Workgroup;
				info.sv101_type = SV_TYPE_DOMAIN_ENUM;
			}
			else
			{
				info.sv101_name = Environment.MachineName.ToUpper();
				info.sv101_version_major = Environment.OSVersion.Version.Major;
				info.sv101_version_minor = Environment.OSVersion.Version.Minor;
				info.sv101_type = SV_TYPE_WORKSTATION | SV_TYPE_SERVER | SV_TYPE_SERVER_UNIX;
				info.sv101_comment = Environment.OSVersion.ToString();
				if ((info.sv101_type & serverType) == 0)
					return NERR_Success;
			}
			servers = new SERVER_INFO_101[] { info };
			return NERR_Success;
		}

		/// <summary>
		/// Sends a message to the messenger service of a computer.
		/// </summary>
		public static int NetMessageBufferSend(string serverName, string msgName, string fromName, string message)
		{
			if (!IsThisMachine(msgName))
				return NERR_NameNotFound;
			Console.Error.WriteLine("Message from {0} to {1} on {2}: {3}", fromName, msgName, DateTime.Now, message);
			return NERR_Success;
		}
	}

	public static class AdvApi32
	{
		[ThreadStatic]
		private static int m_nLastError;

		/// <summary>
		/// Asks a computer to shut down or restart; false with GetLastError set when it refuses.
		/// </summary>
		public static bool InitiateSystemShutdown(string machineName, string message, int timeout, bool forceAppsClosed, bool rebootAfterShutdown)
		{
			m_nLastError = NetApi32.IsThisMachine(machineName) ? NetApi32.ERROR_ACCESS_DENIED : NetApi32.ERROR_BAD_NETPATH;
			return false;
		}

		public static int GetLastError()
		{
			return m_nLastError;
		}
	}
}
