using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using CommInterface;
using System.Configuration;
using System.Drawing.Drawing2D;
using plm = System.Configuration.ConfigurationSettings;

namespace monitoringRules
{
	public partial class FolderProperties : System.Windows.Forms.Form
	{
        #region Windows Form Designer generated code


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FolderProperties));
            this.pictureBox10.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox10.SizeMode")));
            this.pictureBox10.TabIndex = ((int)(resources.GetObject("pictureBox10.TabIndex")));
            this.pictureBox10.TabStop = false;
            this.pictureBox10.Text = resources.GetString("pictureBox10.Text");
            this.pictureBox10.Visible = ((bool)(resources.GetObject("pictureBox10.Visible")));
            this.label32.AccessibleDescription = resources.GetString("label32.AccessibleDescription");
            this.label32.AccessibleName = resources.GetString("label32.AccessibleName");
            this.label32.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label32.Anchor")));
            this.label32.AutoSize = ((bool)(resources.GetObject("label32.AutoSize")));
            this.label32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label32.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label32.Dock")));
            this.label32.Enabled = ((bool)(resources.GetObject("label32.Enabled")));
            this.label32.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.imageListDeps.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListDeps.ImageSize")));
            this.imageListDeps.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDeps.ImageStream")));
            this.imageListDeps.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListArrows.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListArrows.ImageSize")));
            this.imageListArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListArrows.ImageStream")));
            this.imageListArrows.TransparentColor = System.Drawing.Color.Transparent;
            this.openCertificateFileDlg.Filter = resources.GetString("openCertificateFileDlg.Filter");
            this.openCertificateFileDlg.Title = resources.GetString("openCertificateFileDlg.Title");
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
            this.Name = "FolderProperties";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FolderProperties_Closing);
            this.Load += new System.EventHandler(this.FolderProperties_Load);
            this.VisibleChanged += new System.EventHandler(this.FolderProperties_VisibleChanged);
            this.tabProperties.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabCredentials.ResumeLayout(false);
            this.tabActions.ResumeLayout(false);
            this.tabDependencies.ResumeLayout(false);
            this.tabMaintenance.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
	}
}
