/*
 * Provides the settings page for an SMTP check, hosted by a check dialog through the ICheckPlugin
 * interface. Initialize stores the check type and the rules and check-types objects, then fills
 * the controls either from the type's initial values (new check wizard) or from the stored check
 * with the given id. Every edit raises OnChange so the host can mark the dialog as modified.
 * ValidateData is meant to be called before AddCheck or Save, which write the same property keys
 * that the load methods read. Sender, subject and message have no controls on this page; they live
 * in fields and are edited only through the configure dialog.
 */
using CommInterface;
using GarreNo;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SMTP
{
    /// <summary>
    /// Port, timeout, encryption, authentication and mail-alert settings for one check type, read
    /// from and written to the rules objects handed over in Initialize.
    /// </summary>
    public class SMTPCotrol : System.Windows.Forms.UserControl, CommInterface.ICheckPlugin
    {
        /// <summary>
        /// Check type name passed to Initialize; used as the rules filter and as the lookup key in
        /// the check-types object.
        /// </summary>
        private string _CheckType;
        /// <summary>
        /// Id of the stored check; set only outside the new check wizard, so in the wizard it keeps
        /// the default value of zero.
        /// </summary>
        private long _CheckID;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureInfo;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblTimeout;
        private System.Windows.Forms.Label lblMiliseconds;
        private System.Windows.Forms.TextBoxV edPort;
        private System.Windows.Forms.TextBoxV edTimeout;
        private System.Windows.Forms.CheckBox chkRequiresEncryptedConn;
        private System.Windows.Forms.CheckBox chkRequiresAuthentication;
        private System.Windows.Forms.Label lblSpecifyMailoxCredentials;
        private System.Windows.Forms.Label lblNoteCredentials;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edRecipientList;
        private ConfigureEmailDialog _ConfigureEmail;
        private System.Windows.Forms.Button btnConfigure;
        /// <summary>
        /// The alert mail's sender, subject and body are kept here rather than in controls, so they
        /// are changed only by btnConfigure_Click or by the load methods.
        /// </summary>
        private string _Sender;
        private string _Subject;
        private string _Message;
        private System.Windows.Forms.Label lblMailboxAccess;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkSendEmail;
        private System.Windows.Forms.Label lblConnectToServer;
        // Resource String
        private nsmcrmi.ResStrings _Resource = new nsmcrmi.ResStrings();

        /// <summary>
        /// Both stay null until Initialize; any load, save or add before that fails inside its try
        /// block and is only logged, except Save and SetCheckProperties, which rethrow.
        /// </summary>
        private nsmcrmi.Rules rule = null;
        private nsmcrmi.CheckTypes types = null;

        /// <summary>
        /// Backing delegate for the public OnChange event; DialogChanged invokes it only when at
        /// least one handler is attached.
        /// </summary>
        private event CommInterface.OnChangeEvent OnChangeEvent;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The resource module must be set before the strings object is shared with the configure
        /// dialog, because the dialog uses the same instance.
        /// </summary>
        public SMTPCotrol()
        {
            InitializeComponent();

            // ---------- Resources String ----------
            _Resource.SetModule("tbsmtp");
            // ---------- Resources String ----------
            _ConfigureEmail = new ConfigureEmailDialog();
            // The email dialog is created once and reused, so btnConfigure_Click copies the
            // current values into it each time it opens.
            _ConfigureEmail._Strings = _Resource;
        }

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base control
        /// release its handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the control's resource file. Port, timeout and the encryption
        /// box are wired straight to DialogChanged; the authentication and send-email boxes, the
        /// sample link and the configure button get their own handlers further down.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SMTP.SMTPCotrol));
            this.lblPort = new System.Windows.Forms.Label();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.lblMiliseconds = new System.Windows.Forms.Label();
            this.chkRequiresEncryptedConn = new System.Windows.Forms.CheckBox();
            this.edPort = new System.Windows.Forms.TextBoxV();
            this.edTimeout = new System.Windows.Forms.TextBoxV();
            this.label9 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureInfo = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkRequiresAuthentication = new System.Windows.Forms.CheckBox();
            this.lblSpecifyMailoxCredentials = new System.Windows.Forms.Label();
            this.lblNoteCredentials = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edRecipientList = new System.Windows.Forms.TextBox();
            this.btnConfigure = new System.Windows.Forms.Button();
            this.lblMailboxAccess = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkSendEmail = new System.Windows.Forms.CheckBox();
            this.lblConnectToServer = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblPort
            //
            this.lblPort.AccessibleDescription = ((string)(resources.GetObject("lblPort.AccessibleDescription")));
            this.lblPort.AccessibleName = ((string)(resources.GetObject("lblPort.AccessibleName")));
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
            this.lblTimeout.AccessibleDescription = ((string)(resources.GetObject("lblTimeout.AccessibleDescription")));
            this.lblTimeout.AccessibleName = ((string)(resources.GetObject("lblTimeout.AccessibleName")));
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
            this.lblMiliseconds.AccessibleDescription = ((string)(resources.GetObject("lblMiliseconds.AccessibleDescription")));
            this.lblMiliseconds.AccessibleName = ((string)(resources.GetObject("lblMiliseconds.AccessibleName")));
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
            this.chkRequiresEncryptedConn.AccessibleDescription = ((string)(resources.GetObject("chkRequiresEncryptedConn.AccessibleDescription")));
            this.chkRequiresEncryptedConn.AccessibleName = ((string)(resources.GetObject("chkRequiresEncryptedConn.AccessibleName")));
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
            this.edPort.AccessibleDescription = ((string)(resources.GetObject("edPort.AccessibleDescription")));
            this.edPort.AccessibleName = ((string)(resources.GetObject("edPort.AccessibleName")));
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
            this.edPort.ValidationType = System.Windows.Forms.ValidationType.PositiveInteger;
            this.edPort.Visible = ((bool)(resources.GetObject("edPort.Visible")));
            this.edPort.WordWrap = ((bool)(resources.GetObject("edPort.WordWrap")));
            this.edPort.TextChanged += new System.EventHandler(this.DialogChanged);
            //
            // edTimeout
            //
            this.edTimeout.AccessibleDescription = ((string)(resources.GetObject("edTimeout.AccessibleDescription")));
            this.edTimeout.AccessibleName = ((string)(resources.GetObject("edTimeout.AccessibleName")));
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
            this.edTimeout.ValidationType = System.Windows.Forms.ValidationType.PositiveInteger;
            this.edTimeout.Visible = ((bool)(resources.GetObject("edTimeout.Visible")));
            this.edTimeout.WordWrap = ((bool)(resources.GetObject("edTimeout.WordWrap")));
            this.edTimeout.TextChanged += new System.EventHandler(this.DialogChanged);
            //
            // label9
            //
            this.label9.AccessibleDescription = ((string)(resources.GetObject("label9.AccessibleDescription")));
            this.label9.AccessibleName = ((string)(resources.GetObject("label9.AccessibleName")));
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
            this.linkLabel1.AccessibleDescription = ((string)(resources.GetObject("linkLabel1.AccessibleDescription")));
            this.linkLabel1.AccessibleName = ((string)(resources.GetObject("linkLabel1.AccessibleName")));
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
            this.label8.AccessibleDescription = ((string)(resources.GetObject("label8.AccessibleDescription")));
            this.label8.AccessibleName = ((string)(resources.GetObject("label8.AccessibleName")));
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
            this.pictureInfo.AccessibleDescription = ((string)(resources.GetObject("pictureInfo.AccessibleDescription")));
            this.pictureInfo.AccessibleName = ((string)(resources.GetObject("pictureInfo.AccessibleName")));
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
            this.label10.AccessibleDescription = ((string)(resources.GetObject("label10.AccessibleDescription")));
            this.label10.AccessibleName = ((string)(resources.GetObject("label10.AccessibleName")));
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
            this.chkRequiresAuthentication.AccessibleDescription = ((string)(resources.GetObject("chkRequiresAuthentication.AccessibleDescription")));
            this.chkRequiresAuthentication.AccessibleName = ((string)(resources.GetObject("chkRequiresAuthentication.AccessibleName")));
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
            this.lblSpecifyMailoxCredentials.AccessibleDescription = ((string)(resources.GetObject("lblSpecifyMailoxCredentials.AccessibleDescription")));
            this.lblSpecifyMailoxCredentials.AccessibleName = ((string)(resources.GetObject("lblSpecifyMailoxCredentials.AccessibleName")));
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
            // lblNoteCredentials
            //
            this.lblNoteCredentials.AccessibleDescription = ((string)(resources.GetObject("lblNoteCredentials.AccessibleDescription")));
            this.lblNoteCredentials.AccessibleName = ((string)(resources.GetObject("lblNoteCredentials.AccessibleName")));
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
            // label1
            //
            this.label1.AccessibleDescription = ((string)(resources.GetObject("label1.AccessibleDescription")));
            this.label1.AccessibleName = ((string)(resources.GetObject("label1.AccessibleName")));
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
            // edRecipientList
            //
            this.edRecipientList.AccessibleDescription = ((string)(resources.GetObject("edRecipientList.AccessibleDescription")));
            this.edRecipientList.AccessibleName = ((string)(resources.GetObject("edRecipientList.AccessibleName")));
            this.edRecipientList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edRecipientList.Anchor")));
            this.edRecipientList.AutoSize = ((bool)(resources.GetObject("edRecipientList.AutoSize")));
            this.edRecipientList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edRecipientList.BackgroundImage")));
            this.edRecipientList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edRecipientList.Dock")));
            this.edRecipientList.Enabled = ((bool)(resources.GetObject("edRecipientList.Enabled")));
            this.edRecipientList.Font = ((System.Drawing.Font)(resources.GetObject("edRecipientList.Font")));
            this.edRecipientList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edRecipientList.ImeMode")));
            this.edRecipientList.Location = ((System.Drawing.Point)(resources.GetObject("edRecipientList.Location")));
            this.edRecipientList.MaxLength = ((int)(resources.GetObject("edRecipientList.MaxLength")));
            this.edRecipientList.Multiline = ((bool)(resources.GetObject("edRecipientList.Multiline")));
            this.edRecipientList.Name = "edRecipientList";
            this.edRecipientList.PasswordChar = ((char)(resources.GetObject("edRecipientList.PasswordChar")));
            this.edRecipientList.ReadOnly = true;
            this.edRecipientList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edRecipientList.RightToLeft")));
            this.edRecipientList.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edRecipientList.ScrollBars")));
            this.edRecipientList.Size = ((System.Drawing.Size)(resources.GetObject("edRecipientList.Size")));
            this.edRecipientList.TabIndex = ((int)(resources.GetObject("edRecipientList.TabIndex")));
            this.edRecipientList.Text = resources.GetString("edRecipientList.Text");
            this.edRecipientList.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edRecipientList.TextAlign")));
            this.edRecipientList.Visible = ((bool)(resources.GetObject("edRecipientList.Visible")));
            this.edRecipientList.WordWrap = ((bool)(resources.GetObject("edRecipientList.WordWrap")));
            //
            // btnConfigure
            //
            this.btnConfigure.AccessibleDescription = ((string)(resources.GetObject("btnConfigure.AccessibleDescription")));
            this.btnConfigure.AccessibleName = ((string)(resources.GetObject("btnConfigure.AccessibleName")));
            this.btnConfigure.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnConfigure.Anchor")));
            this.btnConfigure.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfigure.BackgroundImage")));
            this.btnConfigure.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnConfigure.Dock")));
            this.btnConfigure.Enabled = ((bool)(resources.GetObject("btnConfigure.Enabled")));
            this.btnConfigure.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnConfigure.FlatStyle")));
            this.btnConfigure.Font = ((System.Drawing.Font)(resources.GetObject("btnConfigure.Font")));
            this.btnConfigure.Image = ((System.Drawing.Image)(resources.GetObject("btnConfigure.Image")));
            this.btnConfigure.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnConfigure.ImageAlign")));
            this.btnConfigure.ImageIndex = ((int)(resources.GetObject("btnConfigure.ImageIndex")));
            this.btnConfigure.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnConfigure.ImeMode")));
            this.btnConfigure.Location = ((System.Drawing.Point)(resources.GetObject("btnConfigure.Location")));
            this.btnConfigure.Name = "btnConfigure";
            this.btnConfigure.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnConfigure.RightToLeft")));
            this.btnConfigure.Size = ((System.Drawing.Size)(resources.GetObject("btnConfigure.Size")));
            this.btnConfigure.TabIndex = ((int)(resources.GetObject("btnConfigure.TabIndex")));
            this.btnConfigure.Text = resources.GetString("btnConfigure.Text");
            this.btnConfigure.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnConfigure.TextAlign")));
            this.btnConfigure.Visible = ((bool)(resources.GetObject("btnConfigure.Visible")));
            this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
            //
            // lblMailboxAccess
            //
            this.lblMailboxAccess.AccessibleDescription = ((string)(resources.GetObject("lblMailboxAccess.AccessibleDescription")));
            this.lblMailboxAccess.AccessibleName = ((string)(resources.GetObject("lblMailboxAccess.AccessibleName")));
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
            // label5
            //
            this.label5.AccessibleDescription = ((string)(resources.GetObject("label5.AccessibleDescription")));
            this.label5.AccessibleName = ((string)(resources.GetObject("label5.AccessibleName")));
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
            // chkSendEmail
            //
            this.chkSendEmail.AccessibleDescription = ((string)(resources.GetObject("chkSendEmail.AccessibleDescription")));
            this.chkSendEmail.AccessibleName = ((string)(resources.GetObject("chkSendEmail.AccessibleName")));
            this.chkSendEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkSendEmail.Anchor")));
            this.chkSendEmail.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkSendEmail.Appearance")));
            this.chkSendEmail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkSendEmail.BackgroundImage")));
            this.chkSendEmail.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSendEmail.CheckAlign")));
            this.chkSendEmail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkSendEmail.Dock")));
            this.chkSendEmail.Enabled = ((bool)(resources.GetObject("chkSendEmail.Enabled")));
            this.chkSendEmail.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkSendEmail.FlatStyle")));
            this.chkSendEmail.Font = ((System.Drawing.Font)(resources.GetObject("chkSendEmail.Font")));
            this.chkSendEmail.Image = ((System.Drawing.Image)(resources.GetObject("chkSendEmail.Image")));
            this.chkSendEmail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSendEmail.ImageAlign")));
            this.chkSendEmail.ImageIndex = ((int)(resources.GetObject("chkSendEmail.ImageIndex")));
            this.chkSendEmail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkSendEmail.ImeMode")));
            this.chkSendEmail.Location = ((System.Drawing.Point)(resources.GetObject("chkSendEmail.Location")));
            this.chkSendEmail.Name = "chkSendEmail";
            this.chkSendEmail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkSendEmail.RightToLeft")));
            this.chkSendEmail.Size = ((System.Drawing.Size)(resources.GetObject("chkSendEmail.Size")));
            this.chkSendEmail.TabIndex = ((int)(resources.GetObject("chkSendEmail.TabIndex")));
            this.chkSendEmail.Text = resources.GetString("chkSendEmail.Text");
            this.chkSendEmail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkSendEmail.TextAlign")));
            this.chkSendEmail.Visible = ((bool)(resources.GetObject("chkSendEmail.Visible")));
            this.chkSendEmail.CheckedChanged += new System.EventHandler(this.chkSendEmail_CheckedChanged);
            //
            // lblConnectToServer
            //
            this.lblConnectToServer.AccessibleDescription = ((string)(resources.GetObject("lblConnectToServer.AccessibleDescription")));
            this.lblConnectToServer.AccessibleName = ((string)(resources.GetObject("lblConnectToServer.AccessibleName")));
            this.lblConnectToServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblConnectToServer.Anchor")));
            this.lblConnectToServer.AutoSize = ((bool)(resources.GetObject("lblConnectToServer.AutoSize")));
            this.lblConnectToServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblConnectToServer.Dock")));
            this.lblConnectToServer.Enabled = ((bool)(resources.GetObject("lblConnectToServer.Enabled")));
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
            // $this
            //
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lblConnectToServer);
            this.Controls.Add(this.chkSendEmail);
            this.Controls.Add(this.lblMailboxAccess);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnConfigure);
            this.Controls.Add(this.edRecipientList);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblNoteCredentials);
            this.Controls.Add(this.lblSpecifyMailoxCredentials);
            this.Controls.Add(this.chkRequiresAuthentication);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.pictureInfo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.edTimeout);
            this.Controls.Add(this.edPort);
            this.Controls.Add(this.chkRequiresEncryptedConn);
            this.Controls.Add(this.lblMiliseconds);
            this.Controls.Add(this.lblTimeout);
            this.Controls.Add(this.lblPort);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "SMTPCotrol";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

        }

        // this function MUST be implemented, since is defined in the interface
        public bool ValidateData(bool Silent)
        {
            // Validate Port
            int _Port;
            // Port must parse as an integer between 1 and 65535; text such as "abc", an empty box
            // or "70000" all end in the catch block.
            try
            {
                _Port = Int32.Parse(edPort.Text.Trim());

                // Throwing here sends range errors down the same path as parse errors, so a single
                // message covers both.
                if ((_Port < 1) || (_Port > 65535))
                    throw new Exception();
            }
            catch (Exception)
            {
                // In silent mode the caller only gets false; otherwise the user sees a warning and
                // focus moves to the bad box. Later checks are skipped after the first failure.
                if (!Silent)
                {
                    MessageBox.Show(this, _Resource.GetString("IDS_InvalidPortNumber"),
                        _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edPort.Focus();
                }

                return (false);
            }

            // Validate Timeout
            int _Timeout;
            // Timeout must be a positive integer; "0" fails the range test, and a value too large
            // for Int32, such as "99999999999", fails in Parse.
            try
            {
                _Timeout = Int32.Parse(edTimeout.Text.Trim());

                if (_Timeout < 1)
                    throw new Exception();
            }
            catch (Exception)
            {
                if (!Silent)
                {
                    MessageBox.Show(this, _Resource.GetString("IDS_InvalidTimeoutValue"),
                        _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    edTimeout.Focus();
                }

                return (false);
            }

            // Validate recipient list

            if (this.chkSendEmail.Enabled && this.chkSendEmail.Checked)
            {
                // Recipients are required only when sending mail is both enabled and checked; an
                // empty list is refused even if sender and subject are set.
                if (this.edRecipientList.Text.Length == 0)
                {
                    if (!Silent)
                    {
                        MessageBox.Show(this, _Resource.GetString("IDS_RECIPIENTS_LIST_EMPTY"),
                            _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Opens the configure dialog so the user can enter recipients at once; if
                        // it closes with OK, OnChange fires, yet this call still returns false.
                        this.btnConfigure_Click(null, null);
                    }

                    return false;
                }
            }

            return (true);
        }

        /// <summary>
        /// Required by the interface; nothing is held that needs to be undone on cancel.
        /// </summary>
        public void Cancel()
        {
            return;
        }

        public event CommInterface.OnChangeEvent OnChange
        {
            // Synchronized accessors lock on this instance, so adding and removing handlers from
            // several threads cannot lose a delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnChangeEvent = (CommInterface.OnChangeEvent)Delegate.Combine(OnChangeEvent, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnChangeEvent = (CommInterface.OnChangeEvent)Delegate.Remove(OnChangeEvent, value); }
        }


        /// <summary>
        /// Explicit interface member, separate from Control.Dispose; it releases nothing.
        /// </summary>
        void ICheckPlugin.Dispose()
        {
            return;
        }

        /// <summary>
        /// Creates one rule per computer, using the folder at the same index in foldersId, and
        /// returns the new ids in the same order.
        /// </summary>
        public long[] AddCheck(string[] computersNames, long[] foldersId)
        {
            // The array is built before the try block; slots for computers not reached keep zero,
            // so callers can tell which rules exist.
            long[] newChecks = new long[computersNames.Length];

            try
            {
                rule.FilterType = _CheckType;

                for (int i = 0; i < computersNames.Length; i++)
                {
                    string ruleName = BuildCheckName(computersNames[i], rule, foldersId[i]);

                    // Add new rule to DB
                    newChecks[i] = rule.AddRule();
                    // Set rule Name
                    rule.SetRuleProperty("", "Name", ruleName);
                    // Set rule attributes
                    rule.SetRuleAttribute("parent", foldersId[i].ToString());
                    rule.SetRuleAttribute("internaltype", _CheckType);

                    // Set the check properties
                    try
                    {
                        // If writing the properties fails, the half-made rule is deleted and its
                        // slot reset to zero before the error goes on to the outer catch.
                        SetCheckProperties(ref rule);
                    }
                    catch
                    {
                        rule.DeleteCheck(newChecks[i]);
                        newChecks[i] = 0;
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the loop: it is logged and the partial array is returned rather
                // than thrown, unlike Save.
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLog, ex.Message);
            }

            return (newChecks);
        }

        /// <summary>
        ///  Initialize call
        /// </summary>
        /// <param name="environment">Initialization mode</param>
        /// <param name="checkType">Check type identifier</param>
        /// <param name="checkId">Configured check Id</param>
        /// <param name="crmiRules">CRMI Rules instance, to communicate with the database</param>
        /// <param name="crmiCheckTypes">CRMI CheckTypes instance, to communicate with the database</param>
        public void Initialize(CommInterface.CheckEnvironment environment, string checkType, long checkId, object crmiRules, object crmiCheckTypes)
        {
            // Stored first because both load paths look up the check type by this name.
            _CheckType = checkType;

            // The casts throw if the host passes other types; that happens outside any try block
            // and reaches the caller.
            types = (nsmcrmi.CheckTypes)crmiCheckTypes;
            rule = (nsmcrmi.Rules)crmiRules;

            // The new check wizard loads the check type's initial values and leaves _CheckID
            // unset. Any other environment reads the stored check with the given id.
            if (environment == CommInterface.CheckEnvironment.NewCheckWizzard)
            {
                // Only the wizard path sets the credentials prompt text; both paths hide the
                // credentials note.
                LoadInitialData();

            }
            else
            {
                _CheckID = checkId;
                LoadCheckData();
            }

            // Setting a checkbox to its current value raises no CheckedChanged, so this call is
            // needed to set the enabled state of the recipient controls after loading.
            UpdateDialog();
        }

        /// <summary>
        /// Writes the controls back to the existing check; if no rule has _CheckID, nothing is
        /// written and no error is raised.
        /// </summary>
        public void Save()
        {
            try
            {
                rule.FilterType = _CheckType;
                // Move to rule by ID
                if (rule.MoveToRuleById(_CheckID))
                {
                    SetCheckProperties(ref rule);
                }
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLog, ex.Message);
                // Unlike AddCheck, a failure here is rethrown so the host knows the save did not
                // complete.
                throw;
            }
        }

        /// <summary>
        /// The host embeds this instance directly as the page shown in its dialog.
        /// </summary>
        public System.Windows.Forms.UserControl PluginControl { get { return this; } }


        /// <summary>
        /// Flags are stored as strings; only "1" counts as checked, so a missing or other value
        /// leaves the box unchecked.
        /// </summary>
        private void LoadInitialData()
        {
            try
            {
                if (types.MoveCheckTypeByName(_CheckType) != 0)
                {
                    // Port
                    edPort.Text = types.GetInitProperty("Port");
                    // Timeout
                    edTimeout.Text = types.GetInitProperty("Timeout");
                    // Require encrypted mail sent
                    chkRequiresEncryptedConn.Checked = (types.GetInitProperty("SSL") == "1");
                    // Use crendentials
                    chkRequiresAuthentication.Checked = (types.GetInitProperty("UseCredentials") == "1");
                    // Send email
                    chkSendEmail.Checked = (types.GetInitProperty("SendEmail") == "1");
                    // Recipients
                    edRecipientList.Text = types.GetInitProperty("Recipients");
                    // Sender
                    _Sender = types.GetInitProperty("Sender");
                    // Subject
                    _Subject = types.GetInitProperty("Subject");
                    // Message
                    _Message = types.GetInitProperty("Message");
                }

                // Runs even when the check type is not found, so the labels are set whether or not
                // the values loaded.
                lblNoteCredentials.Visible = false;
                lblSpecifyMailoxCredentials.Text = _Resource.GetString("IDS_SPECIFY_CREDENTIALS");
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLog, ex.Message);
            }
        }
        /// <summary>
        /// Runs from the link label; it overwrites the current settings only after the user answers
        /// Yes.
        /// </summary>
        private void LoadSampleData()
        {
            try
            {
                if (MessageBox.Show(this, _Resource.GetString("IDS_ConfirmLoadSample"),
                        _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (types.MoveCheckTypeByName(_CheckType) != 0)
                    {
                        // Port
                        edPort.Text = types.GetSampleProperty("Port");
                        // Timeout
                        edTimeout.Text = types.GetSampleProperty("Timeout");
                        // Require encrypted mail sent
                        chkRequiresEncryptedConn.Checked = (types.GetSampleProperty("SSL") == "1");
                        // Send email
                        chkSendEmail.Checked = (types.GetSampleProperty("SendEmail") == "1");

                        // The credentials flag is loaded only while its box is enabled, leaving a
                        // disabled box untouched.
                        if (this.chkRequiresAuthentication.Enabled)
                        {
                            // Use crendentials
                            chkRequiresAuthentication.Checked = (types.GetSampleProperty("UseCredentials") == "1");
                        }

                        // Recipients
                        edRecipientList.Text = types.GetSampleProperty("Recipients");
                        // Sender
                        _Sender = types.GetSampleProperty("Sender");
                        // Subject
                        _Subject = types.GetSampleProperty("Subject");
                        // Message
                        _Message = types.GetSampleProperty("Message");
                    }
                }
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLog, ex.Message);
            }
        }
        /// <summary>
        /// Reads the same keys that SetCheckProperties writes; renaming a key in one place without
        /// the other loses that setting.
        /// </summary>
        private void LoadCheckData()
        {
            try
            {
                // Move to rule by ID
                if (rule.MoveToRuleById(_CheckID))
                {
                    // Port
                    edPort.Text = rule.GetCheckProperty("Port");
                    // Timeout
                    edTimeout.Text = rule.GetCheckProperty("Timeout");
                    // Require encrypted mail sent
                    chkRequiresEncryptedConn.Checked = (rule.GetCheckProperty("SSL") == "1");
                    // Send email
                    chkSendEmail.Checked = (rule.GetCheckProperty("SendEmail") == "1");
                    // Use crendentials
                    chkRequiresAuthentication.Checked = (rule.GetCheckProperty("UseCredentials") == "1");
                    // Recipients
                    edRecipientList.Text = rule.GetCheckProperty("Recipients");
                    // Sender
                    _Sender = rule.GetCheckProperty("Sender");
                    // Subject
                    _Subject = rule.GetCheckProperty("Subject");
                    // Message
                    _Message = rule.GetCheckProperty("Message");
                }

                // Each control assignment above raises its change handler, so OnChange can fire
                // during Initialize if the host subscribed earlier.
                lblNoteCredentials.Visible = false;
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLog, ex.Message);
            }
        }

        // Notify the CheckDialog that the data of this control has changed
        private void DialogChanged(object sender, System.EventArgs e)
        {
            // Host callback with no arguments; the sender and event data of the originating
            // control are not passed on.
            if (this.OnChangeEvent != null)
                OnChangeEvent();
        }

        /// <summary>
        /// Builds a rule name from the check type's template, then makes it unique within the
        /// target folder.
        /// </summary>
        private string BuildCheckName(string computerName, nsmcrmi.Rules rules, long folderID)
        {
            try
            {
                string ruleName = null;

                // Try to use first CheckTypes instance
                if (types.MoveCheckTypeByName(_CheckType) != 0)
                {
                    ruleName = types.GetCheckTypeProperty("RuleNameTemplate");
                }

                // Replaces the placeholders with the computer name and the trimmed port and
                // timeout text; placeholders missing from the template are left as they are.
                ruleName = ruleName.Replace("%check_target%", computerName);
                ruleName = ruleName.Replace("%port%", this.edPort.Text.Trim());
                ruleName = ruleName.Replace("%timeout%", this.edTimeout.Text.Trim());

                string testName = ruleName;

                // Check if rule with this name exists already under the same folder
                // to avoid duplicates
                int nCounter = 0;
                // A nonzero result means a rule with that name already sits in the folder, so
                // another suffix is tried.
                while (rules.MoveToRuleByNameInFolder(testName, folderID) != (long)0)
                {
                    // The suffix is always appended to the base name, never nested: with "Mail"
                    // and "Mail (1)" taken, the loop tries "Mail (1)", then returns "Mail (2)".
                    testName = ruleName + " (" + (++nCounter) + ")";
                }

                return (testName);
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLog, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Tells whether the check type's UseTargetMachine property is "1"; missing type, other
        /// values and errors all give false.
        /// </summary>
        private bool UseTargetMachine()
        {
            bool retVal = false;

            try
            {
                // Try to use first CheckTypes instance
                if (types.MoveCheckTypeByName(_CheckType) != 0)
                {
                    if (types.GetCheckTypeProperty("UseTargetMachine") == "1")
                        // Do not need a computer name to be specified
                        retVal = true;
                    else
                        retVal = false;
                }
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLog, ex.Message);
            }

            return retVal;
        }

        /// <summary>
        /// Writes every setting as a string property on the rule the object currently points to, so
        /// the caller must move to or add the rule first.
        /// </summary>
        private void SetCheckProperties(ref nsmcrmi.Rules rule)
        {
            try
            {
                // Port
                rule.SetCheckProperty("Port", edPort.Text.Trim());
                // Timeout
                rule.SetCheckProperty("Timeout", edTimeout.Text.Trim());
                // Require encrypted mail sent
                rule.SetCheckProperty("SSL", (chkRequiresEncryptedConn.Checked ? "1" : "0"));
                // Use crendentials
                rule.SetCheckProperty("UseCredentials", (chkRequiresAuthentication.Checked ? "1" : "0"));
                // Send email
                rule.SetCheckProperty("SendEmail", (chkSendEmail.Checked ? "1" : "0"));
                // Recipients
                rule.SetCheckProperty("Recipients", edRecipientList.Text);
                // Sender
                rule.SetCheckProperty("Sender", _Sender);
                // Subject
                rule.SetCheckProperty("Subject", _Subject);
                // Message
                rule.SetCheckProperty("Message", _Message);
            }
            catch (Exception ex)
            {
                LANDETROLog.LogEntry(LANDETROLogType.ErrorLog, ex.Message);
                // Rethrown so AddCheck can delete the new rule and Save can report the failure.
                throw;
            }
        }

        /// <summary>
        /// Recipient box and configure button follow the send-email box; both are off when it is
        /// unchecked or disabled.
        /// </summary>
        private void UpdateDialog()
        {
            this.edRecipientList.Enabled = this.chkSendEmail.Enabled && this.chkSendEmail.Checked;
            this.btnConfigure.Enabled = this.chkSendEmail.Enabled && this.chkSendEmail.Checked;
        }
        #region Event Procs

        private void chkRequiresAuthentication_CheckedChanged(object sender, System.EventArgs e)
        {
            DialogChanged(sender, e);
        }

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            LoadSampleData();
        }

        private void btnConfigure_Click(object sender, System.EventArgs e)
        {
            // Copies the current values in, so the dialog never shows text left over from an
            // earlier cancelled edit.
            this._ConfigureEmail.edTo.Text = this.edRecipientList.Text;
            this._ConfigureEmail.edFrom.Text = this._Sender;
            this._ConfigureEmail.edSubject.Text = this._Subject;
            this._ConfigureEmail.edMessage.Text = this._Message;

            // On Cancel the fields are left unchanged and no change is reported.
            if (this._ConfigureEmail.ShowDialog(this) == DialogResult.OK)
            {
                // Values are trimmed on the way back, so saved data holds no leading or trailing
                // spaces.
                this.edRecipientList.Text = this._ConfigureEmail.edTo.Text.Trim();
                this._Sender = this._ConfigureEmail.edFrom.Text.Trim();
                this._Subject = this._ConfigureEmail.edSubject.Text.Trim();
                this._Message = this._ConfigureEmail.edMessage.Text.Trim();
                // When called from ValidateData, sender and event data are null here and are
                // passed on unchanged.
                DialogChanged(sender, e);
            }
        }

        private void chkCheckMailbox_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateDialog();
            DialogChanged(sender, e);
        }

        /// <summary>
        /// Refreshes the enabled state first, then reports the change to the host.
        /// </summary>
        private void chkSendEmail_CheckedChanged(object sender, System.EventArgs e)
        {
            UpdateDialog();
            DialogChanged(sender, e);
        }
        #endregion
    }
}
