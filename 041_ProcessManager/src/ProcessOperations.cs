/*
 * Builds a snapshot of the processes on a local or remote Windows machine through WMI: owner,
 * path, handle and thread counts, service status, memory share and, optionally, CPU share. The
 * constructor connects the WMI scope, and GetPhysicalAndVirtualMem must then fill the machine
 * memory totals that the memory percentages divide by. GetProcessesOnMachine, called directly or
 * on a timer from StartTimer, rebuilds m_htProcesses and m_htPerformances, both keyed by PID
 * string, while holding locks on those tables. CPU share comes from two wmic samples that
 * GetWMIProperties and InsertInCpuUsageArray write into m_CpuUsage; AdjustCpuUsage then scales
 * each one against their sum.
 */
#region Using directives

using System;
using System.Management;
using System.Diagnostics;
using System.Timers;
using System.Threading;
using System.Collections;

#endregion

namespace ProcessManager
{
	/// <summary>
	/// Summary description for ProcessOperations.
	/// </summary>
	public class ProcessOperations
	{
		public Hashtable m_htProcesses;	 // Collection of ProcessEntry Objects
		public Hashtable m_htPerformances; // Collection of PerformanceEntry
		private Hashtable m_htServices;

		/// <summary>
		/// Has one row per PID from the latest process list. It is rebuilt on every refresh while
		/// m_bCpuUsage is true, and the column layout is listed inside GetProcessesOnMachine.
		/// </summary>
		private string[,] m_CpuUsage;

		private string m_sHost;
		/// <summary>
		/// When this is false, a refresh skips both wmic samples and stores an empty CPU string for
		/// every process.
		/// </summary>
		public bool m_bCpuUsage;

        // WMI query variables
        private ManagementScope m_Scope;
		
		private System.Threading.Timer m_Timer; // timer used to repeat procedure.
		private UInt64 m_iTotalMemKb;	// total machines physical & virtual memory value in KiloBytes.
		private UInt64 m_iTotalPhysicalMemKb;  // total Physical Memory value in KiloBytes.
		private UInt64 m_iTotalVirtualMemKb;	// total Virtual Memory value in KiloBytes.

		/// <summary>
		/// Only StartTimer creates this event, and it is set at the end of each refresh. As a
		/// ManualResetEvent it stays signalled once set until something resets it.
		/// </summary>
		public  ManualResetEvent m_TimerEvent;  // used by timer
		/// <summary>
		/// Sum of every column-5 CPU figure from the latest second sample. AdjustCpuUsage divides
		/// by it so that each process figure becomes a share of 100.
		/// </summary>
		private double m_dTotalCpuUsage = 0;

        public ProcessOperations(string sHost, string sUsername, string sPassword, bool bCpuUsage)
        {
            m_sHost = sHost;

            // Setup credentials
            ConnectionOptions opts = new ConnectionOptions();
            opts.Username = sUsername;
            opts.Password = sPassword;

            // Setup scope
            try
            {
                // For host "." the path is \\.\root\cimv2. Calling Connect here makes connection
                // errors surface inside this try, where the catch below deals with them.
                m_Scope = new ManagementScope(@"\\" + m_sHost + @"\root\cimv2", opts);
                m_Scope.Connect();
            }
            catch (System.Exception e)
            {
                // Only this message (WMI ends it with a space) triggers a retry without
                // credentials. Any other exception is swallowed here.
                if (e.Message.Trim().Equals("User credentials cannot be used for local connections"))
                {
                    // This scope carries no credentials and is not connected at this point.
                    m_Scope = new ManagementScope(@"\\" + m_sHost + @"\root\cimv2");
                }
            }
			
			m_bCpuUsage = bCpuUsage;

			// The tables start empty and hold nothing until a refresh has run.
			m_htProcesses = new Hashtable();
			m_htPerformances = new Hashtable();
			m_htServices = new Hashtable();
		}
		#region Get Processes On Machine Methods
		public void StartTimer(double dIntervalSecs)
		{
			m_TimerEvent = new ManualResetEvent(false);
			// A due time of zero runs the first refresh at once on a thread-pool thread, then
			// every dIntervalSecs seconds. Callbacks can overlap when a refresh outlasts the
			// period; the locks in GetProcessesOnMachine make overlapping runs wait for each
			// other.
			m_Timer = new System.Threading.Timer(new TimerCallback(GetProcessesOnMachine), null, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(dIntervalSecs));
		}

