using System.Xml.XPath;
using System.Data.SqlClient;
using System.Security;

namespace GarreNo
{
	#region Public Enums

	/// <summary>
	/// Event types of a log entry.
	/// </summary>
	public enum LANDETROLogType
	{
		/// <summary>
		/// Represents the error event type
		/// </summary>
		gfilogError,
		/// <summary>
		/// Represents the warning event type
		/// </summary>
		gfilogWarning,
		/// <summary>
		/// Represents the information event type
		/// </summary>
		gfilogInformation,
		// Other spellings used by callers, each one of the three levels by its meaning.
		DEBUG = gfilogInformation,
		Debug = gfilogInformation,
		DiagnosticsStart = gfilogInformation,
		ERROR = gfilogError,
		Error = gfilogError,
		ErrorLog = gfilogError,
		ErrorLogFilter = gfilogError,
		Exception = gfilogError,
		Fatal = gfilogError,
		Info = gfilogInformation,
		LOG_DEBUG = gfilogInformation,
		LOG_ERROR = gfilogError,
		LOG_HIGH = gfilogWarning,
		Level3 = gfilogInformation,
		Log_Info = gfilogInformation,
		Serious = gfilogError,
		Warning = gfilogWarning,
		debug = gfilogInformation,
		detail = gfilogInformation,
		error = gfilogError,
		gfilogtypeError = gfilogError,
		gfiltDebugInfo = gfilogInformation,
		kLogDebug = gfilogInformation,
		kLogError = gfilogError,
		landetroErrorMajor = gfilogError,
		landetroLogDebug = gfilogInformation,
	}
		#endregion
}
