using System.Windows.Forms;
using System;
using GarreNo;
using System.Text;

namespace monitoringRules
{
    public partial class CheckProperties : System.Windows.Forms.Form
	{

        /// <summary>
        /// This function was broken out of InitializeComponent because it
        /// was getting too large for Visual Studio to handle.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CheckProperties));
            // 
            // edSSHUserName
            // 
            this.edSSHUserName.ValidationType = System.Windows.Forms.ValidationType.EmptyCheck;
            this.edSSHUserName.Visible = ((bool)(resources.GetObject("edSSHUserName.Visible")));
            this.edSSHUserName.WordWrap = ((bool)(resources.GetObject("edSSHUserName.WordWrap")));
            this.edSSHUserName.TextChanged += new System.EventHandler(this.edSSHUserName_TextChanged);
            // 
            // lblSShUserName
            // 
            this.lblSShUserName.AccessibleDescription = resources.GetString("lblSShUserName.AccessibleDescription");
            this.lblSShUserName.AccessibleName = resources.GetString("lblSShUserName.AccessibleName");
            this.lblSShUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSShUserName.Anchor")));
            this.lblSShUserName.AutoSize = ((bool)(resources.GetObject("lblSShUserName.AutoSize")));
            this.lblSShUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSShUserName.Dock")));
            this.lblSShUserName.Enabled = ((bool)(resources.GetObject("lblSShUserName.Enabled")));
            this.lblSShUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSShUserName.Font = ((System.Drawing.Font)(resources.GetObject("lblSShUserName.Font")));
            this.lblSShUserName.Image = ((System.Drawing.Image)(resources.GetObject("lblSShUserName.Image")));
            this.lblSShUserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSShUserName.ImageAlign")));
            this.lblSShUserName.ImageIndex = ((int)(resources.GetObject("lblSShUserName.ImageIndex")));
            this.lblSShUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSShUserName.ImeMode")));
            this.lblSShUserName.Location = ((System.Drawing.Point)(resources.GetObject("lblSShUserName.Location")));
            this.lblSShUserName.Name = "lblSShUserName";
            this.lblSShUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSShUserName.RightToLeft")));
            this.lblSShUserName.Size = ((System.Drawing.Size)(resources.GetObject("lblSShUserName.Size")));
            this.lblSShUserName.TabIndex = ((int)(resources.GetObject("lblSShUserName.TabIndex")));
            this.lblSShUserName.Text = resources.GetString("lblSShUserName.Text");
            this.lblSShUserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSShUserName.TextAlign")));
            this.lblSShUserName.Visible = ((bool)(resources.GetObject("lblSShUserName.Visible")));
            // 
            // rbCertificateAuth
            // 
            this.rbCertificateAuth.AccessibleDescription = resources.GetString("rbCertificateAuth.AccessibleDescription");
            this.rbCertificateAuth.AccessibleName = resources.GetString("rbCertificateAuth.AccessibleName");
            this.rbCertificateAuth.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbCertificateAuth.Anchor")));
            this.rbCertificateAuth.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbCertificateAuth.Appearance")));
            this.rbCertificateAuth.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbCertificateAuth.BackgroundImage")));
            this.rbCertificateAuth.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCertificateAuth.CheckAlign")));
            this.rbCertificateAuth.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbCertificateAuth.Dock")));
            this.rbCertificateAuth.Enabled = ((bool)(resources.GetObject("rbCertificateAuth.Enabled")));
            this.rbCertificateAuth.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbCertificateAuth.FlatStyle")));
            this.rbCertificateAuth.Font = ((System.Drawing.Font)(resources.GetObject("rbCertificateAuth.Font")));
            this.rbCertificateAuth.Image = ((System.Drawing.Image)(resources.GetObject("rbCertificateAuth.Image")));
            this.rbCertificateAuth.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCertificateAuth.ImageAlign")));
            this.rbCertificateAuth.ImageIndex = ((int)(resources.GetObject("rbCertificateAuth.ImageIndex")));
            this.rbCertificateAuth.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbCertificateAuth.ImeMode")));
            this.rbCertificateAuth.Location = ((System.Drawing.Point)(resources.GetObject("rbCertificateAuth.Location")));
            this.rbCertificateAuth.Name = "rbCertificateAuth";
            this.rbCertificateAuth.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbCertificateAuth.RightToLeft")));
            this.rbCertificateAuth.Size = ((System.Drawing.Size)(resources.GetObject("rbCertificateAuth.Size")));
            this.rbCertificateAuth.TabIndex = ((int)(resources.GetObject("rbCertificateAuth.TabIndex")));
            this.rbCertificateAuth.Text = resources.GetString("rbCertificateAuth.Text");
            this.rbCertificateAuth.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbCertificateAuth.TextAlign")));
            this.rbCertificateAuth.Visible = ((bool)(resources.GetObject("rbCertificateAuth.Visible")));
            this.rbCertificateAuth.CheckedChanged += new System.EventHandler(this.rbCertificateAuth_CheckedChanged);
            // 
            // chkInheritCredentials
            // 
            this.chkInheritCredentials.AccessibleDescription = resources.GetString("chkInheritCredentials.AccessibleDescription");
            this.chkInheritCredentials.AccessibleName = resources.GetString("chkInheritCredentials.AccessibleName");
            this.chkInheritCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkInheritCredentials.Anchor")));
            this.chkInheritCredentials.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkInheritCredentials.Appearance")));
            this.chkInheritCredentials.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkInheritCredentials.BackgroundImage")));
            this.chkInheritCredentials.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritCredentials.CheckAlign")));
            this.chkInheritCredentials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkInheritCredentials.Dock")));
            this.chkInheritCredentials.Enabled = ((bool)(resources.GetObject("chkInheritCredentials.Enabled")));
            this.chkInheritCredentials.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkInheritCredentials.FlatStyle")));
            this.chkInheritCredentials.Font = ((System.Drawing.Font)(resources.GetObject("chkInheritCredentials.Font")));
            this.chkInheritCredentials.Image = ((System.Drawing.Image)(resources.GetObject("chkInheritCredentials.Image")));
            this.chkInheritCredentials.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritCredentials.ImageAlign")));
            this.chkInheritCredentials.ImageIndex = ((int)(resources.GetObject("chkInheritCredentials.ImageIndex")));
            this.chkInheritCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkInheritCredentials.ImeMode")));
            this.chkInheritCredentials.Location = ((System.Drawing.Point)(resources.GetObject("chkInheritCredentials.Location")));
            this.chkInheritCredentials.Name = "chkInheritCredentials";
            this.chkInheritCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkInheritCredentials.RightToLeft")));
            this.chkInheritCredentials.Size = ((System.Drawing.Size)(resources.GetObject("chkInheritCredentials.Size")));
            this.chkInheritCredentials.TabIndex = ((int)(resources.GetObject("chkInheritCredentials.TabIndex")));
            this.chkInheritCredentials.Text = resources.GetString("chkInheritCredentials.Text");
            this.chkInheritCredentials.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritCredentials.TextAlign")));
            this.chkInheritCredentials.Visible = ((bool)(resources.GetObject("chkInheritCredentials.Visible")));
            this.chkInheritCredentials.CheckedChanged += new System.EventHandler(this.chkInheritCredentials_CheckedChanged);
            // 
            // edPassword
            // 
            this.edPassword.AccessibleDescription = resources.GetString("edPassword.AccessibleDescription");
            this.edPassword.AccessibleName = resources.GetString("edPassword.AccessibleName");
            this.edPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edPassword.Anchor")));
            this.edPassword.AutoSize = ((bool)(resources.GetObject("edPassword.AutoSize")));
            this.edPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edPassword.BackgroundImage")));
            this.edPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edPassword.Dock")));
            this.edPassword.Enabled = ((bool)(resources.GetObject("edPassword.Enabled")));
            this.edPassword.Font = ((System.Drawing.Font)(resources.GetObject("edPassword.Font")));
            this.edPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edPassword.ImeMode")));
            this.edPassword.InvalidChars = "";
            this.edPassword.Location = ((System.Drawing.Point)(resources.GetObject("edPassword.Location")));
            this.edPassword.MaxLength = ((int)(resources.GetObject("edPassword.MaxLength")));
            this.edPassword.Multiline = ((bool)(resources.GetObject("edPassword.Multiline")));
            this.edPassword.Name = "edPassword";
            this.edPassword.PasswordChar = ((char)(resources.GetObject("edPassword.PasswordChar")));
            this.edPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edPassword.RightToLeft")));
            this.edPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edPassword.ScrollBars")));
            this.edPassword.Size = ((System.Drawing.Size)(resources.GetObject("edPassword.Size")));
            this.edPassword.TabIndex = ((int)(resources.GetObject("edPassword.TabIndex")));
            this.edPassword.Text = resources.GetString("edPassword.Text");
            this.edPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edPassword.TextAlign")));
            this.edPassword.ValidationType = System.Windows.Forms.ValidationType.EmptyCheck;
            this.edPassword.Visible = ((bool)(resources.GetObject("edPassword.Visible")));
            this.edPassword.WordWrap = ((bool)(resources.GetObject("edPassword.WordWrap")));
            this.edPassword.TextChanged += new System.EventHandler(this.edPassword_TextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AccessibleDescription = resources.GetString("lblPassword.AccessibleDescription");
            this.lblPassword.AccessibleName = resources.GetString("lblPassword.AccessibleName");
            this.lblPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPassword.Anchor")));
            this.lblPassword.AutoSize = ((bool)(resources.GetObject("lblPassword.AutoSize")));
            this.lblPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPassword.Dock")));
            this.lblPassword.Enabled = ((bool)(resources.GetObject("lblPassword.Enabled")));
            this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPassword.Font = ((System.Drawing.Font)(resources.GetObject("lblPassword.Font")));
            this.lblPassword.Image = ((System.Drawing.Image)(resources.GetObject("lblPassword.Image")));
            this.lblPassword.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.ImageAlign")));
            this.lblPassword.ImageIndex = ((int)(resources.GetObject("lblPassword.ImageIndex")));
            this.lblPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPassword.ImeMode")));
            this.lblPassword.Location = ((System.Drawing.Point)(resources.GetObject("lblPassword.Location")));
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPassword.RightToLeft")));
            this.lblPassword.Size = ((System.Drawing.Size)(resources.GetObject("lblPassword.Size")));
            this.lblPassword.TabIndex = ((int)(resources.GetObject("lblPassword.TabIndex")));
            this.lblPassword.Text = resources.GetString("lblPassword.Text");
            this.lblPassword.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPassword.TextAlign")));
            this.lblPassword.Visible = ((bool)(resources.GetObject("lblPassword.Visible")));
            // 
            // edUserName
            // 
            this.edUserName.AccessibleDescription = resources.GetString("edUserName.AccessibleDescription");
            this.edUserName.AccessibleName = resources.GetString("edUserName.AccessibleName");
            this.edUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edUserName.Anchor")));
            this.edUserName.AutoSize = ((bool)(resources.GetObject("edUserName.AutoSize")));
            this.edUserName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edUserName.BackgroundImage")));
            this.edUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edUserName.Dock")));
            this.edUserName.Enabled = ((bool)(resources.GetObject("edUserName.Enabled")));
            this.edUserName.Font = ((System.Drawing.Font)(resources.GetObject("edUserName.Font")));
            this.edUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edUserName.ImeMode")));
            this.edUserName.InvalidChars = " / \" [ ] : | < > + = ; , ? * ";
            this.edUserName.Location = ((System.Drawing.Point)(resources.GetObject("edUserName.Location")));
            this.edUserName.MaxLength = ((int)(resources.GetObject("edUserName.MaxLength")));
            this.edUserName.Multiline = ((bool)(resources.GetObject("edUserName.Multiline")));
            this.edUserName.Name = "edUserName";
            this.edUserName.PasswordChar = ((char)(resources.GetObject("edUserName.PasswordChar")));
            this.edUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edUserName.RightToLeft")));
            this.edUserName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edUserName.ScrollBars")));
            this.edUserName.Size = ((System.Drawing.Size)(resources.GetObject("edUserName.Size")));
            this.edUserName.TabIndex = ((int)(resources.GetObject("edUserName.TabIndex")));
            this.edUserName.Text = resources.GetString("edUserName.Text");
            this.edUserName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edUserName.TextAlign")));
            this.edUserName.ValidationType = System.Windows.Forms.ValidationType.EmptyCheck;
            this.edUserName.Visible = ((bool)(resources.GetObject("edUserName.Visible")));
            this.edUserName.WordWrap = ((bool)(resources.GetObject("edUserName.WordWrap")));
            this.edUserName.TextChanged += new System.EventHandler(this.edUserName_TextChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.AccessibleDescription = resources.GetString("lblUserName.AccessibleDescription");
            this.lblUserName.AccessibleName = resources.GetString("lblUserName.AccessibleName");
            this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblUserName.Anchor")));
            this.lblUserName.AutoSize = ((bool)(resources.GetObject("lblUserName.AutoSize")));
            this.lblUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblUserName.Dock")));
            this.lblUserName.Enabled = ((bool)(resources.GetObject("lblUserName.Enabled")));
            this.lblUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUserName.Font = ((System.Drawing.Font)(resources.GetObject("lblUserName.Font")));
            this.lblUserName.Image = ((System.Drawing.Image)(resources.GetObject("lblUserName.Image")));
            this.lblUserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUserName.ImageAlign")));
            this.lblUserName.ImageIndex = ((int)(resources.GetObject("lblUserName.ImageIndex")));
            this.lblUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblUserName.ImeMode")));
            this.lblUserName.Location = ((System.Drawing.Point)(resources.GetObject("lblUserName.Location")));
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUserName.RightToLeft")));
            this.lblUserName.Size = ((System.Drawing.Size)(resources.GetObject("lblUserName.Size")));
            this.lblUserName.TabIndex = ((int)(resources.GetObject("lblUserName.TabIndex")));
            this.lblUserName.Text = resources.GetString("lblUserName.Text");
            this.lblUserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUserName.TextAlign")));
            this.lblUserName.Visible = ((bool)(resources.GetObject("lblUserName.Visible")));
            // 
            // rbAlternativeCred
            // 
            this.rbAlternativeCred.AccessibleDescription = resources.GetString("rbAlternativeCred.AccessibleDescription");
            this.rbAlternativeCred.AccessibleName = resources.GetString("rbAlternativeCred.AccessibleName");
            this.rbAlternativeCred.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbAlternativeCred.Anchor")));
            this.rbAlternativeCred.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbAlternativeCred.Appearance")));
            this.rbAlternativeCred.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbAlternativeCred.BackgroundImage")));
            this.rbAlternativeCred.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAlternativeCred.CheckAlign")));
            this.rbAlternativeCred.Checked = true;
            this.rbAlternativeCred.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbAlternativeCred.Dock")));
            this.rbAlternativeCred.Enabled = ((bool)(resources.GetObject("rbAlternativeCred.Enabled")));
            this.rbAlternativeCred.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbAlternativeCred.FlatStyle")));
            this.rbAlternativeCred.Font = ((System.Drawing.Font)(resources.GetObject("rbAlternativeCred.Font")));
            this.rbAlternativeCred.Image = ((System.Drawing.Image)(resources.GetObject("rbAlternativeCred.Image")));
            this.rbAlternativeCred.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAlternativeCred.ImageAlign")));
            this.rbAlternativeCred.ImageIndex = ((int)(resources.GetObject("rbAlternativeCred.ImageIndex")));
            this.rbAlternativeCred.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbAlternativeCred.ImeMode")));
            this.rbAlternativeCred.Location = ((System.Drawing.Point)(resources.GetObject("rbAlternativeCred.Location")));
            this.rbAlternativeCred.Name = "rbAlternativeCred";
            this.rbAlternativeCred.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbAlternativeCred.RightToLeft")));
            this.rbAlternativeCred.Size = ((System.Drawing.Size)(resources.GetObject("rbAlternativeCred.Size")));
            this.rbAlternativeCred.TabIndex = ((int)(resources.GetObject("rbAlternativeCred.TabIndex")));
            this.rbAlternativeCred.TabStop = true;
            this.rbAlternativeCred.Text = resources.GetString("rbAlternativeCred.Text");
            this.rbAlternativeCred.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbAlternativeCred.TextAlign")));
            this.rbAlternativeCred.Visible = ((bool)(resources.GetObject("rbAlternativeCred.Visible")));
            this.rbAlternativeCred.CheckedChanged += new System.EventHandler(this.rbAlternativeCred_CheckedChanged);
            // 
            // rbNSMSecurityCtx
            // 
            this.rbNSMSecurityCtx.AccessibleDescription = resources.GetString("rbNSMSecurityCtx.AccessibleDescription");
            this.rbNSMSecurityCtx.AccessibleName = resources.GetString("rbNSMSecurityCtx.AccessibleName");
            this.rbNSMSecurityCtx.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rbNSMSecurityCtx.Anchor")));
            this.rbNSMSecurityCtx.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rbNSMSecurityCtx.Appearance")));
            this.rbNSMSecurityCtx.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbNSMSecurityCtx.BackgroundImage")));
            this.rbNSMSecurityCtx.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbNSMSecurityCtx.CheckAlign")));
            this.rbNSMSecurityCtx.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rbNSMSecurityCtx.Dock")));
            this.rbNSMSecurityCtx.Enabled = ((bool)(resources.GetObject("rbNSMSecurityCtx.Enabled")));
            this.rbNSMSecurityCtx.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rbNSMSecurityCtx.FlatStyle")));
            this.rbNSMSecurityCtx.Font = ((System.Drawing.Font)(resources.GetObject("rbNSMSecurityCtx.Font")));
            this.rbNSMSecurityCtx.Image = ((System.Drawing.Image)(resources.GetObject("rbNSMSecurityCtx.Image")));
            this.rbNSMSecurityCtx.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbNSMSecurityCtx.ImageAlign")));
            this.rbNSMSecurityCtx.ImageIndex = ((int)(resources.GetObject("rbNSMSecurityCtx.ImageIndex")));
            this.rbNSMSecurityCtx.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rbNSMSecurityCtx.ImeMode")));
            this.rbNSMSecurityCtx.Location = ((System.Drawing.Point)(resources.GetObject("rbNSMSecurityCtx.Location")));
            this.rbNSMSecurityCtx.Name = "rbNSMSecurityCtx";
            this.rbNSMSecurityCtx.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rbNSMSecurityCtx.RightToLeft")));
            this.rbNSMSecurityCtx.Size = ((System.Drawing.Size)(resources.GetObject("rbNSMSecurityCtx.Size")));
            this.rbNSMSecurityCtx.TabIndex = ((int)(resources.GetObject("rbNSMSecurityCtx.TabIndex")));
            this.rbNSMSecurityCtx.Text = resources.GetString("rbNSMSecurityCtx.Text");
            this.rbNSMSecurityCtx.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rbNSMSecurityCtx.TextAlign")));
            this.rbNSMSecurityCtx.Visible = ((bool)(resources.GetObject("rbNSMSecurityCtx.Visible")));
            this.rbNSMSecurityCtx.CheckedChanged += new System.EventHandler(this.rbAlternativeCred_CheckedChanged);
            // 
            // lblCredentialsTop
            // 
            this.lblCredentialsTop.AccessibleDescription = resources.GetString("lblCredentialsTop.AccessibleDescription");
            this.lblCredentialsTop.AccessibleName = resources.GetString("lblCredentialsTop.AccessibleName");
            this.lblCredentialsTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCredentialsTop.Anchor")));
            this.lblCredentialsTop.AutoSize = ((bool)(resources.GetObject("lblCredentialsTop.AutoSize")));
            this.lblCredentialsTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCredentialsTop.Dock")));
            this.lblCredentialsTop.Enabled = ((bool)(resources.GetObject("lblCredentialsTop.Enabled")));
            this.lblCredentialsTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCredentialsTop.Font = ((System.Drawing.Font)(resources.GetObject("lblCredentialsTop.Font")));
            this.lblCredentialsTop.Image = ((System.Drawing.Image)(resources.GetObject("lblCredentialsTop.Image")));
            this.lblCredentialsTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCredentialsTop.ImageAlign")));
            this.lblCredentialsTop.ImageIndex = ((int)(resources.GetObject("lblCredentialsTop.ImageIndex")));
            this.lblCredentialsTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCredentialsTop.ImeMode")));
            this.lblCredentialsTop.Location = ((System.Drawing.Point)(resources.GetObject("lblCredentialsTop.Location")));
            this.lblCredentialsTop.Name = "lblCredentialsTop";
            this.lblCredentialsTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCredentialsTop.RightToLeft")));
            this.lblCredentialsTop.Size = ((System.Drawing.Size)(resources.GetObject("lblCredentialsTop.Size")));
            this.lblCredentialsTop.TabIndex = ((int)(resources.GetObject("lblCredentialsTop.TabIndex")));
            this.lblCredentialsTop.Text = resources.GetString("lblCredentialsTop.Text");
            this.lblCredentialsTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCredentialsTop.TextAlign")));
            this.lblCredentialsTop.Visible = ((bool)(resources.GetObject("lblCredentialsTop.Visible")));
            // 
            // pictureLogonCredentials
            // 
            this.pictureLogonCredentials.AccessibleDescription = resources.GetString("pictureLogonCredentials.AccessibleDescription");
            this.pictureLogonCredentials.AccessibleName = resources.GetString("pictureLogonCredentials.AccessibleName");
            this.pictureLogonCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureLogonCredentials.Anchor")));
            this.pictureLogonCredentials.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureLogonCredentials.BackgroundImage")));
            this.pictureLogonCredentials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureLogonCredentials.Dock")));
            this.pictureLogonCredentials.Enabled = ((bool)(resources.GetObject("pictureLogonCredentials.Enabled")));
            this.pictureLogonCredentials.Font = ((System.Drawing.Font)(resources.GetObject("pictureLogonCredentials.Font")));
            this.pictureLogonCredentials.Image = ((System.Drawing.Image)(resources.GetObject("pictureLogonCredentials.Image")));
            this.pictureLogonCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureLogonCredentials.ImeMode")));
            this.pictureLogonCredentials.Location = ((System.Drawing.Point)(resources.GetObject("pictureLogonCredentials.Location")));
            this.pictureLogonCredentials.Name = "pictureLogonCredentials";
            this.pictureLogonCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureLogonCredentials.RightToLeft")));
            this.pictureLogonCredentials.Size = ((System.Drawing.Size)(resources.GetObject("pictureLogonCredentials.Size")));
            this.pictureLogonCredentials.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureLogonCredentials.SizeMode")));
            this.pictureLogonCredentials.TabIndex = ((int)(resources.GetObject("pictureLogonCredentials.TabIndex")));
            this.pictureLogonCredentials.TabStop = false;
            this.pictureLogonCredentials.Text = resources.GetString("pictureLogonCredentials.Text");
            this.pictureLogonCredentials.Visible = ((bool)(resources.GetObject("pictureLogonCredentials.Visible")));
            // 
            // labelLineCredentials
            // 
            this.labelLineCredentials.AccessibleDescription = resources.GetString("labelLineCredentials.AccessibleDescription");
            this.labelLineCredentials.AccessibleName = resources.GetString("labelLineCredentials.AccessibleName");
            this.labelLineCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLineCredentials.Anchor")));
            this.labelLineCredentials.AutoSize = ((bool)(resources.GetObject("labelLineCredentials.AutoSize")));
            this.labelLineCredentials.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelLineCredentials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLineCredentials.Dock")));
            this.labelLineCredentials.Enabled = ((bool)(resources.GetObject("labelLineCredentials.Enabled")));
            this.labelLineCredentials.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelLineCredentials.Font = ((System.Drawing.Font)(resources.GetObject("labelLineCredentials.Font")));
            this.labelLineCredentials.Image = ((System.Drawing.Image)(resources.GetObject("labelLineCredentials.Image")));
            this.labelLineCredentials.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLineCredentials.ImageAlign")));
            this.labelLineCredentials.ImageIndex = ((int)(resources.GetObject("labelLineCredentials.ImageIndex")));
            this.labelLineCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLineCredentials.ImeMode")));
            this.labelLineCredentials.Location = ((System.Drawing.Point)(resources.GetObject("labelLineCredentials.Location")));
            this.labelLineCredentials.Name = "labelLineCredentials";
            this.labelLineCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLineCredentials.RightToLeft")));
            this.labelLineCredentials.Size = ((System.Drawing.Size)(resources.GetObject("labelLineCredentials.Size")));
            this.labelLineCredentials.TabIndex = ((int)(resources.GetObject("labelLineCredentials.TabIndex")));
            this.labelLineCredentials.Text = resources.GetString("labelLineCredentials.Text");
            this.labelLineCredentials.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLineCredentials.TextAlign")));
            this.labelLineCredentials.Visible = ((bool)(resources.GetObject("labelLineCredentials.Visible")));
            // 
            // labelLogonCredentials
            // 
            this.labelLogonCredentials.AccessibleDescription = resources.GetString("labelLogonCredentials.AccessibleDescription");
            this.labelLogonCredentials.AccessibleName = resources.GetString("labelLogonCredentials.AccessibleName");
            this.labelLogonCredentials.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelLogonCredentials.Anchor")));
            this.labelLogonCredentials.AutoSize = ((bool)(resources.GetObject("labelLogonCredentials.AutoSize")));
            this.labelLogonCredentials.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelLogonCredentials.Dock")));
            this.labelLogonCredentials.Enabled = ((bool)(resources.GetObject("labelLogonCredentials.Enabled")));
            this.labelLogonCredentials.Font = ((System.Drawing.Font)(resources.GetObject("labelLogonCredentials.Font")));
            this.labelLogonCredentials.Image = ((System.Drawing.Image)(resources.GetObject("labelLogonCredentials.Image")));
            this.labelLogonCredentials.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLogonCredentials.ImageAlign")));
            this.labelLogonCredentials.ImageIndex = ((int)(resources.GetObject("labelLogonCredentials.ImageIndex")));
            this.labelLogonCredentials.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelLogonCredentials.ImeMode")));
            this.labelLogonCredentials.Location = ((System.Drawing.Point)(resources.GetObject("labelLogonCredentials.Location")));
            this.labelLogonCredentials.Name = "labelLogonCredentials";
            this.labelLogonCredentials.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelLogonCredentials.RightToLeft")));
            this.labelLogonCredentials.Size = ((System.Drawing.Size)(resources.GetObject("labelLogonCredentials.Size")));
            this.labelLogonCredentials.TabIndex = ((int)(resources.GetObject("labelLogonCredentials.TabIndex")));
            this.labelLogonCredentials.Text = resources.GetString("labelLogonCredentials.Text");
            this.labelLogonCredentials.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelLogonCredentials.TextAlign")));
            this.labelLogonCredentials.Visible = ((bool)(resources.GetObject("labelLogonCredentials.Visible")));
            // 
            // btnCertificateBrowse
            // 
            this.btnCertificateBrowse.AccessibleDescription = resources.GetString("btnCertificateBrowse.AccessibleDescription");
            this.btnCertificateBrowse.AccessibleName = resources.GetString("btnCertificateBrowse.AccessibleName");
            this.btnCertificateBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCertificateBrowse.Anchor")));
            this.btnCertificateBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCertificateBrowse.BackgroundImage")));
            this.btnCertificateBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCertificateBrowse.Dock")));
            this.btnCertificateBrowse.Enabled = ((bool)(resources.GetObject("btnCertificateBrowse.Enabled")));
            this.btnCertificateBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCertificateBrowse.FlatStyle")));
            this.btnCertificateBrowse.Font = ((System.Drawing.Font)(resources.GetObject("btnCertificateBrowse.Font")));
            this.btnCertificateBrowse.Image = ((System.Drawing.Image)(resources.GetObject("btnCertificateBrowse.Image")));
            this.btnCertificateBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCertificateBrowse.ImageAlign")));
            this.btnCertificateBrowse.ImageIndex = ((int)(resources.GetObject("btnCertificateBrowse.ImageIndex")));
            this.btnCertificateBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCertificateBrowse.ImeMode")));
            this.btnCertificateBrowse.Location = ((System.Drawing.Point)(resources.GetObject("btnCertificateBrowse.Location")));
            this.btnCertificateBrowse.Name = "btnCertificateBrowse";
            this.btnCertificateBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCertificateBrowse.RightToLeft")));
            this.btnCertificateBrowse.Size = ((System.Drawing.Size)(resources.GetObject("btnCertificateBrowse.Size")));
            this.btnCertificateBrowse.TabIndex = ((int)(resources.GetObject("btnCertificateBrowse.TabIndex")));
            this.btnCertificateBrowse.Text = resources.GetString("btnCertificateBrowse.Text");
            this.btnCertificateBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCertificateBrowse.TextAlign")));
            this.btnCertificateBrowse.Visible = ((bool)(resources.GetObject("btnCertificateBrowse.Visible")));
            this.btnCertificateBrowse.Click += new System.EventHandler(this.btnCertificateBrowse_Click);
            // 
            // tabActions
            // 
            this.tabActions.AccessibleDescription = resources.GetString("tabActions.AccessibleDescription");
            this.tabActions.AccessibleName = resources.GetString("tabActions.AccessibleName");
            this.tabActions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabActions.Anchor")));
            this.tabActions.AutoScroll = ((bool)(resources.GetObject("tabActions.AutoScroll")));
            this.tabActions.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabActions.AutoScrollMargin")));
            this.tabActions.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabActions.AutoScrollMinSize")));
            this.tabActions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabActions.BackgroundImage")));
            this.tabActions.Controls.Add(this.chkInheriteReboot);
            this.tabActions.Controls.Add(this.chkInheritRunExternal);
            this.tabActions.Controls.Add(this.chkInheritActionNotifications);
            this.tabActions.Controls.Add(this.btnRebootSettings);
            this.tabActions.Controls.Add(this.lblRebootSettings);
            this.tabActions.Controls.Add(this.pictureBox8);
            this.tabActions.Controls.Add(this.label25);
            this.tabActions.Controls.Add(this.label26);
            this.tabActions.Controls.Add(this.btnRunExternalFileSettings);
            this.tabActions.Controls.Add(this.lblRunExternalFileSettings);
            this.tabActions.Controls.Add(this.pictureBox7);
            this.tabActions.Controls.Add(this.label22);
            this.tabActions.Controls.Add(this.label23);
            this.tabActions.Controls.Add(this.btnNotificationsSettings);
            this.tabActions.Controls.Add(this.lblNotificationsSettings);
            this.tabActions.Controls.Add(this.pictureBox6);
            this.tabActions.Controls.Add(this.label19);
            this.tabActions.Controls.Add(this.label20);
            this.tabActions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabActions.Dock")));
            this.tabActions.Enabled = ((bool)(resources.GetObject("tabActions.Enabled")));
            this.tabActions.Font = ((System.Drawing.Font)(resources.GetObject("tabActions.Font")));
            this.tabActions.ImageIndex = ((int)(resources.GetObject("tabActions.ImageIndex")));
            this.tabActions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabActions.ImeMode")));
            this.tabActions.Location = ((System.Drawing.Point)(resources.GetObject("tabActions.Location")));
            this.tabActions.Name = "tabActions";
            this.tabActions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabActions.RightToLeft")));
            this.tabActions.Size = ((System.Drawing.Size)(resources.GetObject("tabActions.Size")));
            this.tabActions.TabIndex = ((int)(resources.GetObject("tabActions.TabIndex")));
            this.tabActions.Text = resources.GetString("tabActions.Text");
            this.tabActions.ToolTipText = resources.GetString("tabActions.ToolTipText");
            this.tabActions.Visible = ((bool)(resources.GetObject("tabActions.Visible")));
            // 
            // chkInheriteReboot
            // 
            this.chkInheriteReboot.AccessibleDescription = resources.GetString("chkInheriteReboot.AccessibleDescription");
            this.chkInheriteReboot.AccessibleName = resources.GetString("chkInheriteReboot.AccessibleName");
            this.chkInheriteReboot.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkInheriteReboot.Anchor")));
            this.chkInheriteReboot.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkInheriteReboot.Appearance")));
            this.chkInheriteReboot.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkInheriteReboot.BackgroundImage")));
            this.chkInheriteReboot.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheriteReboot.CheckAlign")));
            this.chkInheriteReboot.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkInheriteReboot.Dock")));
            this.chkInheriteReboot.Enabled = ((bool)(resources.GetObject("chkInheriteReboot.Enabled")));
            this.chkInheriteReboot.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkInheriteReboot.FlatStyle")));
            this.chkInheriteReboot.Font = ((System.Drawing.Font)(resources.GetObject("chkInheriteReboot.Font")));
            this.chkInheriteReboot.Image = ((System.Drawing.Image)(resources.GetObject("chkInheriteReboot.Image")));
            this.chkInheriteReboot.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheriteReboot.ImageAlign")));
            this.chkInheriteReboot.ImageIndex = ((int)(resources.GetObject("chkInheriteReboot.ImageIndex")));
            this.chkInheriteReboot.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkInheriteReboot.ImeMode")));
            this.chkInheriteReboot.Location = ((System.Drawing.Point)(resources.GetObject("chkInheriteReboot.Location")));
            this.chkInheriteReboot.Name = "chkInheriteReboot";
            this.chkInheriteReboot.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkInheriteReboot.RightToLeft")));
            this.chkInheriteReboot.Size = ((System.Drawing.Size)(resources.GetObject("chkInheriteReboot.Size")));
            this.chkInheriteReboot.TabIndex = ((int)(resources.GetObject("chkInheriteReboot.TabIndex")));
            this.chkInheriteReboot.Text = resources.GetString("chkInheriteReboot.Text");
            this.chkInheriteReboot.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheriteReboot.TextAlign")));
            this.chkInheriteReboot.Visible = ((bool)(resources.GetObject("chkInheriteReboot.Visible")));
            this.chkInheriteReboot.CheckedChanged += new System.EventHandler(this.chkInheritActionNotifications_CheckedChanged);
            // 
            // chkInheritRunExternal
            // 
            this.chkInheritRunExternal.AccessibleDescription = resources.GetString("chkInheritRunExternal.AccessibleDescription");
            this.chkInheritRunExternal.AccessibleName = resources.GetString("chkInheritRunExternal.AccessibleName");
            this.chkInheritRunExternal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkInheritRunExternal.Anchor")));
            this.chkInheritRunExternal.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkInheritRunExternal.Appearance")));
            this.chkInheritRunExternal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkInheritRunExternal.BackgroundImage")));
            this.chkInheritRunExternal.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritRunExternal.CheckAlign")));
            this.chkInheritRunExternal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkInheritRunExternal.Dock")));
            this.chkInheritRunExternal.Enabled = ((bool)(resources.GetObject("chkInheritRunExternal.Enabled")));
            this.chkInheritRunExternal.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkInheritRunExternal.FlatStyle")));
            this.chkInheritRunExternal.Font = ((System.Drawing.Font)(resources.GetObject("chkInheritRunExternal.Font")));
            this.chkInheritRunExternal.Image = ((System.Drawing.Image)(resources.GetObject("chkInheritRunExternal.Image")));
            this.chkInheritRunExternal.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritRunExternal.ImageAlign")));
            this.chkInheritRunExternal.ImageIndex = ((int)(resources.GetObject("chkInheritRunExternal.ImageIndex")));
            this.chkInheritRunExternal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkInheritRunExternal.ImeMode")));
            this.chkInheritRunExternal.Location = ((System.Drawing.Point)(resources.GetObject("chkInheritRunExternal.Location")));
            this.chkInheritRunExternal.Name = "chkInheritRunExternal";
            this.chkInheritRunExternal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkInheritRunExternal.RightToLeft")));
            this.chkInheritRunExternal.Size = ((System.Drawing.Size)(resources.GetObject("chkInheritRunExternal.Size")));
            this.chkInheritRunExternal.TabIndex = ((int)(resources.GetObject("chkInheritRunExternal.TabIndex")));
            this.chkInheritRunExternal.Text = resources.GetString("chkInheritRunExternal.Text");
            this.chkInheritRunExternal.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritRunExternal.TextAlign")));
            this.chkInheritRunExternal.Visible = ((bool)(resources.GetObject("chkInheritRunExternal.Visible")));
            this.chkInheritRunExternal.CheckedChanged += new System.EventHandler(this.chkInheritActionNotifications_CheckedChanged);
            // 
            // chkInheritActionNotifications
            // 
            this.chkInheritActionNotifications.AccessibleDescription = resources.GetString("chkInheritActionNotifications.AccessibleDescription");
            this.chkInheritActionNotifications.AccessibleName = resources.GetString("chkInheritActionNotifications.AccessibleName");
            this.chkInheritActionNotifications.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkInheritActionNotifications.Anchor")));
            this.chkInheritActionNotifications.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkInheritActionNotifications.Appearance")));
            this.chkInheritActionNotifications.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkInheritActionNotifications.BackgroundImage")));
            this.chkInheritActionNotifications.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritActionNotifications.CheckAlign")));
            this.chkInheritActionNotifications.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkInheritActionNotifications.Dock")));
            this.chkInheritActionNotifications.Enabled = ((bool)(resources.GetObject("chkInheritActionNotifications.Enabled")));
            this.chkInheritActionNotifications.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkInheritActionNotifications.FlatStyle")));
            this.chkInheritActionNotifications.Font = ((System.Drawing.Font)(resources.GetObject("chkInheritActionNotifications.Font")));
            this.chkInheritActionNotifications.Image = ((System.Drawing.Image)(resources.GetObject("chkInheritActionNotifications.Image")));
            this.chkInheritActionNotifications.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritActionNotifications.ImageAlign")));
            this.chkInheritActionNotifications.ImageIndex = ((int)(resources.GetObject("chkInheritActionNotifications.ImageIndex")));
            this.chkInheritActionNotifications.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkInheritActionNotifications.ImeMode")));
            this.chkInheritActionNotifications.Location = ((System.Drawing.Point)(resources.GetObject("chkInheritActionNotifications.Location")));
            this.chkInheritActionNotifications.Name = "chkInheritActionNotifications";
            this.chkInheritActionNotifications.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkInheritActionNotifications.RightToLeft")));
            this.chkInheritActionNotifications.Size = ((System.Drawing.Size)(resources.GetObject("chkInheritActionNotifications.Size")));
            this.chkInheritActionNotifications.TabIndex = ((int)(resources.GetObject("chkInheritActionNotifications.TabIndex")));
            this.chkInheritActionNotifications.Text = resources.GetString("chkInheritActionNotifications.Text");
            this.chkInheritActionNotifications.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritActionNotifications.TextAlign")));
            this.chkInheritActionNotifications.Visible = ((bool)(resources.GetObject("chkInheritActionNotifications.Visible")));
            this.chkInheritActionNotifications.CheckedChanged += new System.EventHandler(this.chkInheritActionNotifications_CheckedChanged);
            // 
            // btnRebootSettings
            // 
            this.btnRebootSettings.AccessibleDescription = resources.GetString("btnRebootSettings.AccessibleDescription");
            this.btnRebootSettings.AccessibleName = resources.GetString("btnRebootSettings.AccessibleName");
            this.btnRebootSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRebootSettings.Anchor")));
            this.btnRebootSettings.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRebootSettings.BackgroundImage")));
            this.btnRebootSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRebootSettings.Dock")));
            this.btnRebootSettings.Enabled = ((bool)(resources.GetObject("btnRebootSettings.Enabled")));
            this.btnRebootSettings.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRebootSettings.FlatStyle")));
            this.btnRebootSettings.Font = ((System.Drawing.Font)(resources.GetObject("btnRebootSettings.Font")));
            this.btnRebootSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnRebootSettings.Image")));
            this.btnRebootSettings.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRebootSettings.ImageAlign")));
            this.btnRebootSettings.ImageIndex = ((int)(resources.GetObject("btnRebootSettings.ImageIndex")));
            this.btnRebootSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRebootSettings.ImeMode")));
            this.btnRebootSettings.Location = ((System.Drawing.Point)(resources.GetObject("btnRebootSettings.Location")));
            this.btnRebootSettings.Name = "btnRebootSettings";
            this.btnRebootSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRebootSettings.RightToLeft")));
            this.btnRebootSettings.Size = ((System.Drawing.Size)(resources.GetObject("btnRebootSettings.Size")));
            this.btnRebootSettings.TabIndex = ((int)(resources.GetObject("btnRebootSettings.TabIndex")));
            this.btnRebootSettings.Text = resources.GetString("btnRebootSettings.Text");
            this.btnRebootSettings.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRebootSettings.TextAlign")));
            this.btnRebootSettings.Visible = ((bool)(resources.GetObject("btnRebootSettings.Visible")));
            this.btnRebootSettings.Click += new System.EventHandler(this.btnRebootSettings_Click);
            // 
            // lblRebootSettings
            // 
            this.lblRebootSettings.AccessibleDescription = resources.GetString("lblRebootSettings.AccessibleDescription");
            this.lblRebootSettings.AccessibleName = resources.GetString("lblRebootSettings.AccessibleName");
            this.lblRebootSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRebootSettings.Anchor")));
            this.lblRebootSettings.AutoSize = ((bool)(resources.GetObject("lblRebootSettings.AutoSize")));
            this.lblRebootSettings.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRebootSettings.Dock")));
            this.lblRebootSettings.Enabled = ((bool)(resources.GetObject("lblRebootSettings.Enabled")));
            this.lblRebootSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblRebootSettings.Font = ((System.Drawing.Font)(resources.GetObject("lblRebootSettings.Font")));
            this.lblRebootSettings.Image = ((System.Drawing.Image)(resources.GetObject("lblRebootSettings.Image")));
            this.lblRebootSettings.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRebootSettings.ImageAlign")));
            this.lblRebootSettings.ImageIndex = ((int)(resources.GetObject("lblRebootSettings.ImageIndex")));
            this.lblRebootSettings.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRebootSettings.ImeMode")));
            this.lblRebootSettings.Location = ((System.Drawing.Point)(resources.GetObject("lblRebootSettings.Location")));
            this.lblRebootSettings.Name = "lblRebootSettings";
            this.lblRebootSettings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRebootSettings.RightToLeft")));
            this.lblRebootSettings.Size = ((System.Drawing.Size)(resources.GetObject("lblRebootSettings.Size")));
            this.lblRebootSettings.TabIndex = ((int)(resources.GetObject("lblRebootSettings.TabIndex")));
            this.lblRebootSettings.Text = resources.GetString("lblRebootSettings.Text");
            this.lblRebootSettings.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRebootSettings.TextAlign")));
            this.lblRebootSettings.Visible = ((bool)(resources.GetObject("lblRebootSettings.Visible")));
            // 
            // pictureBox8
            // 
            this.pictureBox8.AccessibleDescription = resources.GetString("pictureBox8.AccessibleDescription");
            this.pictureBox8.AccessibleName = resources.GetString("pictureBox8.AccessibleName");
            this.pictureBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox8.Anchor")));
            this.pictureBox8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox8.BackgroundImage")));
            this.pictureBox8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox8.Dock")));
            this.pictureBox8.Enabled = ((bool)(resources.GetObject("pictureBox8.Enabled")));
            this.pictureBox8.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox8.Font")));
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox8.ImeMode")));
            this.pictureBox8.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox8.Location")));
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox8.RightToLeft")));
            this.pictureBox8.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox8.Size")));
            this.pictureBox8.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox8.SizeMode")));
            this.pictureBox8.TabIndex = ((int)(resources.GetObject("pictureBox8.TabIndex")));
            this.pictureBox8.TabStop = false;
            this.pictureBox8.Text = resources.GetString("pictureBox8.Text");
            this.pictureBox8.Visible = ((bool)(resources.GetObject("pictureBox8.Visible")));
            // 
            // label25
            // 
            this.label25.AccessibleDescription = resources.GetString("label25.AccessibleDescription");
            this.label25.AccessibleName = resources.GetString("label25.AccessibleName");
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label25.Anchor")));
            this.label25.AutoSize = ((bool)(resources.GetObject("label25.AutoSize")));
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label25.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label25.Dock")));
            this.label25.Enabled = ((bool)(resources.GetObject("label25.Enabled")));
            this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label25.Font = ((System.Drawing.Font)(resources.GetObject("label25.Font")));
            this.label25.Image = ((System.Drawing.Image)(resources.GetObject("label25.Image")));
            this.label25.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label25.ImageAlign")));
            this.label25.ImageIndex = ((int)(resources.GetObject("label25.ImageIndex")));
            this.label25.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label25.ImeMode")));
            this.label25.Location = ((System.Drawing.Point)(resources.GetObject("label25.Location")));
            this.label25.Name = "label25";
            this.label25.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label25.RightToLeft")));
            this.label25.Size = ((System.Drawing.Size)(resources.GetObject("label25.Size")));
            this.label25.TabIndex = ((int)(resources.GetObject("label25.TabIndex")));
        }
    }
}