		// Stop the thread that refreshes the process list
		public void NoRefresh()
		{
			// m_Timer is assigned only in StartTimer, so that call must come first. Once the timer
			// is disposed, calling Change on it in SetRefreshInterval throws
			// ObjectDisposedException.
			m_Timer.Dispose();
		}

		// sleep interval between refreshes
		public void SetRefreshInterval(short sInterval)
		{
			// The zero due time also starts a refresh immediately. The period is in whole seconds,
			// so 5 gives a refresh every five seconds.
			m_Timer.Change(TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(sInterval));
		}


		// Get services
		private void GetServices()
		{
			// The table is rebuilt from scratch on each call, so a PID belonging to a service that
			// has since stopped does not linger.
			m_htServices.Clear();

			ManagementObjectCollection ManObjReturn = GetQueryCollection("SELECT ProcessID FROM Win32_Service");

			foreach (ManagementObject ManObj in (IEnumerable)ManObjReturn ?? new ManagementObject[0])
			{
				// Several services can report the same ProcessID, and this check keeps
				// Hashtable.Add from throwing on a duplicate key. The table works only as a set of
				// PIDs, which is why every value is empty.
				if (!m_htServices.Contains(ManObj["ProcessID"].ToString()))
				{
					m_htServices.Add(ManObj["ProcessID"].ToString(), "");
				}
			}
		}

		// These procedures are called by the thread.  
		// performs the query and popluates the collection
		private ManagementObjectCollection GetQueryCollection(string sQuery)
		{
			// This stays null when the query throws. GetServices, GetProcessesOnMachine and
			// GetTotalProcessorTime fall back to an empty array with ??, so a failed query yields
			// no rows instead of an exception.
			ManagementObjectCollection ManObjReturn = null;
			ObjectQuery oQuery = new ObjectQuery(sQuery);
			ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(m_Scope, oQuery);

			try
            {
                ManObjReturn = oSearcher.Get();
            }
            catch (System.Exception error)
            {
                System.Console.WriteLine("Error: " + error);
            }

			return ManObjReturn;
		}

