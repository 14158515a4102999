/*
 * Holds integer constants shared by NSM object access code; because they are const, their values
 * are copied into callers when those are compiled, so changing one requires rebuilding every
 * assembly that uses it.
 */
namespace nsmcrmi
{
	/// <summary>
	/// Common (static) constants for NSM object access.
	/// </summary>
	public class NsmComDefines
	{
		/// <summary>
		/// The OP_ identifiers run consecutively from 101 to 106, and no two of them share a value.
		/// </summary>
		public const int	OP_DB_SAVERULE_ID		= 101;
		public const int	OP_DB_CHECK_ID			= 102;
		public const int	OP_DB_ACTION_ID			= 103;
		public const int	OP_DB_SERVICESTATUS_ID	= 104;
		public const int	OP_DB_STATISTIC_ID		= 105;
		public const int	OP_XML_CREATEOUT_ID		= 106;
		
		public const int NSM_DBUPDATES_LIMIT				= 10;
		public const int NSM_DBUPDATES_MAXWAITTIME			= 2;
		public const int NSM_DBUPDATES_SIZE_EXPLANATION		= 2048;
		public const int NSM_DBUPDATES_SIZE_CHECKNAME		= 512;
		public const int NSM_DBUPDATES_SIZE_ACTIONSTRING	= 1024;
		public const int NSM_DBUPDATES_SIZE_STATVALUETYPE	= 32;
		
		/// <summary>
		/// Add, edit and delete are 1, 2 and 3; none of them is 0.
		/// </summary>
		public const int NSM_DBUPDATES_CHECKINSTRUCT_ADD	= 1;
		public const int NSM_DBUPDATES_CHECKINSTRUCT_EDIT	= 2;
		public const int NSM_DBUPDATES_CHECKINSTRUCT_DEL	= 3;
	}
}
