/*
 * A Windows Forms control that edits the settings of a POP3 check (port, timeout, encryption,
 * credentials and an optional mail-count condition) and stores them as string properties through
 * nsmcrmi rule objects. Initialize must run first: it keeps the Rules and CheckTypes objects,
 * fills the controls from type defaults or from an existing rule, and then sets which controls are
 * enabled. Save writes the controls back into the rule found by _CheckID, and AddCheck creates one
 * new rule per computer with the same properties. Any edit in the controls raises OnChange through
 * DialogChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarreNo;
using CommInterface;

namespace POP3
{
	public class POP3Cotrol : System.Windows.Forms.UserControl, ICheckPlugin
	{
		/// <summary>
		/// Looks up message-box texts; the constructor sets its module before any lookup is made.
		/// </summary>
		private nsmcrmi.ResStrings _Resource = new nsmcrmi.ResStrings();
		/// <summary>
		/// Check type name from Initialize; it is used as the rules FilterType and to find the
		/// type's defaults, sample values and name template.
		/// </summary>
		private string _CheckType;
		/// <summary>
		/// Set only on the edit path of Initialize; in the new-check wizard it stays 0, and Save
		/// looks up the rule by this value.
		/// </summary>
		private long _CheckID;

		/// <summary>
		/// Both objects are shared cursors: methods here move them (MoveToRuleById,
		/// MoveCheckTypeByName, MoveToRuleByNameInFolder) before reading or writing, so the current
		/// position changes between calls.
		/// </summary>
		private nsmcrmi.Rules rule = null;
		private nsmcrmi.CheckTypes types = null;

		/// <summary>
		/// Stored operator names; a name's position must match the item order of cbOperator, since
		/// the saved value is picked by combo index.
		/// </summary>
		string[] _OperatorsList = new string[] {"EQUALTO", "NOTEQUALTO","LESSTHAN","LESSTHANOREQUALTO","GREATERTHAN","GREATERTHANOREQUALTO"};
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.PictureBox pictureInfo;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.Label lblTimeout;
		private System.Windows.Forms.Label lblMiliseconds;
		private System.Windows.Forms.TextBoxV edPort;
		private System.Windows.Forms.TextBoxV edTimeout;
		private System.Windows.Forms.CheckBox chkRequiresEncryptedConn;
		private System.Windows.Forms.CheckBox chkRequiresAuthentication;
		private System.Windows.Forms.Label lblSpecifyMailoxCredentials;
		private System.Windows.Forms.CheckBox chkMailCount;
		private System.Windows.Forms.ComboBox cbOperator;
		private System.Windows.Forms.TextBoxV edMailCount;
		private System.Windows.Forms.Label lblNoteCredentials;
		private System.Windows.Forms.Label lblMailboxAccess;
		private System.Windows.Forms.Label lblConnectToServer;
		private System.ComponentModel.Container components = null;

		public POP3Cotrol()
		{
			InitializeComponent();
			this._Resource.SetModule("tbpop3");
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base control
		/// release the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Takes layout and text for every control from the resource manager, keyed by control
		/// name. Edit boxes and the SSL box report changes through DialogChanged, and the
		/// authentication and mail-count boxes also refresh enablement. The six operator items are
		/// also loaded here and line up with _OperatorsList.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(POP3Cotrol));
			this.lblTop = new System.Windows.Forms.Label();
			this.lblPort = new System.Windows.Forms.Label();
			this.lblTimeout = new System.Windows.Forms.Label();
			this.lblMiliseconds = new System.Windows.Forms.Label();
			this.chkRequiresEncryptedConn = new System.Windows.Forms.CheckBox();
			this.edPort = new System.Windows.Forms.TextBoxV();
			this.edTimeout = new System.Windows.Forms.TextBoxV();
			this.label5 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.label8 = new System.Windows.Forms.Label();
			this.pictureInfo = new System.Windows.Forms.PictureBox();
			this.label10 = new System.Windows.Forms.Label();
			this.chkRequiresAuthentication = new System.Windows.Forms.CheckBox();
			this.lblSpecifyMailoxCredentials = new System.Windows.Forms.Label();
			this.chkMailCount = new System.Windows.Forms.CheckBox();
			this.cbOperator = new System.Windows.Forms.ComboBox();
			this.edMailCount = new System.Windows.Forms.TextBoxV();
			this.lblNoteCredentials = new System.Windows.Forms.Label();
			this.lblMailboxAccess = new System.Windows.Forms.Label();
			this.lblConnectToServer = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTop
			// 
			this.lblTop.AccessibleDescription = resources.GetString("lblTop.AccessibleDescription");
			this.lblTop.AccessibleName = resources.GetString("lblTop.AccessibleName");
			this.lblTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTop.Anchor")));
			this.lblTop.AutoSize = ((bool)(resources.GetObject("lblTop.AutoSize")));
			this.lblTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTop.Dock")));
			this.lblTop.Enabled = ((bool)(resources.GetObject("lblTop.Enabled")));
			this.lblTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTop.Font = ((System.Drawing.Font)(resources.GetObject("lblTop.Font")));
			this.lblTop.Image = ((System.Drawing.Image)(resources.GetObject("lblTop.Image")));
			this.lblTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTop.ImageAlign")));
			this.lblTop.ImageIndex = ((int)(resources.GetObject("lblTop.ImageIndex")));
			this.lblTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTop.ImeMode")));
			this.lblTop.Location = ((System.Drawing.Point)(resources.GetObject("lblTop.Location")));
			this.lblTop.Name = "lblTop";
			this.lblTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTop.RightToLeft")));
			this.lblTop.Size = ((System.Drawing.Size)(resources.GetObject("lblTop.Size")));
			this.lblTop.TabIndex = ((int)(resources.GetObject("lblTop.TabIndex")));
			this.lblTop.Text = resources.GetString("lblTop.Text");
			this.lblTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTop.TextAlign")));
			this.lblTop.Visible = ((bool)(resources.GetObject("lblTop.Visible")));
			// 
			// lblPort
			// 
			this.lblPort.AccessibleDescription = resources.GetString("lblPort.AccessibleDescription");
			this.lblPort.AccessibleName = resources.GetString("lblPort.AccessibleName");
			this.lblPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPort.Anchor")));
			this.lblPort.AutoSize = ((bool)(resources.GetObject("lblPort.AutoSize")));
			this.lblPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPort.Dock")));
			this.lblPort.Enabled = ((bool)(resources.GetObject("lblPort.Enabled")));
			this.lblPort.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPort.Font = ((System.Drawing.Font)(resources.GetObject("lblPort.Font")));
			this.lblPort.Image = ((System.Drawing.Image)(resources.GetObject("lblPort.Image")));
			this.lblPort.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPort.ImageAlign")));
			this.lblPort.ImageIndex = ((int)(resources.GetObject("lblPort.ImageIndex")));
			this.lblPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPort.ImeMode")));
			this.lblPort.Location = ((System.Drawing.Point)(resources.GetObject("lblPort.Location")));
			this.lblPort.Name = "lblPort";
			this.lblPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPort.RightToLeft")));
			this.lblPort.Size = ((System.Drawing.Size)(resources.GetObject("lblPort.Size")));
			this.lblPort.TabIndex = ((int)(resources.GetObject("lblPort.TabIndex")));
			this.lblPort.Text = resources.GetString("lblPort.Text");
			this.lblPort.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPort.TextAlign")));
			this.lblPort.Visible = ((bool)(resources.GetObject("lblPort.Visible")));
			// 
			// lblTimeout
			// 
			this.lblTimeout.AccessibleDescription = resources.GetString("lblTimeout.AccessibleDescription");
			this.lblTimeout.AccessibleName = resources.GetString("lblTimeout.AccessibleName");
			this.lblTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTimeout.Anchor")));
			this.lblTimeout.AutoSize = ((bool)(resources.GetObject("lblTimeout.AutoSize")));
			this.lblTimeout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTimeout.Dock")));
			this.lblTimeout.Enabled = ((bool)(resources.GetObject("lblTimeout.Enabled")));
			this.lblTimeout.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTimeout.Font = ((System.Drawing.Font)(resources.GetObject("lblTimeout.Font")));
			this.lblTimeout.Image = ((System.Drawing.Image)(resources.GetObject("lblTimeout.Image")));
			this.lblTimeout.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeout.ImageAlign")));
			this.lblTimeout.ImageIndex = ((int)(resources.GetObject("lblTimeout.ImageIndex")));
			this.lblTimeout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTimeout.ImeMode")));
			this.lblTimeout.Location = ((System.Drawing.Point)(resources.GetObject("lblTimeout.Location")));
			this.lblTimeout.Name = "lblTimeout";
			this.lblTimeout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTimeout.RightToLeft")));
			this.lblTimeout.Size = ((System.Drawing.Size)(resources.GetObject("lblTimeout.Size")));
			this.lblTimeout.TabIndex = ((int)(resources.GetObject("lblTimeout.TabIndex")));
			this.lblTimeout.Text = resources.GetString("lblTimeout.Text");
			this.lblTimeout.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeout.TextAlign")));
			this.lblTimeout.Visible = ((bool)(resources.GetObject("lblTimeout.Visible")));
			// 
			// lblMiliseconds
			// 
			this.lblMiliseconds.AccessibleDescription = resources.GetString("lblMiliseconds.AccessibleDescription");
			this.lblMiliseconds.AccessibleName = resources.GetString("lblMiliseconds.AccessibleName");
			this.lblMiliseconds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMiliseconds.Anchor")));
			this.lblMiliseconds.AutoSize = ((bool)(resources.GetObject("lblMiliseconds.AutoSize")));
			this.lblMiliseconds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMiliseconds.Dock")));
			this.lblMiliseconds.Enabled = ((bool)(resources.GetObject("lblMiliseconds.Enabled")));
			this.lblMiliseconds.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMiliseconds.Font = ((System.Drawing.Font)(resources.GetObject("lblMiliseconds.Font")));
			this.lblMiliseconds.Image = ((System.Drawing.Image)(resources.GetObject("lblMiliseconds.Image")));
			this.lblMiliseconds.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMiliseconds.ImageAlign")));
			this.lblMiliseconds.ImageIndex = ((int)(resources.GetObject("lblMiliseconds.ImageIndex")));
			this.lblMiliseconds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMiliseconds.ImeMode")));
			this.lblMiliseconds.Location = ((System.Drawing.Point)(resources.GetObject("lblMiliseconds.Location")));
			this.lblMiliseconds.Name = "lblMiliseconds";
			this.lblMiliseconds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMiliseconds.RightToLeft")));
			this.lblMiliseconds.Size = ((System.Drawing.Size)(resources.GetObject("lblMiliseconds.Size")));
			this.lblMiliseconds.TabIndex = ((int)(resources.GetObject("lblMiliseconds.TabIndex")));
			this.lblMiliseconds.Text = resources.GetString("lblMiliseconds.Text");
			this.lblMiliseconds.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMiliseconds.TextAlign")));
			this.lblMiliseconds.Visible = ((bool)(resources.GetObject("lblMiliseconds.Visible")));
			// 
			// chkRequiresEncryptedConn
			// 
			this.chkRequiresEncryptedConn.AccessibleDescription = resources.GetString("chkRequiresEncryptedConn.AccessibleDescription");
			this.chkRequiresEncryptedConn.AccessibleName = resources.GetString("chkRequiresEncryptedConn.AccessibleName");
			this.chkRequiresEncryptedConn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkRequiresEncryptedConn.Anchor")));
			this.chkRequiresEncryptedConn.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkRequiresEncryptedConn.Appearance")));
			this.chkRequiresEncryptedConn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRequiresEncryptedConn.BackgroundImage")));
			this.chkRequiresEncryptedConn.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequiresEncryptedConn.CheckAlign")));
			this.chkRequiresEncryptedConn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkRequiresEncryptedConn.Dock")));
			this.chkRequiresEncryptedConn.Enabled = ((bool)(resources.GetObject("chkRequiresEncryptedConn.Enabled")));
			this.chkRequiresEncryptedConn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkRequiresEncryptedConn.FlatStyle")));
			this.chkRequiresEncryptedConn.Font = ((System.Drawing.Font)(resources.GetObject("chkRequiresEncryptedConn.Font")));
			this.chkRequiresEncryptedConn.Image = ((System.Drawing.Image)(resources.GetObject("chkRequiresEncryptedConn.Image")));
			this.chkRequiresEncryptedConn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequiresEncryptedConn.ImageAlign")));
			this.chkRequiresEncryptedConn.ImageIndex = ((int)(resources.GetObject("chkRequiresEncryptedConn.ImageIndex")));
			this.chkRequiresEncryptedConn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkRequiresEncryptedConn.ImeMode")));
			this.chkRequiresEncryptedConn.Location = ((System.Drawing.Point)(resources.GetObject("chkRequiresEncryptedConn.Location")));
			this.chkRequiresEncryptedConn.Name = "chkRequiresEncryptedConn";
			this.chkRequiresEncryptedConn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkRequiresEncryptedConn.RightToLeft")));
			this.chkRequiresEncryptedConn.Size = ((System.Drawing.Size)(resources.GetObject("chkRequiresEncryptedConn.Size")));
			this.chkRequiresEncryptedConn.TabIndex = ((int)(resources.GetObject("chkRequiresEncryptedConn.TabIndex")));
			this.chkRequiresEncryptedConn.Text = resources.GetString("chkRequiresEncryptedConn.Text");
			this.chkRequiresEncryptedConn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequiresEncryptedConn.TextAlign")));
			this.chkRequiresEncryptedConn.Visible = ((bool)(resources.GetObject("chkRequiresEncryptedConn.Visible")));
			this.chkRequiresEncryptedConn.CheckedChanged += new System.EventHandler(this.DialogChanged);
			// 
			// edPort
			// 
			this.edPort.AccessibleDescription = resources.GetString("edPort.AccessibleDescription");
			this.edPort.AccessibleName = resources.GetString("edPort.AccessibleName");
			this.edPort.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edPort.Anchor")));
			this.edPort.AutoSize = ((bool)(resources.GetObject("edPort.AutoSize")));
			this.edPort.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edPort.BackgroundImage")));
			this.edPort.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edPort.Dock")));
			this.edPort.Enabled = ((bool)(resources.GetObject("edPort.Enabled")));
			this.edPort.Font = ((System.Drawing.Font)(resources.GetObject("edPort.Font")));
			this.edPort.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edPort.ImeMode")));
			this.edPort.InvalidChars = "";
			this.edPort.Location = ((System.Drawing.Point)(resources.GetObject("edPort.Location")));
			this.edPort.MaxLength = ((int)(resources.GetObject("edPort.MaxLength")));
			this.edPort.Multiline = ((bool)(resources.GetObject("edPort.Multiline")));
			this.edPort.Name = "edPort";
			this.edPort.PasswordChar = ((char)(resources.GetObject("edPort.PasswordChar")));
			this.edPort.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edPort.RightToLeft")));
			this.edPort.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edPort.ScrollBars")));
			this.edPort.Size = ((System.Drawing.Size)(resources.GetObject("edPort.Size")));
			this.edPort.TabIndex = ((int)(resources.GetObject("edPort.TabIndex")));
			this.edPort.Text = resources.GetString("edPort.Text");
			this.edPort.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edPort.TextAlign")));
			this.edPort.ValidationType = System.Windows.Forms.ValidationType.Numeric;
			this.edPort.Visible = ((bool)(resources.GetObject("edPort.Visible")));
			this.edPort.WordWrap = ((bool)(resources.GetObject("edPort.WordWrap")));
			this.edPort.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// edTimeout
			// 
			this.edTimeout.AccessibleDescription = resources.GetString("edTimeout.AccessibleDescription");
			this.edTimeout.AccessibleName = resources.GetString("edTimeout.AccessibleName");
			this.edTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edTimeout.Anchor")));
			this.edTimeout.AutoSize = ((bool)(resources.GetObject("edTimeout.AutoSize")));
			this.edTimeout.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edTimeout.BackgroundImage")));
			this.edTimeout.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edTimeout.Dock")));
			this.edTimeout.Enabled = ((bool)(resources.GetObject("edTimeout.Enabled")));
			this.edTimeout.Font = ((System.Drawing.Font)(resources.GetObject("edTimeout.Font")));
			this.edTimeout.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edTimeout.ImeMode")));
			this.edTimeout.InvalidChars = "";
			this.edTimeout.Location = ((System.Drawing.Point)(resources.GetObject("edTimeout.Location")));
			this.edTimeout.MaxLength = ((int)(resources.GetObject("edTimeout.MaxLength")));
			this.edTimeout.Multiline = ((bool)(resources.GetObject("edTimeout.Multiline")));
			this.edTimeout.Name = "edTimeout";
			this.edTimeout.PasswordChar = ((char)(resources.GetObject("edTimeout.PasswordChar")));
			this.edTimeout.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edTimeout.RightToLeft")));
			this.edTimeout.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edTimeout.ScrollBars")));
			this.edTimeout.Size = ((System.Drawing.Size)(resources.GetObject("edTimeout.Size")));
			this.edTimeout.TabIndex = ((int)(resources.GetObject("edTimeout.TabIndex")));
			this.edTimeout.Text = resources.GetString("edTimeout.Text");
			this.edTimeout.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edTimeout.TextAlign")));
			this.edTimeout.ValidationType = System.Windows.Forms.ValidationType.Numeric;
			this.edTimeout.Visible = ((bool)(resources.GetObject("edTimeout.Visible")));
			this.edTimeout.WordWrap = ((bool)(resources.GetObject("edTimeout.WordWrap")));
			this.edTimeout.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// label5
			// 
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// 
			// label9
			// 
			this.label9.AccessibleDescription = resources.GetString("label9.AccessibleDescription");
			this.label9.AccessibleName = resources.GetString("label9.AccessibleName");
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor")));
			this.label9.AutoSize = ((bool)(resources.GetObject("label9.AutoSize")));
			this.label9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock")));
			this.label9.Enabled = ((bool)(resources.GetObject("label9.Enabled")));
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Font = ((System.Drawing.Font)(resources.GetObject("label9.Font")));
			this.label9.Image = ((System.Drawing.Image)(resources.GetObject("label9.Image")));
			this.label9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.ImageAlign")));
			this.label9.ImageIndex = ((int)(resources.GetObject("label9.ImageIndex")));
			this.label9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label9.ImeMode")));
			this.label9.Location = ((System.Drawing.Point)(resources.GetObject("label9.Location")));
			this.label9.Name = "label9";
			this.label9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label9.RightToLeft")));
			this.label9.Size = ((System.Drawing.Size)(resources.GetObject("label9.Size")));
			this.label9.TabIndex = ((int)(resources.GetObject("label9.TabIndex")));
			this.label9.Text = resources.GetString("label9.Text");
			this.label9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.TextAlign")));
			this.label9.Visible = ((bool)(resources.GetObject("label9.Visible")));
			// 
			// linkLabel1
			// 
			this.linkLabel1.AccessibleDescription = resources.GetString("linkLabel1.AccessibleDescription");
			this.linkLabel1.AccessibleName = resources.GetString("linkLabel1.AccessibleName");
			this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("linkLabel1.Anchor")));
			this.linkLabel1.AutoSize = ((bool)(resources.GetObject("linkLabel1.AutoSize")));
			this.linkLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("linkLabel1.Dock")));
			this.linkLabel1.Enabled = ((bool)(resources.GetObject("linkLabel1.Enabled")));
			this.linkLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linkLabel1.Font = ((System.Drawing.Font)(resources.GetObject("linkLabel1.Font")));
			this.linkLabel1.Image = ((System.Drawing.Image)(resources.GetObject("linkLabel1.Image")));
			this.linkLabel1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.ImageAlign")));
			this.linkLabel1.ImageIndex = ((int)(resources.GetObject("linkLabel1.ImageIndex")));
			this.linkLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("linkLabel1.ImeMode")));
			this.linkLabel1.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("linkLabel1.LinkArea")));
			this.linkLabel1.Location = ((System.Drawing.Point)(resources.GetObject("linkLabel1.Location")));
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("linkLabel1.RightToLeft")));
			this.linkLabel1.Size = ((System.Drawing.Size)(resources.GetObject("linkLabel1.Size")));
			this.linkLabel1.TabIndex = ((int)(resources.GetObject("linkLabel1.TabIndex")));
			this.linkLabel1.TabStop = true;
			this.linkLabel1.Text = resources.GetString("linkLabel1.Text");
			this.linkLabel1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("linkLabel1.TextAlign")));
			this.linkLabel1.Visible = ((bool)(resources.GetObject("linkLabel1.Visible")));
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// label8
			// 
			this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
			this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
			this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
			this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
			this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
			this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
			this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
			this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
			this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
			this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
			this.label8.Name = "label8";
			this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
			this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
			this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
			this.label8.Text = resources.GetString("label8.Text");
			this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
			this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
			// 
			// pictureInfo
			// 
			this.pictureInfo.AccessibleDescription = resources.GetString("pictureInfo.AccessibleDescription");
			this.pictureInfo.AccessibleName = resources.GetString("pictureInfo.AccessibleName");
			this.pictureInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureInfo.Anchor")));
			this.pictureInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureInfo.BackgroundImage")));
			this.pictureInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureInfo.Dock")));
			this.pictureInfo.Enabled = ((bool)(resources.GetObject("pictureInfo.Enabled")));
			this.pictureInfo.Font = ((System.Drawing.Font)(resources.GetObject("pictureInfo.Font")));
			this.pictureInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureInfo.Image")));
			this.pictureInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureInfo.ImeMode")));
			this.pictureInfo.Location = ((System.Drawing.Point)(resources.GetObject("pictureInfo.Location")));
			this.pictureInfo.Name = "pictureInfo";
			this.pictureInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureInfo.RightToLeft")));
			this.pictureInfo.Size = ((System.Drawing.Size)(resources.GetObject("pictureInfo.Size")));
			this.pictureInfo.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureInfo.SizeMode")));
			this.pictureInfo.TabIndex = ((int)(resources.GetObject("pictureInfo.TabIndex")));
			this.pictureInfo.TabStop = false;
			this.pictureInfo.Text = resources.GetString("pictureInfo.Text");
			this.pictureInfo.Visible = ((bool)(resources.GetObject("pictureInfo.Visible")));
			// 
			// label10
			// 
			this.label10.AccessibleDescription = resources.GetString("label10.AccessibleDescription");
			this.label10.AccessibleName = resources.GetString("label10.AccessibleName");
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label10.Anchor")));
			this.label10.AutoSize = ((bool)(resources.GetObject("label10.AutoSize")));
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label10.Dock")));
			this.label10.Enabled = ((bool)(resources.GetObject("label10.Enabled")));
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Font = ((System.Drawing.Font)(resources.GetObject("label10.Font")));
			this.label10.Image = ((System.Drawing.Image)(resources.GetObject("label10.Image")));
			this.label10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.ImageAlign")));
			this.label10.ImageIndex = ((int)(resources.GetObject("label10.ImageIndex")));
			this.label10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label10.ImeMode")));
			this.label10.Location = ((System.Drawing.Point)(resources.GetObject("label10.Location")));
			this.label10.Name = "label10";
			this.label10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label10.RightToLeft")));
			this.label10.Size = ((System.Drawing.Size)(resources.GetObject("label10.Size")));
			this.label10.TabIndex = ((int)(resources.GetObject("label10.TabIndex")));
			this.label10.Text = resources.GetString("label10.Text");
			this.label10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label10.TextAlign")));
			this.label10.Visible = ((bool)(resources.GetObject("label10.Visible")));
			// 
			// chkRequiresAuthentication
			// 
			this.chkRequiresAuthentication.AccessibleDescription = resources.GetString("chkRequiresAuthentication.AccessibleDescription");
			this.chkRequiresAuthentication.AccessibleName = resources.GetString("chkRequiresAuthentication.AccessibleName");
			this.chkRequiresAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkRequiresAuthentication.Anchor")));
			this.chkRequiresAuthentication.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkRequiresAuthentication.Appearance")));
			this.chkRequiresAuthentication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkRequiresAuthentication.BackgroundImage")));
			this.chkRequiresAuthentication.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequiresAuthentication.CheckAlign")));
			this.chkRequiresAuthentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkRequiresAuthentication.Dock")));
			this.chkRequiresAuthentication.Enabled = ((bool)(resources.GetObject("chkRequiresAuthentication.Enabled")));
			this.chkRequiresAuthentication.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkRequiresAuthentication.FlatStyle")));
			this.chkRequiresAuthentication.Font = ((System.Drawing.Font)(resources.GetObject("chkRequiresAuthentication.Font")));
			this.chkRequiresAuthentication.Image = ((System.Drawing.Image)(resources.GetObject("chkRequiresAuthentication.Image")));
			this.chkRequiresAuthentication.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequiresAuthentication.ImageAlign")));
			this.chkRequiresAuthentication.ImageIndex = ((int)(resources.GetObject("chkRequiresAuthentication.ImageIndex")));
			this.chkRequiresAuthentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkRequiresAuthentication.ImeMode")));
			this.chkRequiresAuthentication.Location = ((System.Drawing.Point)(resources.GetObject("chkRequiresAuthentication.Location")));
			this.chkRequiresAuthentication.Name = "chkRequiresAuthentication";
			this.chkRequiresAuthentication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkRequiresAuthentication.RightToLeft")));
			this.chkRequiresAuthentication.Size = ((System.Drawing.Size)(resources.GetObject("chkRequiresAuthentication.Size")));
			this.chkRequiresAuthentication.TabIndex = ((int)(resources.GetObject("chkRequiresAuthentication.TabIndex")));
			this.chkRequiresAuthentication.Text = resources.GetString("chkRequiresAuthentication.Text");
			this.chkRequiresAuthentication.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkRequiresAuthentication.TextAlign")));
			this.chkRequiresAuthentication.Visible = ((bool)(resources.GetObject("chkRequiresAuthentication.Visible")));
			this.chkRequiresAuthentication.CheckedChanged += new System.EventHandler(this.chkRequiresAuthentication_CheckedChanged);
			// 
			// lblSpecifyMailoxCredentials
			// 
			this.lblSpecifyMailoxCredentials.AccessibleDescription = resources.GetString("lblSpecifyMailoxCredentials.AccessibleDescription");
			this.lblSpecifyMailoxCredentials.AccessibleName = resources.GetString("lblSpecifyMailoxCredentials.AccessibleName");
			this.lblSpecifyMailoxCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSpecifyMailoxCredentials.Anchor")));
			this.lblSpecifyMailoxCredentials.AutoSize = ((bool)(resources.GetObject("lblSpecifyMailoxCredentials.AutoSize")));
			this.lblSpecifyMailoxCredentials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSpecifyMailoxCredentials.Dock")));
			this.lblSpecifyMailoxCredentials.Enabled = ((bool)(resources.GetObject("lblSpecifyMailoxCredentials.Enabled")));
			this.lblSpecifyMailoxCredentials.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblSpecifyMailoxCredentials.Font = ((System.Drawing.Font)(resources.GetObject("lblSpecifyMailoxCredentials.Font")));
			this.lblSpecifyMailoxCredentials.Image = ((System.Drawing.Image)(resources.GetObject("lblSpecifyMailoxCredentials.Image")));
			this.lblSpecifyMailoxCredentials.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSpecifyMailoxCredentials.ImageAlign")));
			this.lblSpecifyMailoxCredentials.ImageIndex = ((int)(resources.GetObject("lblSpecifyMailoxCredentials.ImageIndex")));
			this.lblSpecifyMailoxCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSpecifyMailoxCredentials.ImeMode")));
			this.lblSpecifyMailoxCredentials.Location = ((System.Drawing.Point)(resources.GetObject("lblSpecifyMailoxCredentials.Location")));
			this.lblSpecifyMailoxCredentials.Name = "lblSpecifyMailoxCredentials";
			this.lblSpecifyMailoxCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSpecifyMailoxCredentials.RightToLeft")));
			this.lblSpecifyMailoxCredentials.Size = ((System.Drawing.Size)(resources.GetObject("lblSpecifyMailoxCredentials.Size")));
			this.lblSpecifyMailoxCredentials.TabIndex = ((int)(resources.GetObject("lblSpecifyMailoxCredentials.TabIndex")));
			this.lblSpecifyMailoxCredentials.Text = resources.GetString("lblSpecifyMailoxCredentials.Text");
			this.lblSpecifyMailoxCredentials.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSpecifyMailoxCredentials.TextAlign")));
			this.lblSpecifyMailoxCredentials.Visible = ((bool)(resources.GetObject("lblSpecifyMailoxCredentials.Visible")));
			// 
			// chkMailCount
			// 
			this.chkMailCount.AccessibleDescription = resources.GetString("chkMailCount.AccessibleDescription");
			this.chkMailCount.AccessibleName = resources.GetString("chkMailCount.AccessibleName");
			this.chkMailCount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkMailCount.Anchor")));
			this.chkMailCount.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkMailCount.Appearance")));
			this.chkMailCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkMailCount.BackgroundImage")));
			this.chkMailCount.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMailCount.CheckAlign")));
			this.chkMailCount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkMailCount.Dock")));
			this.chkMailCount.Enabled = ((bool)(resources.GetObject("chkMailCount.Enabled")));
			this.chkMailCount.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkMailCount.FlatStyle")));
			this.chkMailCount.Font = ((System.Drawing.Font)(resources.GetObject("chkMailCount.Font")));
			this.chkMailCount.Image = ((System.Drawing.Image)(resources.GetObject("chkMailCount.Image")));
			this.chkMailCount.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMailCount.ImageAlign")));
			this.chkMailCount.ImageIndex = ((int)(resources.GetObject("chkMailCount.ImageIndex")));
			this.chkMailCount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkMailCount.ImeMode")));
			this.chkMailCount.Location = ((System.Drawing.Point)(resources.GetObject("chkMailCount.Location")));
			this.chkMailCount.Name = "chkMailCount";
			this.chkMailCount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkMailCount.RightToLeft")));
			this.chkMailCount.Size = ((System.Drawing.Size)(resources.GetObject("chkMailCount.Size")));
			this.chkMailCount.TabIndex = ((int)(resources.GetObject("chkMailCount.TabIndex")));
			this.chkMailCount.Text = resources.GetString("chkMailCount.Text");
			this.chkMailCount.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkMailCount.TextAlign")));
			this.chkMailCount.Visible = ((bool)(resources.GetObject("chkMailCount.Visible")));
			this.chkMailCount.CheckedChanged += new System.EventHandler(this.chkMailCount_CheckedChanged);
			// 
			// cbOperator
			// 
			this.cbOperator.AccessibleDescription = resources.GetString("cbOperator.AccessibleDescription");
			this.cbOperator.AccessibleName = resources.GetString("cbOperator.AccessibleName");
			this.cbOperator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbOperator.Anchor")));
			this.cbOperator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbOperator.BackgroundImage")));
			this.cbOperator.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbOperator.Dock")));
			this.cbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbOperator.Enabled = ((bool)(resources.GetObject("cbOperator.Enabled")));
			this.cbOperator.Font = ((System.Drawing.Font)(resources.GetObject("cbOperator.Font")));
			this.cbOperator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbOperator.ImeMode")));
			this.cbOperator.IntegralHeight = ((bool)(resources.GetObject("cbOperator.IntegralHeight")));
			this.cbOperator.ItemHeight = ((int)(resources.GetObject("cbOperator.ItemHeight")));
			this.cbOperator.Items.AddRange(new object[] {
															resources.GetString("cbOperator.Items"),
															resources.GetString("cbOperator.Items1"),
															resources.GetString("cbOperator.Items2"),
															resources.GetString("cbOperator.Items3"),
															resources.GetString("cbOperator.Items4"),
															resources.GetString("cbOperator.Items5")});
			this.cbOperator.Location = ((System.Drawing.Point)(resources.GetObject("cbOperator.Location")));
			this.cbOperator.MaxDropDownItems = ((int)(resources.GetObject("cbOperator.MaxDropDownItems")));
			this.cbOperator.MaxLength = ((int)(resources.GetObject("cbOperator.MaxLength")));
			this.cbOperator.Name = "cbOperator";
			this.cbOperator.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbOperator.RightToLeft")));
			this.cbOperator.Size = ((System.Drawing.Size)(resources.GetObject("cbOperator.Size")));
			this.cbOperator.TabIndex = ((int)(resources.GetObject("cbOperator.TabIndex")));
			this.cbOperator.Text = resources.GetString("cbOperator.Text");
			this.cbOperator.Visible = ((bool)(resources.GetObject("cbOperator.Visible")));
			this.cbOperator.SelectedIndexChanged += new System.EventHandler(this.cbOperator_SelectedIndexChanged);
			// 
			// edMailCount
			// 
			this.edMailCount.AccessibleDescription = resources.GetString("edMailCount.AccessibleDescription");
			this.edMailCount.AccessibleName = resources.GetString("edMailCount.AccessibleName");
			this.edMailCount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edMailCount.Anchor")));
			this.edMailCount.AutoSize = ((bool)(resources.GetObject("edMailCount.AutoSize")));
			this.edMailCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edMailCount.BackgroundImage")));
			this.edMailCount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edMailCount.Dock")));
			this.edMailCount.Enabled = ((bool)(resources.GetObject("edMailCount.Enabled")));
			this.edMailCount.Font = ((System.Drawing.Font)(resources.GetObject("edMailCount.Font")));
			this.edMailCount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edMailCount.ImeMode")));
			this.edMailCount.InvalidChars = "";
			this.edMailCount.Location = ((System.Drawing.Point)(resources.GetObject("edMailCount.Location")));
			this.edMailCount.MaxLength = ((int)(resources.GetObject("edMailCount.MaxLength")));
			this.edMailCount.Multiline = ((bool)(resources.GetObject("edMailCount.Multiline")));
			this.edMailCount.Name = "edMailCount";
			this.edMailCount.PasswordChar = ((char)(resources.GetObject("edMailCount.PasswordChar")));
			this.edMailCount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edMailCount.RightToLeft")));
			this.edMailCount.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edMailCount.ScrollBars")));
			this.edMailCount.Size = ((System.Drawing.Size)(resources.GetObject("edMailCount.Size")));
			this.edMailCount.TabIndex = ((int)(resources.GetObject("edMailCount.TabIndex")));
			this.edMailCount.Text = resources.GetString("edMailCount.Text");
			this.edMailCount.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edMailCount.TextAlign")));
			this.edMailCount.ValidationType = System.Windows.Forms.ValidationType.Numeric;
			this.edMailCount.Visible = ((bool)(resources.GetObject("edMailCount.Visible")));
			this.edMailCount.WordWrap = ((bool)(resources.GetObject("edMailCount.WordWrap")));
			this.edMailCount.TextChanged += new System.EventHandler(this.DialogChanged);
			// 
			// lblNoteCredentials
			// 
			this.lblNoteCredentials.AccessibleDescription = resources.GetString("lblNoteCredentials.AccessibleDescription");
			this.lblNoteCredentials.AccessibleName = resources.GetString("lblNoteCredentials.AccessibleName");
			this.lblNoteCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblNoteCredentials.Anchor")));
			this.lblNoteCredentials.AutoSize = ((bool)(resources.GetObject("lblNoteCredentials.AutoSize")));
			this.lblNoteCredentials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblNoteCredentials.Dock")));
			this.lblNoteCredentials.Enabled = ((bool)(resources.GetObject("lblNoteCredentials.Enabled")));
			this.lblNoteCredentials.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblNoteCredentials.Font = ((System.Drawing.Font)(resources.GetObject("lblNoteCredentials.Font")));
			this.lblNoteCredentials.Image = ((System.Drawing.Image)(resources.GetObject("lblNoteCredentials.Image")));
			this.lblNoteCredentials.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNoteCredentials.ImageAlign")));
			this.lblNoteCredentials.ImageIndex = ((int)(resources.GetObject("lblNoteCredentials.ImageIndex")));
			this.lblNoteCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblNoteCredentials.ImeMode")));
			this.lblNoteCredentials.Location = ((System.Drawing.Point)(resources.GetObject("lblNoteCredentials.Location")));
			this.lblNoteCredentials.Name = "lblNoteCredentials";
			this.lblNoteCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblNoteCredentials.RightToLeft")));
			this.lblNoteCredentials.Size = ((System.Drawing.Size)(resources.GetObject("lblNoteCredentials.Size")));
			this.lblNoteCredentials.TabIndex = ((int)(resources.GetObject("lblNoteCredentials.TabIndex")));
			this.lblNoteCredentials.Text = resources.GetString("lblNoteCredentials.Text");
			this.lblNoteCredentials.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblNoteCredentials.TextAlign")));
			this.lblNoteCredentials.Visible = ((bool)(resources.GetObject("lblNoteCredentials.Visible")));
			// 
			// lblMailboxAccess
			// 
			this.lblMailboxAccess.AccessibleDescription = resources.GetString("lblMailboxAccess.AccessibleDescription");
			this.lblMailboxAccess.AccessibleName = resources.GetString("lblMailboxAccess.AccessibleName");
			this.lblMailboxAccess.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMailboxAccess.Anchor")));
			this.lblMailboxAccess.AutoSize = ((bool)(resources.GetObject("lblMailboxAccess.AutoSize")));
			this.lblMailboxAccess.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMailboxAccess.Dock")));
			this.lblMailboxAccess.Enabled = ((bool)(resources.GetObject("lblMailboxAccess.Enabled")));
			this.lblMailboxAccess.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblMailboxAccess.Font = ((System.Drawing.Font)(resources.GetObject("lblMailboxAccess.Font")));
			this.lblMailboxAccess.Image = ((System.Drawing.Image)(resources.GetObject("lblMailboxAccess.Image")));
			this.lblMailboxAccess.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMailboxAccess.ImageAlign")));
			this.lblMailboxAccess.ImageIndex = ((int)(resources.GetObject("lblMailboxAccess.ImageIndex")));
			this.lblMailboxAccess.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMailboxAccess.ImeMode")));
			this.lblMailboxAccess.Location = ((System.Drawing.Point)(resources.GetObject("lblMailboxAccess.Location")));
			this.lblMailboxAccess.Name = "lblMailboxAccess";
			this.lblMailboxAccess.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMailboxAccess.RightToLeft")));
			this.lblMailboxAccess.Size = ((System.Drawing.Size)(resources.GetObject("lblMailboxAccess.Size")));
			this.lblMailboxAccess.TabIndex = ((int)(resources.GetObject("lblMailboxAccess.TabIndex")));
			this.lblMailboxAccess.Text = resources.GetString("lblMailboxAccess.Text");
			this.lblMailboxAccess.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMailboxAccess.TextAlign")));
			this.lblMailboxAccess.Visible = ((bool)(resources.GetObject("lblMailboxAccess.Visible")));
			// 
			// lblConnectToServer
			// 
			this.lblConnectToServer.AccessibleDescription = resources.GetString("lblConnectToServer.AccessibleDescription");
			this.lblConnectToServer.AccessibleName = resources.GetString("lblConnectToServer.AccessibleName");
			this.lblConnectToServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblConnectToServer.Anchor")));
			this.lblConnectToServer.AutoSize = ((bool)(resources.GetObject("lblConnectToServer.AutoSize")));
			this.lblConnectToServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblConnectToServer.Dock")));
			this.lblConnectToServer.Enabled = ((bool)(resources.GetObject("lblConnectToServer.Enabled")));
			this.lblConnectToServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblConnectToServer.Font = ((System.Drawing.Font)(resources.GetObject("lblConnectToServer.Font")));
			this.lblConnectToServer.Image = ((System.Drawing.Image)(resources.GetObject("lblConnectToServer.Image")));
			this.lblConnectToServer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblConnectToServer.ImageAlign")));
			this.lblConnectToServer.ImageIndex = ((int)(resources.GetObject("lblConnectToServer.ImageIndex")));
			this.lblConnectToServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblConnectToServer.ImeMode")));
			this.lblConnectToServer.Location = ((System.Drawing.Point)(resources.GetObject("lblConnectToServer.Location")));
			this.lblConnectToServer.Name = "lblConnectToServer";
			this.lblConnectToServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblConnectToServer.RightToLeft")));
			this.lblConnectToServer.Size = ((System.Drawing.Size)(resources.GetObject("lblConnectToServer.Size")));
			this.lblConnectToServer.TabIndex = ((int)(resources.GetObject("lblConnectToServer.TabIndex")));
			this.lblConnectToServer.Text = resources.GetString("lblConnectToServer.Text");
			this.lblConnectToServer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblConnectToServer.TextAlign")));
			this.lblConnectToServer.Visible = ((bool)(resources.GetObject("lblConnectToServer.Visible")));
			// 
			// POP3Cotrol
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblConnectToServer);
			this.Controls.Add(this.lblNoteCredentials);
			this.Controls.Add(this.edMailCount);
			this.Controls.Add(this.cbOperator);
			this.Controls.Add(this.chkMailCount);
			this.Controls.Add(this.lblSpecifyMailoxCredentials);
			this.Controls.Add(this.chkRequiresAuthentication);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.pictureInfo);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.lblMailboxAccess);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.edTimeout);
			this.Controls.Add(this.edPort);
			this.Controls.Add(this.chkRequiresEncryptedConn);
			this.Controls.Add(this.lblMiliseconds);
			this.Controls.Add(this.lblTimeout);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.lblTop);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "POP3Cotrol";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}

		// Converts an operator string to its correspondent index.
		// If the string does not match any expression, returns 0.
		public int GetOperatorIndex(string strOperator)
		{
			// The match ignores case, so "lessthan" returns 2; a null or unknown name matches
			// nothing and falls back to 0, which is EQUALTO.
			for(int i = 0; i < _OperatorsList.Length; i++)
			{
				if(String.Compare(_OperatorsList[i],strOperator,true) == 0)
				{
					return i;
				}
			}
			return 0;			
		}


		// ICheckPlugin
		public bool ValidateData(bool Silent)
		{
			//Port validation
			int intPort;
			try
			{
				// Empty text, non-digits and int overflow make Parse throw; out-of-range values
				// are sent to the same catch. For example " 110 " passes after Trim, while "0" and
				// "70000" fail.
				intPort = int.Parse(edPort.Text.Trim());
				if(intPort < 1 || intPort > 65535)
				{
					throw new Exception();
				}
			}
			catch(Exception)
			{
				// With Silent set, the message and focus change are skipped, but the result is
				// still false.
				if(!Silent)
				{
					MessageBox.Show(this,
									_Resource.GetString("IDS_InvalidPortNumber"),
									_Resource.GetString("IDS_MsgBox_Title"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
					edPort.Focus();
				}
				return false;
			}
			//Timeout validation
			int intTimeout;
			try
			{
				intTimeout = int.Parse(this.edTimeout.Text.Trim());
				// Only a lower bound of 1 is enforced; any positive int is accepted.
				if(intTimeout < 1)
				{
					throw new Exception();
				}
			}
			catch(Exception)
			{
				if(!Silent)
				{
					MessageBox.Show(this,
									_Resource.GetString("IDS_InvalidTimeoutValue"),
									_Resource.GetString("IDS_MsgBox_Title"),
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
					edTimeout.Focus();
				}
				return false;
			}

			//Mail count validation
			int intMailCount;
			// The count is only checked when the box is both enabled and ticked, and UpdateDialog
			// enables it only while authentication is ticked; 0 is a valid count.
			if ((this.chkMailCount.Enabled == true)  && (chkMailCount.Checked == true))
			{
				try
				{
					intMailCount = int.Parse(this.edMailCount.Text.Trim());
					if(intMailCount < 0)
					{
						throw new Exception();
					}
				}
				catch(Exception)
				{
					if(!Silent)
					{
						MessageBox.Show(this,
							_Resource.GetString("IDS_INVALID_MAIL_COUNT"),
							_Resource.GetString("IDS_MsgBox_Title"),
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
						edMailCount.Focus();
					}
					return false;
				}
			}
			return true;
		}

		public void Cancel()
		{
		}

		/// <summary>
		/// Raised by DialogChanged for every edit the host should know about.
		/// </summary>
		public event OnChangeEvent OnChange;

		/// <summary>
		/// Explicit interface member, separate from the control's own Dispose(bool).
		/// </summary>
		void ICheckPlugin.Dispose()
		{
		}

		/// <summary>
		/// The host embeds this control itself as the plugin UI.
		/// </summary>
		public System.Windows.Forms.UserControl PluginControl
		{
			get
			{
				return this;
			}
		}

		public long[] AddCheck(string[] computersNames, long[] foldersId)
		{
			long[] ids = new long[computersNames.Length];
			// The ids array is sized from computersNames, and foldersId is indexed in step with
			// it, so both arrays need at least that many entries. If a rule fails part-way, the
			// exception is only logged and the remaining ids stay 0; a rule that could not be
			// configured is removed again and its id is 0.
			try
			{
				rule.FilterType = this._CheckType;
				for(int i=0;i< computersNames.Length;i++)
				{
					// The name search and AddRule both go through the same rules object; the
					// property calls below follow AddRule with no other call on rule in between.
					string ruleName = BuildCheckName(computersNames[i], rule, foldersId[i]);
					ids[i] = rule.AddRule();
					rule.SetRuleProperty("", "Name", ruleName);
					rule.SetRuleAttribute("parent", foldersId[i].ToString());
					rule.SetRuleAttribute("internaltype", this._CheckType);
					try
					{
						SetCheckProperties(ref rule);
					}
					catch
					{
						rule.DeleteCheck(ids[i]);
						ids[i] = 0;
						throw;
					}
				}
			}
			catch(Exception generalException)
			{
				LANDETROLog.LogEntry(LANDETROLogType.gfiltDebugInfo,generalException.Message);
			}
			finally
			{
				// Nothing to do
			}
			return ids;
		}

		/// <summary>
		/// The casts throw InvalidCastException if the host passes objects of other types, and that
		/// happens before any control is filled.
		/// </summary>
		public void Initialize(CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
		{
			this._CheckType = checkType;

			this.types = (nsmcrmi.CheckTypes)crmiCheckTypes;

			this.rule = (nsmcrmi.Rules)crmiRules;

			// The new check wizard loads type defaults and does not set _CheckID. The other path
			// edits an existing rule by its id.
			if(environment == CheckEnvironment.NewCheckWizzard)
			{
				LoadInitialData();
			}
			else
			{
				this._CheckID = checkId;
				// If the id is not found, LoadCheckData leaves the designer values in place.
				LoadCheckData();
			}

			// Update our dialog information
			UpdateDialog();
		}

		/// <summary>
		/// If MoveToRuleById returns false, nothing is written and no error is raised; exceptions
		/// from writing are logged and rethrown to the caller, unlike in the load methods.
		/// </summary>
		public void Save()
		{
			try
			{
				rule.FilterType = this._CheckType;
				// Move to the rule using its check id
				if(rule.MoveToRuleById(_CheckID) == true)
				{
					// Save out our properties using the rule object
					SetCheckProperties(ref rule);
				}
			}
			catch(Exception generalException)
			{
				LANDETROLog.LogEntry(LANDETROLogType.gfiltDebugInfo,generalException.Message);
				throw;
			}
			finally
			{
				// Nothing to do
			}
		}

		private void LoadInitialData()
		{
			try
			{
				// A nonzero result means the type was found; otherwise the controls keep their
				// designer values.
				if(types.MoveCheckTypeByName(this._CheckType) != 0)
				{
					edPort.Text = this.types.GetInitProperty("Port");
					edTimeout.Text = this.types.GetInitProperty("Timeout");
					chkRequiresEncryptedConn.Checked = this.types.GetInitProperty("SSL") == "1";
					chkRequiresAuthentication.Checked = this.types.GetInitProperty("UseCredentials") == "1";
					// Setting Checked raises the change handlers, so UpdateDialog and OnChange can
					// run during loading.
					chkMailCount.Checked = this.types.GetInitProperty("GetMailCount") == "1";
					string strOperator = this.types.GetInitProperty("Operator");
					edMailCount.Text = this.types.GetInitProperty("MailCount");
					// An unknown or missing operator name selects index 0.
					cbOperator.SelectedIndex = GetOperatorIndex(strOperator);
				}

				this.lblNoteCredentials.Visible = false;
				this.lblSpecifyMailoxCredentials.Text = _Resource.GetString("IDS_SPECIFY_CREDENTIALS");
			}
			catch(Exception generalException)
			{
				LANDETROLog.LogEntry(LANDETROLogType.gfiltDebugInfo,generalException.Message);
			}
			finally
			{
				// Nothing to do
			}
		}
		
		private void LoadSampleData()
		{
			try
			{
				// Choosing No leaves every control unchanged.
				if(MessageBox.Show(this,
					_Resource.GetString("IDS_ConfirmLoadSample"),
					_Resource.GetString("IDS_MsgBox_Title"),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					if(types.MoveCheckTypeByName(this._CheckType) != 0)
					{
						this.edPort.Text = this.types.GetSampleProperty("Port");
						this.edTimeout.Text = this.types.GetSampleProperty("Timeout");
						this.chkRequiresEncryptedConn.Checked = this.types.GetSampleProperty("SSL") == "1";
						// The sample credential setting is applied only while the box is enabled.
						if (this.chkRequiresAuthentication.Enabled == true)
						{
							this.chkRequiresAuthentication.Checked = this.types.GetSampleProperty("UseCredentials") == "1";
						}
						this.chkMailCount.Checked = types.GetSampleProperty("GetMailCount") == "1";
						string strOperator = this.types.GetSampleProperty("Operator");
						this.cbOperator.SelectedIndex = GetOperatorIndex(strOperator);
						this.edMailCount.Text = this.types.GetSampleProperty("MailCount");
					}
				}
			}
			catch(Exception generalException)
			{
				LANDETROLog.LogEntry(LANDETROLogType.gfiltDebugInfo,generalException.Message);
			}
			finally
			{
				// Nothing to do
			}
		}

		private void LoadCheckData()
		{
			try
			{
				// If the rule is not found, the controls keep whatever they held before; the
				// credentials note is hidden on both paths.
				if(this.rule.MoveToRuleById(this._CheckID) == true)
				{
					// Load our properties using the rule object
					this.edPort.Text = rule.GetCheckProperty("Port");
					this.edTimeout.Text = rule.GetCheckProperty("Timeout");
					this.chkRequiresEncryptedConn.Checked = this.rule.GetCheckProperty("SSL") == "1";
					this.chkRequiresAuthentication.Checked = this.rule.GetCheckProperty("UseCredentials") == "1";
					this.chkMailCount.Checked = this.rule.GetCheckProperty("GetMailCount") == "1";
					string strOperator = rule.GetCheckProperty("Operator");
					this.cbOperator.SelectedIndex = GetOperatorIndex(strOperator);
					this.edMailCount.Text = rule.GetCheckProperty("MailCount");
				}
				this.lblNoteCredentials.Visible = false;
			}
			catch(Exception generalException)
			{
				LANDETROLog.LogEntry(LANDETROLogType.gfiltDebugInfo,generalException.Message);
			}
			finally
			{
				// Nothing to do
			}
		}

		private void DialogChanged(object sender, System.EventArgs e)
		{
			// OnChange is null until the host subscribes, including during loads inside
			// Initialize.
			if (OnChange != null)
			{
				OnChange();
			}
		}

		// Returns a legal and unique rule name for the rule to be inserted
		private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
		{
			string formattedName;
			string checkName;
			try
			{
				// Build the name from our template
				formattedName = null;
				if(this.types.MoveCheckTypeByName(this._CheckType) != 0)
				{
					formattedName = this.types.GetCheckTypeProperty("RuleNameTemplate");
				}
				// If the check type is not found, formattedName is still null here. Replace then
				// throws, and the exception is logged and rethrown.
				formattedName = formattedName.Replace("%check_target%",computerName);
				// Example: template "%check_target% port %port%" with computer "mail1" and port
				// text " 110 " gives "mail1 port 110".
				formattedName = formattedName.Replace("%port%",this.edPort.Text.Trim());
				formattedName = formattedName.Replace("%timeout%",this.edTimeout.Text.Trim());
				
				// Check for other rules in the selected folder with the same name
				// and adds a trailing number to preserve uniqueness
				checkName = formattedName;
				int i = 0;

				// A nonzero result means a rule with that name exists in the folder. If "X" and "X
				// (1)" exist, the loop tries "X (1)", then "X (2)", and returns "X (2)".
				while(rules.MoveToRuleByNameInFolder(checkName,folderID) != 0)
				{
					i++;
					checkName = formattedName + " (" +  i.ToString() + ")";
				}
			}
			catch(Exception generalException)
			{
				LANDETROLog.LogEntry(LANDETROLogType.gfiltDebugInfo,generalException.Message);
				throw;
			}
			finally
			{
				// Nothing to do
			}
			return checkName;
		}
		// Returns true if the selected object need a target machine
		private bool UseTargetMachine()
		{
			// Stays false when the type is not found or the lookup throws.
			bool usesMachineName = false;
			try
			{
				if(this.types.MoveCheckTypeByName(this._CheckType) != 0)
				{
					if(this.types.GetCheckTypeProperty("UseTargetMachine") == "1")
					{
						usesMachineName = true;
					}
					else
					{
						usesMachineName = false;
					}
				}
			}
			catch(Exception generalException)
			{
				LANDETROLog.LogEntry(LANDETROLogType.gfiltDebugInfo,generalException.Message);
			}
			finally
			{
				// Nothing to do
			}
			return usesMachineName;
		}

		private void SetCheckProperties(ref nsmcrmi.Rules rule)
		{
			try
			{
				rule.SetCheckProperty("Port",this.edPort.Text.Trim());
				rule.SetCheckProperty("Timeout",this.edTimeout.Text.Trim());
				// Flags are stored as "1" or "0", which the loaders read back by comparing with
				// "1".
				rule.SetCheckProperty("SSL",this.chkRequiresEncryptedConn.Checked == true ? "1": "0");
				rule.SetCheckProperty("UseCredentials",this.chkRequiresAuthentication.Checked == true ? "1": "0");
				rule.SetCheckProperty("GetMailCount", chkMailCount.Checked == true ? "1": "0");
				// MailCount is written even when the mail-count check is off or disabled.
				rule.SetCheckProperty("MailCount", edMailCount.Text.Trim());
				// The operator is stored by combo index, so the six cbOperator items must stay in
				// the same order as _OperatorsList. With no selection, SelectedIndex is -1, the
				// lookup throws, the exception is logged and rethrown, and Operator is not written.
				rule.SetCheckProperty("Operator", _OperatorsList[this.cbOperator.SelectedIndex]);
			}
			catch(Exception generalException)
			{
				LANDETROLog.LogEntry(LANDETROLogType.gfiltDebugInfo,generalException.Message);
				throw;
			}
			finally
			{
				// Nothing to do
			}
		}

		// Updates the contents of the dialog.
		// This function will update the dialog according to the values of chkRequiresAuthentication and chkMailCount.
		private void UpdateDialog()
		{
			// The enablement chains downward: authentication ticked enables the mail-count box,
			// and that box ticked enables the operator and count fields. chkMailCount.Enabled is
			// set before it is read two lines below, so this order matters.
			this.lblSpecifyMailoxCredentials.Enabled = this.chkRequiresAuthentication.Enabled &&this.chkRequiresAuthentication.Checked;
			this.chkMailCount.Enabled = this.chkRequiresAuthentication.Enabled && this.chkRequiresAuthentication.Checked;
			this.cbOperator.Enabled = this.chkMailCount.Enabled && this.chkMailCount.Checked;
			this.edMailCount.Enabled = this.chkMailCount.Enabled && this.chkMailCount.Checked;
		}

		private void chkCheckMailbox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateDialog();
			this.DialogChanged(sender,e);
		}

		private void chkMailCount_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateDialog();
			this.DialogChanged(sender,e);
		}

		private void chkRequiresAuthentication_CheckedChanged(object sender, System.EventArgs e)
		{
			this.UpdateDialog();
			this.DialogChanged(sender,e);
		}

		private void cbOperator_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.DialogChanged(sender,e);
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The link only reloads values; the confirmation prompt and the lookup of the check
			// type happen inside LoadSampleData.
			LoadSampleData();
		}

	}
}
