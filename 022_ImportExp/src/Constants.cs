namespace ImportExp
{
	/// <summary>
	/// This class provides constants
	/// </summary>
	public class Constants
    {
    	
    	// Return values
        public const int RET_SUCCESS = 0;
        public const int RET_FAIL_OPEN_FILE = 1;
        public const int RET_FAIL_OPEN_DATABASE = 2;
        public const int RET_SOURCE_FOLDER_MISSING = 4;
        public const int RET_EXCEPTION = 10;
        public const int RET_INCOMPLETE = 11;
        public const int RET_SECTION_MISSING = 12;
        public const int RET_FAILED_OPEN_DEST_FILE = 13;
        public const int RET_FAILED_PARSE_DEST_XML = 14;
		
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