		// Get Processes on a machine method 
		public void GetProcessesOnMachine(object state)
		{
			// Both variables are reused for every row, and each new entry is stored in its table
			// before the next row replaces it.
			ProcessEntry oProcess = null;
			PerformanceEntry oPerformance = null;

			// Both tables stay locked for the entire rebuild, so a reader taking the same locks
			// never sees them half cleared or half filled. Any other code that locks both should
			// take them in this same order, processes first and performances second.
			lock(m_htProcesses)
			{
				lock(m_htPerformances)
				{
					// Services are read first because each ProcessEntry built below is marked from
					// m_htServices.
					GetServices();

					// Clear the old entries:
					m_htProcesses.Clear();
					m_htPerformances.Clear();

					string sQuery = "SELECT * FROM Win32_Process";

					// Get our results
					ManagementObjectCollection collResults = GetQueryCollection(sQuery);


					// Get process owner details
					ManagementOperationObserver observer = new ManagementOperationObserver();

					InvokeMethodHandler methodvar = new InvokeMethodHandler();
					observer.ObjectReady += new ObjectReadyEventHandler(methodvar.Done);

					foreach (ManagementObject mo in (IEnumerable)collResults ?? new ManagementObject[0])
                    {
                        // GetOwner runs asynchronously through the observer. The loop below polls
                        // every 100 ms until the handler reports completion, so owners are fetched
                        // one process at a time.
                        mo.InvokeMethod(observer, "GetOwner", null);

						while (!methodvar.IsComplete)
						{
							Thread.Sleep(100);
						}

						string sUsername;   // local variable _process_ owner's username
						// A returnValue of 0 means GetOwner succeeded; any other value leaves the
						// owner empty.
						if (methodvar.ReturnObject["returnValue"].ToString() == "0")
						{
							sUsername = methodvar.ReturnObject.Properties["User"].Value.ToString();
						}
						else
						{
							sUsername = "";
						}
                        

						string sPath;   // local variable _process_ executable path
						// When WMI returns no path, an empty string is stored instead of calling
						// ToString on null.
						if (mo["ExecutablePath"] == null)
						{
							sPath = "";
						}
						else
						{
							sPath = mo["ExecutablePath"].ToString();
						}


                        try
                        {
							oProcess = new ProcessEntry(mo["Name"].ToString(),
														mo["ProcessID"].ToString(),
														sUsername,
														sPath,
														mo["HandleCount"].ToString(),
														mo["ThreadCount"].ToString()
														);

							// The leading spaces in " Yes" and "  -" are part of the stored
							// display value.
							if (m_htServices.ContainsKey(mo["ProcessID"].ToString()))
							{
								oProcess.m_sService = " Yes";
							}
							else
							{
								oProcess.m_sService = "  -";
							}
                        }
                        catch (ManagementException err)
                        {
                            Console.WriteLine(err.Message);
                            // A ManagementException while building the entry skips that process.
                            // It is then missing from m_htProcesses and, as a result, from
                            // m_CpuUsage.
                            continue;
                        }

						m_htProcesses.Add(mo["ProcessID"].ToString(), oProcess);
					}


					


                    // Test to see if we are running on a Windows XP os   
					string sOs = "";
					// Because this starts at 0, a failed or empty OS query counts as XP and
					// selects the formatted performance class.
					int iOsVersion = 0;
					ManagementObjectCollection collOSResults = GetQueryCollection("SELECT Caption FROM Win32_OperatingSystem");
					foreach (ManagementObject mo in (IEnumerable)collOSResults ?? new ManagementObject[0])
					{
						sOs = mo["Caption"].ToString();
						// Any caption that contains "XP" yields an index of 0 or more. When there
						// are several rows, the last caption decides.
						iOsVersion = sOs.LastIndexOf("XP");
					}

                    // Test get results based on Os .  Win server returns 121 based percentProcessorTime. 
					ManagementObjectCollection collPerfResults = null;
					// Both classes are queried for the same three columns, so the loop below reads
					// either result the same way.
					if (iOsVersion >= 0)
					{
						collPerfResults = GetQueryCollection("SELECT IDProcess,VirtualBytes,WorkingSet FROM Win32_PerfFormattedData_PerfProc_Process");
					}
					else
					{
						collPerfResults = GetQueryCollection("SELECT IDProcess,VirtualBytes,WorkingSet FROM Win32_PerfRawData_PerfProc_Process");
					}



					if (m_bCpuUsage)
					{
						// CpuUsage[x,0] = PID
						// CpuUsage[x,1] = Sample 1 PercentProcessorTime
						// CpuUsage[x,2] = Sample 1 Timestamp_Sys100NS (system's high resolution timestamp)
						// CpuUsage[x,3] = Sample 2 PercentProcessorTime
						// CpuUsage[x,4] = Sample 2 Timestamp_Sys100NS
						// CpuUsage[x,5] = % Processor Time from difference of Sample 2 - Sample 1
						// CpuUsage[x,6] = % of total CPU_USAGE
						m_CpuUsage = new string[m_htProcesses.Count, 7];
						// Reset so that the total reflects only this refresh's second sample.
						m_dTotalCpuUsage = 0;

						// populate the first try.  
						int i = 0;
						// Rows follow the Hashtable's key order, which is arbitrary.
						// InsertInCpuUsageArray and AdjustCpuUsage find a PID by linear search, so
						// the order does not matter.
						foreach (string sPID in m_htProcesses.Keys)
						{
							m_CpuUsage[i++,0] = sPID;
						}

						// Initialize and setup for retrieving CPU_USAGE times
						Console.Write("Computing % CPU usage for each process.");
						GetWMIProperties(1);
						Console.Write(".");
						// The CPU figures are measured across this gap between the two wmic runs.
						// Each run also takes time of its own, so the real interval is longer and
						// is taken from the recorded timestamps, not from this sleep.
						Thread.Sleep(1500);
						GetWMIProperties(2);
						Console.Write(".");
					}
 


					// Spin thru the collection to gather the rest of the information we need
					foreach (ManagementObject mo in (IEnumerable)collPerfResults ?? new ManagementObject[0])
					{
						string sCpuUsage;
						// AdjustCpuUsage returns an empty string for a PID that has no row in
						// m_CpuUsage, such as a process started after the process query.
						if (m_bCpuUsage)
						{
							// Get adjusted percent processor time AKA CPU_USAGE
							sCpuUsage = AdjustCpuUsage(mo.Properties["IDProcess"].Value.ToString());

						    // Some feedback eye candy
							Console.Write(".");
						}
						else
						{
							sCpuUsage = "";
						}

						
						
						oPerformance = new PerformanceEntry(sCpuUsage, 
															System.Convert.ToDouble(mo["VirtualBytes"]),
															System.Convert.ToDouble(mo["WorkingSet"]));


						// data transformation
						oPerformance.m_dPercentPhysicalMem = (((oPerformance.m_dWorkingSetBytes) / 1024) * (100))/(m_iTotalPhysicalMemKb);

						// Each percentage converts bytes to KB and divides by a KB total from
						// GetPhysicalAndVirtualMem, which must have succeeded first. Example: a
						// 52,428,800-byte working set is 51,200 KB; 51,200*100/1,048,576 KB of
						// physical memory ≈ 4.88.
						oPerformance.m_dPercentVirtualMem = ((oPerformance.m_dVirtualBytes /1024) * 100)/(m_iTotalVirtualMemKb);

						oPerformance.m_dPercentTotalMem = ((oPerformance.m_dTotalMemory / 1024) * 100)/(m_iTotalMemKb);


						// The first row for a PID is kept, and later rows with the same IDProcess
						// are dropped rather than letting Add throw.
						if (!m_htPerformances.Contains(mo["IDProcess"].ToString()))
						{
							m_htPerformances.Add(mo["IDProcess"].ToString(), oPerformance);
						}
					}

					if (m_bCpuUsage)
					{
						Console.WriteLine("Ok");
					}
				}
			}

			// Signal that the thread is finished
			if (m_TimerEvent != null)
				m_TimerEvent.Set();
		}

		
		// Get Total amount of memory including Physical RAM and Virtual RAM
		public bool GetPhysicalAndVirtualMem()
		{
			// Returns true once all three totals are set. On any exception it prints the message
			// and returns false; by then the physical total may already be updated while the
			// virtual and combined totals keep their earlier values.
			UInt64 iTotalPhysicalMemB = 0; // total machines physical memory value in Bytes

			try
			{
				string sQuery = "SELECT Capacity FROM Win32_PhysicalMemory";
				ObjectQuery colQuery = new ObjectQuery(sQuery);
				ManagementObjectSearcher colSearcher = new ManagementObjectSearcher(m_Scope, colQuery);

				foreach (ManagementObject obj in colSearcher.Get())
				{
					// Capacity is given in bytes per memory module, so the modules are summed. Two
					// modules of 536,870,912 bytes give 1,073,741,824 bytes, which becomes
					// 1,048,576 KB after the division by 1024.
					iTotalPhysicalMemB += System.Convert.ToUInt64(obj["Capacity"]);
				}

				m_iTotalPhysicalMemKb = iTotalPhysicalMemB / 1024;


				// Query to get logicalMemoryConfiguration
				ManagementObject QueryVirtualMemory = new ManagementObject(m_Scope, new ManagementPath("Win32_LogicalMemoryConfiguration.Name=\"LogicalMemoryConfiguration\""), null);

				// Unlike Capacity, this value is stored without division, as a KB figure.
				m_iTotalVirtualMemKb = System.Convert.ToUInt64(QueryVirtualMemory["TotalVirtualMemory"]);

				m_iTotalMemKb = m_iTotalPhysicalMemKb + m_iTotalVirtualMemKb;

				return true;
			}
			catch (Exception err)
			{
				Console.WriteLine( err.Message);
				return false;
			}
		}

