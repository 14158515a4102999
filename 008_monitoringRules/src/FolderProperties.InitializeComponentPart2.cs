/*
 * Second part of the folder dialog's designer code: the end of lblTarget, the folder name and
 * description boxes with their section, and the whole Credentials tab, laid out from the same
 * resources as the other parts, with their handlers.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace monitoringRules
{
	public partial class FolderProperties
	{
		/// <summary>
		/// Each control gets its name from the parallel names array before Layout runs, because
		/// Layout finds the control's resources by that name.
		/// </summary>
		private void InitializeComponentPart2()
		{
			ResourceManager resources = new ResourceManager(typeof(FolderProperties));
			Control[] controls = {
				lblTarget, pictureBox1, label1, label2, labelFolderName, edFolderName, labelFolderDescription,
				edFolderDescription, pictureBox2, label4, label5, tabCredentials, chkInheritCredentials,
				edUserName, lblPassword, edPassword, rbCertificateAuth, lblSShUserName,
				edSSHUserName, lblCertificateFile, edCertificateFile, btnCertificateBrowse, lblLogonNote1, lblLogonNote2 };
			string[] names = {
				"lblTarget", "pictureBox1", "label1", "label2", "labelFolderName", "edFolderName",
				"labelFolderDescription", "edFolderDescription", "pictureBox2", "label4", "label5", "tabCredentials",
				"chkInheritCredentials", "edUserName", "lblPassword", "edPassword", "rbCertificateAuth", "lblSShUserName",
				"edSSHUserName", "lblCertificateFile", "edCertificateFile", "btnCertificateBrowse", "lblLogonNote1", "lblLogonNote2" };
			for (int i = 0; i < controls.Length; i++)
			{
				controls[i].Name = names[i];
				Layout(resources, controls[i]);
			}
			label2.BorderStyle = label4.BorderStyle = BorderStyle.Fixed3D;
			edFolderName.InvalidChars = "/\\\"[]:|<>+=;?*";
			edFolderName.MaxLength = 255;
			edFolderDescription.MaxLength = 1024;
			edUserName.InvalidChars = " / \" [ ] : | < > + = ; , ? * ";
			edSSHUserName.InvalidChars = "/ \" [ ] : | < > + = ; , ? * ";
			edPassword.PasswordChar = '*';

			tabCredentials.Controls.AddRange(new Control[] { lblLogonNote2, lblLogonNote1, btnCertificateBrowse, edCertificateFile,
				lblCertificateFile, edSSHUserName, lblSShUserName, rbCertificateAuth, chkInheritCredentials, edPassword, lblPassword,
				edUserName, lblUserName, rbAlternativeCred, rbNSMSecurityCtx, lblCredentialsTop, pictureBox5, label16, label17 });

			edFolderName.Enter += new EventHandler(edFolderName_Enter);
			edFolderName.TextChanged += new EventHandler(edFolderName_TextChanged);
			edFolderDescription.TextChanged += new EventHandler(edMinutes_TextChanged);
			chkInheritCredentials.CheckedChanged += new EventHandler(chkInheritCredentials_CheckedChanged);
			edUserName.TextChanged += new EventHandler(edUserName_TextChanged);
			edPassword.TextChanged += new EventHandler(edPassword_TextChanged);
			rbCertificateAuth.CheckedChanged += new EventHandler(rbCertificateAuth_CheckedChanged);
			edSSHUserName.TextChanged += new EventHandler(edSSHUserName_TextChanged);
			edCertificateFile.TextChanged += new EventHandler(edCertificateFile_TextChanged);
			btnCertificateBrowse.Click += new EventHandler(btnCertificateBrowse_Click);
		}

		/// <summary>
		/// Keys are the control's Name plus a suffix, such as "edFolderName.Size"; a missing key
		/// makes the value-type casts throw.
		/// </summary>
		private static void Layout(ResourceManager resources, Control c)
		{
			c.Location = (System.Drawing.Point)resources.GetObject(c.Name + ".Location");
			c.Size = (System.Drawing.Size)resources.GetObject(c.Name + ".Size");
			c.TabIndex = (int)resources.GetObject(c.Name + ".TabIndex");
			c.Text = resources.GetString(c.Name + ".Text");
		}
	}
}
