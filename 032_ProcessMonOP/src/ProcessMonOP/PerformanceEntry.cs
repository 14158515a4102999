/*
 * Holds one performance sample for a process: the constructor stores the processor-time text and
 * two byte counts, and derives a combined memory total from them.
 */
using System;

namespace ProcessMonOP
{
    public class PerformanceEntry
    {
        #region Variables

        public string m_sPercentProcessorTime;
        public double m_dVirtualBytes;
        public double m_dWorkingSetBytes;
        /// <summary>
        /// Set once in the constructor as virtual plus working-set bytes, e.g. 400 and 100 give
        /// 500.
        /// </summary>
        public double m_dTotalMemory;
        /// <summary>
        /// The three percentage fields are not set by the constructor, so they hold 0.0 until a
        /// caller assigns them.
        /// </summary>
        public double m_dPercentPhysicalMem;
        public double m_dPercentVirtualMem;
        public double m_dPercentTotalMem;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sPercentProcessorTime"></param>
        /// <param name="dWorkingSet"></param>
        /// <param name="dVirtualBytes"></param>
        public PerformanceEntry(String sPercentProcessorTime, Double dWorkingSet, Double dVirtualBytes)
        {
            // Processor time is kept as the given text, with no parsing or range check.
            m_sPercentProcessorTime = sPercentProcessorTime;
            m_dVirtualBytes = dVirtualBytes;
            m_dWorkingSetBytes = dWorkingSet;
            // Actual total amount currently in use by the process
            m_dTotalMemory = dVirtualBytes + dWorkingSet;
        }
    }
}