        private string InvokeWMICProcess()
        {
            // Runs wmic against m_sHost and returns its full text output, header row included. No
            // credentials are passed, so wmic runs as the current user rather than with the login
            // given to the WMI scope.
            Process p = new Process();
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = "wmic";
			// Double quotes are removed so that the host cannot end the quoted /node value early.
			string sSafeHost = (m_sHost ?? "").Replace("\"", "");
			p.StartInfo.Arguments = "/node:\"" + sSafeHost + "\" PATH Win32_PerfRawData_PerfProc_Process GET IDProcess,PercentProcessorTime,Timestamp_Sys100NS";

            p.Start();

            // Standard output is read to the end before WaitForExit, because waiting first could
            // block once wmic fills the output pipe.
            string sOut = p.StandardOutput.ReadToEnd();

            p.WaitForExit();
            p.Close();
            return sOut;
        }

		
		/// <summary>
		/// Finds the row with a matching PID by linear search and stores the sample there; a PID
		/// with no row is ignored. Sample 2 computes the rate from both samples, so sample 1 must
		/// already be stored for that row.
		/// </summary>
		private void InsertInCpuUsageArray(int iSample, string sPID, string sPercentProcessorTime, string sTimeStamp)
		{
			for (int x = 0; x < m_CpuUsage.GetUpperBound(0)+1; x++)
			{
				if (m_CpuUsage[x,0].Equals(sPID))
				{
					if (iSample == 1)
					{
						m_CpuUsage[x,1] = sPercentProcessorTime;
						m_CpuUsage[x,2] = sTimeStamp;
					}
					else  // iSample 2
					{
						m_CpuUsage[x,3] = sPercentProcessorTime;
						m_CpuUsage[x,4] = sTimeStamp;

						double dDividend;
						double dSample1 = System.Convert.ToDouble(m_CpuUsage[x,1]);
						double dSample1Stamp = System.Convert.ToDouble(m_CpuUsage[x,2]);
						double dSample2 = System.Convert.ToDouble(m_CpuUsage[x,3]);
						double dSample2Stamp = System.Convert.ToDouble(m_CpuUsage[x,4]);

						try
						{
							// Counter ticks divided by timestamp ticks give the busy fraction of
							// one CPU over the interval. Example: 500,000 more ticks across
							// 15,000,000 timestamp ticks gives 500,000/15,000,000*100 ≈ 3.33,
							// which is also added to m_dTotalCpuUsage.
							dDividend = (((dSample2 - dSample1) / (dSample2Stamp - dSample1Stamp)) * 100);
							m_CpuUsage[x,5] = dDividend.ToString();
							m_dTotalCpuUsage += dDividend;
                        }
                        catch
                        {
                            m_CpuUsage[x, 5] = "0";
                        }
					}

					break;
				}
			}
		}

