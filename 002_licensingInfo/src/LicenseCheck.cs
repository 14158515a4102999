/*
 * Declares the native license routines and the integer codes their results use. Every routine and
 * code is static, so callers need no instance. Keys are passed as null-terminated ANSI strings
 * with the stdcall convention, and the figures come back through ref parameters.
 */
namespace licensingInfo
{
	/// <summary>
	/// Summary description for LicenseCheck.
	/// </summary>
	public class LicenseCheck
	{
		//CONSTANTS
		public const int UNLIMITED_COMPUTERS = -1;
		/// <summary>
		/// Callers compare results with the literal 1 and computer counts with -1, matching
		/// KEY_VALID, EVALUATION_KEY and UNLIMITED_COMPUTERS.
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
		/// <summary>
		/// Edition codes as returned through p_nEdition. The dialog applies its folder and database
		/// limits to EDITION_PROFESSIONAL only.
		/// </summary>
		public const int EDITION_PROFESSIONAL = 0;
		public const int EDITION_CONSULTANT = 1;
		public const int EDITION_ENTERPRISE = 2;

		/// <summary>
		/// Checks a key alone and reports a day count through p_nDays. The views use that count for
		/// the expiry text and for the second figure shown for an evaluation key.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("plmodlop.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Ansi)] 
		public static extern int ProcessData( [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.LPStr)] string p_strSerial, ref int p_nDays);

		/// <summary>
		/// Checks a key and reports, through the ref parameters, the evaluation flag, days,
		/// computer limit and edition. The caller must supply all four as initialised variables.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("plmodlop.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Ansi)] 
		public static extern int ProcessDataEx( [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.LPStr)] string p_strSerial, ref int p_nEval, ref int p_nDays, ref int p_nIps, ref int p_nEdition);

		[System.Runtime.InteropServices.DllImport("plmodlop.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Ansi)] 
		public static extern int Initialize( [System.Runtime.InteropServices.MarshalAs (System.Runtime.InteropServices.UnmanagedType.LPStr)] string p_strSerial);

		[System.Runtime.InteropServices.DllImport("plmodlop.dll", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall, CharSet=System.Runtime.InteropServices.CharSet.Ansi)] 
		public static extern void Uninitialize(int p_handle);

		public LicenseCheck()
		{
		}
	}
}
