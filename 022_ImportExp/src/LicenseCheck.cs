using System;
using System.Runtime.InteropServices;

namespace ImportExp
{
    public class LicenseCheck
    {
        // Constants
		public const int UNLIMITED_COMPUTERS = -1;
		/// <summary>
		/// Several groups share numeric values (KEY_VALID and EVALUATION_KEY are both 1), so
		/// compare a result only with constants from its own group.
		/// </summary>
		public const int KEY_VALID = 1;
		public const int KEY_INVALID = 0;
		public const int EVALUATION_KEY = 1;
		public const int FULL_KEY = 0;
        /// <summary>
        /// These result codes put errors at zero or below, so a zero result reads as RESULT_ERROR
        /// here but as KEY_INVALID or FULL_KEY elsewhere.
        /// </summary>
        public const int RESULT_NOT_IN_EVALUATION = -2;
        public const int RESULT_ALREADY_STARTED = -1;
        public const int RESULT_ERROR = 0;
        public const int PRODUCT_EXPIRED = 1;
        public const int PRODUCT_NOT_EXPIRED = 0;
        public const int EDITION_PROFESSIONAL = 0;
        public const int EDITION_CONSULTANT = 1;
        public const int EDITION_ENTERPRISE = 2;

        // Methods
		[DllImport("plmodlop.dll")]
		public static extern int ProcessData([MarshalAs(UnmanagedType.LPStr)] String p_strSerial, ref Int32 p_nDays);

		/// <summary>
		/// The four ref Int32 arguments let the native call write values back into the caller's
		/// variables.
		/// </summary>
		[DllImport("plmodlop.dll")]
		public static extern int ProcessDataEx([MarshalAs(UnmanagedType.LPStr)] String p_strSerial, ref Int32 p_nEval, ref Int32 p_nDays, ref Int32 p_nIps, ref Int32 p_nEdition);

		/// <summary>
		/// The serial string is marshalled as an ANSI LPStr.
		/// </summary>
		[DllImport("plmodlop.dll")]
		public static extern int Initialize([MarshalAs(UnmanagedType.LPStr)] String p_strSerial);

		[DllImport("plmodlop.dll")]
		public static extern void Uninitialize(int p_handle);
    }

    public delegate void OnStatusDelegate(int status);
}