		// Append WMIC output to array
		public void GetWMIProperties(int iSample)
        {
			// Counts rows whose PID is 0. Once the second such row is reached, that row and every
			// later row are passed over.
			int iZeroValueProcess = 0;
            string strOut = InvokeWMICProcess();
            // Splitting on \n leaves a trailing \r on each row, which is trimmed below. Row 0 is
            // the wmic header. The loop stops before the last three entries and returns at the
            // first empty row.
            string[] strOutAr = strOut.Split("\n".ToCharArray());


										
			//** Fill the array or number of reads 
            for (int i = 1; i < (strOutAr.Length - 3); i++)
            {
                if (strOutAr[i].Equals(""))
                {
                    return;
                }
                strOutAr[i] = strOutAr[i].TrimEnd(" \r".ToCharArray());
                // Each row holds three space-separated columns; the first space and then the last
                // space are each replaced by a comma. For "4   1234567  987654321" this gives "4,
                // 1234567 , 987654321", which the split and trims turn into PID 4, counter 1234567
                // and timestamp 987654321.
                String strTime = strOutAr[i].Substring(0, strOutAr[i].IndexOf(' '));
                String strProcess = strOutAr[i].Substring(strOutAr[i].IndexOf(' '));
                strOutAr[i] = strTime + "," + strProcess;
                strTime = strOutAr[i].Substring(0, strOutAr[i].LastIndexOf(' '));
                strProcess = strOutAr[i].Substring(strOutAr[i].LastIndexOf(' '));
                strOutAr[i] = strTime + "," + strProcess;
                String[] strTemp = strOutAr[i].Split(",".ToCharArray(),3);

												
				if (strTemp[0].Equals("0"))
				{
					iZeroValueProcess++;
				}

				// Originally used iZeroValueProcess to escape looking at samples.
				// I have seen a PID of 0 appear several times in wmic output, so 
				// it is best to not break out early in my opinion.
				if (iZeroValueProcess < 2)
				{
					InsertInCpuUsageArray(iSample, strTemp[0], strTemp[1].Trim(), strTemp[2].Trim());
				}
            }
        }


