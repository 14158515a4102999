// Stands in for the Windows service control manager as System.ServiceProcess.ServiceController shows
// it: Mono does not implement ServiceController on Linux (it throws NotImplementedException). Only the
// members 008, 026 and 035 call. A service counts as running while the process that registered it
// (the engine stand-in, stubs/nsmengine) is alive; its process id is kept in
// <home folder>/Services/<service name>.pid.
using System.Diagnostics;
using System.IO;

namespace System.ServiceProcess
{
	public enum ServiceControllerStatus
	{
		Stopped = 1, StartPending = 2, StopPending = 3, Running = 4, ContinuePending = 5, PausePending = 6, Paused = 7
	}

	public class ServiceController
	{
		private static readonly string _Folder = Path.Combine(
			Path.GetDirectoryName(typeof(ServiceController).Assembly.Location), "Services");
		private string _Name;
		private ServiceControllerStatus _Status;

		public ServiceController(string name)
		{
			_Name = name;
			Refresh();
		}

		public string ServiceName
		{
			get { return _Name; }
		}

		public ServiceControllerStatus Status
		{
			get { return _Status; }
		}

		public void Refresh()
		{
			_Status = ServiceControllerStatus.Stopped;
			string file = Path.Combine(_Folder, _Name + ".pid");
			int pid;
			if (!File.Exists(file) || !int.TryParse(File.ReadAllText(file).Trim(), out pid))
				return;
			try
			{
				if (!Process.GetProcessById(pid).HasExited)
					_Status = ServiceControllerStatus.Running;
			}
			catch (ArgumentException)
			{
				// no such process: the service ended without unregistering
			}
		}

		public static ServiceController[] GetServices()
		{
			if (!Directory.Exists(_Folder))
				return new ServiceController[0];
			string[] files = Directory.GetFiles(_Folder, "*.pid");
			ServiceController[] services = new ServiceController[files.Length];
			for (int i = 0; i < files.Length; i++)
				services[i] = new ServiceController(Path.GetFileNameWithoutExtension(files[i]));
			return services;
		}

		/// <summary>
		/// Marks the calling process as the running service (or no longer, with running false).
		/// </summary>
		public static void Register(string name, bool running)
		{
			string file = Path.Combine(_Folder, name + ".pid");
			if (!running)
			{
				File.Delete(file);
				return;
			}
			Directory.CreateDirectory(_Folder);
			File.WriteAllText(file, Process.GetCurrentProcess().Id.ToString());
		}
	}
}
