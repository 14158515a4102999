/*
 * Holds the shared result codes, configuration file names and option key lists. Export joins the
 * file-name constants onto a source folder path and returns the RET_ codes from ExportData.
 */
namespace ImportExp
{
	/// <summary>
	/// This class provides constants
	/// </summary>
	public class Constants
    {
    	
    	// Return values
        public const int RET_SUCCESS = 0;
        /// <summary>
        /// ExportData returns these RET_ codes. It runs each later export step only while the
        /// result is still 0, so any non-zero code skips the steps after it.
        /// </summary>
        public const int RET_FAIL_OPEN_FILE = 1;
        public const int RET_FAIL_OPEN_DATABASE = 2;
        public const int RET_SOURCE_FOLDER_MISSING = 4;
        public const int RET_EXCEPTION = 10;
        public const int RET_INCOMPLETE = 11;
        public const int RET_SECTION_MISSING = 12;
        public const int RET_FAILED_OPEN_DEST_FILE = 13;
        public const int RET_FAILED_PARSE_DEST_XML = 14;

        // Import results: ImportData goes on only while a step gives SUCCESS
        public const int SUCCESS = RET_SUCCESS;
        /// <summary>
        /// The import results reuse the RET_ numbers, so a failure such as opening a file has the
        /// same value on both paths. Codes 20 to 23 exist only for import.
        /// </summary>
        public const int ERROR_OPEN_XML_FILE = RET_FAIL_OPEN_FILE;
        public const int ERROR_OPEN_DATABASE_FILE = RET_FAIL_OPEN_DATABASE;
        public const int ERROR_EXCEPTION = RET_EXCEPTION;
        public const int INCOMPLETE_DATA_SOURCE = RET_INCOMPLETE;
        public const int ERROR_IMPORT_OPTIONS = RET_SECTION_MISSING;
        public const int ERROR_CAN_T_LOAD_XML = 20;
        public const int ERROR_CAN_T_SAVED_XML = 21;
        public const int ERROR_NEW_SECURITY_COMM = 22;
        public const int RULES_AMOUNT_EXCEEDED = 23;
        /// <summary>
        /// This follows LicenseCheck.KEY_VALID instead of a literal, so it changes whenever that
        /// value does.
        /// </summary>
        public const int LICENSE_KEY_VALID = LicenseCheck.KEY_VALID;
		
		// file name constants
        public const string FoldersFileName = "\\toolcfg_folders.xml";
        public const string ChecksFileName = "\\toolcfg_rules.xml";
        public const string AlertingOptionsFileName = "\\toolcfg_alertingoptions.xml";
        public const string MonitoringOptionsFileName = "\\toolcfg_monitoringoptions.xml";
        public const string RemotemonitoringOptionsFileName = "\\toolcfg_remotemonitoringoptions.xml";
        public const string SMSProvidersFileName = "\\toolcfg_smsproviders.xml";
        public const string LandetroCommsFileName = "\\toolcfg_gficomms.xml";
        public const string UsersAndGroupsFileName = "\\toolcfg_usersandgroups.xml";
        public const string LoggingFileName = "\\toolcfg_logging.xml";
        public const string LicenseFileName = "\\toolcfg_licensing.xml";
		/// <summary>
		/// Export reads this file as raw bytes and writes it base64-encoded into the "dta" section.
		/// </summary>
		public const string DtaFileName = "\\nsm.dta";
		public const string ConnectionDtaFileName = "\\nsmdatabase.dta";
    	public const string DbFileName = "\\rulestat.mdb";
    	
    	public const string NSM5SectionName = "NSM 5.x/6.0 SMS server";
    	
    	public const string InbuildSMSServer = "In-built GSM SMS Server";
    	
    	public static string[] AlertingOptions = new string[] { "SMSCProviderID",
		        												"SenderAddress",
		        												"SMSCPulse",
		        												"SMSCRedial",
		        												"SMSCHwFlow",
		        												"SMSCSwFlow",
		        												"SMSCPort",
		        												"SMSCDialPrefix",
		        												"SMSCInitString" };
		/// <summary>
		/// The old and new provider arrays line up by index. Each new name is the old one with an
		/// SMSC prefix, except SMSCProtocol, which is the same in both.
		/// </summary>
		public static string[] OldProvidersOptions = new string[] { "DialinNumber",
		        													"TransSpeed",
		        													"Password",
		        													"DataFormat",
		        													"SMSCProtocol" };
		public static string[] NewProvidersOptions = new string[] { "SMSCDialinNumber",
		        													"SMSCTransSpeed",
		        													"SMSCPassword",
		        													"SMSCDataFormat",
		        													"SMSCProtocol" };
    }    
}