		public string AdjustCpuUsage(string sPID)
		{
			string sCpuUsage = "";

			for (int i = 0; i < m_CpuUsage.GetUpperBound(0)+1; i++)
			{
				if (m_CpuUsage[i,0].Equals(sPID))
				{
					// A row whose column 5 was never filled converts to 0. A PID with no row at
					// all returns the empty string.
					double dUsage = System.Convert.ToDouble(m_CpuUsage[i,5]);
					
					try
					{
						// Scales the figure to a share of the summed total, formatted with up to
						// two decimals. For example, 3.33 against a total of 50 gives "6.66".
						sCpuUsage = String.Format("{0:0.##}",(dUsage*100/m_dTotalCpuUsage));
					}
					catch
					{
						sCpuUsage = m_CpuUsage[i,5];
                    }

					break;
				}
			}

			return sCpuUsage;
		}

		
		private void TestDisplayArray()
		{
			// Prints every m_CpuUsage row, PID first. m_CpuUsage exists only after a refresh with
			// m_bCpuUsage set.
			Console.WriteLine("");
			for (int i = 0; i < m_CpuUsage.GetUpperBound(0)+1; i++)
			{
				Console.WriteLine("{0} - {1} {2} - {3} {4} / {5} {6}", 
										m_CpuUsage[i,0],
										m_CpuUsage[i,1],
										m_CpuUsage[i,2],
										m_CpuUsage[i,3],
										m_CpuUsage[i,4],
										m_CpuUsage[i,5],
										m_CpuUsage[i,6]);
			}
			Console.WriteLine("");
		}
		#endregion


		// Query out the _Total process usage.
		public void GetTotalProcessorTime()
		{
			// The raw value printed here is a cumulative counter, not a percentage; it means
			// something only when compared with a second sample, as GetCpuUsage does.
			ManagementObjectCollection oCollMOReturn = GetQueryCollection("Select * From Win32_PerfRawData_PerfProc_Process Where Name = '_Total'");

			foreach (ManagementObject mo in (IEnumerable)oCollMOReturn ?? new ManagementObject[0])
			{
				Console.WriteLine("Total Percent Processor Time: " + mo.Properties["PercentProcessorTime"].Value.ToString());
			}
		}

		// Currently Not being used.
		public string oGetCpuUsage(string sProcessName)
		{
			try
			{
                // Reads the Process category's % Processor Time counter for the named instance on
                // m_sHost, and any exception yields "0". A newly created rate counter has no
                // earlier sample on its first NextValue call, so the value returned here is 0.
                PerformanceCounter pc = new PerformanceCounter();
                pc.MachineName = m_sHost;
                pc.CategoryName = "Process";
                pc.InstanceName = sProcessName;
                pc.CounterName = "% Processor Time";

				string sCpuUsage = String.Format("{0:0.##}",pc.NextValue());

                return sCpuUsage;
			}
            catch (Exception)
			{
				return "0";
			}
		}
		                                                 
		public string GetCpuUsage(string sName)
		{
			string sCpuUsage;
			double dPercentProcessorTime1, dTimestamp1, dPercentProcessorTime2, dTimestamp2;
			// Backslashes and double quotes are escaped so that the name stays inside the quoted
			// key of the object path.
			string sSafeName = (sName ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"");
			
			// initialize the object as a sample
			ManagementObject oPerformance = new ManagementObject(m_Scope, new ManagementPath("Win32_PerfRawData_PerfProc_Process.Name=\"" + sSafeName + "\""), null);
			dPercentProcessorTime1 = System.Convert.ToDouble(oPerformance["PercentProcessorTime"]);
			dTimestamp1 = System.Convert.ToDouble(oPerformance["TimeStamp_Sys100NS"]);

			// sleep for a bit
			Thread.Sleep(500);

			// get another sample
			oPerformance = new ManagementObject(m_Scope, new ManagementPath("Win32_PerfRawData_PerfProc_Process.Name=\"" + sSafeName + "\""), null);
			dPercentProcessorTime2 = System.Convert.ToDouble(oPerformance["PercentProcessorTime"]);
			dTimestamp2 = System.Convert.ToDouble(oPerformance["TimeStamp_Sys100NS"]);

			// Uses the same rate formula as InsertInCpuUsageArray over a gap of about 500 ms. The
			// result is a share of one CPU, formatted with up to two decimals.
			sCpuUsage = String.Format("{0:0.##}",(((dPercentProcessorTime2 - dPercentProcessorTime1) / (dTimestamp2 - dTimestamp1)) * 100)); 
			return sCpuUsage;
		}


		public bool CheckForService(string sProcessID)
		{
			bool bExists;

			lock (m_htServices)
			{
				// The answer reflects the latest GetServices call, which runs at the start of each
				// refresh.
				bExists = m_htServices.ContainsKey(sProcessID);
			}

			return bExists;
		}



