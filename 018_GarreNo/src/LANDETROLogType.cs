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
	}
		#endregion
}
