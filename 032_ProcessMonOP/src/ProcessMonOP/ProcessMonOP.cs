/*
 * Monitors the processes of a local or remote Windows host through WMI and System.Diagnostics. The
 * constructor connects a management scope, optionally with credentials and a network connection.
 * StartTimer then runs GetProcessesOnMachine on a thread-pool timer, which rebuilds m_htProcesses
 * with one ProcessEntry per process, memory percentages and a service flag. When CPU usage is
 * requested, each cycle also starts PerformanceThread, which samples per-process processor
 * counters and writes normalized percentages into those entries; the two sides hand off through
 * the m_bProcessesReady and m_bPerformanceThreadReady flags. m_TimerEvent is set when a cycle's
 * results are complete, and StopTimer only raises a flag that the next cycle acts on through
 * QuitOperation.
 */
using System;
using System.Management;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

namespace ProcessMonOP
{
	public class ProcessMonOPClass
	{
		/// <summary>
		/// File logging is off unless this is true; when on, CustomLogEntry appends to
		/// m_sCustomLogFile and echoes to the console.
		/// </summary>
		private bool m_bCustomLoggingMode = false;
		private string m_sCustomLogFile = "c:\\mylogsOP.txt";

		/// <summary>
		/// Keys are the PIDs that host at least one Windows service; values are empty strings and
		/// only key presence matters.
		/// </summary>
		private Hashtable m_htServices;
		private Hashtable m_htExecPaths;
		/// <summary>
		/// Maps an int PID to its ProcessEntry for the latest cycle; it is also the lock object for
		/// each rebuild, and it is cleared on quit or error.
		/// </summary>
		public Hashtable m_htProcesses;
		/// <summary>
		/// PerformanceThread refills both tables each cycle, keyed by PID: the processor-time
		/// counter and its first sample, which every later reading is measured against.
		/// </summary>
		public Hashtable m_htCounters;
		public Hashtable m_htSample1;
		/// <summary>
		/// Rows are matched on column 0, the PID; columns 1 and 2 hold the first raw value and
		/// timestamp, 3 and 4 the second, and 5 the computed percent, all as strings.
		/// </summary>
		private string[,] m_CpuUsage;
		private string m_sHost;
		private bool m_bCpuUsage;
		private bool m_bExecutablePath;
		private ManagementScope m_Scope;
		/// <summary>
		/// Set once a cycle's results are complete or the run ends, so a caller can wait on it;
		/// nothing in this class resets it.
		/// </summary>
		public ManualResetEvent m_TimerEvent;
		private System.Threading.Timer m_Timer;
		/// <summary>
		/// Totals in KB, filled by GetPhysicalAndVirtualMem; while m_iTotalMemKb is zero each cycle
		/// tries to load them again.
		/// </summary>
		private ulong m_iTotalPhysicalMemKb;
		private ulong m_iTotalVirtualMemKb;
		private ulong m_iTotalMemKb = 0;
		/// <summary>
		/// Sum of the per-process percents built up by InsertInCpuUsageArray, used by
		/// AdjustCpuUsage as the 100 percent reference.
		/// </summary>
		private double m_dTotalCpuUsage;
		private bool m_bQuitProgram;
		private Thread m_PerformanceThread;
		private string m_sLastError = "";
		/// <summary>
		/// Handshake flags between the collector and PerformanceThread; both start true, so a cycle
		/// without CPU sampling never waits.
		/// </summary>
		private bool m_bPerformanceThreadReady = true;
		private bool m_bProcessesReady = true;
		/// <summary>
		/// True when the Mono runtime's type can be found; it changes counter instance naming and
		/// the resampling rule in PerformanceThread.
		/// </summary>
		private bool m_bMono = Type.GetType( "Mono.Runtime" ) != null;

		#region Structure

		/// <summary>
		/// Matches the Win32 NETRESOURCE layout field by field; being a class, it is marshalled as
		/// a pointer, which WNetAddConnection2 takes.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
    	public class NETRESOURCE
        {
            public int dwScope;
            public int dwType;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        #endregion
        
		#region Constructors

		/// <summary>
		/// Returns 0 on success and a Win32 error code otherwise; OpenNetworkConnection only tests
		/// for 0.
		/// </summary>
		[DllImport("mpr.dll", EntryPoint = "WNetAddConnection2")] public static extern int WNetAddConnection2(NETRESOURCE netResource, string password, string username, int flags);

