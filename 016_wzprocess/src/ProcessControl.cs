/*
 * A WinForms user control that plugs into a check host through ICheckPlugin and lets the user name
 * one process to monitor. The host must call Initialize first: it stores the check type, the
 * environment and the Rules/CheckTypes objects, then fills the text box from the check type's
 * initial values (new-check wizard) or from an existing rule. AddCheck creates and configures one
 * rule per computer until one fails. Save rewrites the properties of the rule loaded at
 * Initialize. The "unixprocess" type keeps the process in "argument1" plus a script file, while
 * every other type keeps it quoted in "VBParameter4"; each text edit raises OnChange.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CommInterface;
using GarreNo;
using nsmcrmi;

namespace wzprocess
{
	public class ProcessControl : System.Windows.Forms.UserControl, ICheckPlugin
	{
		#region Class members
		/// <summary>
		/// Set only when Initialize runs outside the new-check wizard, so in wizard mode Save looks
		/// up rule ID 0.
		/// </summary>
		private long _CheckId;
		private string _CheckType;
		private ResStrings _Resource;
		private CheckEnvironment _Environment;
		/// <summary>
		/// Read only for "unixprocess" in wizard mode; while null, SetCheckProperties leaves
		/// "scriptfile" untouched.
		/// </summary>
		private string _ScriptFile = null;

		private System.Windows.Forms.Label lblBox;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox imgInfo;
		private System.Windows.Forms.Label lblText2;
		private System.Windows.Forms.TextBoxV txProcess;
		private System.Windows.Forms.Label lblClick;
		private System.Windows.Forms.LinkLabel lblHere;
		private System.Windows.Forms.Label lblLoad;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Backing delegate for OnChange; it stays null until a handler is added, which
		/// DialogChanged checks before invoking.
		/// </summary>
		private OnChangeEvent OnChangeEvent = null;

		/// <summary>
		/// Both are cast from the objects passed to Initialize, so every method that uses them
		/// depends on Initialize having run.
		/// </summary>
		Rules rule = null;
		CheckTypes types = null;
		#endregion

		#region Constructor / Destructor
		public ProcessControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProcessControl));
			this.lblUp = new System.Windows.Forms.Label();
			this.txProcess = new System.Windows.Forms.TextBoxV();
			this.lblBox = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.lblText2 = new System.Windows.Forms.Label();
			this.lblClick = new System.Windows.Forms.Label();
			this.lblHere = new System.Windows.Forms.LinkLabel();
			this.lblLoad = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblUp
			// 
			this.lblUp.AccessibleDescription = resources.GetString("lblUp.AccessibleDescription");
			this.lblUp.AccessibleName = resources.GetString("lblUp.AccessibleName");
			this.lblUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUp.Anchor")));
			this.lblUp.AutoSize = ((bool)(resources.GetObject("lblUp.AutoSize")));
			this.lblUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUp.Dock")));
			this.lblUp.Enabled = ((bool)(resources.GetObject("lblUp.Enabled")));
			this.lblUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblUp.Font = ((System.Drawing.Font)(resources.GetObject("lblUp.Font")));
			this.lblUp.Image = ((System.Drawing.Image)(resources.GetObject("lblUp.Image")));
			this.lblUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUp.ImageAlign")));
			this.lblUp.ImageIndex = ((int)(resources.GetObject("lblUp.ImageIndex")));
			this.lblUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUp.ImeMode")));
			this.lblUp.Location = ((System.Drawing.Point)(resources.GetObject("lblUp.Location")));
			this.lblUp.Name = "lblUp";
			this.lblUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUp.RightToLeft")));
			this.lblUp.Size = ((System.Drawing.Size)(resources.GetObject("lblUp.Size")));
			this.lblUp.TabIndex = ((int)(resources.GetObject("lblUp.TabIndex")));
			this.lblUp.Text = resources.GetString("lblUp.Text");
			this.lblUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUp.TextAlign")));
			this.lblUp.Visible = ((bool)(resources.GetObject("lblUp.Visible")));
			// 
			// txProcess
			// 
			this.txProcess.AccessibleDescription = resources.GetString("txProcess.AccessibleDescription");
			this.txProcess.AccessibleName = resources.GetString("txProcess.AccessibleName");
			this.txProcess.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txProcess.Anchor")));
			this.txProcess.AutoSize = ((bool)(resources.GetObject("txProcess.AutoSize")));
			this.txProcess.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txProcess.BackgroundImage")));
			this.txProcess.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txProcess.Dock")));
			this.txProcess.Enabled = ((bool)(resources.GetObject("txProcess.Enabled")));
			this.txProcess.Font = ((System.Drawing.Font)(resources.GetObject("txProcess.Font")));
			this.txProcess.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txProcess.ImeMode")));
			this.txProcess.InvalidChars = "";
			this.txProcess.Location = ((System.Drawing.Point)(resources.GetObject("txProcess.Location")));
			this.txProcess.MaxLength = ((int)(resources.GetObject("txProcess.MaxLength")));
			this.txProcess.Multiline = ((bool)(resources.GetObject("txProcess.Multiline")));
			this.txProcess.Name = "txProcess";
			this.txProcess.PasswordChar = ((char)(resources.GetObject("txProcess.PasswordChar")));
			this.txProcess.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txProcess.RightToLeft")));
			this.txProcess.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txProcess.ScrollBars")));
			this.txProcess.Size = ((System.Drawing.Size)(resources.GetObject("txProcess.Size")));
			this.txProcess.TabIndex = ((int)(resources.GetObject("txProcess.TabIndex")));
			this.txProcess.Text = resources.GetString("txProcess.Text");
			this.txProcess.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txProcess.TextAlign")));
			this.txProcess.ValidationType = System.Windows.Forms.ValidationType.TT_ALLCHARS;
			this.txProcess.Visible = ((bool)(resources.GetObject("txProcess.Visible")));
			this.txProcess.WordWrap = ((bool)(resources.GetObject("txProcess.WordWrap")));
			this.txProcess.TextChanged += new System.EventHandler(this.txProcess_TextChanged);
			// 
			// lblBox
			// 
			this.lblBox.AccessibleDescription = resources.GetString("lblBox.AccessibleDescription");
			this.lblBox.AccessibleName = resources.GetString("lblBox.AccessibleName");
			this.lblBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBox.Anchor")));
			this.lblBox.AutoSize = ((bool)(resources.GetObject("lblBox.AutoSize")));
			this.lblBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBox.Dock")));
			this.lblBox.Enabled = ((bool)(resources.GetObject("lblBox.Enabled")));
			this.lblBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblBox.Font = ((System.Drawing.Font)(resources.GetObject("lblBox.Font")));
			this.lblBox.Image = ((System.Drawing.Image)(resources.GetObject("lblBox.Image")));
			this.lblBox.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBox.ImageAlign")));
			this.lblBox.ImageIndex = ((int)(resources.GetObject("lblBox.ImageIndex")));
			this.lblBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBox.ImeMode")));
			this.lblBox.Location = ((System.Drawing.Point)(resources.GetObject("lblBox.Location")));
			this.lblBox.Name = "lblBox";
			this.lblBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBox.RightToLeft")));
			this.lblBox.Size = ((System.Drawing.Size)(resources.GetObject("lblBox.Size")));
			this.lblBox.TabIndex = ((int)(resources.GetObject("lblBox.TabIndex")));
			this.lblBox.Text = resources.GetString("lblBox.Text");
			this.lblBox.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBox.TextAlign")));
			this.lblBox.Visible = ((bool)(resources.GetObject("lblBox.Visible")));
			// 
			// imgInfo
			// 
			this.imgInfo.AccessibleDescription = resources.GetString("imgInfo.AccessibleDescription");
			this.imgInfo.AccessibleName = resources.GetString("imgInfo.AccessibleName");
			this.imgInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("imgInfo.Anchor")));
			this.imgInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgInfo.BackgroundImage")));
			this.imgInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("imgInfo.Dock")));
			this.imgInfo.Enabled = ((bool)(resources.GetObject("imgInfo.Enabled")));
			this.imgInfo.Font = ((System.Drawing.Font)(resources.GetObject("imgInfo.Font")));
			this.imgInfo.Image = ((System.Drawing.Image)(resources.GetObject("imgInfo.Image")));
			this.imgInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("imgInfo.ImeMode")));
			this.imgInfo.Location = ((System.Drawing.Point)(resources.GetObject("imgInfo.Location")));
			this.imgInfo.Name = "imgInfo";
			this.imgInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("imgInfo.RightToLeft")));
			this.imgInfo.Size = ((System.Drawing.Size)(resources.GetObject("imgInfo.Size")));
			this.imgInfo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("imgInfo.SizeMode")));
			this.imgInfo.TabIndex = ((int)(resources.GetObject("imgInfo.TabIndex")));
			this.imgInfo.TabStop = false;
			this.imgInfo.Text = resources.GetString("imgInfo.Text");
			this.imgInfo.Visible = ((bool)(resources.GetObject("imgInfo.Visible")));
			// 
			// lblText2
			// 
			this.lblText2.AccessibleDescription = resources.GetString("lblText2.AccessibleDescription");
			this.lblText2.AccessibleName = resources.GetString("lblText2.AccessibleName");
			this.lblText2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblText2.Anchor")));
			this.lblText2.AutoSize = ((bool)(resources.GetObject("lblText2.AutoSize")));
			this.lblText2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblText2.Dock")));
			this.lblText2.Enabled = ((bool)(resources.GetObject("lblText2.Enabled")));
			this.lblText2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblText2.Font = ((System.Drawing.Font)(resources.GetObject("lblText2.Font")));
			this.lblText2.Image = ((System.Drawing.Image)(resources.GetObject("lblText2.Image")));
			this.lblText2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblText2.ImageAlign")));
			this.lblText2.ImageIndex = ((int)(resources.GetObject("lblText2.ImageIndex")));
			this.lblText2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblText2.ImeMode")));
			this.lblText2.Location = ((System.Drawing.Point)(resources.GetObject("lblText2.Location")));
			this.lblText2.Name = "lblText2";
			this.lblText2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblText2.RightToLeft")));
			this.lblText2.Size = ((System.Drawing.Size)(resources.GetObject("lblText2.Size")));
			this.lblText2.TabIndex = ((int)(resources.GetObject("lblText2.TabIndex")));
			this.lblText2.Text = resources.GetString("lblText2.Text");
			this.lblText2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblText2.TextAlign")));
			this.lblText2.Visible = ((bool)(resources.GetObject("lblText2.Visible")));
			// 
			// lblClick
			// 
			this.lblClick.AccessibleDescription = resources.GetString("lblClick.AccessibleDescription");
			this.lblClick.AccessibleName = resources.GetString("lblClick.AccessibleName");
			this.lblClick.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblClick.Anchor")));
			this.lblClick.AutoSize = ((bool)(resources.GetObject("lblClick.AutoSize")));
			this.lblClick.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblClick.Dock")));
			this.lblClick.Enabled = ((bool)(resources.GetObject("lblClick.Enabled")));
			this.lblClick.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblClick.Font = ((System.Drawing.Font)(resources.GetObject("lblClick.Font")));
			this.lblClick.Image = ((System.Drawing.Image)(resources.GetObject("lblClick.Image")));
			this.lblClick.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClick.ImageAlign")));
			this.lblClick.ImageIndex = ((int)(resources.GetObject("lblClick.ImageIndex")));
			this.lblClick.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblClick.ImeMode")));
			this.lblClick.Location = ((System.Drawing.Point)(resources.GetObject("lblClick.Location")));
			this.lblClick.Name = "lblClick";
			this.lblClick.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblClick.RightToLeft")));
			this.lblClick.Size = ((System.Drawing.Size)(resources.GetObject("lblClick.Size")));
			this.lblClick.TabIndex = ((int)(resources.GetObject("lblClick.TabIndex")));
			this.lblClick.Text = resources.GetString("lblClick.Text");
			this.lblClick.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblClick.TextAlign")));
			this.lblClick.Visible = ((bool)(resources.GetObject("lblClick.Visible")));
			// 
			// lblHere
			// 
			this.lblHere.AccessibleDescription = resources.GetString("lblHere.AccessibleDescription");
			this.lblHere.AccessibleName = resources.GetString("lblHere.AccessibleName");
			this.lblHere.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHere.Anchor")));
			this.lblHere.AutoSize = ((bool)(resources.GetObject("lblHere.AutoSize")));
			this.lblHere.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHere.Dock")));
			this.lblHere.Enabled = ((bool)(resources.GetObject("lblHere.Enabled")));
			this.lblHere.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblHere.Font = ((System.Drawing.Font)(resources.GetObject("lblHere.Font")));
			this.lblHere.Image = ((System.Drawing.Image)(resources.GetObject("lblHere.Image")));
			this.lblHere.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHere.ImageAlign")));
			this.lblHere.ImageIndex = ((int)(resources.GetObject("lblHere.ImageIndex")));
			this.lblHere.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHere.ImeMode")));
			this.lblHere.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("lblHere.LinkArea")));
			this.lblHere.Location = ((System.Drawing.Point)(resources.GetObject("lblHere.Location")));
			this.lblHere.Name = "lblHere";
			this.lblHere.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHere.RightToLeft")));
			this.lblHere.Size = ((System.Drawing.Size)(resources.GetObject("lblHere.Size")));
			this.lblHere.TabIndex = ((int)(resources.GetObject("lblHere.TabIndex")));
			this.lblHere.TabStop = true;
			this.lblHere.Text = resources.GetString("lblHere.Text");
			this.lblHere.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHere.TextAlign")));
			this.lblHere.Visible = ((bool)(resources.GetObject("lblHere.Visible")));
			this.lblHere.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblHere_LinkClicked);
			// 
			// lblLoad
			// 
			this.lblLoad.AccessibleDescription = resources.GetString("lblLoad.AccessibleDescription");
			this.lblLoad.AccessibleName = resources.GetString("lblLoad.AccessibleName");
			this.lblLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLoad.Anchor")));
			this.lblLoad.AutoSize = ((bool)(resources.GetObject("lblLoad.AutoSize")));
			this.lblLoad.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLoad.Dock")));
			this.lblLoad.Enabled = ((bool)(resources.GetObject("lblLoad.Enabled")));
			this.lblLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLoad.Font = ((System.Drawing.Font)(resources.GetObject("lblLoad.Font")));
			this.lblLoad.Image = ((System.Drawing.Image)(resources.GetObject("lblLoad.Image")));
			this.lblLoad.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoad.ImageAlign")));
			this.lblLoad.ImageIndex = ((int)(resources.GetObject("lblLoad.ImageIndex")));
			this.lblLoad.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLoad.ImeMode")));
			this.lblLoad.Location = ((System.Drawing.Point)(resources.GetObject("lblLoad.Location")));
			this.lblLoad.Name = "lblLoad";
			this.lblLoad.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLoad.RightToLeft")));
			this.lblLoad.Size = ((System.Drawing.Size)(resources.GetObject("lblLoad.Size")));
			this.lblLoad.TabIndex = ((int)(resources.GetObject("lblLoad.TabIndex")));
			this.lblLoad.Text = resources.GetString("lblLoad.Text");
			this.lblLoad.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoad.TextAlign")));
			this.lblLoad.Visible = ((bool)(resources.GetObject("lblLoad.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// $this
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.label1,
			this.lblLoad,
			this.lblHere,
			this.lblClick,
			this.lblText2,
			this.imgInfo,
			this.lblBox,
			this.txProcess,
			this.lblUp});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "ProcessControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.ProcessControl_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region ICheckPlugin Members

		System.Windows.Forms.UserControl ICheckPlugin.PluginControl
		{
			get { return this;}
		}

		/// <summary>
		/// Also creates _Resource, which ValidateData and the link handler need. The casts throw if
		/// the host passes objects of other types.
		/// </summary>
		void ICheckPlugin.Initialize(CheckEnvironment environment, string checkType, long checkId, 
									 object crmiRules, object crmiCheckTypes)
		{
			_CheckType = checkType;
			_Environment = environment;
			types = (CheckTypes)crmiCheckTypes;
			rule = (Rules)crmiRules;

			_Resource = new ResStrings();
			_Resource.SetModule("wzprocess");
			// The "unixprocess" type gets different explanatory text and hides label1; other types
			// keep the designer text.
			if (_CheckType == "unixprocess")
			{
				lblText2.Text = _Resource.GetString("IDS_UsesSSH");
				label1.Visible = false;
			}

			if (environment == CheckEnvironment.NewCheckWizzard)
			{
				LoadInitialData(_CheckType);
			}
			else
			{
				_CheckId = checkId;
				LoadRuleData(checkId);
			}
		}

		void ICheckPlugin.Dispose()
		{
		}

		void ICheckPlugin.Save()
		{
			// FilterType is set before the lookup. If no rule has _CheckId, nothing is written.
			rule.FilterType = _CheckType;
			if (rule.MoveToRuleById(_CheckId) == true)
			{
				string compName = "";				
				SetCheckProperties(ref rule, compName);
			}
		}

		long[] ICheckPlugin.AddCheck(string [] computersList, long[] foldersId)
		{
			// foldersId is indexed in step with computersList and must be at least as long. On an
			// exception the current and remaining entries stay 0, so a zero ID marks a computer
			// whose rule was not created; a rule that could not be configured is removed again.
			long[]	CheckIDs = new long[computersList.Length];
			try
			{
				// The filter is set once, and every rule in the loop is added under it.
				rule.FilterType = _CheckType;
				for (int i = 0; i < computersList.Length; i++)
				{
					string ruleName = BuildCheckName(computersList[i], rule, foldersId[i]);
					long newId = rule.AddRule();
					rule.SetRuleProperty("", "Name", ruleName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					if (_CheckType == "unixprocess")
					{
						rule.SetRuleAttribute("internaltype", "unixssh");
					}
					else
					{
						rule.SetRuleAttribute("internaltype", "vbscript");
					}					

					try
					{
						SetCheckProperties(ref rule, computersList[i]);
					}
					catch
					{
						// Removes the half-built rule, then rethrows to the outer catch, which
						// logs and ends the loop.
						rule.DeleteCheck(newId);
						throw;
					}
					CheckIDs[i] = newId;
				}

			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.landetroErrorMajor, "Exception: {0}", e.Message);
			}
			return CheckIDs;
		}

		void ICheckPlugin.Cancel()
		{
		}

		/// <summary>
		/// Whitespace-only input counts as empty. Silent suppresses the focus change and message
		/// box but still returns false.
		/// </summary>
		bool ICheckPlugin.ValidateData(bool Silent)
		{
			if (txProcess.Text.Trim().Length <= 0)
			{
				if (Silent == false)
				{
					txProcess.Focus();
					MessageBox.Show(this, _Resource.GetString("IDS_MustSupplyProcess"), 
						_Resource.GetString("IDS_MsgBox_Title"), 
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				return false;
			}
			return true;
		}
		#endregion
		
		#region Public Events
		public event OnChangeEvent OnChange
		{
			// Synchronized so concurrent subscribe and unsubscribe calls do not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				OnChangeEvent += value;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				OnChangeEvent -= value;
			}
		}
		#endregion
        		
		#region Private Methods
		/// <summary>
		/// Reads back what SetCheckProperties wrote. Quotes are stripped because the non-unix path
		/// stores the name quoted, so "\"notepad.exe\"" loads as notepad.exe; Replace removes every
		/// quote, not just the outer ones. An unknown ID leaves the text unchanged.
		/// </summary>
		private void LoadRuleData(long checkID)
		{
			if (_CheckType != "unixprocess")
			{
				if (rule.MoveToRuleById(checkID) == true)
				{
					this.txProcess.Text = rule.GetCheckProperty("VBParameter4");

					if (txProcess.Text.StartsWith("\"") | txProcess.Text.EndsWith("\""))
						txProcess.Text = txProcess.Text.Replace("\"", "");

				}
			}
			else
			{
				if (rule.MoveToRuleById(checkID) == true)
				{
					this.txProcess.Text = rule.GetCheckProperty("argument1");

				}
			}
		}

		/// <summary>
		/// Branches on _CheckType but looks up the checkType argument; the only caller passes
		/// _CheckType. Errors are logged, not rethrown, so a failed load leaves the old text.
		/// </summary>
		private void LoadSampleData(string checkType)
		{
			try
			{
				if (_CheckType != "unixprocess")
				{
					if (types.MoveCheckTypeByName(checkType) != 0)
					{
						txProcess.Text = types.GetSampleProperty("VBParameter4");
					}
				}
				else
				{
					if (types.MoveCheckTypeByName(checkType) != 0)
					{
						txProcess.Text = types.GetSampleProperty("argument1");
					}
				}								
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.landetroErrorMajor, "Exception: {0}", e.Message);
			}
		}

		/// <summary>
		/// For "unixprocess" the text box is not filled; only the script file name is remembered.
		/// This method has no catch, so errors reach Initialize's caller.
		/// </summary>
		private void LoadInitialData(string checkType)
		{
			if (_CheckType == "unixprocess")
			{
				if (types.MoveCheckTypeByName(checkType) != 0)
				{					
					_ScriptFile = types.GetInitProperty("scriptfile");
				}
			}
			else
			{
				if (types.MoveCheckTypeByName(checkType) != 0)
				{
					this.txProcess.Text = types.GetInitProperty("VBParameter4");
				}
			}
		}

		/// <summary>
		/// Writes to whichever rule is current in rule, so the caller must position it first with
		/// AddRule or MoveToRuleById. For non-unix types the trimmed name is quoted: " notepad.exe
		/// " becomes "\"notepad.exe\"". Errors are logged and rethrown so AddCheck can delete the
		/// rule.
		/// </summary>
		private void SetCheckProperties(ref Rules rule, string strCompName)
		{
			try
			{
				GlobalConfig config = new GlobalConfig();
				if (_CheckType != "unixprocess")
				{
					rule.SetCheckProperty("VBScriptLocation", config.HomeFolder + "\\Scripts\\Os.vbs");
					rule.SetCheckProperty("VBFunction", "GetProcess");
					rule.SetCheckProperty("VBParameter1", "%CHECK_TARGET%");
					rule.SetCheckProperty("Description1", _Resource.GetString("IDS_DescrComputer"));

					rule.SetCheckProperty("VBParameter4", "\"" + txProcess.Text.Trim() + "\"");
					rule.SetCheckProperty("Description4", _Resource.GetString("IDS_DescrProcess"));

					rule.SetCheckProperty("VBParameter2", "%USERNAME%");
					rule.SetCheckProperty("Description2","");
					rule.SetCheckProperty("VBParameter3", "%PASSWORD%");
					rule.SetCheckProperty("Description3","");

					rule.SetCheckProperty("VBParameter5", "");
					rule.SetCheckProperty("Description5", "");
				}
				else
				{
					if (_ScriptFile != null)
					{
						rule.SetCheckProperty("scriptfile", config.HomeFolder + "\\Scripts\\" + _ScriptFile);
					}
					rule.SetCheckProperty("argument1", txProcess.Text.Trim());
					rule.SetCheckProperty("description1", _Resource.GetString("IDS_DescrProcess"));
					// Timeout is stored as the fixed string "15".
					rule.SetCheckProperty("Timeout", "15");
				}				
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.landetroErrorMajor, "Exception: {0}", e.Message);
				throw;
			}
		}

		private string BuildCheckName(string computerName, Rules rules, long folderID)
		{
			try
			{
				string ruleName = null;
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					ruleName = types.GetCheckTypeProperty("RuleNameTemplate");
				}

				// If the check type is not found, ruleName is still null and this throws; the
				// catch then logs the error and rethrows it.
				ruleName = ruleName.Replace("%check_target%", computerName);
				ruleName = ruleName.Replace("%process%", txProcess.Text.Trim());

				string finalRuleName = ruleName;
				int index = 0;
				// The suffix is always appended to the base name: if "X" and "X (1)" exist in the
				// folder, the loop tries "X (1)" then "X (2)" and stops at the first free name.
				while (rules.MoveToRuleByNameInFolder(finalRuleName, folderID) != 0)
				{
					finalRuleName = ruleName + " (" +  (++index).ToString() + ")";
				}
			
				return finalRuleName;
			}
			catch (Exception e)
			{
				LANDETROLog.LogEntry(LANDETROLogType.landetroErrorMajor, "Exception: {0}", e.Message);
				throw;
			}
		}

		private bool UseTargetMachine()
		{
			bool bUseTargetMachine = false;
			try
			{
				// Returns true only when the property is exactly "1"; an unknown type or an error
				// yields false.
				if (types.MoveCheckTypeByName(_CheckType) != 0)
				{
					if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
					{
						bUseTargetMachine = true;
					}
					else
					{
						bUseTargetMachine = false;
					}
				}
			}
			catch (Exception ex)
			{
				LANDETROLog.LogEntry(LANDETROLogType.landetroErrorMajor, ex.Message);
			}
			return bUseTargetMachine;
		}

		#endregion
		
		#region Form Events

		private void DialogChanged(object sender, System.EventArgs e)
		{
			// Invoked without arguments; nothing is raised while no handler is attached.
			if (OnChangeEvent != null)
			{
				OnChangeEvent();
			}
		}

		private void txProcess_TextChanged(object sender, System.EventArgs e)
		{
			DialogChanged(this,null);
		}

		private void lblHere_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			DialogResult result = MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"), 
												   _Resource.GetString("IDS_MsgBox_Title"),
												   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// Sample data replaces the current text only after the user confirms with Yes.
			if (result == DialogResult.Yes)
			{
				LoadSampleData(_CheckType);				
			}
		}

		private void ProcessControl_Load(object sender, System.EventArgs e)
		{
			// Any exception from focusing during load is swallowed.
			try
			{
				txProcess.Focus();
			}
			catch {}
		}
		#endregion
	}
}
