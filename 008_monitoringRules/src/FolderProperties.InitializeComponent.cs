/*
 * Builds the five-tab folder properties dialog from localized resources, then continues in four
 * further setup methods.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace monitoringRules
{
	public partial class FolderProperties : System.Windows.Forms.Form
	{
        /// <summary>
        /// edErrors, edHost, edMinutes and comboFrequence all report changes through
        /// edMinutes_TextChanged.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderProperties));
            this.tabProperties = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.chkInheritErrorThreshold = new System.Windows.Forms.CheckBox();
            this.chkInheritScanFrequency = new System.Windows.Forms.CheckBox();
            this.chkInheritTargetComputer = new System.Windows.Forms.CheckBox();
            this.lblErrors = new System.Windows.Forms.Label();
            this.edErrors = new System.Windows.Forms.TextBoxV();
            this.lblErrorThreshold = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.comboFrequence = new System.Windows.Forms.ComboBox();
            this.edMinutes = new System.Windows.Forms.TextBoxV();
            this.lblScanFrequency = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.edHost = new System.Windows.Forms.TextBoxV();
            this.lblTargetHost = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.edFolderDescription = new System.Windows.Forms.TextBoxV();
            this.labelFolderDescription = new System.Windows.Forms.Label();
            this.edFolderName = new System.Windows.Forms.TextBoxV();
            this.labelFolderName = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabCredentials = new System.Windows.Forms.TabPage();
            this.chkInheritCredentials = new System.Windows.Forms.CheckBox();
            this.btnCertificateBrowse = new System.Windows.Forms.Button();
            this.lblLogonNote2 = new System.Windows.Forms.Label();
            this.lblLogonNote1 = new System.Windows.Forms.Label();
            this.edCertificateFile = new System.Windows.Forms.TextBoxV();
            this.lblCertificateFile = new System.Windows.Forms.Label();
            this.edSSHUserName = new System.Windows.Forms.TextBoxV();
            this.lblSShUserName = new System.Windows.Forms.Label();
            this.rbCertificateAuth = new System.Windows.Forms.RadioButton();
            this.edPassword = new System.Windows.Forms.TextBoxV();
            this.lblPassword = new System.Windows.Forms.Label();
            this.edUserName = new System.Windows.Forms.TextBoxV();
            this.lblUserName = new System.Windows.Forms.Label();
            this.rbAlternativeCred = new System.Windows.Forms.RadioButton();
            this.rbNSMSecurityCtx = new System.Windows.Forms.RadioButton();
            this.lblCredentialsTop = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tabActions = new System.Windows.Forms.TabPage();
            this.chkInheriteReboot = new System.Windows.Forms.CheckBox();
            this.chkInheritRunExternal = new System.Windows.Forms.CheckBox();
            this.chkInheritActionNotifications = new System.Windows.Forms.CheckBox();
            this.btnRebootSettings = new System.Windows.Forms.Button();
            this.lblRebootSettings = new System.Windows.Forms.Label();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.btnRunExternalFileSettings = new System.Windows.Forms.Button();
            this.lblRunExternalFileSettings = new System.Windows.Forms.Label();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.btnNotificationsSettings = new System.Windows.Forms.Button();
            this.lblNotificationsSettings = new System.Windows.Forms.Label();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tabDependencies = new System.Windows.Forms.TabPage();
            this.chkInheritDependencies = new System.Windows.Forms.CheckBox();
            this.rbOnlyOne = new System.Windows.Forms.RadioButton();
            this.rbAllSucceed = new System.Windows.Forms.RadioButton();
            this.lblPleaseConfigure = new System.Windows.Forms.Label();
            this.lstChecks = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.btnRemoveDependencies = new System.Windows.Forms.Button();
            this.btnAddDependecies = new System.Windows.Forms.Button();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.tabMaintenance = new System.Windows.Forms.TabPage();
            this.chkInheriteMaintenance = new System.Windows.Forms.CheckBox();
            this.btnRemoveMaintenanceOp = new System.Windows.Forms.Button();
            this.btnAddMaintenanceOp = new System.Windows.Forms.Button();
            this.lstMaintOps = new System.Windows.Forms.ListBox();
            this.lblScheduledMaintenance = new System.Windows.Forms.Label();
            this.lblSepartorMaintenanceBottom = new System.Windows.Forms.Label();
            this.lblMaintenanceNote = new System.Windows.Forms.Label();
            this.lblMaintenanceTop = new System.Windows.Forms.Label();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.imageListDeps = new System.Windows.Forms.ImageList(this.components);
            this.imageListArrows = new System.Windows.Forms.ImageList(this.components);
            this.openCertificateFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.tabProperties.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabCredentials.SuspendLayout();
            this.tabActions.SuspendLayout();
            this.tabDependencies.SuspendLayout();
            this.tabMaintenance.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabProperties
            // 
            this.tabProperties.AccessibleDescription = resources.GetString("tabProperties.AccessibleDescription");
            this.tabProperties.AccessibleName = resources.GetString("tabProperties.AccessibleName");
            this.tabProperties.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabProperties.Alignment")));
            this.tabProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabProperties.Anchor")));
            this.tabProperties.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabProperties.Appearance")));
            this.tabProperties.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabProperties.BackgroundImage")));
            this.tabProperties.Controls.Add(this.tabGeneral);
            this.tabProperties.Controls.Add(this.tabCredentials);
            this.tabProperties.Controls.Add(this.tabActions);
            this.tabProperties.Controls.Add(this.tabDependencies);
            this.tabProperties.Controls.Add(this.tabMaintenance);
            this.tabProperties.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabProperties.Dock")));
            this.tabProperties.Enabled = ((bool)(resources.GetObject("tabProperties.Enabled")));
            this.tabProperties.Font = ((System.Drawing.Font)(resources.GetObject("tabProperties.Font")));
            this.tabProperties.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabProperties.ImeMode")));
            this.tabProperties.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabProperties.ItemSize")));
            this.tabProperties.Location = ((System.Drawing.Point)(resources.GetObject("tabProperties.Location")));
            this.tabProperties.Name = "tabProperties";
            this.tabProperties.Padding = ((System.Drawing.Point)(resources.GetObject("tabProperties.Padding")));
            this.tabProperties.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabProperties.RightToLeft")));
            this.tabProperties.SelectedIndex = 0;
            this.tabProperties.ShowToolTips = ((bool)(resources.GetObject("tabProperties.ShowToolTips")));
            this.tabProperties.Size = ((System.Drawing.Size)(resources.GetObject("tabProperties.Size")));
            this.tabProperties.TabIndex = ((int)(resources.GetObject("tabProperties.TabIndex")));
            this.tabProperties.Text = resources.GetString("tabProperties.Text");
            this.tabProperties.Visible = ((bool)(resources.GetObject("tabProperties.Visible")));
            // 
            // tabGeneral
            // 
            this.tabGeneral.AccessibleDescription = resources.GetString("tabGeneral.AccessibleDescription");
            this.tabGeneral.AccessibleName = resources.GetString("tabGeneral.AccessibleName");
            this.tabGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabGeneral.Anchor")));
            this.tabGeneral.AutoScroll = ((bool)(resources.GetObject("tabGeneral.AutoScroll")));
            this.tabGeneral.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabGeneral.AutoScrollMargin")));
            this.tabGeneral.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabGeneral.AutoScrollMinSize")));
            this.tabGeneral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabGeneral.BackgroundImage")));
            this.tabGeneral.Controls.Add(this.chkInheritErrorThreshold);
            this.tabGeneral.Controls.Add(this.chkInheritScanFrequency);
            this.tabGeneral.Controls.Add(this.chkInheritTargetComputer);
            this.tabGeneral.Controls.Add(this.lblErrors);
            this.tabGeneral.Controls.Add(this.edErrors);
            this.tabGeneral.Controls.Add(this.lblErrorThreshold);
            this.tabGeneral.Controls.Add(this.pictureBox4);
            this.tabGeneral.Controls.Add(this.label12);
            this.tabGeneral.Controls.Add(this.label13);
            this.tabGeneral.Controls.Add(this.lblFrequency);
            this.tabGeneral.Controls.Add(this.comboFrequence);
            this.tabGeneral.Controls.Add(this.edMinutes);
            this.tabGeneral.Controls.Add(this.lblScanFrequency);
            this.tabGeneral.Controls.Add(this.pictureBox3);
            this.tabGeneral.Controls.Add(this.label8);
            this.tabGeneral.Controls.Add(this.label9);
            this.tabGeneral.Controls.Add(this.edHost);
            this.tabGeneral.Controls.Add(this.lblTargetHost);
            this.tabGeneral.Controls.Add(this.lblTarget);
            this.tabGeneral.Controls.Add(this.pictureBox2);
            this.tabGeneral.Controls.Add(this.label4);
            this.tabGeneral.Controls.Add(this.label5);
            this.tabGeneral.Controls.Add(this.edFolderDescription);
            this.tabGeneral.Controls.Add(this.labelFolderDescription);
            this.tabGeneral.Controls.Add(this.edFolderName);
            this.tabGeneral.Controls.Add(this.labelFolderName);
            this.tabGeneral.Controls.Add(this.pictureBox1);
            this.tabGeneral.Controls.Add(this.label2);
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabGeneral.Dock")));
            this.tabGeneral.Enabled = ((bool)(resources.GetObject("tabGeneral.Enabled")));
            this.tabGeneral.Font = ((System.Drawing.Font)(resources.GetObject("tabGeneral.Font")));
            this.tabGeneral.ImageIndex = ((int)(resources.GetObject("tabGeneral.ImageIndex")));
            this.tabGeneral.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabGeneral.ImeMode")));
            this.tabGeneral.Location = ((System.Drawing.Point)(resources.GetObject("tabGeneral.Location")));
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabGeneral.RightToLeft")));
            this.tabGeneral.Size = ((System.Drawing.Size)(resources.GetObject("tabGeneral.Size")));
            this.tabGeneral.TabIndex = ((int)(resources.GetObject("tabGeneral.TabIndex")));
            this.tabGeneral.Text = resources.GetString("tabGeneral.Text");
            this.tabGeneral.ToolTipText = resources.GetString("tabGeneral.ToolTipText");
            this.tabGeneral.Visible = ((bool)(resources.GetObject("tabGeneral.Visible")));
            // 
            // chkInheritErrorThreshold
            // 
            this.chkInheritErrorThreshold.AccessibleDescription = resources.GetString("chkInheritErrorThreshold.AccessibleDescription");
            this.chkInheritErrorThreshold.AccessibleName = resources.GetString("chkInheritErrorThreshold.AccessibleName");
            this.chkInheritErrorThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkInheritErrorThreshold.Anchor")));
            this.chkInheritErrorThreshold.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkInheritErrorThreshold.Appearance")));
            this.chkInheritErrorThreshold.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkInheritErrorThreshold.BackgroundImage")));
            this.chkInheritErrorThreshold.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritErrorThreshold.CheckAlign")));
            this.chkInheritErrorThreshold.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkInheritErrorThreshold.Dock")));
            this.chkInheritErrorThreshold.Enabled = ((bool)(resources.GetObject("chkInheritErrorThreshold.Enabled")));
            this.chkInheritErrorThreshold.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkInheritErrorThreshold.FlatStyle")));
            this.chkInheritErrorThreshold.Font = ((System.Drawing.Font)(resources.GetObject("chkInheritErrorThreshold.Font")));
            this.chkInheritErrorThreshold.Image = ((System.Drawing.Image)(resources.GetObject("chkInheritErrorThreshold.Image")));
            this.chkInheritErrorThreshold.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritErrorThreshold.ImageAlign")));
            this.chkInheritErrorThreshold.ImageIndex = ((int)(resources.GetObject("chkInheritErrorThreshold.ImageIndex")));
            this.chkInheritErrorThreshold.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkInheritErrorThreshold.ImeMode")));
            this.chkInheritErrorThreshold.Location = ((System.Drawing.Point)(resources.GetObject("chkInheritErrorThreshold.Location")));
            this.chkInheritErrorThreshold.Name = "chkInheritErrorThreshold";
            this.chkInheritErrorThreshold.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkInheritErrorThreshold.RightToLeft")));
            this.chkInheritErrorThreshold.Size = ((System.Drawing.Size)(resources.GetObject("chkInheritErrorThreshold.Size")));
            this.chkInheritErrorThreshold.TabIndex = ((int)(resources.GetObject("chkInheritErrorThreshold.TabIndex")));
            this.chkInheritErrorThreshold.Text = resources.GetString("chkInheritErrorThreshold.Text");
            this.chkInheritErrorThreshold.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritErrorThreshold.TextAlign")));
            this.chkInheritErrorThreshold.Visible = ((bool)(resources.GetObject("chkInheritErrorThreshold.Visible")));
            this.chkInheritErrorThreshold.CheckedChanged += new System.EventHandler(this.chkInheritErrorThreshold_CheckedChanged);
            // 
            // chkInheritScanFrequency
            // 
            this.chkInheritScanFrequency.AccessibleDescription = resources.GetString("chkInheritScanFrequency.AccessibleDescription");
            this.chkInheritScanFrequency.AccessibleName = resources.GetString("chkInheritScanFrequency.AccessibleName");
            this.chkInheritScanFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkInheritScanFrequency.Anchor")));
            this.chkInheritScanFrequency.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkInheritScanFrequency.Appearance")));
            this.chkInheritScanFrequency.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkInheritScanFrequency.BackgroundImage")));
            this.chkInheritScanFrequency.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritScanFrequency.CheckAlign")));
            this.chkInheritScanFrequency.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkInheritScanFrequency.Dock")));
            this.chkInheritScanFrequency.Enabled = ((bool)(resources.GetObject("chkInheritScanFrequency.Enabled")));
            this.chkInheritScanFrequency.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkInheritScanFrequency.FlatStyle")));
            this.chkInheritScanFrequency.Font = ((System.Drawing.Font)(resources.GetObject("chkInheritScanFrequency.Font")));
            this.chkInheritScanFrequency.Image = ((System.Drawing.Image)(resources.GetObject("chkInheritScanFrequency.Image")));
            this.chkInheritScanFrequency.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritScanFrequency.ImageAlign")));
            this.chkInheritScanFrequency.ImageIndex = ((int)(resources.GetObject("chkInheritScanFrequency.ImageIndex")));
            this.chkInheritScanFrequency.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkInheritScanFrequency.ImeMode")));
            this.chkInheritScanFrequency.Location = ((System.Drawing.Point)(resources.GetObject("chkInheritScanFrequency.Location")));
            this.chkInheritScanFrequency.Name = "chkInheritScanFrequency";
            this.chkInheritScanFrequency.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkInheritScanFrequency.RightToLeft")));
            this.chkInheritScanFrequency.Size = ((System.Drawing.Size)(resources.GetObject("chkInheritScanFrequency.Size")));
            this.chkInheritScanFrequency.TabIndex = ((int)(resources.GetObject("chkInheritScanFrequency.TabIndex")));
            this.chkInheritScanFrequency.Text = resources.GetString("chkInheritScanFrequency.Text");
            this.chkInheritScanFrequency.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritScanFrequency.TextAlign")));
            this.chkInheritScanFrequency.Visible = ((bool)(resources.GetObject("chkInheritScanFrequency.Visible")));
            this.chkInheritScanFrequency.CheckedChanged += new System.EventHandler(this.chkInheritScanFrequency_CheckedChanged);
            // 
            // chkInheritTargetComputer
            // 
            this.chkInheritTargetComputer.AccessibleDescription = resources.GetString("chkInheritTargetComputer.AccessibleDescription");
            this.chkInheritTargetComputer.AccessibleName = resources.GetString("chkInheritTargetComputer.AccessibleName");
            this.chkInheritTargetComputer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkInheritTargetComputer.Anchor")));
            this.chkInheritTargetComputer.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkInheritTargetComputer.Appearance")));
            this.chkInheritTargetComputer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkInheritTargetComputer.BackgroundImage")));
            this.chkInheritTargetComputer.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritTargetComputer.CheckAlign")));
            this.chkInheritTargetComputer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkInheritTargetComputer.Dock")));
            this.chkInheritTargetComputer.Enabled = ((bool)(resources.GetObject("chkInheritTargetComputer.Enabled")));
            this.chkInheritTargetComputer.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkInheritTargetComputer.FlatStyle")));
            this.chkInheritTargetComputer.Font = ((System.Drawing.Font)(resources.GetObject("chkInheritTargetComputer.Font")));
            this.chkInheritTargetComputer.Image = ((System.Drawing.Image)(resources.GetObject("chkInheritTargetComputer.Image")));
            this.chkInheritTargetComputer.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritTargetComputer.ImageAlign")));
            this.chkInheritTargetComputer.ImageIndex = ((int)(resources.GetObject("chkInheritTargetComputer.ImageIndex")));
            this.chkInheritTargetComputer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkInheritTargetComputer.ImeMode")));
            this.chkInheritTargetComputer.Location = ((System.Drawing.Point)(resources.GetObject("chkInheritTargetComputer.Location")));
            this.chkInheritTargetComputer.Name = "chkInheritTargetComputer";
            this.chkInheritTargetComputer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkInheritTargetComputer.RightToLeft")));
            this.chkInheritTargetComputer.Size = ((System.Drawing.Size)(resources.GetObject("chkInheritTargetComputer.Size")));
            this.chkInheritTargetComputer.TabIndex = ((int)(resources.GetObject("chkInheritTargetComputer.TabIndex")));
            this.chkInheritTargetComputer.Text = resources.GetString("chkInheritTargetComputer.Text");
            this.chkInheritTargetComputer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheritTargetComputer.TextAlign")));
            this.chkInheritTargetComputer.Visible = ((bool)(resources.GetObject("chkInheritTargetComputer.Visible")));
            this.chkInheritTargetComputer.CheckedChanged += new System.EventHandler(this.chkInheritTargetComputer_CheckedChanged);
            // 
            // lblErrors
            // 
            this.lblErrors.AccessibleDescription = resources.GetString("lblErrors.AccessibleDescription");
            this.lblErrors.AccessibleName = resources.GetString("lblErrors.AccessibleName");
            this.lblErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblErrors.Anchor")));
            this.lblErrors.AutoSize = ((bool)(resources.GetObject("lblErrors.AutoSize")));
            this.lblErrors.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblErrors.Dock")));
            this.lblErrors.Enabled = ((bool)(resources.GetObject("lblErrors.Enabled")));
            this.lblErrors.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblErrors.Font = ((System.Drawing.Font)(resources.GetObject("lblErrors.Font")));
            this.lblErrors.Image = ((System.Drawing.Image)(resources.GetObject("lblErrors.Image")));
            this.lblErrors.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblErrors.ImageAlign")));
            this.lblErrors.ImageIndex = ((int)(resources.GetObject("lblErrors.ImageIndex")));
            this.lblErrors.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblErrors.ImeMode")));
            this.lblErrors.Location = ((System.Drawing.Point)(resources.GetObject("lblErrors.Location")));
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblErrors.RightToLeft")));
            this.lblErrors.Size = ((System.Drawing.Size)(resources.GetObject("lblErrors.Size")));
            this.lblErrors.TabIndex = ((int)(resources.GetObject("lblErrors.TabIndex")));
            this.lblErrors.Text = resources.GetString("lblErrors.Text");
            this.lblErrors.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblErrors.TextAlign")));
            this.lblErrors.Visible = ((bool)(resources.GetObject("lblErrors.Visible")));
            // 
            // edErrors
            // 
            this.edErrors.AccessibleDescription = resources.GetString("edErrors.AccessibleDescription");
            this.edErrors.AccessibleName = resources.GetString("edErrors.AccessibleName");
            this.edErrors.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edErrors.Anchor")));
            this.edErrors.AutoSize = ((bool)(resources.GetObject("edErrors.AutoSize")));
            this.edErrors.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edErrors.BackgroundImage")));
            this.edErrors.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edErrors.Dock")));
            this.edErrors.Enabled = ((bool)(resources.GetObject("edErrors.Enabled")));
            this.edErrors.Font = ((System.Drawing.Font)(resources.GetObject("edErrors.Font")));
            this.edErrors.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edErrors.ImeMode")));
            this.edErrors.InvalidChars = "";
            this.edErrors.Location = ((System.Drawing.Point)(resources.GetObject("edErrors.Location")));
            this.edErrors.MaxLength = ((int)(resources.GetObject("edErrors.MaxLength")));
            this.edErrors.Multiline = ((bool)(resources.GetObject("edErrors.Multiline")));
            this.edErrors.Name = "edErrors";
            this.edErrors.PasswordChar = ((char)(resources.GetObject("edErrors.PasswordChar")));
            this.edErrors.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edErrors.RightToLeft")));
            this.edErrors.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edErrors.ScrollBars")));
            this.edErrors.Size = ((System.Drawing.Size)(resources.GetObject("edErrors.Size")));
            this.edErrors.TabIndex = ((int)(resources.GetObject("edErrors.TabIndex")));
            this.edErrors.Text = resources.GetString("edErrors.Text");
            this.edErrors.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edErrors.TextAlign")));
            this.edErrors.ValidationType = System.Windows.Forms.ValidationType.Number;
            this.edErrors.Visible = ((bool)(resources.GetObject("edErrors.Visible")));
            this.edErrors.WordWrap = ((bool)(resources.GetObject("edErrors.WordWrap")));
            this.edErrors.TextChanged += new System.EventHandler(this.edMinutes_TextChanged);
            // 
            // lblErrorThreshold
            // 
            this.lblErrorThreshold.AccessibleDescription = resources.GetString("lblErrorThreshold.AccessibleDescription");
            this.lblErrorThreshold.AccessibleName = resources.GetString("lblErrorThreshold.AccessibleName");
            this.lblErrorThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblErrorThreshold.Anchor")));
            this.lblErrorThreshold.AutoSize = ((bool)(resources.GetObject("lblErrorThreshold.AutoSize")));
            this.lblErrorThreshold.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblErrorThreshold.Dock")));
            this.lblErrorThreshold.Enabled = ((bool)(resources.GetObject("lblErrorThreshold.Enabled")));
            this.lblErrorThreshold.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblErrorThreshold.Font = ((System.Drawing.Font)(resources.GetObject("lblErrorThreshold.Font")));
            this.lblErrorThreshold.Image = ((System.Drawing.Image)(resources.GetObject("lblErrorThreshold.Image")));
            this.lblErrorThreshold.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblErrorThreshold.ImageAlign")));
            this.lblErrorThreshold.ImageIndex = ((int)(resources.GetObject("lblErrorThreshold.ImageIndex")));
            this.lblErrorThreshold.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblErrorThreshold.ImeMode")));
            this.lblErrorThreshold.Location = ((System.Drawing.Point)(resources.GetObject("lblErrorThreshold.Location")));
            this.lblErrorThreshold.Name = "lblErrorThreshold";
            this.lblErrorThreshold.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblErrorThreshold.RightToLeft")));
            this.lblErrorThreshold.Size = ((System.Drawing.Size)(resources.GetObject("lblErrorThreshold.Size")));
            this.lblErrorThreshold.TabIndex = ((int)(resources.GetObject("lblErrorThreshold.TabIndex")));
            this.lblErrorThreshold.Text = resources.GetString("lblErrorThreshold.Text");
            this.lblErrorThreshold.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblErrorThreshold.TextAlign")));
            this.lblErrorThreshold.Visible = ((bool)(resources.GetObject("lblErrorThreshold.Visible")));
            // 
            // pictureBox4
            // 
            this.pictureBox4.AccessibleDescription = resources.GetString("pictureBox4.AccessibleDescription");
            this.pictureBox4.AccessibleName = resources.GetString("pictureBox4.AccessibleName");
            this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox4.Anchor")));
            this.pictureBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox4.BackgroundImage")));
            this.pictureBox4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox4.Dock")));
            this.pictureBox4.Enabled = ((bool)(resources.GetObject("pictureBox4.Enabled")));
            this.pictureBox4.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox4.Font")));
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox4.ImeMode")));
            this.pictureBox4.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox4.Location")));
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox4.RightToLeft")));
            this.pictureBox4.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox4.Size")));
            this.pictureBox4.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox4.SizeMode")));
            this.pictureBox4.TabIndex = ((int)(resources.GetObject("pictureBox4.TabIndex")));
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Text = resources.GetString("pictureBox4.Text");
            this.pictureBox4.Visible = ((bool)(resources.GetObject("pictureBox4.Visible")));
            // 
            // label12
            // 
            this.label12.AccessibleDescription = resources.GetString("label12.AccessibleDescription");
            this.label12.AccessibleName = resources.GetString("label12.AccessibleName");
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label12.Anchor")));
            this.label12.AutoSize = ((bool)(resources.GetObject("label12.AutoSize")));
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label12.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label12.Dock")));
            this.label12.Enabled = ((bool)(resources.GetObject("label12.Enabled")));
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label12.Font = ((System.Drawing.Font)(resources.GetObject("label12.Font")));
            this.label12.Image = ((System.Drawing.Image)(resources.GetObject("label12.Image")));
            this.label12.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label12.ImageAlign")));
            this.label12.ImageIndex = ((int)(resources.GetObject("label12.ImageIndex")));
            this.label12.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label12.ImeMode")));
            this.label12.Location = ((System.Drawing.Point)(resources.GetObject("label12.Location")));
            this.label12.Name = "label12";
            this.label12.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label12.RightToLeft")));
            this.label12.Size = ((System.Drawing.Size)(resources.GetObject("label12.Size")));
            this.label12.TabIndex = ((int)(resources.GetObject("label12.TabIndex")));
            this.label12.Text = resources.GetString("label12.Text");
            this.label12.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label12.TextAlign")));
            this.label12.Visible = ((bool)(resources.GetObject("label12.Visible")));
            // 
            // label13
            // 
            this.label13.AccessibleDescription = resources.GetString("label13.AccessibleDescription");
            this.label13.AccessibleName = resources.GetString("label13.AccessibleName");
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label13.Anchor")));
            this.label13.AutoSize = ((bool)(resources.GetObject("label13.AutoSize")));
            this.label13.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label13.Dock")));
            this.label13.Enabled = ((bool)(resources.GetObject("label13.Enabled")));
            this.label13.Font = ((System.Drawing.Font)(resources.GetObject("label13.Font")));
            this.label13.Image = ((System.Drawing.Image)(resources.GetObject("label13.Image")));
            this.label13.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label13.ImageAlign")));
            this.label13.ImageIndex = ((int)(resources.GetObject("label13.ImageIndex")));
            this.label13.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label13.ImeMode")));
            this.label13.Location = ((System.Drawing.Point)(resources.GetObject("label13.Location")));
            this.label13.Name = "label13";
            this.label13.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label13.RightToLeft")));
            this.label13.Size = ((System.Drawing.Size)(resources.GetObject("label13.Size")));
            this.label13.TabIndex = ((int)(resources.GetObject("label13.TabIndex")));
            this.label13.Text = resources.GetString("label13.Text");
            this.label13.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label13.TextAlign")));
            this.label13.Visible = ((bool)(resources.GetObject("label13.Visible")));
            // 
            // lblFrequency
            // 
            this.lblFrequency.AccessibleDescription = resources.GetString("lblFrequency.AccessibleDescription");
            this.lblFrequency.AccessibleName = resources.GetString("lblFrequency.AccessibleName");
            this.lblFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFrequency.Anchor")));
            this.lblFrequency.AutoSize = ((bool)(resources.GetObject("lblFrequency.AutoSize")));
            this.lblFrequency.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFrequency.Dock")));
            this.lblFrequency.Enabled = ((bool)(resources.GetObject("lblFrequency.Enabled")));
            this.lblFrequency.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFrequency.Font = ((System.Drawing.Font)(resources.GetObject("lblFrequency.Font")));
            this.lblFrequency.Image = ((System.Drawing.Image)(resources.GetObject("lblFrequency.Image")));
            this.lblFrequency.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFrequency.ImageAlign")));
            this.lblFrequency.ImageIndex = ((int)(resources.GetObject("lblFrequency.ImageIndex")));
            this.lblFrequency.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFrequency.ImeMode")));
            this.lblFrequency.Location = ((System.Drawing.Point)(resources.GetObject("lblFrequency.Location")));
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFrequency.RightToLeft")));
            this.lblFrequency.Size = ((System.Drawing.Size)(resources.GetObject("lblFrequency.Size")));
            this.lblFrequency.TabIndex = ((int)(resources.GetObject("lblFrequency.TabIndex")));
            this.lblFrequency.Text = resources.GetString("lblFrequency.Text");
            this.lblFrequency.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFrequency.TextAlign")));
            this.lblFrequency.Visible = ((bool)(resources.GetObject("lblFrequency.Visible")));
            // 
            // comboFrequence
            // 
            this.comboFrequence.AccessibleDescription = resources.GetString("comboFrequence.AccessibleDescription");
            this.comboFrequence.AccessibleName = resources.GetString("comboFrequence.AccessibleName");
            this.comboFrequence.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboFrequence.Anchor")));
            this.comboFrequence.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboFrequence.BackgroundImage")));
            this.comboFrequence.DisplayMember = "d";
            this.comboFrequence.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboFrequence.Dock")));
            this.comboFrequence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFrequence.Enabled = ((bool)(resources.GetObject("comboFrequence.Enabled")));
            this.comboFrequence.Font = ((System.Drawing.Font)(resources.GetObject("comboFrequence.Font")));
            this.comboFrequence.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboFrequence.ImeMode")));
            this.comboFrequence.IntegralHeight = ((bool)(resources.GetObject("comboFrequence.IntegralHeight")));
            this.comboFrequence.ItemHeight = ((int)(resources.GetObject("comboFrequence.ItemHeight")));
            this.comboFrequence.Items.AddRange(new object[] {
                                                                resources.GetString("comboFrequence.Items"),
                                                                resources.GetString("comboFrequence.Items1"),
                                                                resources.GetString("comboFrequence.Items2")});
            this.comboFrequence.Location = ((System.Drawing.Point)(resources.GetObject("comboFrequence.Location")));
            this.comboFrequence.MaxDropDownItems = ((int)(resources.GetObject("comboFrequence.MaxDropDownItems")));
            this.comboFrequence.MaxLength = ((int)(resources.GetObject("comboFrequence.MaxLength")));
            this.comboFrequence.Name = "comboFrequence";
            this.comboFrequence.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboFrequence.RightToLeft")));
            this.comboFrequence.Size = ((System.Drawing.Size)(resources.GetObject("comboFrequence.Size")));
            this.comboFrequence.TabIndex = ((int)(resources.GetObject("comboFrequence.TabIndex")));
            this.comboFrequence.Text = resources.GetString("comboFrequence.Text");
            this.comboFrequence.ValueMember = "1";
            this.comboFrequence.Visible = ((bool)(resources.GetObject("comboFrequence.Visible")));
            this.comboFrequence.SelectedValueChanged += new System.EventHandler(this.edMinutes_TextChanged);
            // 
            // edMinutes
            // 
            this.edMinutes.AccessibleDescription = resources.GetString("edMinutes.AccessibleDescription");
            this.edMinutes.AccessibleName = resources.GetString("edMinutes.AccessibleName");
            this.edMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edMinutes.Anchor")));
            this.edMinutes.AutoSize = ((bool)(resources.GetObject("edMinutes.AutoSize")));
            this.edMinutes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edMinutes.BackgroundImage")));
            this.edMinutes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edMinutes.Dock")));
            this.edMinutes.Enabled = ((bool)(resources.GetObject("edMinutes.Enabled")));
            this.edMinutes.Font = ((System.Drawing.Font)(resources.GetObject("edMinutes.Font")));
            this.edMinutes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edMinutes.ImeMode")));
            this.edMinutes.InvalidChars = "";
            this.edMinutes.Location = ((System.Drawing.Point)(resources.GetObject("edMinutes.Location")));
            this.edMinutes.MaxLength = ((int)(resources.GetObject("edMinutes.MaxLength")));
            this.edMinutes.Multiline = ((bool)(resources.GetObject("edMinutes.Multiline")));
            this.edMinutes.Name = "edMinutes";
            this.edMinutes.PasswordChar = ((char)(resources.GetObject("edMinutes.PasswordChar")));
            this.edMinutes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edMinutes.RightToLeft")));
            this.edMinutes.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edMinutes.ScrollBars")));
            this.edMinutes.Size = ((System.Drawing.Size)(resources.GetObject("edMinutes.Size")));
            this.edMinutes.TabIndex = ((int)(resources.GetObject("edMinutes.TabIndex")));
            this.edMinutes.Text = resources.GetString("edMinutes.Text");
            this.edMinutes.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edMinutes.TextAlign")));
            this.edMinutes.ValidationType = System.Windows.Forms.ValidationType.Number;
            this.edMinutes.Visible = ((bool)(resources.GetObject("edMinutes.Visible")));
            this.edMinutes.WordWrap = ((bool)(resources.GetObject("edMinutes.WordWrap")));
            this.edMinutes.TextChanged += new System.EventHandler(this.edMinutes_TextChanged);
            // 
            // lblScanFrequency
            // 
            this.lblScanFrequency.AccessibleDescription = resources.GetString("lblScanFrequency.AccessibleDescription");
            this.lblScanFrequency.AccessibleName = resources.GetString("lblScanFrequency.AccessibleName");
            this.lblScanFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblScanFrequency.Anchor")));
            this.lblScanFrequency.AutoSize = ((bool)(resources.GetObject("lblScanFrequency.AutoSize")));
            this.lblScanFrequency.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblScanFrequency.Dock")));
            this.lblScanFrequency.Enabled = ((bool)(resources.GetObject("lblScanFrequency.Enabled")));
            this.lblScanFrequency.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblScanFrequency.Font = ((System.Drawing.Font)(resources.GetObject("lblScanFrequency.Font")));
            this.lblScanFrequency.Image = ((System.Drawing.Image)(resources.GetObject("lblScanFrequency.Image")));
            this.lblScanFrequency.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblScanFrequency.ImageAlign")));
            this.lblScanFrequency.ImageIndex = ((int)(resources.GetObject("lblScanFrequency.ImageIndex")));
            this.lblScanFrequency.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblScanFrequency.ImeMode")));
            this.lblScanFrequency.Location = ((System.Drawing.Point)(resources.GetObject("lblScanFrequency.Location")));
            this.lblScanFrequency.Name = "lblScanFrequency";
            this.lblScanFrequency.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblScanFrequency.RightToLeft")));
            this.lblScanFrequency.Size = ((System.Drawing.Size)(resources.GetObject("lblScanFrequency.Size")));
            this.lblScanFrequency.TabIndex = ((int)(resources.GetObject("lblScanFrequency.TabIndex")));
            this.lblScanFrequency.Text = resources.GetString("lblScanFrequency.Text");
            this.lblScanFrequency.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblScanFrequency.TextAlign")));
            this.lblScanFrequency.Visible = ((bool)(resources.GetObject("lblScanFrequency.Visible")));
            // 
            // pictureBox3
            // 
            this.pictureBox3.AccessibleDescription = resources.GetString("pictureBox3.AccessibleDescription");
            this.pictureBox3.AccessibleName = resources.GetString("pictureBox3.AccessibleName");
            this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox3.Anchor")));
            this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
            this.pictureBox3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox3.Dock")));
            this.pictureBox3.Enabled = ((bool)(resources.GetObject("pictureBox3.Enabled")));
            this.pictureBox3.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox3.Font")));
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox3.ImeMode")));
            this.pictureBox3.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox3.Location")));
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox3.RightToLeft")));
            this.pictureBox3.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox3.Size")));
            this.pictureBox3.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox3.SizeMode")));
            this.pictureBox3.TabIndex = ((int)(resources.GetObject("pictureBox3.TabIndex")));
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Text = resources.GetString("pictureBox3.Text");
            this.pictureBox3.Visible = ((bool)(resources.GetObject("pictureBox3.Visible")));
            // 
            // label8
            // 
            this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
            this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
            this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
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
            // label9
            // 
            this.label9.AccessibleDescription = resources.GetString("label9.AccessibleDescription");
            this.label9.AccessibleName = resources.GetString("label9.AccessibleName");
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor")));
            this.label9.AutoSize = ((bool)(resources.GetObject("label9.AutoSize")));
            this.label9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock")));
            this.label9.Enabled = ((bool)(resources.GetObject("label9.Enabled")));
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
            // edHost
            // 
            this.edHost.AccessibleDescription = resources.GetString("edHost.AccessibleDescription");
            this.edHost.AccessibleName = resources.GetString("edHost.AccessibleName");
            this.edHost.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edHost.Anchor")));
            this.edHost.AutoSize = ((bool)(resources.GetObject("edHost.AutoSize")));
            this.edHost.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edHost.BackgroundImage")));
            this.edHost.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edHost.Dock")));
            this.edHost.Enabled = ((bool)(resources.GetObject("edHost.Enabled")));
            this.edHost.Font = ((System.Drawing.Font)(resources.GetObject("edHost.Font")));
            this.edHost.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edHost.ImeMode")));
            this.edHost.InvalidChars = "`~!@#$^&*()=+[]{}|;:\'\',<>/?%\\\" ";
            this.edHost.Location = ((System.Drawing.Point)(resources.GetObject("edHost.Location")));
            this.edHost.MaxLength = ((int)(resources.GetObject("edHost.MaxLength")));
            this.edHost.Multiline = ((bool)(resources.GetObject("edHost.Multiline")));
            this.edHost.Name = "edHost";
            this.edHost.PasswordChar = ((char)(resources.GetObject("edHost.PasswordChar")));
            this.edHost.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edHost.RightToLeft")));
            this.edHost.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edHost.ScrollBars")));
            this.edHost.Size = ((System.Drawing.Size)(resources.GetObject("edHost.Size")));
            this.edHost.TabIndex = ((int)(resources.GetObject("edHost.TabIndex")));
            this.edHost.Text = resources.GetString("edHost.Text");
            this.edHost.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edHost.TextAlign")));
            this.edHost.ValidationType = System.Windows.Forms.ValidationType.NoValidation;
            this.edHost.Visible = ((bool)(resources.GetObject("edHost.Visible")));
            this.edHost.WordWrap = ((bool)(resources.GetObject("edHost.WordWrap")));
            this.edHost.Leave += new System.EventHandler(this.edHost_Leave);
            this.edHost.TextChanged += new System.EventHandler(this.edMinutes_TextChanged);
            // 
            // lblTargetHost
            // 
            this.lblTargetHost.AccessibleDescription = resources.GetString("lblTargetHost.AccessibleDescription");
            this.lblTargetHost.AccessibleName = resources.GetString("lblTargetHost.AccessibleName");
            this.lblTargetHost.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTargetHost.Anchor")));
            this.lblTargetHost.AutoSize = ((bool)(resources.GetObject("lblTargetHost.AutoSize")));
            this.lblTargetHost.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTargetHost.Dock")));
            this.lblTargetHost.Enabled = ((bool)(resources.GetObject("lblTargetHost.Enabled")));
            this.lblTargetHost.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTargetHost.Font = ((System.Drawing.Font)(resources.GetObject("lblTargetHost.Font")));
            this.lblTargetHost.Image = ((System.Drawing.Image)(resources.GetObject("lblTargetHost.Image")));
            this.lblTargetHost.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTargetHost.ImageAlign")));
            this.lblTargetHost.ImageIndex = ((int)(resources.GetObject("lblTargetHost.ImageIndex")));
            this.lblTargetHost.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTargetHost.ImeMode")));
            this.lblTargetHost.Location = ((System.Drawing.Point)(resources.GetObject("lblTargetHost.Location")));
            this.lblTargetHost.Name = "lblTargetHost";
            this.lblTargetHost.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTargetHost.RightToLeft")));
            this.lblTargetHost.Size = ((System.Drawing.Size)(resources.GetObject("lblTargetHost.Size")));
            this.lblTargetHost.TabIndex = ((int)(resources.GetObject("lblTargetHost.TabIndex")));
            this.lblTargetHost.Text = resources.GetString("lblTargetHost.Text");
            this.lblTargetHost.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTargetHost.TextAlign")));
            this.lblTargetHost.Visible = ((bool)(resources.GetObject("lblTargetHost.Visible")));
            // 
            // lblTarget
            // 
            this.lblTarget.AccessibleDescription = resources.GetString("lblTarget.AccessibleDescription");
            this.lblTarget.AccessibleName = resources.GetString("lblTarget.AccessibleName");
            this.lblTarget.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTarget.Anchor")));
            this.lblTarget.AutoSize = ((bool)(resources.GetObject("lblTarget.AutoSize")));
            this.lblTarget.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTarget.Dock")));
            this.lblTarget.Enabled = ((bool)(resources.GetObject("lblTarget.Enabled")));
            this.lblTarget.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblTarget.Font = ((System.Drawing.Font)(resources.GetObject("lblTarget.Font")));
            this.lblTarget.Image = ((System.Drawing.Image)(resources.GetObject("lblTarget.Image")));
            this.lblTarget.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTarget.ImageAlign")));
            this.lblTarget.ImageIndex = ((int)(resources.GetObject("lblTarget.ImageIndex")));
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
	}
}
