/*
 * Loads the maintenance tab, dialog buttons and form settings from localized resources, then
 * resumes layout.
 */
namespace monitoringRules
{
public partial class CheckProperties : System.Windows.Forms.Form
{
/// <summary>
/// Apply and OK share the same click handler.
/// </summary>
private void InitializeComponentPart5() {
	System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(monitoringRules.CheckProperties));
	this.tabMaintenance.Name = "tabMaintenance";
	this.tabMaintenance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabMaintenance.RightToLeft")));
	this.tabMaintenance.Size = ((System.Drawing.Size)(resources.GetObject("tabMaintenance.Size")));
	this.tabMaintenance.TabIndex = ((int)(resources.GetObject("tabMaintenance.TabIndex")));
	this.tabMaintenance.Text = resources.GetString("tabMaintenance.Text");
	this.tabMaintenance.ToolTipText = resources.GetString("tabMaintenance.ToolTipText");
	this.tabMaintenance.Visible = ((bool)(resources.GetObject("tabMaintenance.Visible")));
	// 
	// chkInheriteMaintenance
	// 
	this.chkInheriteMaintenance.AccessibleDescription = resources.GetString("chkInheriteMaintenance.AccessibleDescription");
	this.chkInheriteMaintenance.AccessibleName = resources.GetString("chkInheriteMaintenance.AccessibleName");
	this.chkInheriteMaintenance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkInheriteMaintenance.Anchor")));
	this.chkInheriteMaintenance.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("chkInheriteMaintenance.Appearance")));
	this.chkInheriteMaintenance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkInheriteMaintenance.BackgroundImage")));
	this.chkInheriteMaintenance.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheriteMaintenance.CheckAlign")));
	this.chkInheriteMaintenance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkInheriteMaintenance.Dock")));
	this.chkInheriteMaintenance.Enabled = ((bool)(resources.GetObject("chkInheriteMaintenance.Enabled")));
	this.chkInheriteMaintenance.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("chkInheriteMaintenance.FlatStyle")));
	this.chkInheriteMaintenance.Font = ((System.Drawing.Font)(resources.GetObject("chkInheriteMaintenance.Font")));
	this.chkInheriteMaintenance.Image = ((System.Drawing.Image)(resources.GetObject("chkInheriteMaintenance.Image")));
	this.chkInheriteMaintenance.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheriteMaintenance.ImageAlign")));
	this.chkInheriteMaintenance.ImageIndex = ((int)(resources.GetObject("chkInheriteMaintenance.ImageIndex")));
	this.chkInheriteMaintenance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkInheriteMaintenance.ImeMode")));
	this.chkInheriteMaintenance.Location = ((System.Drawing.Point)(resources.GetObject("chkInheriteMaintenance.Location")));
	this.chkInheriteMaintenance.Name = "chkInheriteMaintenance";
	this.chkInheriteMaintenance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkInheriteMaintenance.RightToLeft")));
	this.chkInheriteMaintenance.Size = ((System.Drawing.Size)(resources.GetObject("chkInheriteMaintenance.Size")));
	this.chkInheriteMaintenance.TabIndex = ((int)(resources.GetObject("chkInheriteMaintenance.TabIndex")));
	this.chkInheriteMaintenance.Text = resources.GetString("chkInheriteMaintenance.Text");
	this.chkInheriteMaintenance.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("chkInheriteMaintenance.TextAlign")));
	this.chkInheriteMaintenance.Visible = ((bool)(resources.GetObject("chkInheriteMaintenance.Visible")));
	this.chkInheriteMaintenance.CheckedChanged += new System.EventHandler(this.chkInheriteMaintenance_CheckedChanged);
	// 
	// btnRemoveMaintenanceOp
	// 
	this.btnRemoveMaintenanceOp.AccessibleDescription = resources.GetString("btnRemoveMaintenanceOp.AccessibleDescription");
	this.btnRemoveMaintenanceOp.AccessibleName = resources.GetString("btnRemoveMaintenanceOp.AccessibleName");
	this.btnRemoveMaintenanceOp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnRemoveMaintenanceOp.Anchor")));
	this.btnRemoveMaintenanceOp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnRemoveMaintenanceOp.BackgroundImage")));
	this.btnRemoveMaintenanceOp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnRemoveMaintenanceOp.Dock")));
	this.btnRemoveMaintenanceOp.Enabled = ((bool)(resources.GetObject("btnRemoveMaintenanceOp.Enabled")));
	this.btnRemoveMaintenanceOp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnRemoveMaintenanceOp.FlatStyle")));
	this.btnRemoveMaintenanceOp.Font = ((System.Drawing.Font)(resources.GetObject("btnRemoveMaintenanceOp.Font")));
	this.btnRemoveMaintenanceOp.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveMaintenanceOp.Image")));
	this.btnRemoveMaintenanceOp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemoveMaintenanceOp.ImageAlign")));
	this.btnRemoveMaintenanceOp.ImageIndex = ((int)(resources.GetObject("btnRemoveMaintenanceOp.ImageIndex")));
	this.btnRemoveMaintenanceOp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnRemoveMaintenanceOp.ImeMode")));
	this.btnRemoveMaintenanceOp.Location = ((System.Drawing.Point)(resources.GetObject("btnRemoveMaintenanceOp.Location")));
	this.btnRemoveMaintenanceOp.Name = "btnRemoveMaintenanceOp";
	this.btnRemoveMaintenanceOp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnRemoveMaintenanceOp.RightToLeft")));
	this.btnRemoveMaintenanceOp.Size = ((System.Drawing.Size)(resources.GetObject("btnRemoveMaintenanceOp.Size")));
	this.btnRemoveMaintenanceOp.TabIndex = ((int)(resources.GetObject("btnRemoveMaintenanceOp.TabIndex")));
	this.btnRemoveMaintenanceOp.Text = resources.GetString("btnRemoveMaintenanceOp.Text");
	this.btnRemoveMaintenanceOp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRemoveMaintenanceOp.TextAlign")));
	this.btnRemoveMaintenanceOp.Visible = ((bool)(resources.GetObject("btnRemoveMaintenanceOp.Visible")));
	this.btnRemoveMaintenanceOp.Click += new System.EventHandler(this.btnRemoveMaintenanceOp_Click);
	// 
	// btnAddMaintenanceOp
	// 
	this.btnAddMaintenanceOp.AccessibleDescription = resources.GetString("btnAddMaintenanceOp.AccessibleDescription");
	this.btnAddMaintenanceOp.AccessibleName = resources.GetString("btnAddMaintenanceOp.AccessibleName");
	this.btnAddMaintenanceOp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnAddMaintenanceOp.Anchor")));
	this.btnAddMaintenanceOp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnAddMaintenanceOp.BackgroundImage")));
	this.btnAddMaintenanceOp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnAddMaintenanceOp.Dock")));
	this.btnAddMaintenanceOp.Enabled = ((bool)(resources.GetObject("btnAddMaintenanceOp.Enabled")));
	this.btnAddMaintenanceOp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnAddMaintenanceOp.FlatStyle")));
	this.btnAddMaintenanceOp.Font = ((System.Drawing.Font)(resources.GetObject("btnAddMaintenanceOp.Font")));
	this.btnAddMaintenanceOp.Image = ((System.Drawing.Image)(resources.GetObject("btnAddMaintenanceOp.Image")));
	this.btnAddMaintenanceOp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddMaintenanceOp.ImageAlign")));
	this.btnAddMaintenanceOp.ImageIndex = ((int)(resources.GetObject("btnAddMaintenanceOp.ImageIndex")));
	this.btnAddMaintenanceOp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnAddMaintenanceOp.ImeMode")));
	this.btnAddMaintenanceOp.Location = ((System.Drawing.Point)(resources.GetObject("btnAddMaintenanceOp.Location")));
	this.btnAddMaintenanceOp.Name = "btnAddMaintenanceOp";
	this.btnAddMaintenanceOp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnAddMaintenanceOp.RightToLeft")));
	this.btnAddMaintenanceOp.Size = ((System.Drawing.Size)(resources.GetObject("btnAddMaintenanceOp.Size")));
	this.btnAddMaintenanceOp.TabIndex = ((int)(resources.GetObject("btnAddMaintenanceOp.TabIndex")));
	this.btnAddMaintenanceOp.Text = resources.GetString("btnAddMaintenanceOp.Text");
	this.btnAddMaintenanceOp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddMaintenanceOp.TextAlign")));
	this.btnAddMaintenanceOp.Visible = ((bool)(resources.GetObject("btnAddMaintenanceOp.Visible")));
	this.btnAddMaintenanceOp.Click += new System.EventHandler(this.btnAddMaintenanceOp_Click);
	// 
	// lstMaintOps
	// 
	this.lstMaintOps.AccessibleDescription = resources.GetString("lstMaintOps.AccessibleDescription");
	this.lstMaintOps.AccessibleName = resources.GetString("lstMaintOps.AccessibleName");
	this.lstMaintOps.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstMaintOps.Anchor")));
	this.lstMaintOps.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstMaintOps.BackgroundImage")));
	this.lstMaintOps.ColumnWidth = ((int)(resources.GetObject("lstMaintOps.ColumnWidth")));
	this.lstMaintOps.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstMaintOps.Dock")));
	this.lstMaintOps.Enabled = ((bool)(resources.GetObject("lstMaintOps.Enabled")));
	this.lstMaintOps.Font = ((System.Drawing.Font)(resources.GetObject("lstMaintOps.Font")));
	this.lstMaintOps.HorizontalExtent = ((int)(resources.GetObject("lstMaintOps.HorizontalExtent")));
	this.lstMaintOps.HorizontalScrollbar = ((bool)(resources.GetObject("lstMaintOps.HorizontalScrollbar")));
	this.lstMaintOps.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstMaintOps.ImeMode")));
	this.lstMaintOps.IntegralHeight = ((bool)(resources.GetObject("lstMaintOps.IntegralHeight")));
	this.lstMaintOps.ItemHeight = ((int)(resources.GetObject("lstMaintOps.ItemHeight")));
	this.lstMaintOps.Location = ((System.Drawing.Point)(resources.GetObject("lstMaintOps.Location")));
	this.lstMaintOps.Name = "lstMaintOps";
	this.lstMaintOps.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstMaintOps.RightToLeft")));
	this.lstMaintOps.ScrollAlwaysVisible = ((bool)(resources.GetObject("lstMaintOps.ScrollAlwaysVisible")));
	this.lstMaintOps.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
	this.lstMaintOps.Size = ((System.Drawing.Size)(resources.GetObject("lstMaintOps.Size")));
	this.lstMaintOps.TabIndex = ((int)(resources.GetObject("lstMaintOps.TabIndex")));
	this.lstMaintOps.Visible = ((bool)(resources.GetObject("lstMaintOps.Visible")));
	this.lstMaintOps.SelectedIndexChanged += new System.EventHandler(this.lstMaintOps_SelectedIndexChanged);
	// 
	// lblMaintenanceOutOfSch
	// 
	this.lblMaintenanceOutOfSch.AccessibleDescription = resources.GetString("lblMaintenanceOutOfSch.AccessibleDescription");
	this.lblMaintenanceOutOfSch.AccessibleName = resources.GetString("lblMaintenanceOutOfSch.AccessibleName");
	this.lblMaintenanceOutOfSch.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMaintenanceOutOfSch.Anchor")));
	this.lblMaintenanceOutOfSch.AutoSize = ((bool)(resources.GetObject("lblMaintenanceOutOfSch.AutoSize")));
	this.lblMaintenanceOutOfSch.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMaintenanceOutOfSch.Dock")));
	this.lblMaintenanceOutOfSch.Enabled = ((bool)(resources.GetObject("lblMaintenanceOutOfSch.Enabled")));
	this.lblMaintenanceOutOfSch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	this.lblMaintenanceOutOfSch.Font = ((System.Drawing.Font)(resources.GetObject("lblMaintenanceOutOfSch.Font")));
	this.lblMaintenanceOutOfSch.Image = ((System.Drawing.Image)(resources.GetObject("lblMaintenanceOutOfSch.Image")));
	this.lblMaintenanceOutOfSch.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaintenanceOutOfSch.ImageAlign")));
	this.lblMaintenanceOutOfSch.ImageIndex = ((int)(resources.GetObject("lblMaintenanceOutOfSch.ImageIndex")));
	this.lblMaintenanceOutOfSch.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMaintenanceOutOfSch.ImeMode")));
	this.lblMaintenanceOutOfSch.Location = ((System.Drawing.Point)(resources.GetObject("lblMaintenanceOutOfSch.Location")));
	this.lblMaintenanceOutOfSch.Name = "lblMaintenanceOutOfSch";
	this.lblMaintenanceOutOfSch.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMaintenanceOutOfSch.RightToLeft")));
	this.lblMaintenanceOutOfSch.Size = ((System.Drawing.Size)(resources.GetObject("lblMaintenanceOutOfSch.Size")));
	this.lblMaintenanceOutOfSch.TabIndex = ((int)(resources.GetObject("lblMaintenanceOutOfSch.TabIndex")));
	this.lblMaintenanceOutOfSch.Text = resources.GetString("lblMaintenanceOutOfSch.Text");
	this.lblMaintenanceOutOfSch.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaintenanceOutOfSch.TextAlign")));
	this.lblMaintenanceOutOfSch.Visible = ((bool)(resources.GetObject("lblMaintenanceOutOfSch.Visible")));
	// 
	// lblSepartorMaintenanceBottom
	// 
	this.lblSepartorMaintenanceBottom.AccessibleDescription = resources.GetString("lblSepartorMaintenanceBottom.AccessibleDescription");
	this.lblSepartorMaintenanceBottom.AccessibleName = resources.GetString("lblSepartorMaintenanceBottom.AccessibleName");
	this.lblSepartorMaintenanceBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSepartorMaintenanceBottom.Anchor")));
	this.lblSepartorMaintenanceBottom.AutoSize = ((bool)(resources.GetObject("lblSepartorMaintenanceBottom.AutoSize")));
	this.lblSepartorMaintenanceBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
	this.lblSepartorMaintenanceBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSepartorMaintenanceBottom.Dock")));
	this.lblSepartorMaintenanceBottom.Enabled = ((bool)(resources.GetObject("lblSepartorMaintenanceBottom.Enabled")));
	this.lblSepartorMaintenanceBottom.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	this.lblSepartorMaintenanceBottom.Font = ((System.Drawing.Font)(resources.GetObject("lblSepartorMaintenanceBottom.Font")));
	this.lblSepartorMaintenanceBottom.Image = ((System.Drawing.Image)(resources.GetObject("lblSepartorMaintenanceBottom.Image")));
	this.lblSepartorMaintenanceBottom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSepartorMaintenanceBottom.ImageAlign")));
	this.lblSepartorMaintenanceBottom.ImageIndex = ((int)(resources.GetObject("lblSepartorMaintenanceBottom.ImageIndex")));
	this.lblSepartorMaintenanceBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSepartorMaintenanceBottom.ImeMode")));
	this.lblSepartorMaintenanceBottom.Location = ((System.Drawing.Point)(resources.GetObject("lblSepartorMaintenanceBottom.Location")));
	this.lblSepartorMaintenanceBottom.Name = "lblSepartorMaintenanceBottom";
	this.lblSepartorMaintenanceBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSepartorMaintenanceBottom.RightToLeft")));
	this.lblSepartorMaintenanceBottom.Size = ((System.Drawing.Size)(resources.GetObject("lblSepartorMaintenanceBottom.Size")));
	this.lblSepartorMaintenanceBottom.TabIndex = ((int)(resources.GetObject("lblSepartorMaintenanceBottom.TabIndex")));
	this.lblSepartorMaintenanceBottom.Text = resources.GetString("lblSepartorMaintenanceBottom.Text");
	this.lblSepartorMaintenanceBottom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSepartorMaintenanceBottom.TextAlign")));
	this.lblSepartorMaintenanceBottom.Visible = ((bool)(resources.GetObject("lblSepartorMaintenanceBottom.Visible")));
	// 
	// lblMaintenanceNote
	// 
	this.lblMaintenanceNote.AccessibleDescription = resources.GetString("lblMaintenanceNote.AccessibleDescription");
	this.lblMaintenanceNote.AccessibleName = resources.GetString("lblMaintenanceNote.AccessibleName");
	this.lblMaintenanceNote.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMaintenanceNote.Anchor")));
	this.lblMaintenanceNote.AutoSize = ((bool)(resources.GetObject("lblMaintenanceNote.AutoSize")));
	this.lblMaintenanceNote.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMaintenanceNote.Dock")));
	this.lblMaintenanceNote.Enabled = ((bool)(resources.GetObject("lblMaintenanceNote.Enabled")));
	this.lblMaintenanceNote.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	this.lblMaintenanceNote.Font = ((System.Drawing.Font)(resources.GetObject("lblMaintenanceNote.Font")));
	this.lblMaintenanceNote.Image = ((System.Drawing.Image)(resources.GetObject("lblMaintenanceNote.Image")));
	this.lblMaintenanceNote.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaintenanceNote.ImageAlign")));
	this.lblMaintenanceNote.ImageIndex = ((int)(resources.GetObject("lblMaintenanceNote.ImageIndex")));
	this.lblMaintenanceNote.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMaintenanceNote.ImeMode")));
	this.lblMaintenanceNote.Location = ((System.Drawing.Point)(resources.GetObject("lblMaintenanceNote.Location")));
	this.lblMaintenanceNote.Name = "lblMaintenanceNote";
	this.lblMaintenanceNote.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMaintenanceNote.RightToLeft")));
	this.lblMaintenanceNote.Size = ((System.Drawing.Size)(resources.GetObject("lblMaintenanceNote.Size")));
	this.lblMaintenanceNote.TabIndex = ((int)(resources.GetObject("lblMaintenanceNote.TabIndex")));
	this.lblMaintenanceNote.Text = resources.GetString("lblMaintenanceNote.Text");
	this.lblMaintenanceNote.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaintenanceNote.TextAlign")));
	this.lblMaintenanceNote.Visible = ((bool)(resources.GetObject("lblMaintenanceNote.Visible")));
	// 
	// lblMaintenanceTop
	// 
	this.lblMaintenanceTop.AccessibleDescription = resources.GetString("lblMaintenanceTop.AccessibleDescription");
	this.lblMaintenanceTop.AccessibleName = resources.GetString("lblMaintenanceTop.AccessibleName");
	this.lblMaintenanceTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMaintenanceTop.Anchor")));
	this.lblMaintenanceTop.AutoSize = ((bool)(resources.GetObject("lblMaintenanceTop.AutoSize")));
	this.lblMaintenanceTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMaintenanceTop.Dock")));
	this.lblMaintenanceTop.Enabled = ((bool)(resources.GetObject("lblMaintenanceTop.Enabled")));
	this.lblMaintenanceTop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	this.lblMaintenanceTop.Font = ((System.Drawing.Font)(resources.GetObject("lblMaintenanceTop.Font")));
	this.lblMaintenanceTop.Image = ((System.Drawing.Image)(resources.GetObject("lblMaintenanceTop.Image")));
	this.lblMaintenanceTop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaintenanceTop.ImageAlign")));
	this.lblMaintenanceTop.ImageIndex = ((int)(resources.GetObject("lblMaintenanceTop.ImageIndex")));
	this.lblMaintenanceTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMaintenanceTop.ImeMode")));
	this.lblMaintenanceTop.Location = ((System.Drawing.Point)(resources.GetObject("lblMaintenanceTop.Location")));
	this.lblMaintenanceTop.Name = "lblMaintenanceTop";
	this.lblMaintenanceTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMaintenanceTop.RightToLeft")));
	this.lblMaintenanceTop.Size = ((System.Drawing.Size)(resources.GetObject("lblMaintenanceTop.Size")));
	this.lblMaintenanceTop.TabIndex = ((int)(resources.GetObject("lblMaintenanceTop.TabIndex")));
	this.lblMaintenanceTop.Text = resources.GetString("lblMaintenanceTop.Text");
	this.lblMaintenanceTop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaintenanceTop.TextAlign")));
	this.lblMaintenanceTop.Visible = ((bool)(resources.GetObject("lblMaintenanceTop.Visible")));
	// 
	// pictureBox10
	// 
	this.pictureBox10.AccessibleDescription = resources.GetString("pictureBox10.AccessibleDescription");
	this.pictureBox10.AccessibleName = resources.GetString("pictureBox10.AccessibleName");
	this.pictureBox10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox10.Anchor")));
	this.pictureBox10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox10.BackgroundImage")));
	this.pictureBox10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox10.Dock")));
	this.pictureBox10.Enabled = ((bool)(resources.GetObject("pictureBox10.Enabled")));
	this.pictureBox10.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox10.Font")));
	this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
	this.pictureBox10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox10.ImeMode")));
	this.pictureBox10.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox10.Location")));
	this.pictureBox10.Name = "pictureBox10";
	this.pictureBox10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox10.RightToLeft")));
	this.pictureBox10.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox10.Size")));
	this.pictureBox10.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox10.SizeMode")));
	this.pictureBox10.TabIndex = ((int)(resources.GetObject("pictureBox10.TabIndex")));
	this.pictureBox10.TabStop = false;
	this.pictureBox10.Text = resources.GetString("pictureBox10.Text");
	this.pictureBox10.Visible = ((bool)(resources.GetObject("pictureBox10.Visible")));
	// 
	// label32
	// 
	this.label32.AccessibleDescription = resources.GetString("label32.AccessibleDescription");
	this.label32.AccessibleName = resources.GetString("label32.AccessibleName");
	this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label32.Anchor")));
	this.label32.AutoSize = ((bool)(resources.GetObject("label32.AutoSize")));
	this.label32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
	this.label32.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label32.Dock")));
	this.label32.Enabled = ((bool)(resources.GetObject("label32.Enabled")));
	this.label32.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
	this.label32.Font = ((System.Drawing.Font)(resources.GetObject("label32.Font")));
	this.label32.Image = ((System.Drawing.Image)(resources.GetObject("label32.Image")));
	this.label32.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label32.ImageAlign")));
	this.label32.ImageIndex = ((int)(resources.GetObject("label32.ImageIndex")));
	this.label32.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label32.ImeMode")));
	this.label32.Location = ((System.Drawing.Point)(resources.GetObject("label32.Location")));
	this.label32.Name = "label32";
	this.label32.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label32.RightToLeft")));
	this.label32.Size = ((System.Drawing.Size)(resources.GetObject("label32.Size")));
	this.label32.TabIndex = ((int)(resources.GetObject("label32.TabIndex")));
	this.label32.Text = resources.GetString("label32.Text");
	this.label32.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label32.TextAlign")));
	this.label32.Visible = ((bool)(resources.GetObject("label32.Visible")));
	// 
	// label33
	// 
	this.label33.AccessibleDescription = resources.GetString("label33.AccessibleDescription");
	this.label33.AccessibleName = resources.GetString("label33.AccessibleName");
	this.label33.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label33.Anchor")));
	this.label33.AutoSize = ((bool)(resources.GetObject("label33.AutoSize")));
	this.label33.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label33.Dock")));
	this.label33.Enabled = ((bool)(resources.GetObject("label33.Enabled")));
	this.label33.Font = ((System.Drawing.Font)(resources.GetObject("label33.Font")));
	this.label33.Image = ((System.Drawing.Image)(resources.GetObject("label33.Image")));
	this.label33.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label33.ImageAlign")));
	this.label33.ImageIndex = ((int)(resources.GetObject("label33.ImageIndex")));
	this.label33.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label33.ImeMode")));
	this.label33.Location = ((System.Drawing.Point)(resources.GetObject("label33.Location")));
	this.label33.Name = "label33";
	this.label33.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label33.RightToLeft")));
	this.label33.Size = ((System.Drawing.Size)(resources.GetObject("label33.Size")));
	this.label33.TabIndex = ((int)(resources.GetObject("label33.TabIndex")));
	this.label33.Text = resources.GetString("label33.Text");
	this.label33.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label33.TextAlign")));
	this.label33.Visible = ((bool)(resources.GetObject("label33.Visible")));
	// 
	// imageListDeps
	// 
	this.imageListDeps.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListDeps.ImageSize")));
	this.imageListDeps.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDeps.ImageStream")));
	this.imageListDeps.TransparentColor = System.Drawing.Color.Transparent;
	// 
	// okButton
	// 
	this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
	this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
	this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okButton.Anchor")));
	this.okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okButton.BackgroundImage")));
	this.okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("okButton.Dock")));
	this.okButton.Enabled = ((bool)(resources.GetObject("okButton.Enabled")));
	this.okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("okButton.FlatStyle")));
	this.okButton.Font = ((System.Drawing.Font)(resources.GetObject("okButton.Font")));
	this.okButton.Image = ((System.Drawing.Image)(resources.GetObject("okButton.Image")));
	this.okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.ImageAlign")));
	this.okButton.ImageIndex = ((int)(resources.GetObject("okButton.ImageIndex")));
	this.okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("okButton.ImeMode")));
	this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
	this.okButton.Name = "okButton";
	this.okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("okButton.RightToLeft")));
	this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
	this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
	this.okButton.Text = resources.GetString("okButton.Text");
	this.okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.TextAlign")));
	this.okButton.Visible = ((bool)(resources.GetObject("okButton.Visible")));
	this.okButton.Click += new System.EventHandler(this.okButton_Click);
	// 
	// cancelButton
	// 
	this.cancelButton.AccessibleDescription = resources.GetString("cancelButton.AccessibleDescription");
	this.cancelButton.AccessibleName = resources.GetString("cancelButton.AccessibleName");
	this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cancelButton.Anchor")));
	this.cancelButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cancelButton.BackgroundImage")));
	this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
	this.cancelButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cancelButton.Dock")));
	this.cancelButton.Enabled = ((bool)(resources.GetObject("cancelButton.Enabled")));
	this.cancelButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cancelButton.FlatStyle")));
	this.cancelButton.Font = ((System.Drawing.Font)(resources.GetObject("cancelButton.Font")));
	this.cancelButton.Image = ((System.Drawing.Image)(resources.GetObject("cancelButton.Image")));
	this.cancelButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.ImageAlign")));
	this.cancelButton.ImageIndex = ((int)(resources.GetObject("cancelButton.ImageIndex")));
	this.cancelButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cancelButton.ImeMode")));
	this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
	this.cancelButton.Name = "cancelButton";
	this.cancelButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cancelButton.RightToLeft")));
	this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
	this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
	this.cancelButton.Text = resources.GetString("cancelButton.Text");
	this.cancelButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cancelButton.TextAlign")));
	this.cancelButton.Visible = ((bool)(resources.GetObject("cancelButton.Visible")));
	this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
	// 
	// applyButton
	// 
	this.applyButton.AccessibleDescription = resources.GetString("applyButton.AccessibleDescription");
	this.applyButton.AccessibleName = resources.GetString("applyButton.AccessibleName");
	this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("applyButton.Anchor")));
	this.applyButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("applyButton.BackgroundImage")));
	this.applyButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("applyButton.Dock")));
	this.applyButton.Enabled = ((bool)(resources.GetObject("applyButton.Enabled")));
	this.applyButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("applyButton.FlatStyle")));
	this.applyButton.Font = ((System.Drawing.Font)(resources.GetObject("applyButton.Font")));
	this.applyButton.Image = ((System.Drawing.Image)(resources.GetObject("applyButton.Image")));
	this.applyButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("applyButton.ImageAlign")));
	this.applyButton.ImageIndex = ((int)(resources.GetObject("applyButton.ImageIndex")));
	this.applyButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("applyButton.ImeMode")));
	this.applyButton.Location = ((System.Drawing.Point)(resources.GetObject("applyButton.Location")));
	this.applyButton.Name = "applyButton";
	this.applyButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("applyButton.RightToLeft")));
	this.applyButton.Size = ((System.Drawing.Size)(resources.GetObject("applyButton.Size")));
	this.applyButton.TabIndex = ((int)(resources.GetObject("applyButton.TabIndex")));
	this.applyButton.Text = resources.GetString("applyButton.Text");
	this.applyButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("applyButton.TextAlign")));
	this.applyButton.Visible = ((bool)(resources.GetObject("applyButton.Visible")));
	this.applyButton.Click += new System.EventHandler(this.okButton_Click);
	// 
	// imageListChecks
	// 
	this.imageListChecks.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListChecks.ImageSize")));
	this.imageListChecks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListChecks.ImageStream")));
	this.imageListChecks.TransparentColor = System.Drawing.Color.Transparent;
	// 
	// imageListArrows
	// 
	this.imageListArrows.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListArrows.ImageSize")));
	this.imageListArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListArrows.ImageStream")));
	this.imageListArrows.TransparentColor = System.Drawing.Color.Transparent;
	// 
	// openCertificateFileDlg
	// 
	this.openCertificateFileDlg.Filter = resources.GetString("openCertificateFileDlg.Filter");
	this.openCertificateFileDlg.Title = resources.GetString("openCertificateFileDlg.Title");
	// 
	// CheckProperties
	// 
	this.AcceptButton = this.okButton;
	this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
	this.AccessibleName = resources.GetString("$this.AccessibleName");
	this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
	this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
	this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
	this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
	this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
	this.CancelButton = this.cancelButton;
	this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
	this.Controls.Add(this.applyButton);
	this.Controls.Add(this.cancelButton);
	this.Controls.Add(this.okButton);
	this.Controls.Add(this.tabProperties);
	this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
	this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
	this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
	this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
	this.MaximizeBox = false;
	this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
	this.MinimizeBox = false;
	this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
	this.Name = "CheckProperties";
	this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
	this.ShowInTaskbar = false;
	this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
	this.Text = resources.GetString("$this.Text");
	this.Closing += new System.ComponentModel.CancelEventHandler(this.CheckProperties_Closing);
	this.Load += new System.EventHandler(this.CheckProperties_Load);
	this.VisibleChanged += new System.EventHandler(this.CheckProperties_VisibleChanged);
	this.tabProperties.ResumeLayout(false);
	this.tabGeneral.ResumeLayout(false);
	this.tabCheckParameters.ResumeLayout(false);
	this.panel2.ResumeLayout(false);
	this.tabCredentials.ResumeLayout(false);
	this.pnlNotUsed.ResumeLayout(false);
	this.tabActions.ResumeLayout(false);
	this.tabDependencies.ResumeLayout(false);
	this.tabMaintenance.ResumeLayout(false);
	this.ResumeLayout(false);

}
}
}
