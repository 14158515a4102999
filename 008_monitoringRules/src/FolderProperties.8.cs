/*
 * Holds the state and controls of a folder properties dialog, a Windows Forms form whose layout is
 * built by InitializeComponent in the constructor. Public members let a caller supply folder and
 * rule collections, folder ids, resource strings and the parent folder, and read back change flags
 * and the settings objects. ScanFrequencyUnit converts between the frequency combo box's selected
 * index and the unit names in ConstantData.ScanFrequencyUnits. Three events let listeners handle
 * saving a new folder, saving folder properties and validating a host, and their subscription
 * calls take a lock on the form.
 */
namespace monitoringRules
{
    using CommInterface;
    using nsmcrmi;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class FolderProperties : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts as an empty string rather than null, so reading DependenciesList before any
        /// assignment still returns a usable string.
        /// </summary>
        private string _DependenciesList = "";
        /// <summary>
        /// The three change flags start false and are exposed read-write below, so any code holding
        /// the form can set or clear them.
        /// </summary>
        private bool _HasCalendarChanged = false;
        private bool _HasMaintenanceExpChanged = false;
        private bool _HasDependenciesChanged = false;
        private int _SortedColumn = 0;
        private bool _SortAscending = false;
        /// <summary>
        /// A new form counts as a top-level folder with parent id 0 until a caller sets
        /// IsTopLevelFolder and ParentFolderId.
        /// </summary>
        private bool _IsTopLevelFolder = true;
        private long _ParentFolderId = 0L;

        /// <summary>
        /// These start null and the constructor does not create them, so dereferencing them before
        /// a caller assigns them throws NullReferenceException.
        /// </summary>
        public Folders _CrmiFolders = null;
        public Rules _CrmiRules = null;
        public Calendar _Calendar = new Calendar();
        /// <summary>
        /// Created once with the form and exposed only through getters below, so outside code
        /// cannot replace them with other objects.
        /// </summary>
        private NotificationSettingsData _NotificationData = new NotificationSettingsData();
        private ActionsSettingsData _ActionsSettings = new ActionsSettingsData();
        private RebootSettingsData _RebootSettings = new RebootSettingsData();
        /// <summary>
        /// Set by the constructor before InitializeComponent runs.
        /// </summary>
        private EditState _Type;

        public string ScanFrequencyUnit
        {
            get
            {
                // A negative index means nothing is selected (the combo reports -1), so an empty
                // string is returned instead of indexing the array with -1.
                if (this.comboFrequence.SelectedIndex < 0)
                {
                    return "";
                }
                // The selected index is used directly as an array index, so the combo's items must
                // be in the same order as ConstantData.ScanFrequencyUnits; selecting item 2
                // returns the array's third entry.
                return ConstantData.ScanFrequencyUnits[this.comboFrequence.SelectedIndex];
            }
            set
            {
                // Only indices 0 to 2 are searched, so the array needs at least three entries. The
                // match ignores case: a value that differs from entry 1 only in letter case
                // selects index 1.
                for (int unitIndex = 0; unitIndex < 3; unitIndex++)
                {
                    if (string.Compare(ConstantData.ScanFrequencyUnits[unitIndex], value, true) == 0)
                    {
                        this.comboFrequence.SelectedIndex = unitIndex;
                        return;
                    }
                }
                // No match clears the selection, so an unknown value reads back as an empty string
                // through the getter.
                this.comboFrequence.SelectedIndex = -1;
            }
        }

        public string DependenciesList
        {
            get
            {
                return this._DependenciesList;
            }
            set
            {
                this._DependenciesList = value;
            }
        }

        public bool HasCalendarChanged
        {
            get
            {
                return this._HasCalendarChanged;
            }
            set
            {
                this._HasCalendarChanged = value;
            }
        }

        public bool HasMaintenanceExpChanged
        {
            get
            {
                return this._HasMaintenanceExpChanged;
            }
            set
            {
                this._HasMaintenanceExpChanged = value;
            }
        }

        public bool HasDependenciesChanged
        {
            get
            {
                return this._HasDependenciesChanged;
            }
            set
            {
                this._HasDependenciesChanged = value;
            }
        }

        public EditState Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }

        public bool IsTopLevelFolder
        {
            get
            {
                return this._IsTopLevelFolder;
            }
            set
            {
                this._IsTopLevelFolder = value;
            }
        }

        public long ParentFolderId
        {
            get
            {
                return this._ParentFolderId;
            }
            set
            {
                this._ParentFolderId = value;
            }
        }

        public NotificationSettingsData NotificationData
        {
            get
            {
                return this._NotificationData;
            }
        }

        public ActionsSettingsData ActionsSettings
        {
            get
            {
                return this._ActionsSettings;
            }
        }

        public RebootSettingsData RebootSettings
        {
            get
            {
                return this._RebootSettings;
            }
        }

        public event SaveSettings SaveNewFolder
        {
            // Synchronized on an instance accessor locks the form object itself, so concurrent add
            // and remove calls on the same form run one at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combines into a multicast delegate; a handler added twice is invoked twice.
                this.saveNewFolderHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removes the last matching subscription; removing a handler that was never added
                // leaves the delegate unchanged.
                this.saveNewFolderHandler -= value;
            }
        }

        public event SaveSettings SaveFolderProperties
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.saveFolderPropertiesHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.saveFolderPropertiesHandler -= value;
            }
        }

        /// <summary>
        /// Same locking pattern as the two save events, stored in validateHostHandler.
        /// </summary>
        public event ValidateHost ValidateHostForFolder
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.validateHostHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.validateHostHandler -= value;
            }
        }

        public ResStrings Strings
        {
            get
            {
                // Null until a caller assigns the resource strings.
                return this._Strings;
            }
            set
            {
                this._Strings = value;
            }
        }

        /// <summary>
        /// The parameter Type shadows the Type property here, so Type on the right of the
        /// assignment is the argument.
        /// </summary>
        public FolderProperties(EditState Type)
        {
            this._Type = Type;
            // Runs after the edit state is stored, so anything InitializeComponent reads from
            // _Type already sees the caller's value.
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Child components are released only when disposing is true; on the finalizer path
            // other managed objects may already be finalized and must not be touched.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // Called in both cases so the base Form releases its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Untyped ArrayList, so entries come out as object and readers must cast them to the type
        /// they expect.
        /// </summary>
        public System.Collections.ArrayList MaintenaceOperations = new System.Collections.ArrayList();
        private ResStrings _Strings;
        public long[] FoldersIds
        {
            get
            {
                // Returns the stored array itself, so element changes made through this reference
                // are seen by the form; the setter likewise keeps the caller's array rather than a
                // copy.
                return this._FoldersIds;
            }
            set
            {
                this._FoldersIds = value;
            }
        }
        private long[] _FoldersIds;
        private int _MaxDependencies;
        public int _MaxHosts;
        /// <summary>
        /// Backing delegates for the three events above; each stays null while no handler is
        /// subscribed.
        /// </summary>
        private SaveSettings saveNewFolderHandler;
        private SaveSettings saveFolderPropertiesHandler;
        private ValidateHost validateHostHandler;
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
        /// ScanFrequencyUnit reads and sets this control's SelectedIndex.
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
        /// Holds the form's designer components; Dispose checks it for null before disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
