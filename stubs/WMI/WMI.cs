// Stands in for WMI: the System.Management classes 032 and 041 call and the WMI service of the
// target machine, which Mono does not implement (it throws NotImplementedException). Only this machine
// answers: its processes, daemons (the "services"), memory and system, read from /proc and /etc.
// Any other host is refused as Windows refuses a host whose WMI service cannot be reached.
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management
{
	public class ManagementException : SystemException
	{
		public ManagementException(string message) : base(message)
		{
		}
	}

	public class ConnectionOptions
	{
		public string Username;
		public string Password;
	}

	public class ManagementScope
	{
		private string m_sHost;
		private ConnectionOptions m_Options;

		public ManagementScope(string path) : this(path, null)
		{
		}

		public ManagementScope(string path, ConnectionOptions options)
		{
			m_sHost = path.TrimStart('\\').Split('\\')[0];
			m_Options = options;
		}

		internal static bool IsLocal(string host)
		{
			string h = host.ToLower();
			return h == "." || h == "localhost" || h == "127.0.0.1" || h == Environment.MachineName.ToLower();
		}

		public void Connect()
		{
			if (!IsLocal(m_sHost))
				throw new COMException("The RPC server is unavailable. (Exception from HRESULT: 0x800706BA)", unchecked((int)0x800706BA));
			if (m_Options != null && !String.IsNullOrEmpty(m_Options.Username))
				throw new ManagementException("User credentials cannot be used for local connections ");
		}
	}

	public class ManagementPath
	{
		public string Path;

		public ManagementPath(string path)
		{
			Path = path;
		}
	}

	public class ObjectGetOptions
	{
	}

	public class ObjectQuery
	{
		public string QueryString;

		public ObjectQuery(string query)
		{
			QueryString = query;
		}
	}

	public class ManagementObjectSearcher
	{
		private ManagementScope m_Scope;
		private ObjectQuery m_Query;

		public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
		{
			m_Scope = scope;
			m_Query = query;
		}

		/// <summary>
		/// Answers "SELECT ... FROM Class [WHERE Property = 'value']" with every instance of Class.
		/// </summary>
		public ManagementObjectCollection Get()
		{
			if (m_Scope != null)
				m_Scope.Connect();
			// Only the class name and at most one Property = 'value' condition are read, and the
			// SELECT list is ignored, so every property comes back. WQL in System.Management also
			// accepts conditions joined by AND or OR, and returns only the properties a SELECT
			// names.
			Match m = Regex.Match(m_Query.QueryString, @"from\s+(\w+)(?:\s+where\s+(\w+)\s*=\s*'([^']*)')?", RegexOptions.IgnoreCase);
			if (!m.Success)
				throw new ManagementException("Invalid query ");
			ArrayList result = LocalMachine.Instances(m.Groups[1].Value);
			if (m.Groups[2].Success)
				result = ManagementObject.Filter(result, m.Groups[2].Value, m.Groups[3].Value);
			return new ManagementObjectCollection(result);
		}
	}

	public class ManagementObjectCollection : IEnumerable
	{
		private ArrayList m_Objects;

		internal ManagementObjectCollection(ArrayList objects)
		{
			m_Objects = objects;
		}

		public int Count
		{
			get { return m_Objects.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return m_Objects.GetEnumerator();
		}
	}

	public class PropertyData
	{
		public object Value;

		internal PropertyData(object value)
		{
			Value = value;
		}
	}

	public class PropertyDataCollection
	{
		private Hashtable m_Values;

		internal PropertyDataCollection(Hashtable values)
		{
			m_Values = values;
		}

		public PropertyData this[string name]
		{
			get
			{
				if (!m_Values.ContainsKey(name))
					throw new ManagementException("Not found ");
				return new PropertyData(m_Values[name]);
			}
		}
	}

	public class ManagementBaseObject
	{
		internal Hashtable m_Values = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public object this[string name]
		{
			get { return Properties[name].Value; }
		}

		public PropertyDataCollection Properties
		{
			get { return new PropertyDataCollection(m_Values); }
		}
	}

	public class ManagementObject : ManagementBaseObject
	{
		internal ManagementObject()
		{
		}

		/// <summary>
		/// An object of this machine by path, e.g. Win32_LogicalMemoryConfiguration.Name="LogicalMemoryConfiguration".
		/// </summary>
		public ManagementObject(string path)
		{
			// The object is looked up here, and a missing one throws at once. System.Management
			// binds a ManagementObject lazily, so there a bad path fails only when the object is
			// first read.
			Match m = Regex.Match(path, "^(\\w+)\\.(\\w+)=\"([^\"]*)\"$");
			ArrayList found = m.Success ? Filter(LocalMachine.Instances(m.Groups[1].Value), m.Groups[2].Value, m.Groups[3].Value) : new ArrayList();
			if (found.Count == 0)
				throw new ManagementException("Not found ");
			m_Values = ((ManagementObject)found[0]).m_Values;
		}

		/// <summary>
		/// The same object on the scope's machine: a scope that cannot connect refuses it.
		/// </summary>
		public ManagementObject(ManagementScope scope, ManagementPath path, ObjectGetOptions options) : this(path.Path)
		{
			scope.Connect();
		}

		internal static ArrayList Filter(ArrayList objects, string property, string value)
		{
			ArrayList result = new ArrayList();
			foreach (ManagementObject mo in objects)
				if (mo.m_Values.ContainsKey(property) && String.Equals(Convert.ToString(mo.m_Values[property]), value, StringComparison.OrdinalIgnoreCase))
					result.Add(mo);
			return result;
		}

		/// <summary>
		/// Runs a method of the object and hands its out-parameters to the observer (only Win32_Process.GetOwner).
		/// </summary>
		public void InvokeMethod(ManagementOperationObserver watcher, string methodName, object[] args)
		{
			ManagementBaseObject outParams = new ManagementBaseObject();
			string user = methodName == "GetOwner" ? LocalMachine.Owner(Convert.ToInt32(m_Values["ProcessID"])) : null;
			outParams.m_Values["returnValue"] = user == null ? 2u : 0u;
			if (user != null)
			{
				outParams.m_Values["User"] = user;
				outParams.m_Values["Domain"] = Environment.MachineName;
			}
			// The observer is told before InvokeMethod returns, on the caller's thread, and no
			// Completed event follows; in System.Management this overload runs the method
			// asynchronously.
			watcher.Ready(this, outParams);
		}
	}

	public class ObjectReadyEventArgs : EventArgs
	{
		private ManagementBaseObject m_NewObject;

		internal ObjectReadyEventArgs(ManagementBaseObject newObject)
		{
			m_NewObject = newObject;
		}

		public ManagementBaseObject NewObject
		{
			get { return m_NewObject; }
		}
	}

	public delegate void ObjectReadyEventHandler(object sender, ObjectReadyEventArgs e);

	public class ManagementOperationObserver
	{
		public event ObjectReadyEventHandler ObjectReady;

		internal void Ready(object sender, ManagementBaseObject newObject)
		{
			if (ObjectReady != null)
				ObjectReady(sender, new ObjectReadyEventArgs(newObject));
		}
	}

	/// <summary>
	/// The WMI classes this machine answers, built from /proc.
	/// </summary>
	internal static class LocalMachine
	{
		[DllImport("libc", SetLastError = true)]
		private static extern int readlink(string path, byte[] buffer, int size);

		private const double HundredNsPerClockTick = 100000; // /proc times are in 1/100 s

		internal static ArrayList Instances(string className)
		{
			ArrayList result = new ArrayList();
			switch (className.ToLower())
			{
				case "win32_process":
				// Daemons are answered with process properties, so Win32_Service objects here lack
				// the State, StartMode and DisplayName properties of the real class.
				case "win32_service":
				case "win32_perfrawdata_perfproc_process":
				// Unlike the real formatted class, whose PercentProcessorTime is a percentage,
				// this one returns the same raw 100-ns counter as the raw class.
				case "win32_perfformatteddata_perfproc_process":
					foreach (string dir in Directory.GetDirectories("/proc"))
					{
						int pid;
						if (Int32.TryParse(Path.GetFileName(dir), out pid))
						{
							ManagementObject mo = Process(pid, className.ToLower() == "win32_service");
							if (mo != null)
								result.Add(mo);
						}
					}
					break;
				case "win32_physicalmemory":
					// There is one object for all memory here, rather than one per memory module
					// as in Win32_PhysicalMemory.
					result.Add(Object("Capacity", MemInfoKb("MemTotal") * 1024));
					break;
				case "win32_logicalmemoryconfiguration":
					result.Add(Object("Name", "LogicalMemoryConfiguration", "TotalPhysicalMemory", MemInfoKb("MemTotal"),
						"TotalVirtualMemory", MemInfoKb("MemTotal") + MemInfoKb("SwapTotal")));
					break;
				case "win32_operatingsystem":
					result.Add(Object("Caption", OsCaption()));
					break;
				default:
					throw new ManagementException("Invalid class ");
			}
			return result;
		}

		private static ManagementObject Object(params object[] pairs)
		{
			ManagementObject mo = new ManagementObject();
			for (int i = 0; i < pairs.Length; i += 2)
				mo.m_Values[(string)pairs[i]] = pairs[i + 1];
			return mo;
		}

		/// <summary>
		/// One process, or null when it has gone or (servicesOnly) is not a daemon: a process with
		/// no controlling terminal whose parent is init.
		/// </summary>
		private static ManagementObject Process(int pid, bool servicesOnly)
		{
			string stat;
			try
			{
				stat = File.ReadAllText("/proc/" + pid + "/stat");
			}
			catch (Exception)
			{
				return null;
			}
			string name = stat.Substring(stat.IndexOf('(') + 1, stat.LastIndexOf(')') - stat.IndexOf('(') - 1);
			// fields from 3 (state) on
			string[] f = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
			int ppid = Int32.Parse(f[1]);
			if (servicesOnly && (ppid != 1 || f[4] != "0"))
				return null;
			ulong cpu = UInt64.Parse(f[11]) + UInt64.Parse(f[12]);
			ulong vsize = UInt64.Parse(f[20]);
			ulong rss = UInt64.Parse(f[21]) * 4096;
			string exe = null;
			byte[] buffer = new byte[4096];
			int n = readlink("/proc/" + pid + "/exe", buffer, buffer.Length);
			if (n > 0)
				exe = Encoding.UTF8.GetString(buffer, 0, n);
			int handles = 0;
			try
			{
				handles = Directory.GetFileSystemEntries("/proc/" + pid + "/fd").Length;
			}
			catch (Exception)
			{
			}
			return Object("ProcessID", (uint)pid, "IDProcess", (uint)pid, "Name", name, "ExecutablePath", exe,
				"HandleCount", (uint)handles, "ThreadCount", UInt32.Parse(f[17]), "ParentProcessId", (uint)ppid,
				"WorkingSet", rss, "WorkingSetSize", rss, "VirtualBytes", vsize, "VirtualSize", vsize,
				"PercentProcessorTime", (ulong)(cpu * HundredNsPerClockTick), "Timestamp_Sys100NS", (ulong)DateTime.UtcNow.ToFileTimeUtc());
		}

		internal static string Owner(int pid)
		{
			try
			{
				foreach (string line in File.ReadAllLines("/proc/" + pid + "/status"))
					if (line.StartsWith("Uid:"))
					{
						string uid = line.Split(new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries)[1];
						foreach (string pw in File.ReadAllLines("/etc/passwd"))
						{
							string[] p = pw.Split(':');
							if (p.Length > 2 && p[2] == uid)
								return p[0];
						}
						return uid;
					}
			}
			catch (Exception)
			{
			}
			return null;
		}

		private static ulong MemInfoKb(string key)
		{
			foreach (string line in File.ReadAllLines("/proc/meminfo"))
				if (line.StartsWith(key + ":"))
					return UInt64.Parse(line.Substring(key.Length + 1).Trim().Split(' ')[0]);
			return 0;
		}

		private static string OsCaption()
		{
			if (File.Exists("/etc/os-release"))
				foreach (string line in File.ReadAllLines("/etc/os-release"))
					if (line.StartsWith("PRETTY_NAME="))
						return line.Substring(12).Trim('"');
			return Environment.OSVersion.ToString();
		}
	}
}
