/*
 * Holds the editable state of one monitoring check in a Windows Forms dialog and hands it to its
 * owner through public properties, fields and events. Most properties simply wrap private fields.
 * A few add logic: PluginLoaded empties the plug-in panel when it is switched off,
 * ScanFrequencyUnit converts between the frequency combo's index and a unit string, and the
 * write-only CheckId logs each new value. The constructor records the edit mode before building
 * the controls. The owner subscribes to SaveCheckProperties and ValidateChecksHosts to react to
 * saves and to rule on host strings.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using GarreNo;
using nsmcrmi;
using CommInterface;
using CustomCtrls;

namespace monitoringRules
{
	/// <summary>
	/// Takes no arguments and returns nothing, so a subscriber has to read the saved values back
	/// from the form's public members.
	/// </summary>
	public delegate	void SaveRuleSettings();
	/// <summary>
	/// The bool result lets a handler accept or reject the host string passed with the sender.
	/// </summary>
	public delegate bool ValidateChkHost(object sender, string strHost);

	public partial class CheckProperties : System.Windows.Forms.Form
	{
		#region Private class members
		#region Controls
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
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.TabPage tabMaintenance;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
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
		#endregion UI Controls
		#region Constants and Globals
		/// <summary>
		/// Container released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Starts at -1 and changes only through the CheckId setter, which has no getter, so
		/// outside code cannot read it back.
		/// </summary>
		private long _CheckId = -1;
		private string _CheckType = "";
		private long _FolderId = -1;
		private string _DependenciesList = "";
		/// <summary>
		/// These three change flags start false and have public setters, so the form's users decide
		/// when each one is raised or cleared.
		/// </summary>
		private bool _HasCalendarChanged = false;
		private bool _HasMaintenanceExpChanged = false;
		private bool _HasDependenciesChanged = false;
		private string _PluginPath = string.Empty;
		/// <summary>
		/// Changed through PluginLoaded, whose setter also clears the plug-in panel when the value
		/// turns false.
		/// </summary>
		private bool _PluginLoaded = false;		
		public	nsmcrmi.CheckTypes	_CrmiCheckTypes = null;
		public nsmcrmi.Rules		_CrmiRules = null;
		public nsmcrmi.Folders		_CrmiFolders = null;
		/// <summary>
		/// Private limit, while the matching host limit below is a public field that callers can
		/// overwrite.
		/// </summary>
		private int _MaxDependencies = 10;
		public int _MaxHosts = 10;
		private bool _UsesTargetHost = true;
		private bool _UsesCredentials = true;
		/// <summary>
		/// Null until a caller assigns an array.
		/// </summary>
		public long[] ChecksIds = null;
		/// <summary>
		/// Sort state starts at column 0 with _SortAscending false, so the first order is
		/// descending.
		/// </summary>
		private int _SortedColumn = 0;
		private bool _SortAscending = false;
		/// <summary>
		/// Public field created with the form, so callers may replace the instance as well as edit
		/// it.
		/// </summary>
		public Calendar _Calendar = new Calendar();
		/// <summary>
		/// These three settings objects are created with the form and exposed only through
		/// getter-only properties, so callers edit these instances in place instead of replacing
		/// them.
		/// </summary>
		private NotificationSettingsData _NotificationData = new NotificationSettingsData();
		private ActionsSettingsData _ActionsSettings = new ActionsSettingsData();
		private RebootSettingsData _RebootSettings = new RebootSettingsData();
		/// <summary>
		/// Untyped ArrayList, so items must be cast to their type when read back.
		/// </summary>
		public ArrayList MaintenaceOperations = new ArrayList();
		private System.Windows.Forms.Button btnRemoveMaintenanceOp;
		protected internal System.Windows.Forms.TextBoxV edPassword;
		protected internal System.Windows.Forms.TextBoxV edUserName;
		protected internal System.Windows.Forms.RadioButton rbAlternativeCred;
		protected internal System.Windows.Forms.RadioButton rbNSMSecurityCtx;
		protected internal System.Windows.Forms.ListBox lstMaintOps;
		#endregion Constants and Globals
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
		#endregion Private Members
	
		#region Public Members

		#region Properties
		public string CheckType
		{ 
			get{return _CheckType;} 
			set{_CheckType=value;} 
		}

		public long FolderId
		{ 
			get{return _FolderId;} 
			set{_FolderId=value;} 
		}

		public string DependenciesList
		{ 
			get{return _DependenciesList;} 
			set{_DependenciesList=value;} 
		}
		public bool HasCalendarChanged
		{ 
			get{return _HasCalendarChanged;} 
			set{_HasCalendarChanged=value;} 
		}
		public bool HasMaintenanceExpChanged
		{ 
			get{return _HasMaintenanceExpChanged;} 
			set{_HasMaintenanceExpChanged=value;} 
		}
		public bool HasDependenciesChanged
		{ 
			get{return _HasDependenciesChanged;} 
			set{_HasDependenciesChanged=value;} 
		}
		public bool PluginLoaded
		{ 
			get{return _PluginLoaded;} 
			// Does nothing when the new value equals the current one, so repeated assignments are
			// harmless.
			set{
				if(_PluginLoaded!=value)
				{
					// Turning the flag off removes every control from panelPlugin. Turning it on
					// only records true and loads nothing.
					if(!value)
					{
						panelPlugin.Controls.Clear();
					}
					_PluginLoaded=value;
				}
			} 
		}

		public string PluginPath
		{ 
			get{return _PluginPath;} 
			set{_PluginPath=value;} 
		}

		public bool UsesTargetHost
		{ 
			get{return _UsesTargetHost;} 
			set{_UsesTargetHost=value;} 
		}
		public bool UsesCredentials
		{ 
			get{return _UsesCredentials;} 
			set{_UsesCredentials=value;} 
		}

		public	EditState Type
		{
			get{return _Type;}set{_Type=value;}
		}
		public	nsmcrmi.ResStrings Strings
		{
			get{return _Strings;}set{_Strings=value;}
		}
		#endregion
	
		#region Events
		public event SaveRuleSettings SaveCheckProperties;
		public event ValidateChkHost ValidateChecksHosts;
		#endregion

		/// <summary>
		/// Write-only: each assigned value is logged through GFILog before it is stored, so every
		/// change of the ID leaves a log entry.
		/// </summary>
		public	long CheckId {set{GFILog.LogEntry(GFILogType.gfiLogUserDefined,"New Check ID value {0}",value);_CheckId=value;}}
		public string ScanFrequencyUnit
		{
			get
			{
				// With no selection SelectedIndex is -1, and the getter returns an empty string
				// instead of indexing the array.
				if(comboFrequence.SelectedIndex <0)
					return "";
				// The combo index is used directly as an index into
				// ConstantData.ScanFrequencyUnits, so the order of the combo items must match the
				// order of that array.
				return ConstantData.ScanFrequencyUnits[comboFrequence.SelectedIndex];
			}
			set
			{
				// Only the first three entries are searched. The compare ignores case, so a value
				// that differs from entry 1 only in letter case still selects index 1.
				for(int i=0;i < 3; i++)
				{
					if(String.Compare(ConstantData.ScanFrequencyUnits[i],value,true) == 0)
					{
						comboFrequence.SelectedIndex = i;
						return;
					}
				}
				// When nothing matches, the selection is cleared to -1, and the getter then
				// returns an empty string.
				comboFrequence.SelectedIndex = -1;
			}
		}
		public	CommInterface.ICheckPlugin	Plugin
		{
			get{return _Plugin;}
		}	
		public	NotificationSettingsData	NotificationData
		{
			get{return _NotificationData;}
		}
		public	ActionsSettingsData	ActionsSettings
		{
			get{return _ActionsSettings;}
		}
		public	RebootSettingsData	RebootSettings
		{
			get{return _RebootSettings;}
		}
		#endregion Public Members

		#region Constructor & Destructor
		/// <summary>
		/// The edit mode is stored before InitializeComponent runs.
		/// </summary>
		public CheckProperties(EditState Type)
		{
			_Type=Type;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the component container only when called with disposing true. The base
			// class then handles the form itself.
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
		#region event handlers
		/// <summary>
		/// These fields back Type, Strings and the getter-only Plugin property.
		/// </summary>
		private EditState		_Type;
		private nsmcrmi.ResStrings _Strings;
		private CommInterface.ICheckPlugin _Plugin;
		#endregion	//	Private Members
		#region Private Functions
		#endregion
	}
}
