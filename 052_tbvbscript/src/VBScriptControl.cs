using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GarreNo;
using CommInterface;
using nsmcrmi;

namespace tbvbscript {
	/// <summary>
	/// Dialog control that prompts the user to supply the parameters for the Test VB Script check.
	/// </summary>
	public class VBScriptControl 
      : UserControl, ICheckPlugin {
		// the check ID
		long		_CheckId			= 0;
		// the check type
		string		_CheckType;
		// resource strings
		ResStrings	_Resource			= null;

		// CRMI rules and check types collections
		Rules rule = null;
		CheckTypes types = null;

		// dialg edit
		DlgEdit		_dlgEdit			= null;
		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.TextBoxV txScriptLocation;
		private System.Windows.Forms.TextBoxV txFunction;
		private System.Windows.Forms.Label lblFunction;
		private System.Windows.Forms.Label lblParams;
		private System.Windows.Forms.ListView lvParameters;
		private System.Windows.Forms.ColumnHeader colParameter;
		private System.Windows.Forms.ColumnHeader colValue;
		private System.Windows.Forms.ColumnHeader colDescription;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ContextMenu popupEdit;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.PictureBox imgInfo2;
		private System.Windows.Forms.TextBoxV txDescription;
		private System.Windows.Forms.Button btnEditScript;
		private System.Windows.Forms.MenuItem mnuInsertTag;
		private System.Windows.Forms.MenuItem mnuTagServer;
		private System.Windows.Forms.MenuItem mnuTagUsername;
		private System.Windows.Forms.MenuItem mnuTagPassword;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Delegate variable used to marshal call events back to parent application
		/// </summary>
		public event OnChangeEvent		OnChange;
		#region Constructor

		public VBScriptControl() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region ICheckPlugin Members
		/// <summary>
		/// Gets the a reference handle to the UserControl
		/// </summary>
		UserControl ICheckPlugin.PluginControl {
			// The host embeds this control itself as the plugin's UI.
			get { return this; }
		}
		/// <summary>
		/// Initializes the dialog UserControl with check data
		/// </summary>
		/// <param name="environment">
		/// Check environment, either adding a new check (CheckEnvironment.NewCheckWizzard) or 
		/// modifying an existing check
		/// </param>
		/// <param name="checkType"></param>
		/// <param name="checkId">Check ID, only used when modifying an existing check</param>
		/// <param name="crmiRules">CRMI.Rules collection object, passed as a generic pointer</param>
		/// <param name="crmiCheckTypes">CRMI.CheckTypes collection object, passed as a generic pointer</param>
		void ICheckPlugin.Initialize(CheckEnvironment environment, string checkType, long checkId, 
			object crmiRules, object crmiCheckTypes) {

			_CheckType	= checkType;
			types = (CheckTypes) crmiCheckTypes;
			rule = (Rules) crmiRules;

			// Only an existing check keeps its ID. A new check leaves _CheckId at 0, and its rules
			// get their IDs from AddCheck.
			if (environment == CheckEnvironment.NewCheckWizzard) {
				// new check, initialize the dialog controls with default data
				LoadInitialData(_CheckType);
			}
			else {
				// load data for an existing check
				_CheckId = checkId;
				LoadRuleData(checkId);
			}

			// init the resource strings
			_Resource = new ResStrings();
			// The resource strings are set up after the data loads. Messages shown from
			// ValidateData, LoadSampleData and btnEditScript_Click therefore need Initialize to
			// have run first.
			_Resource.SetModule("tbvbscript");
		}
		/// <summary>
		/// Cleans up the dialog UserControl (releases memory)
		/// </summary>
		void ICheckPlugin.Dispose() {
			// nothing to dispose 
		}
		/// <summary>
		/// Saves data entered in the dialog to the custom rule database
		/// </summary>
		void ICheckPlugin.Save() {
			// The filter must be set before the lookup. If no rule with _CheckId is found, nothing
			// is written.
			rule.FilterType = _CheckType;
			// move to the specified check by ID
			if (rule.MoveToRuleById(_CheckId)) {
				// store the parameters in the rule
				SetCheckProperties(ref rule);
			}
		}
		/// <summary>
		/// Adds a new check 
		/// </summary>
		/// <param name="computersList">Computers to add the check for</param>
		/// <param name="foldersId">Folder IDs to add the check to</param>
		/// <returns>Returns an array containing the newly created check IDs</returns>
		long[] ICheckPlugin.AddCheck(string[] computersList, long[] foldersId) {
			// There is one ID per computer, and foldersId is read at the same index, so it must be
			// at least as long as computersList. If an exception stops the loop, the remaining
			// entries stay 0; a rule that could not be configured is removed again and its
			// entry is 0.
			long[]	a_checkId = new long[computersList.Length];
			try {
				// FilterType is set once before the loop, so every rule added below belongs to
				// this check type.
				rule.FilterType = _CheckType;
				for (int i = 0; i < computersList.Length; i++) {
					// build the check name
					string	s_checkName = BuildCheckName(computersList[i], 
						rule, foldersId[i]);

					// AddRule makes the new rule current. The name, attributes and
					// SetCheckProperties calls below all write to that rule, so they must follow
					// it.
					a_checkId[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", s_checkName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", "vbscript");

					// store the parameters in the rule
					try {
						SetCheckProperties(ref rule);
					}
					catch {
						rule.DeleteCheck(a_checkId[i]);
						a_checkId[i] = 0;
						throw;
					}

				}
			}
			catch(Exception ex) {
				// log exception but don't raise
				GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message);
			}
			return a_checkId;
		}
		/// <summary>
		/// Cancels editing or creating a new check
		/// </summary>
		void ICheckPlugin.Cancel() {
			//  not used in this implementation
		}
		/// <summary>
		/// Validates the data entered in the dialog UserControl
		/// </summary>
		/// <param name="Silent">If true, the validation is done silently
		/// (no GUI warnings are shown for missing or invalid parameters)
		/// </param>
		/// <returns></returns>
		bool ICheckPlugin.ValidateData(bool Silent) {

			if (txScriptLocation.Text.Trim().Length <= 0) {
				if (!Silent)	{
					txScriptLocation.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyScriptLoc"),
						_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			GlobalConfig config = new GlobalConfig();
			// The script is accepted if the text exists as a path by itself, or as a name inside
			// HomeFolder\Scripts. This matches the two forms SetCheckProperties can store.
			if (!(File.Exists(txScriptLocation.Text.Trim()) | File.Exists(config.HomeFolder + @"\Scripts\" + txScriptLocation.Text.Trim()))) {
				if (!Silent)	{
					txScriptLocation.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_FileNotExist"),
						_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			if (txFunction.Text.Trim().Length <= 0) {
				if (!Silent)	{
					txFunction.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyFunction"),
						_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}

			return true;
		}
		#endregion

		#region Eventhandlers
		/// <summary>
		/// Loads an already added check into the dialog UserControl, for eding
		/// </summary>
		/// <param name="checkID">Check ID</param>
		private void LoadRuleData(long checkID) {
			try	{
				if (rule.MoveToRuleById(checkID) ) {
					GlobalConfig config = new GlobalConfig();
					this.txScriptLocation.Text	= rule.GetCheckProperty("VBScriptLocation");
					// This is the reverse of the prefixing in SetCheckProperties. A path directly in
					// HomeFolder\Scripts\ is shown as the bare file name, compared
					// case-insensitively. Saving it again then rebuilds the same full path.
					if (this.txScriptLocation.Text.ToUpper().StartsWith((config.HomeFolder + @"\Scripts\").ToUpper()) && this.txScriptLocation.Text.IndexOf("\\", (config.HomeFolder + @"\Scripts\").Length) < 0 ) {
						this.txScriptLocation.Text = this.txScriptLocation.Text.Remove(0,(config.HomeFolder + @"\Scripts\").Length);
					}
					this.txFunction.Text		= rule.GetCheckProperty("VBFunction");

					/* Load listview parameters and descriptions */
					this.lvParameters.Items[0].SubItems[1].Text = rule.GetCheckProperty("VBParameter1");
					this.lvParameters.Items[0].SubItems[2].Text = rule.GetCheckProperty("Description1");
					this.lvParameters.Items[1].SubItems[1].Text = rule.GetCheckProperty("VBParameter2");
					this.lvParameters.Items[1].SubItems[2].Text = rule.GetCheckProperty("Description2");
					this.lvParameters.Items[2].SubItems[1].Text = rule.GetCheckProperty("VBParameter3");
					this.lvParameters.Items[2].SubItems[2].Text = rule.GetCheckProperty("Description3");
					this.lvParameters.Items[3].SubItems[1].Text = rule.GetCheckProperty("VBParameter4");
					this.lvParameters.Items[3].SubItems[2].Text = rule.GetCheckProperty("Description4");
					this.lvParameters.Items[4].SubItems[1].Text = rule.GetCheckProperty("VBParameter5");
					this.lvParameters.Items[4].SubItems[2].Text = rule.GetCheckProperty("Description5");
					this.lvParameters.Items[5].SubItems[1].Text = rule.GetCheckProperty("VBParameter6");
					this.lvParameters.Items[5].SubItems[2].Text = rule.GetCheckProperty("Description6");
					this.lvParameters.Items[6].SubItems[1].Text = rule.GetCheckProperty("VBParameter7");
					this.lvParameters.Items[6].SubItems[2].Text = rule.GetCheckProperty("Description7");
				}
			}
				catch(Exception ex) {
				// log exception but don't raise
				GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Prompts the user and loads sample data from check type into the dialog
		/// </summary>
		/// <param name="checkType">Check type</param>
		private void LoadSampleData(string checkType) {
			try	{
				if (MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), 
					_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question)
					== DialogResult.Yes) {

					// A nonzero result means the check type was found. Otherwise the fields are
					// left as they are.
					if (types.MoveCheckTypeByName(checkType) != 0) {
						this.txScriptLocation.Text  = types.GetSampleProperty("VBScriptLocation");
						this.txFunction.Text        = types.GetSampleProperty("VBFunction");
						// Sample data fills only the values. Descriptions already in the list are
						// kept.
						this.lvParameters.Items[0].SubItems[1].Text = types.GetSampleProperty("VBParameter1");
						this.lvParameters.Items[1].SubItems[1].Text = types.GetSampleProperty("VBParameter2");
						this.lvParameters.Items[2].SubItems[1].Text = types.GetSampleProperty("VBParameter3");
						this.lvParameters.Items[3].SubItems[1].Text = types.GetSampleProperty("VBParameter4");
						this.lvParameters.Items[4].SubItems[1].Text = types.GetSampleProperty("VBParameter5");
						this.lvParameters.Items[5].SubItems[1].Text = types.GetSampleProperty("VBParameter6");
						this.lvParameters.Items[6].SubItems[1].Text = types.GetSampleProperty("VBParameter7");
					}
				}
			}
			catch(Exception ex) {
				// log exception but don't raise
				GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message);
			}
		}

		/// <summary>
		/// Loads initial values from check type into the dialog
		/// </summary>
		/// <param name="checkType">Check type</param>
		private void LoadInitialData(string checkType) {
			try {
				// Initial data likewise sets values only, and leaves the descriptions from
				// resources in place.
				if (types.MoveCheckTypeByName(checkType) != 0) {
					this.txScriptLocation.Text  = types.GetInitProperty("VBScriptLocation");
					this.txFunction.Text        = types.GetInitProperty("VBFunction");
					this.lvParameters.Items[0].SubItems[1].Text = types.GetInitProperty("VBParameter1");
					this.lvParameters.Items[1].SubItems[1].Text = types.GetInitProperty("VBParameter2");
					this.lvParameters.Items[2].SubItems[1].Text = types.GetInitProperty("VBParameter3");
					this.lvParameters.Items[3].SubItems[1].Text = types.GetInitProperty("VBParameter4");
					this.lvParameters.Items[4].SubItems[1].Text = types.GetInitProperty("VBParameter5");
					this.lvParameters.Items[5].SubItems[1].Text = types.GetInitProperty("VBParameter6");
					this.lvParameters.Items[6].SubItems[1].Text = types.GetInitProperty("VBParameter7");
				}
			}
			catch(Exception ex) {
				// log exception but don't raise
				GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message);
			}
		}
		/// <summary>
		/// Sets the check parameters in the rule
		/// </summary>
		/// <param name="rule">CRMI.Rules collection object</param>
		private void SetCheckProperties(ref Rules rule) {
			try {
				GlobalConfig config = new GlobalConfig();
				// A bare file name with no path separator is stored under the console's Scripts folder.
				// For example, "test.vbs" becomes HomeFolder\Scripts\test.vbs, while
				// "C:\x\test.vbs" is stored as typed.
				if (this.txScriptLocation.Text.Trim().IndexOfAny(new char[] {'\\', '/'}) < 0) {
					rule.SetCheckProperty("VBScriptLocation", config.HomeFolder + @"\Scripts\" + this.txScriptLocation.Text.Trim());
				} else {
					rule.SetCheckProperty("VBScriptLocation", this.txScriptLocation.Text.Trim());
				}
				rule.SetCheckProperty("VBFunction",			this.txFunction.Text.Trim());
				rule.SetCheckProperty("VBParameter1",		this.lvParameters.Items[0].SubItems[1].Text);
				rule.SetCheckProperty("Description1",		this.lvParameters.Items[0].SubItems[2].Text);
				rule.SetCheckProperty("VBParameter2",		this.lvParameters.Items[1].SubItems[1].Text);
				rule.SetCheckProperty("Description2",		this.lvParameters.Items[1].SubItems[2].Text);
				rule.SetCheckProperty("VBParameter3",		this.lvParameters.Items[2].SubItems[1].Text);
				rule.SetCheckProperty("Description3",		this.lvParameters.Items[2].SubItems[2].Text);
				rule.SetCheckProperty("VBParameter4",		this.lvParameters.Items[3].SubItems[1].Text);
				rule.SetCheckProperty("Description4",		this.lvParameters.Items[3].SubItems[2].Text);
				rule.SetCheckProperty("VBParameter5",		this.lvParameters.Items[4].SubItems[1].Text);
				rule.SetCheckProperty("Description5",		this.lvParameters.Items[4].SubItems[2].Text);
				rule.SetCheckProperty("VBParameter6",		this.lvParameters.Items[5].SubItems[1].Text);
				rule.SetCheckProperty("Description6",		this.lvParameters.Items[5].SubItems[2].Text);
				rule.SetCheckProperty("VBParameter7",		this.lvParameters.Items[6].SubItems[1].Text);
				rule.SetCheckProperty("Description7",		this.lvParameters.Items[6].SubItems[2].Text);
			}
			catch(Exception ex) {
				// log exception and raise it
				GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Builds the check name for this check type, from data set by the user in the dialog  
		/// </summary>
		/// <param name="computerName">The name of the computer the check will be added to</param>
		/// <param name="rules">CRMI.Rules collection object</param>
		/// <param name="folderID"></param>
		/// <returns></returns>
		private string BuildCheckName(string computerName, Rules rules, long folderID) {
			try	{
				string	s_checkName = null;
				// The name template comes from the check type. The %check_target%, %file% and
				// %function% tokens in it are replaced below.
				if (types.MoveCheckTypeByName(_CheckType) != 0) {
					s_checkName = types.GetCheckTypeProperty("RuleNameTemplate");
				}
				// replace target machine
				s_checkName = s_checkName.Replace("%check_target%", computerName);

				// replace script name in check name
				string	s_script = null;
				// If the text ends in a separator, GetFileName gives an empty string, and the full
				// text is used for %file% instead.
				try { s_script = Path.GetFileName(this.txScriptLocation.Text.Trim()); } 
					catch(Exception) {}
				if (s_script.Length <= 0)
					s_script = this.txScriptLocation.Text.Trim();
				s_checkName = s_checkName.Replace("%file%",s_script);

				// replace function name in check name
				s_checkName = s_checkName.Replace("%function%", this.txFunction.Text.Trim());

				// verify the rule name is unique in the folder the check is added to
				// by appending a number at the end of a rule name that matches another
				// rule name in the target folder
				string	checkName = s_checkName;
				// Each clash retries with the base name plus an increasing counter, so if "Check"
				// and "Check (1)" already exist in the folder, the result is "Check (2)". The
				// suffix is always built from the unsuffixed name, never stacked.
				for (int i = 0; rules.MoveToRuleByNameInFolder(s_checkName, folderID) != 0; ) {
					s_checkName = checkName + " (" + (++i).ToString() + ")";
				}

				return s_checkName;
			}
			catch(Exception ex) {
				// log exception and raise it
				GFILog.LogEntry(GFILogType.Exception, "Exception: {0}", ex.Message);
				throw;
			}
		}
		/// <summary>
		/// Returns true if the check type uses a target machine (a target machine has been specified)
		/// </summary>
		/// <returns>Returns true if the check type uses a target machine</returns>
		private bool UseTargetMachine() {
			bool	b_useTarget = false;
			try {
				if (types.MoveCheckTypeByName(_CheckType) != 0) {
					// check if the check type uses a target machine
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
						b_useTarget = true;
					else
						b_useTarget = false;
				}
			}
			catch(Exception ex) {
				// log exception but don't raise
				GFILog.LogEntry(GFILogType.Exception, ex.Message);
			}
			return b_useTarget;
		}

		/// <summary>
		/// Every text or parameter change is reported to the host through OnChange. Nothing is
		/// raised when no handler is attached.
		/// </summary>
		private void DialogChanged(object sender, EventArgs e) {
			// call OnChange event
			if (OnChange != null)
				OnChange();
		}

		private void llblhere_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// load the sample check parameters from config file
			LoadSampleData(_CheckType);
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VBScriptControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.txScriptLocation = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblText = new System.Windows.Forms.Label();
			this.lblFunction = new System.Windows.Forms.Label();
			this.lblParams = new System.Windows.Forms.Label();
			this.txFunction = new System.Windows.Forms.TextBoxV();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.lvParameters = new System.Windows.Forms.ListView();
			this.colParameter = new System.Windows.Forms.ColumnHeader();
			this.colValue = new System.Windows.Forms.ColumnHeader();
			this.colDescription = new System.Windows.Forms.ColumnHeader();
			this.popupEdit = new System.Windows.Forms.ContextMenu();
			this.menuEdit = new System.Windows.Forms.MenuItem();
			this.mnuInsertTag = new System.Windows.Forms.MenuItem();
			this.mnuTagServer = new System.Windows.Forms.MenuItem();
			this.mnuTagUsername = new System.Windows.Forms.MenuItem();
			this.mnuTagPassword = new System.Windows.Forms.MenuItem();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.lblDescription = new System.Windows.Forms.Label();
			this.imgInfo2 = new System.Windows.Forms.PictureBox();
			this.txDescription = new System.Windows.Forms.TextBoxV();
			this.btnEditScript = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblUp
			// 
			resources.ApplyResources(this.lblUp, "lblUp");
			this.lblUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblUp.Name = "lblUp";
			// 
			// txScriptLocation
			// 
			resources.ApplyResources(this.txScriptLocation, "txScriptLocation");
			this.txScriptLocation.InvalidChars = "";
			this.txScriptLocation.Name = "txScriptLocation";
			this.txScriptLocation.ValidationType = System.Windows.Forms.ValidationType.None;
			this.txScriptLocation.TextChanged += new System.EventHandler(this.txScriptLocation_TextChanged);
			// 
			// lblBox
			// 
			resources.ApplyResources(this.lblBox, "lblBox");
			this.lblBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblBox.Name = "lblBox";
			// 
			// imgInfo
			// 
			resources.ApplyResources(this.imgInfo, "imgInfo");
			this.imgInfo.Name = "imgInfo";
			this.imgInfo.TabStop = false;
			// 
			// lblText
			// 
			resources.ApplyResources(this.lblText, "lblText");
			this.lblText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblText.Name = "lblText";
			// 
			// lblFunction
			// 
			resources.ApplyResources(this.lblFunction, "lblFunction");
			this.lblFunction.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblFunction.Name = "lblFunction";
			// 
			// lblParams
			// 
			resources.ApplyResources(this.lblParams, "lblParams");
			this.lblParams.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblParams.Name = "lblParams";
			// 
			// txFunction
			// 
			resources.ApplyResources(this.txFunction, "txFunction");
			this.txFunction.InvalidChars = "";
			this.txFunction.Name = "txFunction";
			this.txFunction.ValidationType = System.Windows.Forms.ValidationType.None;
			this.txFunction.TextChanged += new System.EventHandler(this.txFunction_TextChanged);
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// lvParameters
			// 
			resources.ApplyResources(this.lvParameters, "lvParameters");
			this.lvParameters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.colParameter,
																							this.colValue,
																							this.colDescription});
			this.lvParameters.ContextMenu = this.popupEdit;
			this.lvParameters.FullRowSelect = true;
			this.lvParameters.GridLines = true;
			this.lvParameters.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																						 ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items"))),
																						 ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items1"))),
																						 ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items2"))),
																						 ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items3"))),
																						 ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items4"))),
																						 ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items5"))),
																						 ((System.Windows.Forms.ListViewItem)(resources.GetObject("lvParameters.Items6")))});
			this.lvParameters.MultiSelect = false;
			this.lvParameters.Name = "lvParameters";
			this.lvParameters.SmallImageList = this.imgList;
			this.lvParameters.View = System.Windows.Forms.View.Details;
			this.lvParameters.Click += new System.EventHandler(this.lvParameters_Click);
			this.lvParameters.DoubleClick += new System.EventHandler(this.lvParameters_DoubleClick);
			this.lvParameters.Enter += new System.EventHandler(this.lvParameters_Enter);
			this.lvParameters.Resize += new System.EventHandler(this.lvParameters_Resize);
			// 
			// colParameter
			// 
			resources.ApplyResources(this.colParameter, "colParameter");
			// 
			// colValue
			// 
			resources.ApplyResources(this.colValue, "colValue");
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			// 
			// popupEdit
			// 
			this.popupEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuEdit,
																					  this.mnuInsertTag});
			this.popupEdit.Popup += new System.EventHandler(this.popupEdit_Popup);
			// 
			// menuEdit
			// 
			resources.ApplyResources(this.menuEdit, "menuEdit");
			this.menuEdit.Click += new System.EventHandler(this.menuEdit_Click);
			// 
			// mnuInsertTag
			// 
			resources.ApplyResources(this.mnuInsertTag, "mnuInsertTag");
			this.mnuInsertTag.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuTagServer,
																						 this.mnuTagUsername,
																						 this.mnuTagPassword});
			// 
			// mnuTagServer
			// 
			resources.ApplyResources(this.mnuTagServer, "mnuTagServer");
			this.mnuTagServer.Click += new System.EventHandler(this.mnuTagServer_Click);
			// 
			// mnuTagUsername
			// 
			resources.ApplyResources(this.mnuTagUsername, "mnuTagUsername");
			this.mnuTagUsername.Click += new System.EventHandler(this.mnuTagUsername_Click);
			// 
			// mnuTagPassword
			// 
			resources.ApplyResources(this.mnuTagPassword, "mnuTagPassword");
			this.mnuTagPassword.Click += new System.EventHandler(this.mnuTagPassword_Click);
			// 
			// imgList
			// 
			this.imgList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imgList.ImageSize")));
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "*.vbs";
			this.openFileDialog.FileName = "Scripts";
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblDescription.Name = "lblDescription";
			// 
			// imgInfo2
			// 
			resources.ApplyResources(this.imgInfo2, "imgInfo2");
			this.imgInfo2.Name = "imgInfo2";
			this.imgInfo2.TabStop = false;
			// 
			// txDescription
			// 
			resources.ApplyResources(this.txDescription, "txDescription");
			this.txDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txDescription.InvalidChars = "";
			this.txDescription.Name = "txDescription";
			this.txDescription.ReadOnly = true;
			this.txDescription.ValidationType = System.Windows.Forms.ValidationType.None;
			// 
			// btnEditScript
			// 
			resources.ApplyResources(this.btnEditScript, "btnEditScript");
			this.btnEditScript.Name = "btnEditScript";
			this.btnEditScript.Click += new System.EventHandler(this.btnEditScript_Click);
			// 
			// VBScriptControl
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnEditScript);
			this.Controls.Add(this.txDescription);
			this.Controls.Add(this.imgInfo2);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lvParameters);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.txFunction);
			this.Controls.Add(this.lblParams);
			this.Controls.Add(this.lblFunction);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.lblBox);
			this.Controls.Add(this.txScriptLocation);
			this.Controls.Add(this.lblUp);
			this.Name = "VBScriptControl";
			this.Load += new System.EventHandler(this.VBScriptControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void txScriptLocation_TextChanged(object sender, System.EventArgs e)
		{
			// enable edit script button
			btnEditScript.Enabled = txScriptLocation.Text.Trim().Length > 0;
	
			DialogChanged(this, null);
		}

		private void txFunction_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this, null);
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			// init file dialog
			openFileDialog.InitialDirectory = "Scripts";
			if (openFileDialog.ShowDialog() == DialogResult.OK) {
				// The dialog returns a full path. Because it contains a backslash,
				// SetCheckProperties stores it as chosen and does not move it under Scripts.
				txScriptLocation.Text = openFileDialog.FileName;
			}
		}

		private void menuEdit_Click(object sender, System.EventArgs e)
		{ 		
			string		s_value = "", s_description = "";
			int			i_item = -1;

			// check if any item is selected in list view
			if (lvParameters.SelectedItems.Count > 0) {
				_dlgEdit = new DlgEdit();

				// init values
				i_item = lvParameters.SelectedItems[0].Index;
				// The edit dialog starts from the selected row. The row is changed only when the
				// dialog returns OK, and both fields are trimmed.
				_dlgEdit.txValue.Text = lvParameters.Items[i_item].SubItems[1].Text;
				_dlgEdit.txDescription.Text = lvParameters.Items[i_item].SubItems[2].Text;

				// show edit dialog
				if (_dlgEdit.ShowDialog() == DialogResult.OK) {
					// update values
					s_value = _dlgEdit.txValue.Text.Trim();
					s_description = _dlgEdit.txDescription.Text.Trim();

					// update list view
					lvParameters.Items[i_item].SubItems[1].Text = s_value;
					lvParameters.Items[i_item].SubItems[2].Text = s_description;

					// also update info textbox
					txDescription.Text = lvParameters.Items[i_item].SubItems[2].Text;

					// fire change event
					DialogChanged(this, null);
				}

				// dispose
				_dlgEdit.Dispose();
			}
		}

		private void popupEdit_Popup(object sender, System.EventArgs e)
		{
			// enable/disable menu items
			menuEdit.Enabled = lvParameters.SelectedItems.Count > 0;
		}

		/// <summary>
		/// A double click only opens the editor when a row is selected. menuEdit_Click repeats that
		/// check.
		/// </summary>
		private void lvParameters_DoubleClick(object sender, System.EventArgs e)
		{
			// if we are clicked on an item, open edit dialog
			if (lvParameters.SelectedItems.Count > 0) 
				menuEdit_Click(sender, e);
		}

		private void lvParameters_Click(object sender, System.EventArgs e)
		{
			int i_item = -1;
			// check if any item is selected in list view
			if (lvParameters.SelectedItems.Count > 0) {
				// MultiSelect is off, so the first selected item is the only one.
				i_item = lvParameters.SelectedItems[0].Index;
				// also update info textbox
				txDescription.Text = lvParameters.Items[i_item].SubItems[2].Text;
			}				
		}

		private void VBScriptControl_Load(object sender, System.EventArgs e)
		{
			// set focus to first editbox
			try { txScriptLocation.Focus(); } catch(Exception) {}
		}

		private void btnEditScript_Click(object sender, System.EventArgs e)
		{
			try {
				if (txScriptLocation.Text.Trim().Length > 0) {
					GlobalConfig config = new GlobalConfig();

					// The lookup order matches ValidateData. The text as typed is tried first,
					// then the same name under the Scripts folder.
					if (File.Exists(txScriptLocation.Text.Trim())) {
						Process.Start("notepad", txScriptLocation.Text.Trim());
					} else if (File.Exists(config.HomeFolder + @"\Scripts\" + txScriptLocation.Text.Trim())) {
						Process.Start("notepad", config.HomeFolder + @"\Scripts\" + txScriptLocation.Text.Trim());
					} else {
						MessageBox.Show(this, _Resource.GetString("IDS_FileDoesNotExist"),
							_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}

				}
			} 
			catch(Exception ex) {
				// log exception but don't raise
				GFILog.LogEntry(GFILogType.Exception, "Exception: " + ex.Message);
			}
		}

		private void mnuTagServer_Click(object sender, System.EventArgs e)
		{
			try {
				string		s_value = "", s_description = "";
				int			i_item = -1;
				if (lvParameters.SelectedItems.Count > 0)
				{
					_dlgEdit = new DlgEdit();

					// init values
					i_item = lvParameters.SelectedItems[0].Index;
					// The target token is pre-filled in place of the current value. The user can
					// still change it before confirming.
					_dlgEdit.txValue.Text = "%CHECK_TARGET%";
					_dlgEdit.txDescription.Text = lvParameters.Items[i_item].SubItems[2].Text;

					// show edit dialog
					if (_dlgEdit.ShowDialog() == DialogResult.OK) {
						// update values
						s_value = _dlgEdit.txValue.Text.Trim();
						s_description = _dlgEdit.txDescription.Text.Trim();

						// update list view
						lvParameters.Items[i_item].SubItems[1].Text = s_value;
						lvParameters.Items[i_item].SubItems[2].Text = s_description;

						// also update info textbox
						txDescription.Text = lvParameters.Items[i_item].SubItems[2].Text;

						// fire change event
						DialogChanged(this, null);
					}

					// dispose
					_dlgEdit.Dispose();
				}
			}
			catch(Exception ex) {
				// log exception but don't raise
				GFILog.LogEntry(GFILogType.Exception, "Exception: " + ex.Message);
			}
		}

		private void mnuTagUsername_Click(object sender, System.EventArgs e)
		{
			try {
				string		s_value = "", s_description = "";
				int			i_item = -1;
				if (lvParameters.SelectedItems.Count > 0)
				{
					_dlgEdit = new DlgEdit();

					// init values
					i_item = lvParameters.SelectedItems[0].Index;
					// Same flow as mnuTagServer_Click, but the username token is pre-filled.
					_dlgEdit.txValue.Text = @"%USERNAME%";
					_dlgEdit.txDescription.Text = lvParameters.Items[i_item].SubItems[2].Text;

					// show edit dialog
					if (_dlgEdit.ShowDialog() == DialogResult.OK) {
						// update values
						s_value = _dlgEdit.txValue.Text.Trim();
						s_description = _dlgEdit.txDescription.Text.Trim();

						// update list view
						lvParameters.Items[i_item].SubItems[1].Text = s_value;
						lvParameters.Items[i_item].SubItems[2].Text = s_description;

						// also update info textbox
						txDescription.Text = lvParameters.Items[i_item].SubItems[2].Text;

						// fire change event
						DialogChanged(this, null);
					}

					// dispose
					_dlgEdit.Dispose();
				}
			}
			catch(Exception ex) {
				// log exception but don't raise
				GFILog.LogEntry(GFILogType.Exception, "Exception: " + ex.Message);
			}
		}

		private void mnuTagPassword_Click(object sender, System.EventArgs e)
		{
			try {
				string		s_value = "", s_description = "";
				int			i_item = -1;
				if (lvParameters.SelectedItems.Count > 0) {
					_dlgEdit = new DlgEdit();

					// init values
					i_item = lvParameters.SelectedItems[0].Index;
					// Same flow as mnuTagServer_Click, but the password token is pre-filled.
					_dlgEdit.txValue.Text = @"%PASSWORD%";
					_dlgEdit.txDescription.Text = lvParameters.Items[i_item].SubItems[2].Text;

					// show edit dialog
					if (_dlgEdit.ShowDialog() == DialogResult.OK) {
						// update values
						s_value = _dlgEdit.txValue.Text.Trim();
						s_description = _dlgEdit.txDescription.Text.Trim();

						// update list view
						lvParameters.Items[i_item].SubItems[1].Text = s_value;
						lvParameters.Items[i_item].SubItems[2].Text = s_description;

						// also update info textbox
						txDescription.Text = lvParameters.Items[i_item].SubItems[2].Text;

						// fire change event
						DialogChanged(this, null);
					}

					// dispose
					_dlgEdit.Dispose();
				}
			}
			catch(Exception ex) {
				// log exception but don't raise
				GFILog.LogEntry(GFILogType.Exception, "Exception: " + ex.Message);
			}
		}

		private void lvParameters_Enter(object sender, System.EventArgs e)
		{
		}

		private void lvParameters_Resize(object sender, System.EventArgs e)
		{
			// The list is redrawn after a resize so the grid lines and columns repaint.
			lvParameters.Refresh();
		}
	}
}
