/*
 * Shows the stored license key with its evaluation or expiry status and computer limit, and checks
 * a newly typed key before the dialog may close with OK. The OK handler sets m_bCanClose, and the
 * Closing handler cancels the close when it is false, so a rejected key keeps the dialog open with
 * the key selected. A key is rejected in three cases. The first is when the native check fails.
 * The second is when more distinct target computers are already monitored than the key allows. The
 * third applies to the Professional edition only, when nested folders are kept or the connection
 * string names the SQL Server OLE DB provider. On success the owner, not this dialog, saves the
 * key.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Text;
using GarreNo;
using nsmcrmi;

namespace licensingInfo
{
	/// <summary>
	/// Summary description for DlgLicense.
	/// </summary>
	public class DlgLicense : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.TextBox edLicenseKey;
		private System.Windows.Forms.Label lblEvalPeriod;
		private System.Windows.Forms.Label lblLicenseKey;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label lblIpsLimit;
		/// <summary>
		/// Used only to send a full refresh request after the folders are flattened, so the owner
		/// must set it before showing the dialog.
		/// </summary>
		public CommInterface.IPlugin _Plugin;
		/// <summary>
		/// Read by the Closing handler. It starts true so a first Cancel or close is allowed, and
		/// every path of the OK handler sets it before the close is attempted.
		/// </summary>
		private bool m_bCanClose = true;
		private ResStrings m_Resource = new ResStrings();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgLicense()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Language resources.
			m_Resource = new ResStrings();
			m_Resource.SetModule("licensing");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgLicense));
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.lblUp = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblEvalPeriod = new System.Windows.Forms.Label();
			this.lblLicenseKey = new System.Windows.Forms.Label();
			this.edLicenseKey = new System.Windows.Forms.TextBox();
			this.lblIpsLimit = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Image = (System.Drawing.Image)(resources.GetObject("pictureBox.Image"));
			this.pictureBox.Location = new System.Drawing.Point(13, 13);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(32, 32);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			// 
			// lblUp
			// 
			this.lblUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblUp.Location = new System.Drawing.Point(59, 13);
			this.lblUp.Name = "lblUp";
			this.lblUp.Size = new System.Drawing.Size(335, 32);
			this.lblUp.TabIndex = 0;
			this.lblUp.Text = "Enter the license key for NSM below. If you are evaluating the product do not ent" +
				"er a license key.";
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(241, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(322, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblEvalPeriod
			// 
			this.lblEvalPeriod.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblEvalPeriod.Location = new System.Drawing.Point(59, 66);
			this.lblEvalPeriod.Name = "lblEvalPeriod";
			this.lblEvalPeriod.Size = new System.Drawing.Size(287, 14);
			this.lblEvalPeriod.TabIndex = 1;
			this.lblEvalPeriod.Text = "Evaluation version: 30 days, 21 passed";
			// 
			// lblLicenseKey
			// 
			this.lblLicenseKey.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLicenseKey.Location = new System.Drawing.Point(59, 85);
			this.lblLicenseKey.Name = "lblLicenseKey";
			this.lblLicenseKey.Size = new System.Drawing.Size(100, 14);
			this.lblLicenseKey.TabIndex = 2;
			this.lblLicenseKey.Text = "&License key:";
			// 
			// edLicenseKey
			// 
			this.edLicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.edLicenseKey.Location = new System.Drawing.Point(59, 103);
			this.edLicenseKey.MaxLength = 100;
			this.edLicenseKey.Name = "edLicenseKey";
			this.edLicenseKey.Size = new System.Drawing.Size(338, 20);
			this.edLicenseKey.TabIndex = 3;
			this.edLicenseKey.Text = "";
			// 
			// lblIpsLimit
			// 
			this.lblIpsLimit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblIpsLimit.Location = new System.Drawing.Point(59, 47);
			this.lblIpsLimit.Name = "lblIpsLimit";
			this.lblIpsLimit.Size = new System.Drawing.Size(208, 14);
			this.lblIpsLimit.TabIndex = 6;
			this.lblIpsLimit.Text = "Number of IPs/Computers limit : 1";
			// 
			// DlgLicense
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(410, 168);
			this.Controls.Add(this.lblIpsLimit);
			this.Controls.Add(this.edLicenseKey);
			this.Controls.Add(this.lblLicenseKey);
			this.Controls.Add(this.lblEvalPeriod);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblUp);
			this.Controls.Add(this.pictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgLicense";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "License...";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DlgLicense_Closing);
			this.Load += new System.EventHandler(this.DlgLicense_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void DlgLicense_Load(object sender, System.EventArgs e)
		{
			Licensing tmpLicensing = new Licensing();
			edLicenseKey.Text = tmpLicensing.LicenseKey;

			int tmpEval = 0;
			int tmpDays = 0;
			int tmpIps = 0;
			int tmpEdition = 0;
			int tmpGrace = 0;

			int evalLicense = 0;
			// Returns 1 for an accepted key and fills the ref values. tmpEval 1 marks an
			// evaluation key and tmpIps -1 means there is no computer limit.
			evalLicense = LicenseCheck.ProcessDataEx(tmpLicensing.LicenseKey, ref tmpEval, ref tmpDays, ref tmpIps, ref tmpEdition);

			if (tmpIps==-1)
			{
				lblIpsLimit.Text = m_Resource.GetFormatedString("IDS_IPS", m_Resource.GetString("IDS_UNLIMITED"));
			}
			else
			{
				lblIpsLimit.Text = m_Resource.GetFormatedString("IDS_IPS", tmpIps);
			}

			if (evalLicense == 1)
			{
				if (tmpEval == 1)
				{
					// The days from ProcessDataEx are kept as the first figure before ProcessData
					// overwrites tmpDays with the second. Both then fill IDS_EvalVersionDays in
					// that order, for example 30 and 21.
					tmpGrace = tmpDays;
					evalLicense = LicenseCheck.ProcessData(tmpLicensing.LicenseKey, ref tmpDays);
					lblEvalPeriod.Text = string.Format(m_Resource.GetString("IDS_EvalVersionDays"), tmpGrace, tmpDays);
				}
				else
				{
					lblEvalPeriod.Text = m_Resource.GetString("IDS_ProductStatus");
				}
			}
			else
			{
				// When ProcessDataEx rejects the key, ProcessData is tried on its own. A result of
				// 1 shows the expiry text with its day count, and anything else shows the
				// invalid-key text.
				evalLicense = LicenseCheck.ProcessData(tmpLicensing.LicenseKey, ref tmpDays);
				if (evalLicense == 1)
				{
					lblEvalPeriod.Text =  String.Format(m_Resource.GetString("IDS_LicenseExp"),tmpDays);						
				}
				else
				{
					lblEvalPeriod.Text = m_Resource.GetString("IDS_InvalidKey");
				}
			}
		}

		/// <summary>
		/// Runs before the button's DialogResult.OK closes the form, so the flag this handler
		/// leaves decides whether the close goes ahead.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//Update license file if it is ok
			Licensing tmpLicensing = new Licensing();

			int tmpLicenseKey = 0;
			int tmpEval = 0;
			int tmpDays = 0;
			int tmpIps = 0;
			int tmpEdition = 0;

			tmpLicenseKey = LicenseCheck.ProcessDataEx(edLicenseKey.Text, ref tmpEval, ref tmpDays, ref tmpIps, ref tmpEdition);

			if (tmpLicenseKey != 1)
			{
				m_bCanClose = false;
				tmpLicenseKey = LicenseCheck.ProcessData(edLicenseKey.Text, ref tmpDays);
				MessageBox.Show(m_Resource.GetString("IDS_InvalidKey"), m_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				edLicenseKey.SelectAll();
			}
			else //validate IP
			{

				// Maps unlimited to a large bound so the host comparison below needs no special
				// case.
				if (tmpIps == -1)
					tmpIps = 100000; // Unlimited licenses

				// Check if there are more than the number of licensed computers added.
				int nrOfHostsAlreadyConfigured = GetNumberOfHostsAlreadyConfigured();
				if (nrOfHostsAlreadyConfigured > tmpIps)
				{
					m_bCanClose = false;
					edLicenseKey.SelectAll();
					MessageBox.Show(m_Resource.GetFormatedString("IDS_DONWGRADING_ERROR",nrOfHostsAlreadyConfigured, tmpIps,   nrOfHostsAlreadyConfigured - tmpIps), m_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{

					
					// Yes flattens and saves the folders, asks the framework for a full refresh,
					// and then still falls through to the database check. No returns and leaves
					// the dialog open.
					if (tmpEdition == LicenseCheck.EDITION_PROFESSIONAL && HasNestedFolders())
					{
						if (MessageBox.Show(m_Resource.GetString("IDS_WARNING_NESTED"),m_Resource.GetString("IDS_MsgBox_Title"),MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							FoldersMove tmpFolders = new FoldersMove();
							tmpFolders.MoveFoldersToRoot();
							m_bCanClose = true;
							_Plugin.Framework.SendRequest(_Plugin,"monChecks", "fullRefresh", false);
						
						}
						else
						{
							m_bCanClose = false;
							edLicenseKey.SelectAll();
							return;
						}
					}

					
					// A connection string that cannot be read comes back empty, so it passes this
					// check.
					if (tmpEdition == LicenseCheck.EDITION_PROFESSIONAL && IsSqlServer()) 
					{
						MessageBox.Show(m_Resource.GetString("IDS_WARNING_SQL"),m_Resource.GetString("IDS_MsgBox_Title"),MessageBoxButtons.OK,MessageBoxIcon.Warning);
						m_bCanClose = false;
						edLicenseKey.SelectAll();
					}
					else
					{
						// Only assigned on this Licensing instance. OnProperties stores and saves
						// the key after DialogResult.OK.
						tmpLicensing.LicenseKey = edLicenseKey.Text;
						m_bCanClose = true;
					}
				}

			}
		}

		/// <summary>
		/// True as soon as any folder has a parent id other than "0", stopping at the first such
		/// folder. An empty folder list gives false.
		/// </summary>
		private bool HasNestedFolders()
		{			
			Folders folders = new Folders();
			bool nestedFolders = false;

			for (long id = folders.MoveFirstFolder(-1); id != 0; id = folders.MoveNextFolder()) 
			{
				if (folders.GetFolderAttribute("parentid") != "0")
				{
					nestedFolders = true;
					break;
				}
			}

			return nestedFolders;
		}

		/// <summary>
		/// Counts distinct rule target computers, ignoring case through ToUpper, so "pc1" and "PC1"
		/// count once. The result is the number of keys, not the number of rules.
		/// </summary>
		private int GetNumberOfHostsAlreadyConfigured()
		{
			Rules rules = new Rules();

			Hashtable existingRules = new Hashtable();
			long id = rules.MoveFirstRule();
			int i = 0;
			// The loop ends when the rule id is zero or negative.
			while (id > 0)
			{
				string host = rules.GetRuleProperty("TargetComputer").ToUpper();
				if (existingRules.ContainsKey(host))
					existingRules[host] = (int)existingRules[host] + 1;
				else
					existingRules[host] = 1;
				id = rules.MoveNextRule();
				i++;
			}

			return existingRules.Count;
		}

		private void DlgLicense_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// While the last OK attempt failed, this cancels a close from the OK button.
			e.Cancel = !m_bCanClose && this.DialogResult == DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Resets the flag so Cancel closes the dialog even after a rejected key.
			m_bCanClose = true;
		}

		/// <summary>
		/// Joins all lines of nsmdatabase.dta in the data folder without separators and passes the
		/// text through ModifiedData.GetModified. Any read error is logged and an empty string is
		/// returned.
		/// </summary>
		private string LoadConnectionString()
		{
			GlobalConfig m_GlobalConfig = new GlobalConfig();
			string StringFile = m_GlobalConfig.DataFolder+"\\nsmdatabase.dta";
			StringBuilder FileString = new StringBuilder();
			try
			{
				using (StreamReader sr = new StreamReader(StringFile))
					while (sr.Peek() != -1)
						FileString.Append(sr.ReadLine());
			}
			catch (Exception e)
			{
				GFILog.LogEntry(GFILogType.DeveloperLog, e.Message);
				return String.Empty;
			}
			return ModifiedData.GetModified("DTA_KEY_PLACEHOLDER", FileString.ToString());
		}

		private bool IsSqlServer()
		{
			string connectionString = LoadConnectionString();
			// Matches the provider name without regard to case. Any other string, including an
			// empty one, counts as not SQL Server.
			return connectionString.ToLower().IndexOf("provider=sqloledb.1") != -1;
		}
	}

}
