/*
 * Shows the stored license key's status and accepts a new key only after it passes the native
 * check and fits the current configuration. Load checks the key from Licensing through
 * LicenseCheck and fills the limit and status labels. OK checks the typed key again. It rejects
 * the key if more distinct target computers are configured than it allows, or, for edition 0 keys,
 * if nested folders remain (unless the user lets FoldersMove flatten them) or the connection uses
 * the sqloledb provider. m_bCanClose links the button handlers to the Closing handler, and only a
 * key that passes every check is written back through Licensing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using nsmcrmi;
using CommInterface;

namespace licensingInfo
{
	public class DlgLicense : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblEvalPeriod;
		private System.Windows.Forms.Label lblLicenseKey;
		private System.Windows.Forms.Label lblUp;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label lblIpsLimit;
		public System.Windows.Forms.TextBox edLicenseKey;
		/// <summary>
		/// Must be set before OK is accepted for an edition 0 key with nested folders, because
		/// btnOK_Click then calls _Plugin.Framework.SendRequest.
		/// </summary>
		public IPlugin _Plugin;

		/// <summary>
		/// Any failed check in btnOK_Click sets this to false, and DlgLicense_Closing reads it. It
		/// starts as true so that a dialog closed before OK is pressed is not held open.
		/// </summary>
		bool m_bCanClose = true;
		ResStrings m_Resource = new ResStrings();

		private System.ComponentModel.Container components = null;
		public DlgLicense()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			m_Resource = new ResStrings();
			// Every IDS_ lookup in this dialog goes through this instance, so the module has to be
			// selected before Load runs.
			m_Resource.SetModule( "licensing" );
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.Location = new System.Drawing.Point(13, 13);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(32, 32);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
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
		/// <summary>
		/// The labels describe the stored key, not the text the user may type later, and the text
		/// box is prefilled with that same stored key.
		/// </summary>
		private void DlgLicense_Load(object sender, System.EventArgs e)
		{   
			Licensing m_Licensing = new Licensing();
			edLicenseKey.Text = m_Licensing.LicenseKey;

			int nResult = 0;
			int p_nEval = 0;
			int p_nDays = 0;
			int p_nIps = 0;
			int p_nEdition = 0;
			int p_nDaysPassed = 0;

			// ProcessDataEx returns 1 for a valid key and fills the evaluation flag, days,
			// computer limit and edition through the ref arguments.
			nResult = LicenseCheck.ProcessDataEx(m_Licensing.LicenseKey, ref p_nEval, ref p_nDays, ref p_nIps, ref p_nEdition);
			
			// A limit of -1 (LicenseCheck.UNLIMITED_COMPUTERS) is shown as the localized unlimited
			// text instead of the number.
			if (p_nIps == -1)
				lblIpsLimit.Text = m_Resource.GetFormatedString("IDS_IPS", m_Resource.GetString("IDS_UNLIMITED"));
			else
				lblIpsLimit.Text = m_Resource.GetFormatedString("IDS_IPS", p_nIps);
			
			if (nResult == 1)  //valid key
			{
				if (p_nEval == 1) //eval version
				{
					// The days value from ProcessDataEx is kept first, and then ProcessData
					// overwrites p_nDays. For example, if they yield 21 and 30, the format
					// receives {0}=21 and {1}=30.
					p_nDaysPassed = p_nDays;
					nResult = LicenseCheck.ProcessData(m_Licensing.LicenseKey, ref p_nDays);
                    lblEvalPeriod.Text = string.Format( m_Resource.GetString( "IDS_EvalVersionDays" ), p_nDaysPassed, p_nDays);
				}
				else
					lblEvalPeriod.Text = m_Resource.GetString( "IDS_ProductStatus" );
			}
			else  //invalid key
			{
				// A key that ProcessDataEx rejects is tried again with ProcessData. A result of 1
				// there gets the expired text with its days value, and anything else gets the
				// invalid-key text.
				nResult = LicenseCheck.ProcessData(m_Licensing.LicenseKey, ref p_nDays);
				if (nResult == 1) //expired license or eval version
					lblEvalPeriod.Text = string.Format( m_Resource.GetString( "IDS_LicenseExp" ), p_nDays);
				else  //invalid key
					lblEvalPeriod.Text = m_Resource.GetString( "IDS_InvalidKey" );
			}
		}

		/// <summary>
		/// Every failed check clears m_bCanClose, selects the key text and returns without setting
		/// DialogResult, so the dialog stays open for another try.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Licensing m_Licensing = new Licensing();			
			int nResult = 0;
			int p_nEval = 0;
			int p_nDays = 0;
			int p_nIps = 0;
			int p_nEdition = 0;
			
			// Checks the text typed in the box, not the key held by Licensing.
			nResult = LicenseCheck.ProcessDataEx(edLicenseKey.Text, ref p_nEval, ref p_nDays, ref p_nIps, ref p_nEdition);
			//can't close window if no valid operation is activated			
			if (nResult != 1)  //invalid key
			{				
                m_bCanClose = false;
				nResult = LicenseCheck.ProcessData(edLicenseKey.Text, ref p_nDays);
                MessageBox.Show(m_Resource.GetString("IDS_InvalidKey"), m_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				edLicenseKey.SelectAll();
				return;
			} 
			//storing number of ips			
            if (p_nIps == -1)
            {
                // An unlimited key is given a cap of 100000 so the comparison below can use it.
                // Left at -1, any configuration with at least one computer would be refused.
                p_nIps = 100000;
            }
			int nHostCount = GetNumberOfHostsAlreadyConfigured();
            // For example, a key that allows 5 computers while 7 distinct target computers are
            // configured fails here, and the message receives 7, 5 and 2.
            if (nHostCount > p_nIps)
            {
                m_bCanClose = false;
                edLicenseKey.SelectAll();
                MessageBox.Show(m_Resource.GetFormatedString("IDS_DONWGRADING_ERROR", nHostCount, p_nIps, nHostCount - p_nIps), m_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Edition 0 (LicenseCheck.EDITION_PROFESSIONAL) cannot keep nested folders. Yes
            // flattens them and asks monChecks for a full refresh, while No keeps the dialog open.
            // The SQL check below still runs after a move.
            if (p_nEdition == 0 && HasNestedFolders())
            {
                if (MessageBox.Show(m_Resource.GetString("IDS_WARNING_NESTED"), m_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    FoldersMove move = new FoldersMove();
                    move.MoveFoldersToRoot();
                    m_bCanClose = true;
					_Plugin.Framework.SendRequest(_Plugin , "monChecks" ,"fullRefresh",false);
                }
                else
                {
                    m_bCanClose = false;
                    edLicenseKey.SelectAll();
                    return;
                }
            }
            // This check comes after the folder move, so the folders may already be flattened when
            // an edition 0 key is refused here.
            if (p_nEdition == 0 && IsSqlServer())
            {
                MessageBox.Show(m_Resource.GetString("IDS_WARNING_SQL"), m_Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);                
                m_bCanClose = false;
                edLicenseKey.SelectAll();
                return;
            }
			// Reached only after every check has passed; the typed key is then handed to the
			// Licensing LicenseKey setter.
			m_Licensing.LicenseKey = edLicenseKey.Text;
			m_bCanClose = true;			
			// Set here, not on the button: Mono raises Closing before the button's Click.
			DialogResult = DialogResult.OK;
		}
        /// <summary>
        /// Walks the folders from MoveFirstFolder(-1) until a move returns 0 and stops at the first
        /// one whose parentid is not "0", that is, any folder that is not at the root.
        /// </summary>
        private bool HasNestedFolders()
        {
            Folders tmpFolders = new Folders();

            bool bresult = false;
		    long lResult = tmpFolders.MoveFirstFolder(-1);

		    while (lResult!=0)
            {
                string sParentId = tmpFolders.GetFolderAttribute("parentid");
                if (sParentId != "0")
		        {
                    bresult = true;
                    break;
		        }

                lResult = tmpFolders.MoveNextFolder();
            }       
            
            return bresult;
        }
		/// <summary>
		/// Counts distinct TargetComputer values over all rules, compared by their upper-cased
		/// form. For example, rules on "srv1", "SRV1" and "srv2" give 2. The loop runs while the
		/// move result is positive, and only the number of keys is returned, not the per-computer
		/// counts.
		/// </summary>
		private int GetNumberOfHostsAlreadyConfigured()
		{
            Rules tmpRules = new Rules();
           Hashtable hostsHashtable = new Hashtable();

		  	long lOldRule = tmpRules.MoveFirstRule();
            int indexCount = 0;
		  	while (lOldRule>0)
		  	{
                string sComputer = tmpRules.GetRuleProperty("TargetComputer").ToUpper();
                if (hostsHashtable.ContainsKey(sComputer))
                    hostsHashtable[sComputer] = (int)(hostsHashtable[sComputer]) + 1;
                else
                    hostsHashtable[sComputer] = 1;
		
			    //move to the next rule
			    lOldRule = tmpRules.MoveNextRule();
                indexCount++;
		  	}

            return hostsHashtable.Count;
		}

		/// <summary>
		/// Cancels a close only when it carries DialogResult.OK while m_bCanClose is false. Closes
		/// through Cancel, Escape (via CancelButton) or with no result pass through.
		/// </summary>
		private void DlgLicense_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !m_bCanClose && this.DialogResult == DialogResult.OK;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Resets the flag so that an earlier failed OK can never block cancelling.
			m_bCanClose = true;			
			DialogResult = DialogResult.Cancel;
		}

        /// <summary>
        /// Reads nsmdatabase.dta from the configured data folder, joins all its lines without
        /// separators and returns the result of passing that text through ModifiedData.GetModified.
        /// If reading fails, the error is logged and an empty string is returned, which IsSqlServer
        /// treats as not matching.
        /// </summary>
        private string LoadConnectionString()
        {

            GlobalConfig cfg = new GlobalConfig();

            // Create an instance of StreamReader to read from a file.
            // The using statement also closes the StreamReader.        
            string sDataFilePath = cfg.DataFolder + "\\nsmdatabase.dta";
            System.Text.StringBuilder sbLine = new System.Text.StringBuilder();
            try
            {
                using (System.IO.StreamReader s = new System.IO.StreamReader(sDataFilePath))
                {
                    string sLine;
                    while ((sLine = s.ReadLine()) != null)
                        sbLine.Append(sLine);
                }
            }
            catch (Exception e)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, e.Message);
                return string.Empty;
            }
            return ModifiedData.GetModified("DTA_KEY_PLACEHOLDER", sbLine.ToString());
        }				
        private bool IsSqlServer()
        {
            string sLine = LoadConnectionString();                     
            // The search ignores case and matches the provider text anywhere in the connection
            // string.
            return (sLine.ToLower().IndexOf("provider=sqloledb.1") != -1);
        }
     }

    /// <summary>
    /// Flattens the folder tree. Each nested folder gets its listed fields written under their
    /// property groups and is renamed to its parent path joined by underscores, and then every
    /// folder's parent is set to root and the changes are saved.
    /// </summary>
    public class FoldersMove
    {
        Folders _Folders = null;
        string[] _Fields = null;
        string[] _Groups = null;
        public FoldersMove()
        {
            _Folders = new Folders();
           
            // _Fields and _Groups are parallel arrays: entry i of _Groups names the group that
            // field i is written under, so both must keep the same length and order. For example,
            // FrequencyNumber and FrequencyUnit map to Frequency, and Day1 to Day7 map to
            // Maintenance.
            _Fields = new string[]{"TargetComputer"
                                    ,"FrequencyNumber"
                                    ,"FrequencyUnit"
                                    ,"ErrorFrequencyNumber"
                                    ,"ErrorFrequencyUnit"
                                    ,"FailureThreshold"
                                    ,"RunUnderServiceAccount"
                                    ,"AlternativeUser"
                                    ,"CertificateUser"
                                    ,"CertificateFile"
                                    ,"AlternativePassword"
                                    ,"NotifyOnFailure"
                                    ,"SendFailureEmailGroupEnabled"
                                    ,"SendFailureEmailGroup"
                                    ,"SendFailureMessageGroupEnabled"
                                    ,"SendFailureMessageGroup"
                                    ,"SendFailureSMSGroupEnabled"
                                    ,"SendFailureSMSGroup"
                                    ,"SendFailureFrequency"
                                    ,"NotifyOnRecovery"
                                    ,"SendRecoveryEmailGroupEnabled"
                                    ,"SendRecoveryEmailGroup"
                                    ,"SendRecoveryMessageGroupEnabled"
                                    ,"SendRecoveryMessageGroup"
                                    ,"SendRecoverySMSGroupEnabled"
                                    ,"SendRecoverySMSGroup"
                                    ,"AdvancedFailEnabled"
                                    ,"AdvancedFailPath"
                                    ,"AdvancedFailParams"
                                    ,"AdvancedRecoverEnabled"
                                    ,"AdvancedRecoverPath"
                                    ,"AdvancedRecoverParams"
                                    ,"RunOnFailure"
                                    ,"RunFailureFile"
                                    ,"RunFailureParameters"
                                    ,"RunFailureFrequency"
                                    ,"RunOnRecovery"
                                    ,"RunRecoveryFile"
                                    ,"RunRecoveryParameters"
                                    ,"RebootCheckedMachine"
                                    ,"RebootMachineEnabled"
                                    ,"RebootMachine"
                                    ,"RestartServicesEnabled"
                                    ,"ServicesOnMachine"
                                    ,"ServicesList"
                                    ,"RulesIdList" 
                                    ,"AllRulesFail"
                                    ,"Day1"
                                    ,"Day2"
                                    ,"Day3"
                                    ,"Day4"
                                    ,"Day5"
                                    ,"Day6"
                                    ,"Day7"
                                    ,"MaintenanceOperations"};

            _Groups = new string[] {"TargetComputerGroup"
                                    ,"Frequency"
                                    ,"Frequency"
                                    ,"ErrorFrequency"
                                    ,"ErrorFrequency"
                                    ,"Threshold"
                                    ,"Logon"
                                    ,"Logon"
                                    ,"Logon"
                                    ,"Logon"
                                    ,"Logon"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsNotifications"
                                    ,"ActionsRun"
                                    ,"ActionsRun"
                                    ,"ActionsRun"
                                    ,"ActionsRun"
                                    ,"ActionsRun"
                                    ,"ActionsRun"
                                    ,"ActionsRun"
                                    ,"ActionsReboot"
                                    ,"ActionsReboot"
                                    ,"ActionsReboot"
                                    ,"ActionsReboot"
                                    ,"ActionsReboot"
                                    ,"ActionsReboot"
                                    ,"Dependencies" 
                                    ,"Dependencies" 
                                    ,"Maintenance"
                                    ,"Maintenance"
                                    ,"Maintenance"
                                    ,"Maintenance"
                                    ,"Maintenance"
                                    ,"Maintenance"
                                    ,"Maintenance"
                                    ,"Maintenance"};
        }
        /// <summary>
        /// The first pass collects full names while the parent links are still intact. The second
        /// pass cuts those links, so reversing the passes would leave only bare names.
        /// </summary>
        public void MoveFoldersToRoot()
        {     
            System.Collections.Hashtable htMovedFolders = new System.Collections.Hashtable();
            long lResult = _Folders.MoveFirstFolder(-1);
            while (lResult != 0)
            {
                
                string sParentId = _Folders.GetFolderAttribute("parentid");
                if (sParentId != "0")
                {
                    for (int i = 0; i < _Fields.Length; i++)
                    {                        
                        // Reads each listed field of the current folder and writes that value back
                        // under the group at the same index.
                        _Folders.SetFolderProperty(_Groups[i], _Fields[i], _Folders.GetFolderProperty(_Fields[i])); 
                    }
                    // GetFullName gets its own Folders built from _Folders, so its
                    // MoveToFolderById calls run on that object instead of moving the position
                    // this loop depends on.
                    string sFullName = GetFullName(lResult,new Folders(_Folders));
                    htMovedFolders[lResult] = sFullName;
                }
               
                lResult = _Folders.MoveNextFolder();
            }
            lResult = _Folders.MoveFirstFolder(-1);
            while (lResult != 0)
            {                
                // Every folder, including ones already at the root, gets parentid "0".
                _Folders.SetFolderAttribute("parentid", "0");
                if (htMovedFolders[lResult] != null)
                {
                    // Only folders recorded in the first pass are renamed. For example, "Web"
                    // under "Servers" becomes the root folder "Servers_Web".
                    _Folders.SetFolderProperty("", "Name", htMovedFolders[lResult].ToString());                     
				}
				lResult = _Folders.MoveNextFolder();
            }
            // Nothing from either pass is saved until this call.
            _Folders.SaveUpdates();
        }

        /// <summary>
        /// Builds the path recursively from the root down, and id 0 ends the recursion. For "Web"
        /// under "Servers" under the root, the call for Servers returns "" + "Servers", and then
        /// "Servers" + "_" + "Web" is returned. An id that cannot be found yields "".
        /// </summary>
        private string GetFullName(long id,Folders tmpFolders)
        {
            if (id == 0)
                return "";
            if (tmpFolders.MoveToFolderById(id))
            {                
                // The parent id and the name are read before the recursive call, because that call
                // moves tmpFolders to the parent.
                long lParentId = Convert.ToInt64(tmpFolders.GetFolderAttribute("parentid"));
                string sName = tmpFolders.GetFolderProperty("Name");
                string sParentName = GetFullName(lParentId, tmpFolders);
                return sParentName + (sParentName.Length > 0 ?  "_" : "") + sName;
            }
            return "";
        }
    }
  
}
