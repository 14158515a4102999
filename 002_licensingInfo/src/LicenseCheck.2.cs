/*
 * Declares the native entry points of plmodlop.dll that check license keys, together with named
 * codes for their results. Strings are passed as ANSI, and results come back as int return values
 * and ref ints.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace licensingInfo
{
    public class LicenseCheck
    {
        public const int UNLIMITED_COMPUTERS = -1;
        /// <summary>
        /// DlgLicense compares against literal values rather than these names, so the two must stay
        /// in step.
        /// </summary>
        public const int KEY_VALID = 1;
        public const int KEY_INVALID = 0;
        public const int EVALUATION_KEY = 1;
        public const int FULL_KEY = 0;
        public const int RESULT_NOT_IN_EVALUATION = -2;
        public const int RESULT_ALREADY_STARTED = -1;
        public const int RESULT_ERROR = 0;
        
        public const int PRODUCT_EXPIRED = 1;
        public const int PRODUCT_NOT_EXPIRED = 0;
        public const int EDITION_PROFESSIONAL = 0;
        public const int EDITION_CONSULTANT = 1;
        public const int EDITION_ENTERPRISE = 2;

        /// <summary>
        /// Fills only a days count; DlgLicense uses it as a fallback when ProcessDataEx does not
        /// return 1.
        /// </summary>
        [DllImport("plmodlop.dll")]
        public static extern int ProcessData([MarshalAs(UnmanagedType.LPStr)] string p_strSerial, ref int p_nDays);

        /// <summary>
        /// Returns 1 for a valid key and reports the evaluation flag, days, computer limit (-1 for
        /// unlimited) and edition.
        /// </summary>
        [DllImport("plmodlop.dll")]
        public static extern int ProcessDataEx([MarshalAs(UnmanagedType.LPStr)] string p_strSerial, ref int p_nEval, ref int p_nDays, ref int p_nIps, ref int p_nEdition);

        [DllImport("plmodlop.dll")]
        public static extern int Initialize([MarshalAs(UnmanagedType.LPStr)] string p_strSerial);

        [DllImport("plmodlop.dll")]
        public static extern void Uninitialize(int p_handle);

    }
}
