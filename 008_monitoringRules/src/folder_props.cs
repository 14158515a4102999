/*
 * Holds the state of a dialog that creates or edits a monitoring folder. The designer controls
 * carry the visible fields, and the settings objects and change flags carry data that callers read
 * or fill in around the dialog. The constructor takes an EditState that records whether the dialog
 * is creating or editing, and callers can read it back through Type. ScanFrequencyUnit converts
 * between the frequency combo box's selected index and the entries of
 * ConstantData.ScanFrequencyUnits. The SaveNewFolder, SaveFolderProperties and
 * ValidateHostForFolder events let subscribers handle saving and host checks.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace monitoringRules
{
  /// <summary>
  /// New marks a dialog that creates a folder, Edit one that changes an existing folder or check,
  /// EditMultiple one that changes several at once; the constructor stores the value in _Type.
  /// The other names are the spellings callers use for the same three states.
  /// </summary>
  public enum EditState {New, Edit, EditMultiple,
    NEW = New, EDIT = Edit, Update = Edit, Clone = Edit, Edit_Multiple = EditMultiple};

  /// <summary>Handlers receive the whole dialog so they can read every setting from it.</summary>
  public delegate void SaveSettings(FolderProperties dlgFolderProperties);
  /// <summary>Lets the owner confirm that the folder (id) may use the given computer.</summary>
  public delegate bool ValidateHost(string computer, long folderId);

  public partial class FolderProperties : System.Windows.Forms.Form
  {
    #region Designer defined variables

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
    private System.Windows.Forms.Label labelFolderName;
    private System.Windows.Forms.Label labelFolderDescription;
    private System.Windows.Forms.PictureBox pictureBox2;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.PictureBox pictureBox3;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    /// <summary>
    /// Controls declared protected internal can be read and filled by other code in the same
    /// assembly and by subclasses, not only by this form.
    /// </summary>
    protected internal System.Windows.Forms.ComboBox comboFrequence;
    private System.Windows.Forms.PictureBox pictureBox4;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.PictureBox pictureBox5;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label lblUserName;
    private System.Windows.Forms.TabPage tabMaintenance;
    private System.Windows.Forms.Label lblPassword;
    private System.Windows.Forms.PictureBox pictureBox6;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.TabControl tabProperties;
    protected internal System.Windows.Forms.TextBoxV edErrors;
    protected internal System.Windows.Forms.TextBoxV edMinutes;
    protected internal System.Windows.Forms.TextBoxV edHost;
    protected internal System.Windows.Forms.TextBoxV edFolderDescription;
    protected internal System.Windows.Forms.TextBoxV edFolderName;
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
    protected internal System.Windows.Forms.ListView lstChecks;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.Button btnRemoveDependencies;
    private System.Windows.Forms.ImageList imageListDeps;
    private System.Windows.Forms.Label lblFrequency;
    private System.Windows.Forms.Label lblErrors;
    protected internal System.Windows.Forms.RadioButton rbOnlyOne;
    protected internal System.Windows.Forms.RadioButton rbAllSucceed;
    private System.Windows.Forms.Label lblCertificateFile;
    private System.Windows.Forms.Label lblSShUserName;
    protected internal System.Windows.Forms.TextBoxV edCertificateFile;
    protected internal System.Windows.Forms.TextBoxV edSSHUserName;
    protected internal System.Windows.Forms.RadioButton rbCertificateAuth;
    private System.Windows.Forms.Label lblScheduledMaintenance;
    private System.Windows.Forms.Label lblSepartorMaintenanceBottom;
    private System.Windows.Forms.ImageList imageListArrows;
    private System.Windows.Forms.OpenFileDialog openCertificateFileDlg;
    private System.Windows.Forms.Button btnCertificateBrowse;
    protected internal System.Windows.Forms.CheckBox chkInheritTargetComputer;
    protected internal System.Windows.Forms.CheckBox chkInheritScanFrequency;
    protected internal System.Windows.Forms.CheckBox chkInheritErrorThreshold;
    protected internal System.Windows.Forms.CheckBox chkInheritCredentials;
    protected internal System.Windows.Forms.CheckBox chkInheritActionNotifications;
    protected internal System.Windows.Forms.CheckBox chkInheritRunExternal;
    protected internal System.Windows.Forms.CheckBox chkInheriteReboot;
    protected internal System.Windows.Forms.CheckBox chkInheritDependencies;
    protected internal System.Windows.Forms.CheckBox chkInheriteMaintenance;
    private System.Windows.Forms.Label lblCredentialsTop;
    private System.Windows.Forms.Label lblErrorThreshold;
    private System.Windows.Forms.Label lblLogonNote2;
    private System.Windows.Forms.Label lblLogonNote1;
    private System.Windows.Forms.Label lblMaintenanceNote;
    private System.Windows.Forms.Label lblMaintenanceTop;
    private System.Windows.Forms.Label lblTarget;
    private System.Windows.Forms.Label lblTargetHost;
    private System.Windows.Forms.Label lblScanFrequency;
    private System.Windows.Forms.Label lblNotificationsSettings;
    private System.Windows.Forms.Label lblPleaseConfigure;
    private System.Windows.Forms.Label lblRebootSettings;
    private System.Windows.Forms.Label lblRunExternalFileSettings;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion Designer defined variables

    #region Properties

    /// <summary>
    /// Maps the combo box's selected index to a unit string and back, so the combo items must be in
    /// the same order as ConstantData.ScanFrequencyUnits.
    /// </summary>
    public string ScanFrequencyUnit
    {
      get
      {
        // With nothing selected the index is -1, and indexing the table with it would throw, so an
        // empty string is returned instead.
        if(comboFrequence.SelectedIndex <0) { return ""; }

        return ConstantData.ScanFrequencyUnits[comboFrequence.SelectedIndex];
      }
      set
      {
        // Only indices 0 to 2 are scanned, so the unit table needs at least three entries and the
        // combo box needs items at those three positions.
        for(int i=0; i < 3; i++)
        {
          // Passing true makes the comparison ignore case, so a value that differs from entry 1
          // only in letter case still selects index 1.
          if(String.Compare(ConstantData.ScanFrequencyUnits[i],value,true) == 0)
          {
            comboFrequence.SelectedIndex = i;
            return;
          }
        }

        // An unmatched value clears the selection, so the getter then returns an empty string
        // rather than keeping the previous unit.
        comboFrequence.SelectedIndex = -1; // if not founds...
      }
    }

    /// <summary>
    /// Starts as an empty string rather than null, so reading DependenciesList before anything
    /// assigns it gives a usable string.
    /// </summary>
    private string _DependenciesList = "";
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

    /// <summary>
    /// The three change flags start false, so a new dialog reports no calendar, maintenance
    /// expression or dependency change until something sets them through these setters.
    /// </summary>
    private bool _HasCalendarChanged = false;
    public bool HasCalendarChanged
    {
      get { return _HasCalendarChanged;}
      set { _HasCalendarChanged = value;}
    }

    private bool _HasMaintenanceExpChanged = false;
    public bool HasMaintenanceExpChanged
    {
      get { return _HasMaintenanceExpChanged;}
      set { _HasMaintenanceExpChanged = value;}
    }

    private bool _HasDependenciesChanged = false;
    public bool HasDependenciesChanged
    {
      get { return _HasDependenciesChanged;}
      set { _HasDependenciesChanged = value;}
    }

    /// <summary>
    /// Set from the constructor argument and exposed read-write through Type.
    /// </summary>
    private EditState _Type;
    public EditState Type
    {
      get { return _Type;}
      set { _Type = value;}
    }

    /// <summary>
    /// Sort state starts at column 0 with ascending set to false.
    /// </summary>
    private int _SortedColumn = 0;
    private bool _SortAscending = false;
    /// <summary>
    /// A new dialog defaults to a top-level folder with parent folder id 0, so callers creating a
    /// subfolder need to set both.
    /// </summary>
    private bool _IsTopLevelFolder = true;
    public bool IsTopLevelFolder
    {
      get { return _IsTopLevelFolder;}
      set {_IsTopLevelFolder = value;}
    }

    private long _ParentFolderId = 0;
    public long ParentFolderId
    {
      get {return _ParentFolderId;}
      set {_ParentFolderId = value;}
    }

    /// <summary>
    /// These public fields start null and stay null until a caller assigns them, so code that
    /// dereferences them needs them assigned first.
    /// </summary>
    public nsmcrmi.Folders _CrmiFolders=null;
    public nsmcrmi.Rules _CrmiRules=null;
    /// <summary>
    /// Created together with the form, so _Calendar is not null right after construction.
    /// </summary>
    public Calendar _Calendar = new Calendar();
    /// <summary>
    /// The settings objects are created with the form and exposed through get-only properties, so
    /// callers can change their contents but cannot replace the instances.
    /// </summary>
    private NotificationSettingsData _NotificationData = new NotificationSettingsData();
    public NotificationSettingsData NotificationData
    {
      get {return _NotificationData;}
    }

    private ActionsSettingsData _ActionsSettings = new ActionsSettingsData();
    public ActionsSettingsData ActionsSettings
    {
      get {return _ActionsSettings;}
    }

    private RebootSettingsData _RebootSettings = new RebootSettingsData();
    public RebootSettingsData RebootSettings
    {
      get {return _RebootSettings;}
    }

    /// <summary>
    /// An untyped list that starts empty; its items are plain objects, so readers have to cast
    /// them.
    /// </summary>
    public ArrayList MaintenaceOperations = new ArrayList();

    #endregion Properties

    #region Events

    /// <summary>
    /// Each event stays null until a handler subscribes, so raising one with no subscriber would
    /// throw a NullReferenceException.
    /// </summary>
    public event SaveSettings SaveNewFolder;
    public event SaveSettings SaveFolderProperties;

    public event ValidateHost ValidateHostForFolder;

    #endregion Events

    #region Methods

    /// <summary>
    /// Stores the create-or-edit state before InitializeComponent builds the controls.
    /// </summary>
    public FolderProperties(EditState Type)
    {
      _Type = Type;
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Null until a caller assigns it; the form creates no ResStrings of its own.
    /// </summary>
    nsmcrmi.ResStrings _Strings;
    public nsmcrmi.ResStrings Strings
    {
      get {return _Strings;}
      set {_Strings = value;}
    }

    /// <summary>
    /// Null until a caller assigns an array; _MaxDependencies and _MaxHosts keep the int default of
    /// 0 unless they are set.
    /// </summary>
    long[] _FoldersIds;
    private int _MaxDependencies;
    public long[] FoldersIds
    {
      get { return _FoldersIds;}
      set { _FoldersIds = value;}
    }

    public int _MaxHosts;

    #endregion Methods

    #region IDisposable members
    /// <summary>
    /// DO NOT USE CONTROLS AFTER THIS !!
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // disposing is true when the call comes from Dispose() rather than from a finalizer, and
      // only then are the managed components released.
      if( disposing )
      {
        // components stays null when the form holds no designer components that need disposal,
        // hence the check.
        if(components != null)
        {
          components.Dispose();
        }
      }
      // The base form runs its own cleanup on both paths, whether or not disposing is true.
      base.Dispose( disposing );
    }
    #endregion
  }
}
