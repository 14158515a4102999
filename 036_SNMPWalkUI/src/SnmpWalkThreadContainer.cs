using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SNMPWalkUI
{
	/// <summary>
	/// Summary description for SnmpWalkThreadContainer.
	/// </summary>
	public class SnmpWalkThreadContainer
	{

		/// <summary>
		/// This struct controls the ACLS for the mutex we'll use.
		/// </summary>
		/// <remarks>
		/// This struct is also used when associating a semaphore with
		/// the possible security profiles for any application.
		/// </remarks>
		public struct SECURITY_ATTRIBUTES
		{
			public uint   dwSize;
			public int    lpSecurityDescriptor;
			public bool   bInheritHandle;
		}
		
		/// <summary>
		/// The delegate type for the OnDataDelegate event.
		/// </summary>
		public delegate void OnDataDelegate(string sName, string sType, bool bThreadTerminated);

		/// <summary>
		/// Rows reach listeners only when one is attached. A name containing the finish marker is
		/// forwarded even after a stop, and then any held stop mutex is released and closed.
		/// </summary>
		private void OnDataPusher(string sName, string sType, string sValue)
		{
			// Fire the OnData() event when data returns..
			if (_onData != null)
			{
				// Check if the sName contains the #$$#Finished text that would mean
				// that the thread calling us has terminated but we actually want to know.
						
				if (sName.IndexOf("#$$#Finished") > -1)
				{					
					_onData(PolishSnmpName(sName), PolishSnmpValue(sValue, sType), (sName.IndexOf("#$$#Finished")>-1) );
					
					// Release the mutex now..
					if (m_hMutex != 0)
					{
		                ReleaseMutex( m_hMutex );
		                CloseHandle( m_hMutex );
		                // Zeroing the handle keeps a second finish marker from releasing and
		                // closing it again.
		                m_hMutex = 0;
					}

					 // Return so the finish row is not passed to listeners a second time below.
					 return;
				}

				/// <summary>
				/// If the thread was flagged to terminate but it still provides some results, just ignore them.
				/// This is a limitation we can only live with since we can't terminate a COM thread.				
				/// </summary>
				if (m_bThreadStopped && (m_bStopSendingResults == false))
				{
					// Once m_bThreadStopped is set, every later ordinary row is dropped. The first
					// one sets m_bStopSendingResults and the rest hit the check below.
					m_bStopSendingResults = true;
					return;
				}

				if (m_bThreadStopped && m_bStopSendingResults)
					return;
			

				/// <summary>
				/// Fire the OnData event. This event should be subscribed by the class
				/// using this SnmpWalkThreadContainer class..
				/// </summary>
				_onData(PolishSnmpName(sName), PolishSnmpValue(sValue, sType), (sName.IndexOf("#$$#Finished")>-1) );
			}
		}
				
		public event OnDataDelegate OnData 
		{
			// Synchronized locks the instance, so adding and removing listeners cannot interleave.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add    
			 {
				_onData += value;
			 }
			
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			 {
				_onData -= value;
			 }
		}

		private       OnDataDelegate _onData;
		// Some members our class will encapsulate.
		public string m_strHost = "127.0.0.1";
		public string m_strCommunity = "public";
		public string m_strOID = ".1.3.6.1.2.1.1";
		public int    m_nTimeout = 1000;
		public int    m_nRetries = 1;
		public int	  m_nSnmpVersion =1; 
		// Local 
		public bool   m_bThreadStopped  = false;
		public bool   m_bStopSendingResults = false;

		/// <summary>
		/// Only TimeTicks values are reformatted, and other types come back trimmed. sValue must
		/// not be null, since it is trimmed before the try.
		/// </summary>
		public string PolishSnmpValue(string sValue, string sType)
		{
			GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.LOG_DEBUG, ">>");

			long		n32Time = 0;
			string		strNewValue = sValue.Trim();
			try
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.LOG_DEBUG, "Got one value: " + sValue + " - " + sType);
				// There are some data we'd like to display differently..
				// So let's begin..
				if (sType == "TimeTicks")
				{
					try
					{
						// Text that is not numeric throws here and falls back to the trimmed raw
						// value.
						n32Time = Convert.ToInt64(sValue);
						// The number is in TimTicks.. Each tick is equal to 0.01 of a second

						n32Time = n32Time / 100;

						strNewValue = "";
						// Ticks are hundredths of a second. 372150 ticks become 3721 s, shown as
						// "1 hours, 2 minutes, 1 seconds".
						strNewValue = String.Format("{0} hours, {1} minutes, {2} seconds", ((n32Time / (60 * 60)).ToString()),
																(((n32Time % (60 * 60)) / (60)).ToString()),
																(((n32Time % (60)) / (1)).ToString()));

					}
					catch
					{
						strNewValue = sValue.Trim();
					}

				}
			}
		
			catch (Exception cEx)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.LOG_DEBUG, "Error trying to make the results/values more readable. Exception caught with following message:" +
					cEx.Message);
				return sValue.Trim();
			}


			 return strNewValue;
		}
		/// <summary>
		/// Drops a trailing ".0" instance, then keeps parts from the end back to the first
		/// non-numeric one. "system.sysDescr.0" becomes "sysDescr" and "interfaces.ifDescr.10"
		/// becomes "ifDescr.10".
		/// </summary>
		public string PolishSnmpName(string sName)
		{
			GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.LOG_DEBUG, ">>");

			// sName must not be null, since this runs outside the try.
			sName = sName.Trim();

			string[]	arrName;
			string		strNewName = sName;
			string		strTemp;
			int			nTemp;

			try
			{			
				// First clean it up from the ".0" instance of a scalar, which we don't need.
				if (strNewName.Length>0)
				{
					if (strNewName.EndsWith(".0"))
						strNewName = strNewName.Substring(0, strNewName.Length - 2);

					arrName = null;
					arrName = strNewName.Split('.');

					strNewName = "";
					strTemp = "";
					nTemp = 0;
					// Let's reconstruct it backwards..
					// stopping at the first OBJECT IDENTIFIER that it's not used as an OBJECT NAME IDENTIFIER
					// but as a simple number..
					for (int j=arrName.Length-1; j>0; j--)		// No need to go thru the very first number..					
					{
						// Part 0 is never visited, so it never appears in the result.
						strTemp = arrName[j];
						nTemp = 0;
						try
						{						
							// Numeric parts are rewritten from the parsed int, so "007" becomes
							// "7".
							nTemp = Convert.ToInt32(strTemp);
							
							// DO NOT Skip 0 if it's a simple zero and is not an object identifier...
								strNewName = "." + nTemp + strNewName;					// Reconstruct it..
						}
						catch (ArgumentNullException)
						{
							// No need to do anything..
						}
						catch (Exception)
						{
							strNewName = "." + strTemp + strNewName;
							break;
						}
					}
					
					// Finally let's remove the first dot since it's a '.'..
					strNewName = strNewName.TrimStart('.');
				}
			}
			catch (Exception cEx)
			{
				GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.LOG_DEBUG, "Error trying to make the results/values more readable. Exception caught with following message:" +
					cEx.Message);
				return sName;
			}
            return strNewName;
		}

		// This is the mutex we'll use to signal the thread 
		// should be terminated...
		[DllImport("kernel32.dll",SetLastError=true)]
		static extern uint CreateMutex(ref SECURITY_ATTRIBUTES SecurityAttributes, bool InitialOwner, 
									string MutexName );
		[DllImport("kernel32.dll",SetLastError=true)]
		static extern uint OpenMutex(uint dwDesiredAccess, bool bInheritHandle, 
		   							 string MutexName );
		[DllImport("Advapi32.dll", SetLastError=true)]
		static extern bool ConvertStringSecurityDescriptorToSecurityDescriptor(
								   string StringSecurityDescriptor, uint StringSDRevision, 
								   ref int SecurityDescriptor, ref int SecurityDescriptorSize );
		[DllImport("kernel32.dll",SetLastError=true)]
		static extern uint LocalFree(uint hMem);		   
		[DllImport("kernel32.dll",SetLastError=true)]
		static extern bool ReleaseMutex(uint hMutex);		
        [DllImport("kernel32.dll",SetLastError=true)]
		static extern bool CloseHandle(uint hHandle);
				
		internal uint m_hMutex = 0;
		public string m_strMutexName = "";
		private SNMPWALKOPLib.SnmpWalkOPCOMClass m_SnmpWalkCOMObj = null;

		/// <summary>
		/// Thread body: walks m_strOID on m_strHost through the walk component, whose rows reach
		/// OnDataPusher and end with the finish row. Its names come from the OID files of the data folder.
		/// </summary>
		public void PerformSnmpWalk()
		{
			m_SnmpWalkCOMObj = new SNMPWALKOPLib.SnmpWalkOPCOMClass();
			m_SnmpWalkCOMObj.MibFolder = new nsmcrmi.GlobalConfig().DataFolder + "\\Oid";
			m_SnmpWalkCOMObj.OnData += new SNMPWALKOPLib._ISnmpWalkOPCOMEvents_OnDataEventHandler(OnDataPusher);
			m_SnmpWalkCOMObj.MainSnmpWalkOid(m_strHost, m_strCommunity, m_strOID, m_nTimeout, m_nRetries, m_nSnmpVersion, m_strMutexName);
		}
		
		/// <summary>
		/// Opens an existing mutex of this name first and creates one only if that fails. Throws if
		/// the security descriptor cannot be built, and returns 0 if CreateMutex fails.
		/// </summary>
		private uint CreateMutex_Wrap(bool initiallyOwned, string name)
		{
			uint hMutex=0; // handle to mutex			// modelled after CreateMutex in Platform SDK c++			
			uint SYNCHRONIZE=0x00100000;
			uint SDDL_REVISION_1 = 1;

			hMutex = OpenMutex(SYNCHRONIZE, true, name);
			if (hMutex == 0) 
			{
				SECURITY_ATTRIBUTES sa = new SECURITY_ATTRIBUTES();
				sa.dwSize = (uint) Marshal.SizeOf(sa);
				sa.bInheritHandle = true;
				sa.lpSecurityDescriptor = 0;
				int ptrSize = 0;
				// construct the security descriptor defining the ACLs applied to the semaphore.
				// note the following SDDL ACE string grants access of type 0x001f0001 [no file attrib, file r/w, append, read ea, write ea, read attributes, write attributes wirte/read/del/owner/creator owner] to World [WD[
				bool retVal = ConvertStringSecurityDescriptorToSecurityDescriptor("D:(A;NP;0x001f0001;;;WD)", SDDL_REVISION_1, ref sa.lpSecurityDescriptor, ref ptrSize);
				if (!retVal)
				{
					throw new Exception("Failure while creatingsecurity descriptor for new mutex");
				}

				hMutex = CreateMutex(ref sa, initiallyOwned, name);
				// The converted descriptor is allocated with LocalAlloc and is not needed once
				// CreateMutex returns.
				LocalFree((uint)sa.lpSecurityDescriptor);
			}
			
			return hMutex;
		}

		/// <summary>
		/// Asks the walk component to stop after the pending request. It sets neither stop flag,
		/// so rows keep being forwarded until m_bThreadStopped is set.
		/// </summary>
		public void StopCOMFunctionalitySoftly()
		{
			GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.LOG_DEBUG, "Stopping Snmp walk COM functionality softly..");

			if (m_SnmpWalkCOMObj != null)
				m_SnmpWalkCOMObj.StopSnmpWalkSoftly();
			
			GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.LOG_DEBUG, "Done.");
		}
	}
}
