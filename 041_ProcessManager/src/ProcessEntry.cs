/*
 * Holds one process's identity and count fields as display strings, which ProcessOperations stores
 * in m_htProcesses keyed by PID.
 */
#region Using directives


#endregion

namespace ProcessManager
{
	/// <summary>
	/// Summary description for ProcessEntry.
	/// </summary>
	public class ProcessEntry
	{
		public string m_sProcessName;
		public string m_sProcessID;
		public string m_sProcessUsername;
		public string m_sExecutablePath;
		public string m_sHandleCount;
		public string m_sThreadCount;
		/// <summary>
		/// The constructor does not set this field. The refresh code fills it afterwards from the
		/// table of PIDs that host services.
		/// </summary>
		public string m_sService;


		public ProcessEntry(string sProcessName, 
							string sProcessID, 
							string sProcessUsername, 
							string sExecPath, 
							string sHandleCount,
							string sThreadCount)
		{
			m_sProcessName = sProcessName;
			m_sProcessID = sProcessID;
			m_sProcessUsername = sProcessUsername;
			m_sExecutablePath = sExecPath;
			m_sHandleCount = sHandleCount;
			m_sThreadCount = sThreadCount;
		}
	}
}
