/*
 * Reads the license key through a native call once, when an instance is built, and keeps the
 * evaluation flag, day count and IP count in fields so later reads need no further processing. A
 * zero result or any exception from the native call, including a failure to load the DLL, resets
 * the fields to an evaluation license with no days or IPs.
 */
using System;
using nsmcrmi;
using System.Runtime.InteropServices;

namespace Framework
{
    /// <summary>
    /// This class serves as a cache for the license key info.
    /// The value of the key is kept in this class and not just
    /// as the string, so the license key string is not processed
    /// every time it is needed.
    /// </summary>
    internal class LicensingInfo
    {
        private int licenseEvaluation;
		private int licenseDays;
		private int licenseIps;
		private int licenseEdition;

        /// <summary>
        /// Fills the four ref arguments from the key string. The constructor treats a return value
        /// of zero as failure.
        /// </summary>
        [DllImport("plmodlop.dll", EntryPoint = "ProcessDataEx")] 
        public static extern int ProcessDataEx( 
            [MarshalAs(UnmanagedType.LPStr)] string p_strSerial,
            ref int p_nEval,
            ref int p_nDays,
            ref int p_nIps,
            ref int p_nEdition); 
        
        /// <summary>
        /// Field initializers run before the constructor body, so this object exists by the time
        /// its LicenseKey is read.
        /// </summary>
        private Licensing license = new Licensing();

        /// <summary>
        /// Reads the license key. If it cannot be processed, the
        /// license is treated as an evaluation license.
        /// </summary>
        public LicensingInfo()
        {
            int lp = 0;
            try {
                lp = ProcessDataEx(license.LicenseKey, ref licenseEvaluation,ref licenseDays,ref licenseIps,ref licenseEdition);
            }
            catch (Exception)
            {
                lp = 0;
            }
            finally
            {
                // The finally block runs after both the normal path and the catch, so a failed
                // call cannot leave values half-written by the native code.
                if (lp == 0) // Initialize the license status.
                {
                    licenseEvaluation =  1; 
                    licenseDays = 0;
                    licenseIps = 0;
                    licenseEdition = 0;
                }
            }
        }

        public bool IsEvaluation
        {
            get 
            {
                // Any nonzero value counts as evaluation, so 2 reads the same as 1.
                if (licenseEvaluation == 0)
                    return false;
                else
                    return true;
            }
        }
		// License evaluation days
		public int EvaluationDays
		{
			get	{ return this.licenseDays; }
		}
	
		// License evaluation ips
		public int EvaluationIps
		{
			get	{ return this.licenseIps; }
		}
    }
}
