/*
 * Holds the state and data of a Windows Forms dialog for one check's properties: its edit state,
 * the ids of the check and folder, change flags, plugin details, settings objects and the
 * designer's controls. Most properties simply read or write a private field. Only PluginLoaded,
 * ScanFrequencyUnit and CheckId add behaviour: they clear the plugin panel, map the frequency
 * combo index to a unit string, and log each new id. Owners subscribe to two events to save the
 * settings and to validate hosts, and their handlers are stored in private delegate fields. The
 * constructor stores the edit state before the designer builds the controls.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;

using GarreNo;

// Resources
namespace monitoringRules
{
	/// <summary>
	/// Handlers receive the whole dialog so they can read every setting from it.
	/// </summary>
	public delegate void SaveRuleSettings( CheckProperties chkProps );
    /// <summary>
    /// Called to let the owner confirm that the given host may be used by the checks (ids) of the
    /// folder before it is accepted.
    /// </summary>
    public delegate bool ValidateChkHost( string computer, long folderId, long[] checksIds);
	
	/// <summary>
	/// Summary description for CheckProperties.
	/// </summary>
	public partial class CheckProperties : System.Windows.Forms.Form
	{
		#region Instance Variables
		/// <summary>
		/// Set only by the constructor or the Type property, and set before InitializeComponent
		/// runs.
		/// </summary>
		private EditState _Type;
		private nsmcrmi.ResStrings _Strings;
        /// <summary>
        /// Starts at -1. It is written only through the write-only CheckId property, which logs
        /// each value, and nothing in this file reads it.
        /// </summary>
        private long _CheckId = -1;
        private string _CheckType = "";
        /// <summary>
        /// Starts at -1 until an owner assigns FolderId.
        /// </summary>
        private long _FolderId = -1;
        private string _DependenciesList = "";
        /// <summary>
        /// The three change flags start false and change only when something outside this file sets
        /// their properties. Nothing here sets them to true.
        /// </summary>
        private bool _HasCalendarChanged = false;
        private bool _HasMaintenanceExpChanged = false;
        private bool _HasDependenciesChanged = false;
        private string _PluginPath = string.Empty;
        /// <summary>
        /// Changed through PluginLoaded, whose setter clears panelPlugin on a true-to-false change.
        /// </summary>
        private bool _PluginLoaded = false;

        /// <summary>
        /// These public fields stay null until the owner assigns them. Nothing in this file creates
        /// them.
        /// </summary>
        public nsmcrmi.CheckTypes _CrmiCheckTypes = null;
        public nsmcrmi.Rules _CrmiRules = null;
        public nsmcrmi.Folders _CrmiFolders = null;

        /// <summary>
        /// These fields set the limits on dependencies and hosts. _MaxHosts is public, so callers
        /// can change it directly.
        /// </summary>
        private int               _MaxDependencies = 10;
        /// <summary>
        /// This field backs the SaveCheckProperties event. Its add and remove accessors combine
        /// delegates into it, so it stays null until someone subscribes.
        /// </summary>
        private SaveRuleSettings  _SaveCheckPropertiesHandler;
        public  int               _MaxHosts = 10;
        private bool              _UsesTargetHost = true;
        private bool              _UsesCredentials = true;
        /// <summary>
        /// This field backs the ValidateChecksHosts event. It stays null until a handler is added.
        /// </summary>
        private ValidateChkHost   _ValidateChecksHostsHandler;
		
		/// <summary>
		/// Stays null until a caller assigns it.
		/// </summary>
		public  long[]            ChecksIds = null;
		/// <summary>
		/// The list sort state starts on column 0 with _SortAscending false.
		/// </summary>
		private int               _SortedColumn = 0;
		private bool              _SortAscending = false;
		/// <summary>
		/// Created when the form is built. As a public field, callers can replace it.
		/// </summary>
		public Calendar			  _Calendar = new Calendar();
        /// <summary>
        /// The three settings objects are created once with the form. Their properties have no
        /// setter, so callers reach them only through the getters.
        /// </summary>
        private NotificationSettingsData _NotificationData = new NotificationSettingsData();
        private ActionsSettingsData _ActionsSettings = new ActionsSettingsData();
        private RebootSettingsData _RebootSettings = new RebootSettingsData();
        /// <summary>
        /// An untyped ArrayList, so it accepts items of any type and gives them back as object.
        /// </summary>
        public System.Collections.ArrayList MaintenaceOperations = new System.Collections.ArrayList();

        /// <summary>
        /// Stays null in this file. The Plugin property only exposes it and has no setter.
        /// </summary>
        private CommInterface.ICheckPlugin _Plugin = null;

        #endregion
       

		#region Properties
        public string CheckType
        {
            get
            {
                return _CheckType;

            }
            set
            {
                _CheckType = value;
            }

        }
        public long FolderId
        {
            get
            {
                return _FolderId;

            }
            set
            {
                _FolderId = value;
            }

        }
        public string DependenciesList
        {
            get
            {
                return _DependenciesList;

            }
            set
            {
                _DependenciesList = value;

            }
        }
        public bool HasCalendarChanged
        {
            get
            {
                return _HasCalendarChanged;
            }
            set 
            {
                _HasCalendarChanged = value;
            }
        }
        public bool HasMaintenanceExpChanged
        {
            get
            {
                return _HasMaintenanceExpChanged;
            }
            set
            {
                _HasMaintenanceExpChanged = value;
            }
        }
        public bool HasDependenciesChanged
        {
            get
            {
                return _HasDependenciesChanged;
            }
            set
            {
                _HasDependenciesChanged = value;
            }
        }
        public bool PluginLoaded
        {
            get
            {
                return _PluginLoaded;
            }
            set
            {                 
                // The setter does nothing when the value is unchanged. Going from true to false
                // empties panelPlugin before the flag is stored. Going from false to true only
                // stores the flag and adds no controls.
                if ( _PluginLoaded != value )
                {
                    if ( value == false )
                        panelPlugin.Controls.Clear ();

                    _PluginLoaded = value;
                }
            }
        }
        public string PluginPath
        {
            get
            {
                return _PluginPath;
            }
            // Storing a path does not load anything and does not change PluginLoaded.
            set
            {
                // Save the value
                _PluginPath = value;
            }
        }
        public bool UsesTargetHost
        {
            get
            {
                return _UsesTargetHost;
            }
            set
            {
                _UsesTargetHost = value;
            }

        }
        public bool UsesCredentials
		{
			get
			{
                return _UsesCredentials;
			}
			set
			{
                _UsesCredentials = value;
			}
		}

		public EditState Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
			}
		}
        public nsmcrmi.ResStrings Strings
		{
			get
			{
				return _Strings;
			}
			set
			{
				_Strings = value;
			}
		}

        public CommInterface.ICheckPlugin Plugin
        {
            get
            {
                return _Plugin;
            }
        }

        /// <summary>
        /// Maps the frequency combo's selected position to the entry at the same index in
        /// ConstantData.ScanFrequencyUnits.
        /// </summary>
        public string ScanFrequencyUnit 
        {
            get
            {
                // SelectedIndex is -1 when nothing is selected. Returning "" here keeps -1 from
                // being used as an array index.
                if ( comboFrequence.SelectedIndex < 0 )
                    return "";

                return ConstantData.ScanFrequencyUnits[comboFrequence.SelectedIndex]; 
            }

            set
            {
                // Checks only the first three units and ignores letter case. For example, a value
                // that matches entry 1 apart from case selects combo index 1, and the loop stops
                // at the first match.
                for ( int i = 0; i < 3;i ++ )
                {
                    if ( string.Compare ( ConstantData.ScanFrequencyUnits[i], value, true ) == 0 )
                    {
                        comboFrequence.SelectedIndex = i;
                        return;
                    }
                }
                // Any value that matches none of the three units, including null, clears the
                // combo's selection instead of keeping the old one.
                comboFrequence.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// The property is write-only, so callers cannot read the id back through it.
        /// </summary>
        public long CheckId 
        {
            set 
            {
                // Logs at detail level before storing, so each assignment leaves a trace, even
                // when the value is the same as before.
                GFILog.LogEntry(GFILogType.gfiltDetail, "New Check ID value {0}", value);
                _CheckId = value;
            }
         }

        public NotificationSettingsData NotificationData
        {
            get
            {
                return _NotificationData;
            }
        }
        public ActionsSettingsData ActionsSettings
        {
            get
            {
                return _ActionsSettings;
            }
        }
        public RebootSettingsData RebootSettings
        {
            get 
            {
                return _RebootSettings;
            }
        }
        
		#endregion

        #region Events
        /// <summary>
        /// Explicit accessors keep subscribers in the private field. Adding the same handler twice
        /// makes it run twice, and removing it takes away one copy.
        /// </summary>
        public event SaveRuleSettings SaveCheckProperties
        {
            add { _SaveCheckPropertiesHandler += value; }
            remove { _SaveCheckPropertiesHandler -= value; }
        }
        /// <summary>
        /// Because this delegate returns bool, invoking it with several subscribers returns only
        /// the last handler's result.
        /// </summary>
        public event ValidateChkHost ValidateChecksHosts
        {
            add { _ValidateChecksHostsHandler += value; }
            remove { _ValidateChecksHostsHandler -= value; }
        }
        #endregion

        #region Windows Constructor
        /// <summary>
        /// Members marked protected internal can be reached from code in the same assembly and from
        /// derived classes. The private ones are used only inside this class.
        /// </summary>
        private System.Windows.Forms.TabPage tabGeneral;
		private System.Windows.Forms.TabPage tabCredentials;
		private System.Windows.Forms.TabPage tabActions;
		private System.Windows.Forms.TabPage tabDependencies;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button applyButton; 
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		protected internal System.Windows.Forms.ComboBox comboFrequence;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TabPage tabMaintenance;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        protected internal System.Windows.Forms.TabControl tabProperties;
		protected internal System.Windows.Forms.TextBoxV edErrors;
		protected internal System.Windows.Forms.TextBoxV edMinutes;
		protected internal System.Windows.Forms.TextBoxV edHost;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Button btnNotificationsSettings;
        private System.Windows.Forms.Button btnRunExternalFileSettings;
        private System.Windows.Forms.Button btnRebootSettings;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Button btnAddDependecies;
        private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Button btnAddMaintenanceOp;
		protected internal System.Windows.Forms.TextBoxV edPassword;
		protected internal System.Windows.Forms.TextBoxV edUserName;
        protected internal System.Windows.Forms.RadioButton rbAlternativeCred;
        protected internal System.Windows.Forms.RadioButton rbNSMSecurityCtx;
		private System.Windows.Forms.Button btnRemoveMaintenanceOp;
		protected internal System.Windows.Forms.ListBox lstMaintOps;
		private System.Windows.Forms.TabPage tabCheckParameters;
		protected internal System.Windows.Forms.TextBoxV edCheckDescription;
		protected internal System.Windows.Forms.TextBoxV edCheckName;
		private System.Windows.Forms.Label labelCheckDescription;
		private System.Windows.Forms.Label labelCheckName;
		protected internal System.Windows.Forms.CheckBox chkInheritTargetComputer;
		protected internal System.Windows.Forms.CheckBox chkInheritScanFrequency;
		protected internal System.Windows.Forms.CheckBox chkInheritErrorThreshold;
		protected internal System.Windows.Forms.CheckBox chkInheritCredentials;
		protected internal System.Windows.Forms.CheckBox chkInheritActionNotifications;
		protected internal System.Windows.Forms.CheckBox chkInheritRunExternal;
		protected internal System.Windows.Forms.CheckBox chkInheritDependencies;
		protected internal System.Windows.Forms.CheckBox chkInheriteMaintenance;
        protected internal System.Windows.Forms.CheckBox chkInheriteReboot;
        private System.Windows.Forms.Button btnRemoveDependencies;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Panel panelPlugin;
        protected internal System.Windows.Forms.PictureBox pictureCheckType;
        protected internal System.Windows.Forms.ImageList imageListChecks;
        protected internal System.Windows.Forms.Label lblCheckDescription;
        private System.Windows.Forms.ImageList imageListDeps;
        private System.Windows.Forms.ListView lstChecks;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label lblErrors;
        protected internal System.Windows.Forms.RadioButton rbAllSucceed;
        protected internal System.Windows.Forms.RadioButton rbOnlyOne;
        private System.Windows.Forms.Label lblRebootSettings;
        private System.Windows.Forms.Label lblRunExternalFileSettings;
        private System.Windows.Forms.Label lblNotificationsSettings;
        private System.Windows.Forms.Label lblDepsNote;
        private System.Windows.Forms.Label lblPleaseConfigure;
        private System.Windows.Forms.Label lblMaintenanceOutOfSch;
        private System.Windows.Forms.Label lblMaintenanceNote;
        private System.Windows.Forms.Label lblMaintenanceTop;
        private System.Windows.Forms.Label lblCredentialsTop;
        private System.Windows.Forms.Label lblErrorThreshold;
        private System.Windows.Forms.Label lblScanFrequency;
        private System.Windows.Forms.Label lblTargetHost;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.Label lblMinutes;
        protected internal System.Windows.Forms.TextBoxV edCertificateFile;
        private System.Windows.Forms.Label lblCertificateFile;
        protected internal System.Windows.Forms.TextBoxV edSSHUserName;
        private System.Windows.Forms.Label lblSShUserName;
        protected internal System.Windows.Forms.RadioButton rbCertificateAuth;
        private System.Windows.Forms.Label lblLogonNote2;
        private System.Windows.Forms.Label lblLogonNote1;
        private System.Windows.Forms.Label lblSepartorMaintenanceBottom;
        private System.Windows.Forms.ImageList imageListArrows;
        private System.Windows.Forms.Panel pnlNotUsed;
        private System.Windows.Forms.PictureBox pictureLogonCredentials;
        private System.Windows.Forms.Label labelLineCredentials;
        private System.Windows.Forms.Label labelLogonCredentials;
        private System.Windows.Forms.Label lblNotUsedCredentials;
        private System.Windows.Forms.Button btnCertificateBrowse;
        private System.Windows.Forms.OpenFileDialog openCertificateFileDlg;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
		/// <summary>
		/// The Type argument is the only input. All other state comes from field initializers and
		/// later assignments.
		/// </summary>
		public CheckProperties(EditState Type)
		{
			//
			// Required for Windows Form Designer support
			//

			// Save what we are passed using the constructor
            _Type = Type;
          
			// Called after _Type is set, so the edit state is already in place while the controls
			// are being built.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not during
			// finalization. base.Dispose runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

	}
}
