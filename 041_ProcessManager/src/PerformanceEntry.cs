/*
 * Holds the memory and CPU figures for one process row, which ProcessOperations stores in
 * m_htPerformances keyed by PID.
 */
#region Using directives


#endregion

namespace ProcessManager
{
	/// <summary>
	/// Summary description for PerformanceEntry.
	/// </summary>
	public class PerformanceEntry
	{
		public string m_sPercentProcessorTime;
		public double m_dVirtualBytes;
		public double m_dWorkingSetBytes;
		public double m_dTotalMemory; // Total = Virtual + Working Set (Physical)

		// Calculated
		public double m_dPercentPhysicalMem;
		/// <summary>
		/// The constructor leaves these three percentages at zero. ProcessOperations computes them
		/// after construction, and only the combined byte total is derived here.
		/// </summary>
		public double m_dPercentVirtualMem;
		public double m_dPercentTotalMem;

		public PerformanceEntry(string sPercentProcessorTime, double dVirtualBytes, double dWorkingSet)
		{
			m_sPercentProcessorTime = sPercentProcessorTime;
			m_dVirtualBytes = dVirtualBytes;
			m_dWorkingSetBytes = dWorkingSet;
			m_dTotalMemory = dVirtualBytes + dWorkingSet;
		}
	}
}