		// Not being used currently... 
		// See GetProcessesOnMachine
		// Timer object callback procedure
		private void TestGetProcessesOnMachine(object sender, ElapsedEventArgs e)
        {
			// The signature matches the System.Timers ElapsedEventHandler. Unlike
			// GetProcessesOnMachine, this method neither clears nor locks the tables, and it marks
			// services with "Service" or an empty string. It also prints the _Total counter first.
			ProcessEntry oProcess = null;

			GetTotalProcessorTime();

			GetServices();

			// List all the processes on the current computer:
			ManagementObjectCollection mocQuery = GetQueryCollection("SELECT * FROM Win32_Process");


			// Get process owner details
			ManagementOperationObserver observer = new ManagementOperationObserver();

			InvokeMethodHandler methodvar = new InvokeMethodHandler();
			observer.ObjectReady += new ObjectReadyEventHandler(methodvar.Done);

			foreach (ManagementObject mo in mocQuery)
            {
                mo.InvokeMethod(observer, "GetOwner", null);

				while (!methodvar.IsComplete)
				{
					Thread.Sleep(100);
				}

				string sUsername;
				if (methodvar.ReturnObject["returnValue"].ToString() == "0")
				{
					sUsername = methodvar.ReturnObject.Properties["User"].Value.ToString();
				}  
				else
				{
					sUsername = "";
				}
                

				string sPath;   // executable path
				if (mo["ExecutablePath"] == null)
				{
					sPath = "";
				}
				else
				{
					sPath = mo["ExecutablePath"].ToString();
				}


                try
                {
					oProcess = new ProcessEntry(mo["Name"].ToString(),
												mo["ProcessID"].ToString(),
												sUsername,
												sPath,
												mo["HandleCount"].ToString(),
												mo["ThreadCount"].ToString()
												);

					if (m_htServices.ContainsKey(mo["ProcessID"].ToString()))
					{
						oProcess.m_sService = "Service";
					}
					else
					{
						oProcess.m_sService = "";
					}
                }
                catch (ManagementException err)
                {
                    Console.WriteLine(err.Message);
                }


				m_htProcesses.Add(mo["ProcessID"].ToString(), oProcess);
			}


			

			string sOs = "";
			int iOsXP = 0;
			ManagementObjectCollection collOSResults = GetQueryCollection("SELECT Caption FROM Win32_OperatingSystem");
			foreach (ManagementObject mo in collOSResults)
			{
				sOs = mo["Caption"].ToString();
				iOsXP = sOs.LastIndexOf("XP");
			}

			// On XP it prints PercentProcessorTime and the timestamp for each wmiprvse instance in
			// two formatted samples taken 300 ms apart. Otherwise it only runs two raw queries 300
			// ms apart.
			if (iOsXP >= 0)
			{
				// Get % Processor Time / System time
		        ManagementObjectCollection ppt1 = GetQueryCollection("SELECT * FROM Win32_PerfFormattedData_PerfProc_Process");

		        foreach (ManagementObject mo in ppt1)
		        {
			        if (mo.Properties["Name"].Value.ToString().Equals("wmiprvse"))
				        Console.WriteLine(mo.Properties["PercentProcessorTime"].Value.ToString() + " " +
					        mo.Properties["TimeStamp_Sys100NS"].Value.ToString());
		        }


		        Thread.Sleep(300);


				// Get % Processor Time / System time
		        ManagementObjectCollection ppt2 = GetQueryCollection("SELECT * FROM Win32_PerfFormattedData_PerfProc_Process");

		        foreach (ManagementObject mo in ppt2)
		        {
			        if (mo.Properties["Name"].Value.ToString().Equals("wmiprvse"))
				        Console.WriteLine(mo.Properties["PercentProcessorTime"].Value.ToString() + " " +
					        mo.Properties["TimeStamp_Sys100NS"].Value.ToString());
		        }
			}
			else
			{
				// Get % Processor Time / System time
				ManagementObjectCollection ppt1 = GetQueryCollection("SELECT * FROM Win32_PerfRawData_PerfProc_Process");
				Thread.Sleep(300);


				ManagementObjectCollection ppt2 = GetQueryCollection("SELECT * FROM Win32_PerfRawData_PerfProc_Process");
			}
        }
    }
}
