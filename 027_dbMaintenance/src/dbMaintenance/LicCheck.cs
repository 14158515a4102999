/*
 * Declares result constants and the P/Invoke entry points of the native plmodlop.dll used for
 * serial-key checks; the class keeps no state.
 */
using System.Runtime.InteropServices;

namespace dbMaintenance
{
	/// <summary>
	/// LicCheck the class wraps the functions from the plmodlop.dll
	/// </summary>
	internal class LicCheck
	{
		// Exported constants
		public const int UNLIMITED_COMPUTERS = -1;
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
		/// Each serial is marshalled as a null-terminated ANSI string, and each ref int is passed
		/// by address so the native code can write a value back.
		/// </summary>
		[DllImport("plmodlop.dll")]
		public static extern int ProcessData([MarshalAs(UnmanagedType.LPStr)]string p_strSerial, ref int p_nDays);

		[DllImport("plmodlop.dll")]
		public static extern int ProcessDataEx([MarshalAs(UnmanagedType.LPStr)]string p_strSerial, ref int p_nEval, ref int p_nDays, ref int p_nIps, ref int p_nEdition);

		[DllImport("plmodlop.dll")]
		public static extern int Initialize([MarshalAs(UnmanagedType.LPStr)]string p_strSerial);

		[DllImport("plmodlop.dll")]
		public static extern void Uninitialize(int p_handle);
	};
}