		/// <summary>
		/// Errors are reported through GetError rather than thrown. With credentials, only the
		/// message refusing them for a local connection falls back to a connection under the
		/// current identity; any other failure returns before the hash tables below are created.
		/// </summary>
		public ProcessMonOPClass( string sHost, string sUsername, string sPassword, bool bCpuUsage, bool bExecutablePath ) 
		{
			if ( sHost.Trim().Equals("") || sHost.Trim().Equals("127.0.0.1") )
			{
				m_sHost = ".";
			}
			else
			{
				m_sHost = sHost;
			}
			m_bQuitProgram = false;
			// A null user name, not an empty one, selects the connection under the current
			// identity.
			if ( sUsername == null )
			{
				ConnectWithoutCredentials();
			}
			else
			{
				ConnectionOptions coOptions = new ConnectionOptions();
				coOptions.Username = sUsername;
				coOptions.Password = sPassword;
				try
				{
					m_Scope = new ManagementScope( "\\\\" + m_sHost + "\\root\\cimv2", coOptions );
					if ( !m_bQuitProgram )
					{
						m_Scope.Connect();
	                    // Runs only after the WMI connect succeeds; its result, empty or an error
	                    // text, becomes m_sLastError.
	                    m_sLastError = OpenNetworkConnection( sUsername, sPassword );
					}
					else
					{
						m_sLastError = "Operation stopped by user.";
					}
				}
				catch( Exception ex )
				{
					//Might not get this from an "impersonated" account so...
					if ( ex.Message.Trim().Equals( "User credentials cannot be used for local connections" ) )
					{
						GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Warning, ex.Message );
						CustomLogEntry( "ProcessMonOPClass(): " + ex.Message );
						ConnectWithoutCredentials();
					}
					else
					{
						GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
						CustomLogEntry( "ProcessMonOPClass(): " + ex.Message );
						m_sLastError = ex.Message;
						return;
					}
				}
			}
			m_bCpuUsage = bCpuUsage;
			m_bExecutablePath = bExecutablePath;
			m_htProcesses = new Hashtable();
			m_htServices = new Hashtable();
			m_htExecPaths = new Hashtable();
		}//End of Constructor()

		#endregion

		/// <summary>
		/// Connects under the caller's own identity; a failure is logged and kept in m_sLastError,
		/// and construction carries on.
		/// </summary>
		private void ConnectWithoutCredentials()
		{
			try
			{
				m_Scope = new ManagementScope( "\\\\" + m_sHost + "\\root\\cimv2");
				if (!m_bQuitProgram)
				{
					m_Scope.Connect();
				}
				else
				{
					m_sLastError = "Operation stopped by user.";
				}
			}
			catch( Exception ex )
			{
				m_sLastError = ex.Message;
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
				CustomLogEntry( "Connectw/oCredentials(): " + ex.Message );
			}
		}//End of ConnectWithoutCredentials() method

        /// <summary>
        /// Returns an empty string when WNetAddConnection2 reports 0 and one fixed message for any
        /// other result or exception, so the Win32 error code itself is not kept.
        /// </summary>
        private string OpenNetworkConnection(string sUsername, string sPassword)
        {
            try
            {
                NETRESOURCE neststrut = new NETRESOURCE();
                neststrut.dwType = 0;
                neststrut.lpLocalName = null;
                // No local drive name is mapped; only the host root is connected.
                neststrut.lpRemoteName = "\\\\" + m_sHost;

                neststrut.lpProvider = null;
                int answer = WNetAddConnection2(neststrut, sPassword, sUsername, 0);
                if (answer == 0)
                {
                    return "";
                }
                else
                {
                    return "Cannot open a network connection to the specified host.";
                }
            }
            catch (Exception ex)
            {
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Error, ex.Message);
                CustomLogEntry("OpenNetworkConnection(): " + ex.Message);
                return "Cannot open a network connection to the specified host.";
            }
        }//End of OpenNetworkConnection() method

		public string GetError
		{
			get
			{
				return m_sLastError; 
			}
		}//End of GetError property

		/// <summary>
		/// Creates an unsignalled event and a timer that calls GetProcessesOnMachine at once and
		/// then every dIntervalSecs seconds on pool threads; a cycle longer than the interval lets
		/// callbacks overlap, and the lock on m_htProcesses serializes only the rebuild.
		/// </summary>
		public void StartTimer( double dIntervalSecs )
		{
			m_TimerEvent = new ManualResetEvent( false );
			m_Timer = new Timer( new TimerCallback( GetProcessesOnMachine ), null, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds( dIntervalSecs ) );
		}//End of StartTimer() method

		/// <summary>
		/// Only raises the flag; the timer, event and performance thread are torn down by
		/// QuitOperation when the next check in GetProcessesOnMachine sees it.
		/// </summary>
		public void StopTimer()
		{
			m_bQuitProgram = true;
		}//End of StopTimer() method

