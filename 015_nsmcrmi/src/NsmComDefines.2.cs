/*
 * Shared integer constants: operation ids 101 to 106, limits and field sizes for database updates,
 * and codes 1 to 3 for adding, editing or deleting a check.
 */
namespace nsmcrmi
{
	public class NsmComDefines
	{
		public const int OP_DB_SAVERULE_ID		= 101;
		public const int OP_DB_CHECK_ID			= 102;
		public const int OP_DB_ACTION_ID		= 103;
		public const int OP_DB_SERVICESTATUS_ID		= 104;
		public const int OP_DB_STATISTIC_ID		= 105;
		public const int OP_XML_CREATEOUT_ID	= 106;


		public const int NSM_DBUPDATES_LIMIT               = 10;
		public const int NSM_DBUPDATES_MAXWAITTIME         = 2;
		public const int NSM_DBUPDATES_SIZE_EXPLANATION    = 2048;
		public const int NSM_DBUPDATES_SIZE_CHECKNAME      = 512;
		public const int NSM_DBUPDATES_SIZE_ACTIONSTRING   = 1024;
		public const int NSM_DBUPDATES_SIZE_STATVALUETYPE  = 32;

		// NSM_DBUPDATES_CHECKINSTRUCT
		public const int NSM_DBUPDATES_CHECKINSTRUCT_ADD = 1;
		public const int NSM_DBUPDATES_CHECKINSTRUCT_EDIT = 2;
		public const int NSM_DBUPDATES_CHECKINSTRUCT_DEL = 3;
	}
}
