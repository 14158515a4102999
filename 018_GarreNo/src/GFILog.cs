/*
 * Gives logging calls a second set of names on top of LANDETROLog. GFILog inherits everything from
 * it and adds only two level constants. GFILogType maps many caller spellings onto LANDETROLogType
 * values, so code written against either naming uses the same logger. Calls such as
 * GFILog.LogEntry(GFILogType.lError, ...) go to LANDETROLog's members. The constants are const, so
 * their values are copied into each calling assembly at compile time, and changing a mapping here
 * needs those callers rebuilt.
 */
namespace GarreNo
{
	/// <summary>
	/// GFILog is another name for the logger LANDETROLog: its calls are LANDETROLog's, so entries
	/// still name the calling class and assembly.
	/// </summary>
	public class GFILog : LANDETROLog
	{
		/// <summary>
		/// DETAILED and ERROR are the only levels reachable through the GFILog name itself; the
		/// warning level is reachable only through GFILogType.warning.
		/// </summary>
		public const LANDETROLogType DETAILED = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType ERROR = LANDETROLogType.gfilogError;

		/// <summary>
		/// Adds no state: the file name and module name go straight to the LANDETROLog constructor.
		/// </summary>
		public GFILog(string p_sFileName, string p_sModuleName) : base(p_sFileName, p_sModuleName)
		{
		}
	}

	/// <summary>
	/// GFILogType: the spellings callers use for the three levels of LANDETROLogType.
	/// </summary>
	public static class GFILogType
	{
		/// <summary>
		/// Every entry is gfilogInformation or gfilogError except warning at the end. Names that
		/// differ only in case, such as error and Error or info and Info, are separate members, and
		/// removing either breaks the callers that spell it that way.
		/// </summary>
		public const LANDETROLogType Debug = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType DebugLog = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType DevelopmentLog = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType Enter = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType Error = LANDETROLogType.gfilogError;
		public const LANDETROLogType ErrorLog = LANDETROLogType.gfilogError;
		public const LANDETROLogType Exception = LANDETROLogType.gfilogError;
		public const LANDETROLogType Exit = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType Info = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType Information = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType LOG_EXCEPTION = LANDETROLogType.gfilogError;
		public const LANDETROLogType Log = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType MsgTypeError = LANDETROLogType.gfilogError;
		public const LANDETROLogType MsgTypeInfo = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType MsgTypeProductError = LANDETROLogType.gfilogError;
		public const LANDETROLogType debug_info = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType error = LANDETROLogType.gfilogError;
		public const LANDETROLogType errorLog = LANDETROLogType.gfilogError;
		public const LANDETROLogType fatal = LANDETROLogType.gfilogError;
		/// <summary>
		/// gfiltAlways maps to the error level, not information, so entries logged with it are
		/// filed as errors.
		/// </summary>
		public const LANDETROLogType gfiltAlways = LANDETROLogType.gfilogError;
		public const LANDETROLogType gfiltDetail = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType gfiltDetailed = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType gfiltFatal = LANDETROLogType.gfilogError;
		public const LANDETROLogType gfiltLow = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType gltError = LANDETROLogType.gfilogError;
		public const LANDETROLogType gltTrace = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType info = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType lError = LANDETROLogType.gfilogError;
		public const LANDETROLogType lTraceAll = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType ltError = LANDETROLogType.gfilogError;
		public const LANDETROLogType ltMethodExit = LANDETROLogType.gfilogInformation;
		public const LANDETROLogType trace = LANDETROLogType.gfilogInformation;
		/// <summary>
		/// The only mapping onto gfilogWarning.
		/// </summary>
		public const LANDETROLogType warning = LANDETROLogType.gfilogWarning;
	}
}