		/// <summary>
		/// Rebuilds the set of service-hosting PIDs; several services can share one process, so
		/// repeats are skipped. A null query result throws inside the try and leaves the set empty.
		/// </summary>
		private void GetServices()
		{
			try
			{
				m_htServices.Clear();
				ManagementObjectCollection myResults = GetQueryCollection( "SELECT ProcessID FROM Win32_Service" );
				int iPID;
				foreach ( ManagementObject mo in myResults )
				{
					iPID = Convert.ToInt32( mo["ProcessID"] );
					if ( !m_htServices.ContainsKey( iPID ) )
					{
						m_htServices.Add( iPID, "" );
					}
				}
			}
			catch( Exception ex )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
				CustomLogEntry("GetServices(): " + ex.Message );
			}
		}//End of GetServices() method

		/// <summary>
		/// Only fills paths into entries already in m_htProcesses, so it must run after the table
		/// is built; rows with no ExecutablePath leave the entry's path unset.
		/// </summary>
		private void GetExecutablePaths()
		{
			ProcessEntry procEntry = null;
			try
			{
				m_htExecPaths.Clear();
				ManagementObjectCollection myResults = GetQueryCollection( "SELECT ProcessID,ExecutablePath FROM Win32_Process" );
				int iPID;
				foreach ( ManagementObject mo in myResults )
				{
					if ( mo["ExecutablePath"] != null )
					{
						iPID = Convert.ToInt32( mo["ProcessID"] );
						if ( m_htProcesses.ContainsKey( iPID ) )
						{
							procEntry = ((ProcessEntry)(m_htProcesses[iPID]));
							procEntry.m_sExecutablePath = mo["ExecutablePath"].ToString();
						}
					}
				}
			}
			catch( Exception ex )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
				CustomLogEntry("GetExecutablePaths(): " + ex.Message );
			}
		}//End of GetExecutablePaths() method

		/// <summary>
		/// Returns null instead of throwing when the query fails and sets a generic m_sLastError,
		/// so callers that enumerate the result end up in their own catch blocks.
		/// </summary>
		private ManagementObjectCollection GetQueryCollection( string sQuery )
		{
			ManagementObjectCollection moc = null;
			ObjectQuery myObjectQuery = new ObjectQuery(sQuery);
			ManagementObjectSearcher mosQuery = new ManagementObjectSearcher(m_Scope, myObjectQuery);
			try
			{
				moc = mosQuery.Get();
			}
			catch( Exception ex )
			{
				m_sLastError = "Error in getting process list.";
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, "sQuery={0} ex.Message={1}", sQuery, ex.Message );
				CustomLogEntry("GetQueryCollection(): " + ex.Message );
				return null;
			}
			return moc;
		}//End of GetQueryCollection()

		private void QuitOperation( bool bQuitByUser )
		{
			// Signals waiters before closing the event and disposing the timer, so nobody stays
			// blocked on it.
			if ( m_TimerEvent != null )
			{
				m_TimerEvent.Set();
				m_TimerEvent.Close();
				m_Timer.Dispose();
			}
			if ( bQuitByUser )
			{
				m_sLastError = "Operation stopped by user.";
			}
			m_htProcesses.Clear();
			// The sampler is aborted and joined only when CPU sampling is on; any failure there,
			// including a thread that was never created, is swallowed.
			if ( m_bCpuUsage )
			{
				try
				{
					m_PerformanceThread.Abort();
					m_PerformanceThread.Join();
				}
				catch{}
			}
		}//End of QuitOperation() method


		/// <summary>
		/// Differs from GetProcessesOnMachine by taking each path from the process's MainModule and
		/// using the 32-bit WorkingSet and PagedMemorySize values; StartTimer wires the other
		/// method.
		/// </summary>
		public void OrigGetProcessesOnMachine( Object state )
		{
			ProcessEntry procEntry = null;
			m_sLastError = "";
			try
			{
				if ( m_bQuitProgram )
				{
					QuitOperation( true );
					return;
				}
				if ( m_bCpuUsage )
				{
					m_PerformanceThread = new Thread( new ThreadStart( this.PerformanceThread ) );
					m_PerformanceThread.Name = "PerformanceThread";
					m_PerformanceThread.IsBackground = true;
					m_PerformanceThread.Start();
					m_bPerformanceThreadReady = false;
					m_bProcessesReady = false;
					if ( m_bQuitProgram )
					{
						QuitOperation( true );
						return;
					}
				}
				if ( m_iTotalMemKb == 0 )
				{
					if ( !GetPhysicalAndVirtualMem() )
					{
						return;
					}
				}
				if ( m_bQuitProgram )
				{
					QuitOperation( true );
					return;
				}
				lock( m_htProcesses )
				{
	                GetServices();
                    if (m_bQuitProgram)
                    {
						QuitOperation( true );
                        return;
                    }
					m_htProcesses.Clear();
					Process[] myProcesses = null;
					try
					{
						if ( m_sHost.Equals("localhost") || m_sHost.Equals(".") )
						{
							myProcesses = Process.GetProcesses();
						}
						else
						{
							myProcesses = Process.GetProcesses( m_sHost );
						}
					}
					catch( Exception ex )
					{
						m_bQuitProgram = true;
						QuitOperation( false );
						m_sLastError = ex.Message;
						GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Warning, ex.Message );
						CustomLogEntry("GetProcessesOnMachine()[1]: " + ex.Message );
						return;
					}
					string sExePath = "";
					foreach (Process myProc in myProcesses)
					{
						try
						{
							// MainModule can throw for processes whose modules cannot be read, so
							// the path falls back to an empty string.
							sExePath = myProc.MainModule.FileName;
						}
						catch
						{
							sExePath = "";
						}
						procEntry = new ProcessEntry( myProc.ProcessName, myProc.Id.ToString(), myProc.HandleCount.ToString(), myProc.Threads.Count.ToString(), myProc.WorkingSet, myProc.PagedMemorySize );
						procEntry.ExecutablePath = sExePath;
						
						if ( m_htServices.ContainsKey( myProc.Id ) ) //In the Services hash table, so flag it accordingly.
						{
							procEntry.m_sService = " Yes";
						}
						else
						{
							procEntry.m_sService = "  -";
						}
						procEntry.m_dPercentPhysicalMem = ( procEntry.m_dWorkingSetBytes / 1024  ) * 100 / m_iTotalPhysicalMemKb;
						procEntry.m_dPercentVirtualMem = ( procEntry.m_dVirtualBytes / 1024  ) * 100 / m_iTotalVirtualMemKb;
						procEntry.m_dPercentTotalMem = ( procEntry.m_dTotalMemory / 1024  ) * 100 / m_iTotalMemKb;
						m_htProcesses.Add( myProc.Id, procEntry );
					}
				}//end of lock( m_htProcesses )
				m_bProcessesReady = true;
				while( !m_bPerformanceThreadReady && !m_bQuitProgram )
				{
					Thread.Sleep(100);
				}
				if ( m_bQuitProgram )
				{
					QuitOperation( true );
					return;
				}
				if ( m_TimerEvent != null )
				{
					m_TimerEvent.Set();
				}
			}
			catch( Exception ex )
			{
				m_sLastError = "Error while getting process details: " + ex.Message;
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
				CustomLogEntry("GetProcessesOnMachine()[2]: " + ex.Message );
				m_htProcesses.Clear();
				if ( !m_bQuitProgram )
				{
					if ( m_TimerEvent != null )
					{
						m_TimerEvent.Set();
					}
					m_bQuitProgram = true;
				}
			}
		}//End of OrigGetProcessesOnMachine() method

		/// <summary>
		/// Runs one timer cycle; the quit flag is checked between stages, so StopTimer takes effect
		/// at the next stage boundary.
		/// </summary>
		public void GetProcessesOnMachine( Object state )
		{
			ProcessEntry procEntry = null;
			m_sLastError = "";
			try
			{
				if ( m_bQuitProgram )
				{
					QuitOperation( true );
					return;
				}
				if ( m_bCpuUsage )
				{
					// Started before the listing so its sampling, at least 1.5 seconds of sleeps,
					// runs alongside it.
					m_PerformanceThread = new Thread( new ThreadStart( this.PerformanceThread ) );
					m_PerformanceThread.Name = "PerformanceThread";
					m_PerformanceThread.IsBackground = true;
					m_PerformanceThread.Start();
					// Both flags are cleared for this cycle; the collector sets m_bProcessesReady
					// once the table is built, and the sampler sets m_bPerformanceThreadReady
					// after writing percentages.
					m_bPerformanceThreadReady = false;
					m_bProcessesReady = false;
					if ( m_bQuitProgram )
					{
						QuitOperation( true );
						return;
					}
				}
				// If the totals cannot be loaded, the cycle ends with m_sLastError set and without
				// signalling m_TimerEvent, and the next tick retries.
				if ( m_iTotalMemKb == 0 )
				{
					if ( !GetPhysicalAndVirtualMem() )
					{
						return;
					}
				}
				if ( m_bQuitProgram )
				{
					QuitOperation( true );
					return;
				}
				// Overlapping callbacks rebuild the table one at a time under this lock;
				// GetServices runs first so the service flags below use this cycle's PIDs.
				lock( m_htProcesses )
				{
	                GetServices();
                    if (m_bQuitProgram)
                    {
						QuitOperation( true );
                        return;
                    }
					m_htProcesses.Clear();
					Process[] myProcesses = null;
					try
					{
						if ( m_sHost.Equals("localhost") || m_sHost.Equals(".") )
						{
							myProcesses = Process.GetProcesses();
						}
						else
						{
							myProcesses = Process.GetProcesses( m_sHost );
						}
					}
					catch( Exception ex )
					{
						// A failed listing ends monitoring: the flag is raised before
						// QuitOperation, and the exception text then becomes the error.
						m_bQuitProgram = true;
						QuitOperation( false );
						m_sLastError = ex.Message;
						GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
						CustomLogEntry("GetProcessesOnMachine()[1]: " + ex.Message );
						return;
					}
					foreach (Process myProc in myProcesses)
					{
						try
						{
							// The private memory size goes into the constructor's virtual-bytes
							// slot, so the virtual and total percentages below are based on it.
							procEntry = new ProcessEntry( myProc.ProcessName, myProc.Id.ToString(), HandleCount( myProc ).ToString(), myProc.Threads.Count.ToString(), myProc.WorkingSet64, myProc.PrivateMemorySize64 );
						}
						catch ( InvalidOperationException )
						{
							// Mono reads a process's details after the listing; one that has exited since is left out.
							continue;
						}
						if ( m_htServices.ContainsKey( myProc.Id ) ) //In the Services hash table, so flag it accordingly.
						{
							procEntry.m_sService = " Yes";
						}
						else
						{
							procEntry.m_sService = "  -";
						}
						// Bytes become KB, then a percent of the KB totals, in double arithmetic:
						// a 52,428,800-byte working set is 51,200 KB, and 51,200 times 100 over
						// 8,388,608 KB gives about 0.61.
						procEntry.m_dPercentPhysicalMem = ( procEntry.m_dWorkingSetBytes / 1024  ) * 100 / m_iTotalPhysicalMemKb;
						procEntry.m_dPercentVirtualMem = ( procEntry.m_dVirtualBytes / 1024  ) * 100 / m_iTotalVirtualMemKb;
						procEntry.m_dPercentTotalMem = ( procEntry.m_dTotalMemory / 1024  ) * 100 / m_iTotalMemKb;
						// Add throws on a repeated PID, which would reach the outer catch and
						// empty the table.
						m_htProcesses.Add( myProc.Id, procEntry );
					}
					// Paths come from WMI after the table exists, because GetExecutablePaths only
					// updates existing entries.
					if ( m_bExecutablePath )
					{
                        GetExecutablePaths();
					}
				}//end of lock( m_htProcesses )
				// Releases the sampler to write into the finished entries, then waits for it;
				// without CPU sampling its flag is still true and the loop is skipped.
				m_bProcessesReady = true;
				while( !m_bPerformanceThreadReady && !m_bQuitProgram )
				{
					Thread.Sleep(100);
				}
				if ( m_bQuitProgram )
				{
					QuitOperation( true );
					return;
				}
				if ( m_TimerEvent != null )
				{
					// Being a manual-reset event, it stays signalled after this.
					m_TimerEvent.Set();
				}
			}
			catch( Exception ex )
			{
				// Any other failure clears the table, wakes waiters and stops monitoring for later
				// ticks.
				m_sLastError = "Error while getting process details: " + ex.Message;
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
				CustomLogEntry("GetProcessesOnMachine()[2]: " + ex.Message );
				m_htProcesses.Clear();
				if ( !m_bQuitProgram )
				{
					if ( m_TimerEvent != null )
					{
						m_TimerEvent.Set();
					}
					m_bQuitProgram = true;
				}
			}
		}//End of GetProcessesOnMachine() method

		/// <summary>
		/// Runs on its own background thread each cycle. It takes a first counter sample for every
		/// process, waits, re-samples until the summed percentages look plausible, then rescales
		/// each value to a share of that sum and stores it in the matching ProcessEntry once the
		/// collector signals the table is ready.
		/// </summary>
		public void PerformanceThread()
		{
			try
			{
				// Fresh tables each cycle, so counters of exited processes are not carried over.
				m_htCounters = new Hashtable();
				m_htSample1 = new Hashtable();
				Process[] myProcesses = null;
				if ( m_sHost.Equals("localhost") || m_sHost.Equals(".") )
				{
					myProcesses = Process.GetProcesses();
				}
				else
				{
					myProcesses = Process.GetProcesses( m_sHost );
				}
				if ( m_bQuitProgram )
				{
					return;
				}
				PerformanceCounter pcTime;
				foreach (Process myProc in myProcesses)
				{
					try
					{
						// Inside the try: on Mono the name of a process that has exited since the listing cannot be read.
						if ( myProc.ProcessName.Equals( "WMIAPSRV" ) ) //Skip, since it causes an exception.
						{
							continue;
						}
						// Mono names a process's counter instance by its PID.
						pcTime = new PerformanceCounter( "Process", "% Processor Time", m_bMono ? myProc.Id.ToString() : myProc.ProcessName );
						if ( !m_sHost.Equals("localhost") && !m_sHost.Equals(".") )
						{
							pcTime.MachineName = m_sHost;
						}
						m_htCounters.Add( myProc.Id, pcTime );
						// This first sample stays fixed for the cycle, so each pass below measures
						// from it and the window grows by at least 0.5 seconds per pass.
						m_htSample1.Add( myProc.Id, pcTime.NextSample() );
					}
					catch( Exception ex )
					{
						CustomLogEntry("PerformanceThread()[1]: " + ex.Message );
						System.Console.Write( ex.Message );
					}
				}
				if ( m_bQuitProgram )
				{
					return;
				}
				//Just give it a second.
				Thread.Sleep(1000);
				Hashtable htPercents = new Hashtable();
				Single fTempCpuUsage = 0;
				// Per-process % Processor Time totals about 100 across all instances, Idle
				// included, on each core's scale. The loop re-samples against the original first
				// sample until the sum falls between 80 and 120, and never exits while that cannot
				// happen.
				// Linux has no Idle process to fill the sum up to 100, so there one sample is taken.
				while( ( fTempCpuUsage < 80 || fTempCpuUsage > 120 ) && !( m_bMono && htPercents.Count > 0 ) ) //try to re-sample if CpuUsage is off
				{
					Thread.Sleep(500);
					if ( m_bQuitProgram )
					{
						return;
					}
					htPercents.Clear();
					fTempCpuUsage = 0;
					Single Zippy = 0;
					ICollection keys = m_htCounters.Keys;
					foreach ( Int32 iPID in keys )
					{
						try
						{
							pcTime = (PerformanceCounter)m_htCounters[iPID];
							// Calculate turns the first sample and a new one into a percent over
							// the time between them.
							Zippy = CounterSample.Calculate( (CounterSample)(m_htSample1[iPID]), pcTime.NextSample() );
							// Mono reads 0 for a process that has exited since the first sample, where Windows throws.
							if ( Zippy < 0 )
							{
								continue;
							}
							htPercents.Add( iPID, Zippy );
							fTempCpuUsage = fTempCpuUsage + Zippy;
						}
						catch( Exception ex )
						{
							GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, "Process {0} error: {1}", iPID, ex.Message );
							CustomLogEntry("PerformanceThread()[2]: " + ex.Message );
						}
					}
				}
					// Percentages are written only after the collector has rebuilt m_htProcesses,
					// so its Clear cannot drop them.
					while( !m_bProcessesReady && !m_bQuitProgram )
					{
						Thread.Sleep(100);
					}
					if ( m_bQuitProgram )
					{
						return;
					}
				ICollection keys2 = htPercents.Keys;
				foreach ( Int32 iPID in keys2 )
				{
					Single Zippy = (Single)(htPercents[iPID]);
					double dPercent;
					// Negative readings were skipped, so a zero sum means every value is zero;
					// testing Zippy first keeps 0/0 from giving NaN. Example: 11 out of a sum of
					// 88 gives 12.5, formatted as "12.5".
					if ( Zippy != 0 )
					{
						dPercent = ( Zippy / fTempCpuUsage ) * 100;
					}
					else
					{
						dPercent = 0;
					}
					// A PID that left or joined between the two listings has no entry and is
					// ignored.
					ProcessEntry procEntry = (ProcessEntry)m_htProcesses[iPID];
					if ( procEntry != null )
					{
						procEntry.m_sPercentProcessorTime = String.Format( "{0:0.##}", dPercent );
					}
				}
				// Only a completed pass sets this; returning early on quit leaves it false, and
				// the collector's wait then ends on the quit flag instead.
				m_bPerformanceThreadReady = true;
			}
			catch( ThreadAbortException abortException )
			{
				if ( !m_bQuitProgram )
				{
					GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, abortException.Message );
					CustomLogEntry("ThreadAbortException: " + abortException.Message );
				}
			}
			catch( Exception ex )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
				CustomLogEntry("PerformanceThread()[3]: " + ex.Message );
			}
		}//End of PerformanceThread()

		/// <summary>
		/// Mono reports no handles on Linux, where a process's handles are its open file descriptors.
		/// </summary>
		private static int HandleCount( Process myProc )
		{
			try
			{
				// A zero count with an existing /proc fd directory is taken as the Linux case; any
				// error there falls back to the reported count.
				if ( myProc.HandleCount == 0 && Directory.Exists( "/proc/" + myProc.Id + "/fd" ) )
				{
					return Directory.GetFileSystemEntries( "/proc/" + myProc.Id + "/fd" ).Length;
				}
			}
			catch
			{
			}
			return myProc.HandleCount;
		}

		/// <summary>
		/// Physical memory sums the Capacity bytes of every module: two modules of 4,294,967,296
		/// bytes give 8,589,934,592 bytes, or 8,388,608 KB. A failure returns false with
		/// m_sLastError set and leaves m_iTotalMemKb zero, so the next cycle tries again.
		/// </summary>
		private bool GetPhysicalAndVirtualMem()
		{
			ulong iTotalPhysicalMemBytes = 0;
			m_sLastError = "";
			try
			{
				//Get total physical RAM
				ObjectQuery omQuery = new ObjectQuery( "SELECT Capacity FROM Win32_PhysicalMemory" );
				ManagementObjectSearcher mtsQuery = new ManagementObjectSearcher( m_Scope, omQuery );
				foreach ( ManagementObject mo in mtsQuery.Get() )
				{
					iTotalPhysicalMemBytes += Convert.ToUInt64( mo["Capacity"] );
				}
				m_iTotalPhysicalMemKb = iTotalPhysicalMemBytes / 1024;

				//Get total Virtual Memory as well, even though it might not have a % that means much.
				ManagementObject myMo = new ManagementObject( m_Scope, new ManagementPath( "Win32_LogicalMemoryConfiguration.Name=\"LogicalMemoryConfiguration\"" ), null );
				// Stored without conversion, so this value is taken to be in KB already.
				m_iTotalVirtualMemKb = Convert.ToUInt64( myMo["TotalVirtualMemory"] );
				// Setting this nonzero is what stops later cycles from calling here again.
				m_iTotalMemKb = m_iTotalPhysicalMemKb + m_iTotalVirtualMemKb;
				return true;
			}
			catch( Exception ex )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
				CustomLogEntry("GetPhysicalAndVirtualMem(): " + ex.Message );
				m_sLastError = "Error while getting host details.";
				return false;
			}
		}//End of GetPhysicalAndVirtualMem()


		/// <summary>
		/// Opens the file, appends one timestamped, comma-separated line and closes it on each
		/// call, then echoes the message; when logging is off it does nothing.
		/// </summary>
		private void CustomLogEntry( string sMessage )
		{
			if ( m_bCustomLoggingMode )
			{
				StreamWriter swLogWriter = new StreamWriter( m_sCustomLogFile, true );
				swLogWriter.WriteLine( "{0},{1}", DateTime.Now.ToString(), sMessage );
				swLogWriter.Close();
				System.Console.WriteLine( sMessage );
			}
		}//End of CustomLogEntry()

		/// <summary>
		/// Stores a raw sample in the row whose column 0 equals sPID; a PID with no row is ignored.
		/// Sample 1 fills columns 1 and 2; any other sample fills 3 and 4 and computes value delta
		/// over timestamp delta times 100, adding it to m_dTotalCpuUsage. Example: values 1,000,000
		/// and 1,500,000 at timestamps 10,000,000 and 15,000,000 give 500,000 / 5,000,000 times 100
		/// = 10.
		/// </summary>
		private void InsertInCpuUsageArray( int iSample, string sPID, string sPercentProcessorTime, string sTimeStamp )
		{
			for ( int i=0; i< m_CpuUsage.GetUpperBound(0)+1; i++ )
			{
				if ( m_CpuUsage[i,0].Equals( sPID ) )
				{
					if ( iSample == 1 )
					{
						m_CpuUsage[i,1] = sPercentProcessorTime;
						m_CpuUsage[i,2] = sTimeStamp;
					}
					else
					{
						m_CpuUsage[i,3] = sPercentProcessorTime;
						m_CpuUsage[i,4] = sTimeStamp;
						double dDividend;
						double dValueDelta = Convert.ToDouble(m_CpuUsage[i,1]);
						double dTickDelta;
						dTickDelta = Convert.ToDouble(m_CpuUsage[i,2]);
						double dNewValue = Convert.ToDouble(m_CpuUsage[i,3]);
						double dAdjustedTickDelta = Convert.ToDouble(m_CpuUsage[i,4]); 
						try
						{
							dDividend = (dNewValue - dValueDelta) / 
								(dAdjustedTickDelta - dTickDelta) * 100;
							m_CpuUsage[i,5] = dDividend.ToString();
							m_dTotalCpuUsage = m_dTotalCpuUsage + dDividend;
						}
						catch
						{
							m_CpuUsage[i,5] = "0";
						}
					}
					return;
				}
			}
			return;
		}//End of InsertInCpuUsageArray()

		/// <summary>
		/// Passes rows to InsertInCpuUsageArray until a second row with IDProcess 0 appears; that
		/// row and all later ones are dropped. Any failure, including a null query result, is
		/// logged and returns false.
		/// </summary>
		private bool GetWMIProperties( int iSample )
		{
			int iTotalFlag = 0;
			try
			{
				string sQuery = "SELECT IDProcess,PercentProcessorTime,Timestamp_Sys100NS FROM Win32_PerfRawData_PerfProc_Process";
				ManagementObjectCollection myResults = GetQueryCollection( sQuery );
				foreach ( ManagementObject mo in myResults )
				{
					#region CPU Load Processing
					if ( mo["IDProcess"].ToString().Equals( "0" ) )
					{
						iTotalFlag++;
					}
					if ( iTotalFlag < 2 )
					{
						InsertInCpuUsageArray( iSample, mo["IDProcess"].ToString(), mo["PercentProcessorTime"].ToString(), mo["Timestamp_Sys100NS"].ToString() );
					}
					#endregion
				}
				return true;
			}
			catch( Exception ex )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, "iSample={0} iTotalFlag={1} Exception={2}", iSample, iTotalFlag, ex.Message );
				return false;
			}
		}//End of GetWMIProperties()

		/// <summary>
		/// Rescales the stored percent for sPID into a share of m_dTotalCpuUsage: 10 out of a total
		/// of 40 becomes "25". An unknown PID gives an empty string.
		/// </summary>
		private string AdjustCpuUsage( string sPID )
		{
			try
			{
				string sPercentProcessorTime = "";
				for ( int i=0; i< m_CpuUsage.GetUpperBound(0)+1; i++ )
				{
					if ( m_CpuUsage[i,0].Equals( sPID ) )
					{
						double dDividend = Convert.ToDouble(m_CpuUsage[i,5]);
						try
						{
							sPercentProcessorTime = String.Format( "{0:0.##}", ( ( dDividend * 100 ) / m_dTotalCpuUsage ) );
							break;
						}
						catch
						{
							sPercentProcessorTime = m_CpuUsage[i,5];
							break;
						}
					}
				}
				return sPercentProcessorTime;
			}
			catch ( Exception ex )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
				return "";
			}
		}//End of AdjustCpuUsage()

		/// <summary>
		/// Reads column 6, so the array needs at least seven columns.
		/// </summary>
		private void TestDisplayArray()
		{
			Console.WriteLine( "" );
			for ( int i=0; i< m_CpuUsage.GetUpperBound(0)+1; i++ )
			{
				Console.WriteLine( "{0} - {1} {2} - {3} {4} / {5} {6}", m_CpuUsage[i,0], m_CpuUsage[i,1], m_CpuUsage[i,2], m_CpuUsage[i,3], m_CpuUsage[i,4], m_CpuUsage[i,5], m_CpuUsage[i,6] );
			}
			Console.WriteLine( "" );
		}//End of TestDisplayArray()

		/// <summary>
		/// Same role as GetWMIProperties, but parses the text table printed by wmic; empty output
		/// counts as failure.
		/// </summary>
		private bool OrigGetWMIProperties( int iSample )
		{
			int iTotalFlag = 0;
			string s1 = InvokeWMICProcess();
			if ( s1.Equals("") )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Warning, "iSample={0}", iSample );
				return false;
			}
			string[] Lines = s1.Split("\n".ToCharArray());
			for ( int i = 1; i < Lines.Length - 3; i++ )
			{
				if ( Lines[i].Equals("") )
				{
					break;
				}
				Lines[i] = Lines[i].TrimEnd(" \r".ToCharArray());
				string s2, s3;
				// Turns the first and last spaces into commas so a three-way split yields PID,
				// value and timestamp: "4   123456   789000" becomes "4,   123456  , 789000", then
				// "4", "123456" and "789000" after trimming. A line with no space makes Substring
				// throw, and nothing here catches it.
				s2 = Lines[i].Substring( 0, Lines[i].IndexOf(' ') );
				s3 = Lines[i].Substring( Lines[i].IndexOf(' ') );
				Lines[i] = s2 + "," + s3;
				s2 = Lines[i].Substring( 0, Lines[i].LastIndexOf(' ') );
				s3 = Lines[i].Substring( Lines[i].LastIndexOf(' ') );
				Lines[i] = s2 + "," + s3;
				string[] sVals = Lines[i].Split( ",".ToCharArray(), 3 );

				#region CPU Load Processing
				if ( sVals[0].Equals( "0" ) )
				{
					iTotalFlag++;
				}
				if ( iTotalFlag < 2 )
				{
					InsertInCpuUsageArray( iSample, sVals[0], sVals[1].Trim(), sVals[2].Trim() );
				}
				#endregion
			}
			return true;
		}//End of OrigGetWMIProperties()

		/// <summary>
		/// Quotes are stripped from the host so it stays inside the quoted /node argument. Output
		/// is read to the end before WaitForExit, so a full output pipe cannot stall the child. Any
		/// failure returns an empty string.
		/// </summary>
		private string InvokeWMICProcess()
		{
			try
			{
				Process process = new Process();
				process.StartInfo.UseShellExecute = false;
				process.StartInfo.RedirectStandardOutput = true;
				process.StartInfo.CreateNoWindow = true;
				process.StartInfo.FileName = "wmic";
				process.StartInfo.Arguments = "/node:\"" + m_sHost.Replace( "\"", "" ) + "\" PATH Win32_PerfRawData_PerfProc_Process GET IDProcess,PercentProcessorTime,Timestamp_Sys100NS";
				process.Start();
				string strResult = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				process.Close();
				return strResult;
			}
			catch( Exception ex )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.Error, ex.Message );
				return "";
			}
		}//End of InvokeWMICProcess()

		/// <summary>
		/// Prints the raw PercentProcessorTime of the _Total instance, a raw counter value rather
		/// than a percent; a failed query makes the loop throw to the caller.
		/// </summary>
		public void GetTotalProcessorTime()
		{
			ManagementObjectCollection myResults = GetQueryCollection( "Select * From Win32_PerfRawData_PerfProc_Process Where Name = '_Total'" );
	        foreach ( ManagementObject mo in myResults )
            {
				Console.WriteLine( "Total Percent Processor Time: " + mo.Properties["PercentProcessorTime"].Value.ToString() );
	        }
		}//End of GetTotalProcessorTime()

		/// <summary>
		/// Creates a new counter on every call and formats a single read; any exception returns
		/// "0".
		/// </summary>
		public string oGetCpuUsage( string sProcessName )
		{
			try
			{
				//Using this instead, it's much faster, and has the % calculated natively.
				PerformanceCounter myCounter = new PerformanceCounter();
				//In case this has to be another machine...
				myCounter.MachineName = m_sHost;
				myCounter.CategoryName = "Process";
				myCounter.InstanceName = sProcessName;
				myCounter.CounterName = "% Processor Time";
				string sPercProcessorTime = String.Format( "{0:0.##}", myCounter.NextValue() );  //Actual CPU used for this process.
				return sPercProcessorTime;
			}
			catch
			{
				return "0";
			}
		}//End of oGetCpuUsage()

		/// <summary>
		/// Reads the raw counter and its 100-ns timestamp twice, 0.5 seconds apart: a value delta
		/// of 2,500,000 over a timestamp delta of 5,000,000 gives "50". Nothing divides by
		/// processor count, so a process busy on several cores can exceed 100.
		/// </summary>
		public string GetCpuUsage( string sName )
		{
			//Find out from Microsoft search for "Calculating CPU usage using WMI":
			double iStartTimestamp, iEndTimestamp;
			double PercentProcessorTime1, PercentProcessorTime2;
			// An instance name that does not exist throws to the caller.
			ManagementObject pInst = new ManagementObject( m_Scope, new ManagementPath( "Win32_PerfRawData_PerfProc_Process.Name=\"" + sName + "\"" ), null );
			PercentProcessorTime1 = Convert.ToDouble( pInst["PercentProcessorTime"] );
			iStartTimestamp = Convert.ToDouble(pInst["TimeStamp_Sys100NS"]); //ulong
			Thread.Sleep(500);//0.5 seconds
			pInst = new ManagementObject( m_Scope, new ManagementPath( "Win32_PerfRawData_PerfProc_Process.Name=\"" + sName + "\"" ), null );
            PercentProcessorTime2 = Convert.ToDouble(pInst["PercentProcessorTime"]);
			iEndTimestamp = Convert.ToDouble(pInst["TimeStamp_Sys100NS"]);
			string psCPUTime = String.Format( "{0:0.##}", ( PercentProcessorTime2 - PercentProcessorTime1 ) / ( iEndTimestamp - iStartTimestamp ) * 100 );
			return psCPUTime;
		}//End of GetCpuUsage()


		/// <summary>
		/// Uses the PID set from the last GetServices pass; text that is not an integer returns
		/// false.
		/// </summary>
		public bool CheckForService( string sProcessID )
		{
			bool bFoundService;
			lock( m_htServices )
			{
				int iPID;
				bFoundService = Int32.TryParse( sProcessID, out iPID ) && m_htServices.ContainsKey( iPID );
			}
			return bFoundService;
		}

	}//End of ProcessMonOPClass public class

	/// <summary>
	/// One process's row for display; identity and count fields are kept as strings, while memory
	/// stays numeric for the percent math.
	/// </summary>
	public class ProcessEntry
    {
		public string m_sProcessName;
		public string m_sProcessID;
		public string m_sProcessUsername;
		/// <summary>
		/// Stays empty unless PerformanceThread writes a value for this PID.
		/// </summary>
		public string m_sPercentProcessorTime = "";
		public string m_sExecutablePath;
		public string m_sHandleCount;
		public string m_sThreadCount;
		public string m_sService;
		public double m_dVirtualBytes;
		public double m_dWorkingSetBytes;
		public double m_dTotalMemory;
		public double m_dPercentPhysicalMem;
		public double m_dPercentVirtualMem;
		public double m_dPercentTotalMem;

		public ProcessEntry( string sProcessName, string sProcessID, string sHandleCount, string sThreadCount, double dWorkingSet, double dVirtualBytes )
		{
			m_sProcessName = sProcessName;
			m_sProcessID = sProcessID;
			m_sHandleCount = sHandleCount;
			m_sThreadCount = sThreadCount;
			m_dVirtualBytes = dVirtualBytes;
			m_dWorkingSetBytes = dWorkingSet;
			// The sum of the two byte counts, which is the numerator of m_dPercentTotalMem.
			m_dTotalMemory = dVirtualBytes + dWorkingSet;
		}
		public string ExecutablePath
		{
			set { m_sExecutablePath = value; }
			get { return m_sExecutablePath; }
		}
    }//End of ProcessEntry class
}//End of ProcessMonOP namespace
