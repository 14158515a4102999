/*
 * Edits SMS alerting settings kept in the public _SMSSettings object. The sender ID text box
 * writes straight into those settings, while the Configure button fills an SMSCProvidersDialog
 * from them and, on OK, copies the dialog's values back. Both paths raise OnChange so the host can
 * react. UpdateDialog pushes the stored sender ID into the text box, and SaveProvidersChanges
 * commits the provider updates held by the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using nsmcrmi;
using GFI.Logging;
using System.Reflection;


namespace AlertingOptions
{
    public class NSM5SettingsControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnConfigureSMS;
		private System.Windows.Forms.TextBoxV edHostnameIP;
		private SMSCProvidersDialog _dlgProviders;
		public SMSSettings   _SMSSettings;


		/// <summary>
		/// Raised with no arguments whenever the sender ID text changes or the provider dialog is
		/// accepted.
		/// </summary>
		public event OnChangeDelegate OnChange;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="NSM5SettingsControl" /> class.
        /// </summary>
        public NSM5SettingsControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_SMSSettings = new SMSSettings();
		}


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnConfigureSMS = new System.Windows.Forms.Button();
			this.edHostnameIP = new System.Windows.Forms.TextBoxV();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(98, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(151, 14);
			this.label4.TabIndex = 7;
			this.label4.Text = "(between 1 and 16 digits)";
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(0, 2);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(151, 14);
			this.label3.TabIndex = 5;
			this.label3.Text = "S&ender ID:";
			// 
			// btnConfigureSMS
			// 
			this.btnConfigureSMS.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnConfigureSMS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnConfigureSMS.Location = new System.Drawing.Point(0, 58);
			this.btnConfigureSMS.Name = "btnConfigureSMS";
			this.btnConfigureSMS.Size = new System.Drawing.Size(144, 23);
			this.btnConfigureSMS.TabIndex = 3;
			this.btnConfigureSMS.Text = "&Configure SMS Settings...";
			this.btnConfigureSMS.Click += new System.EventHandler(this.btnConfigureSMS_Click);
			// 
			// edHostnameIP
			// 
			this.edHostnameIP.AutoSize = false;
			this.edHostnameIP.InvalidChars = "";
			this.edHostnameIP.Location = new System.Drawing.Point(0, 18);
			this.edHostnameIP.MaxLength = 16;
			this.edHostnameIP.Name = "edHostnameIP";
			this.edHostnameIP.Size = new System.Drawing.Size(90, 21);
			this.edHostnameIP.TabIndex = 6;
			this.edHostnameIP.Text = "";
			this.edHostnameIP.ValidationType = System.Windows.Forms.ValidationType.Regular;
			this.edHostnameIP.TextChanged += new System.EventHandler(this.edHostnameIP_TextChanged);
			// 
			// NSM5SettingsControl
			// 
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.btnConfigureSMS);
			this.Controls.Add(this.edHostnameIP);
			this.Name = "NSM5SettingsControl";
			this.Size = new System.Drawing.Size(357, 200);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnConfigureSMS_Click(object sender, System.EventArgs e)
		{
			// The dialog is created once and then reused, so its provider data stays alive between
			// openings.
			if (_dlgProviders == null)
				_dlgProviders = new SMSCProvidersDialog();

			FillSMSProvidersDialog();
			if (_dlgProviders.ShowDialog(this) == DialogResult.OK)
			{
				SaveSMSProvidersDialog();
				OnChanged(sender, e);
			}
		}

        private void FillSMSProvidersDialog()
		{
			// Only a stored SMSCPulse of "1" selects index 1; any other value selects index 0.
			_dlgProviders.cbTone.SelectedIndex = _SMSSettings.SMSCPulse == "1" ? 1 : 0;
			_dlgProviders.edDialPrefix.Text = _SMSSettings.SMSCDialPrefix; 

			int iCOMIndex = _dlgProviders.cbCOMPort.Items.IndexOf(_SMSSettings.SMSCPort);
			_dlgProviders.cbCOMPort.SelectedIndex = iCOMIndex;
			// IndexOf returns -1 when the stored port is not in the list, so the first port is
			// selected instead.
			if (iCOMIndex == -1)
				_dlgProviders.cbCOMPort.SelectedIndex = 0;

			_dlgProviders.ckSoftware.Checked = (_SMSSettings.SMSCSwFlow == "1" ? true : false);
			_dlgProviders.ckHardware.Checked = (_SMSSettings.SMSCHwFlow == "1" ? true : false);
			_dlgProviders.edInitializationString.Text = _SMSSettings.SMSCInitString;
			// An empty or whitespace-only provider ID maps to 0. A non-numeric value makes
			// Convert.ToInt64 throw a FormatException.
			if (_SMSSettings.SMSCProviderID.Trim().Length > 0)
				_dlgProviders._SelectedProviderId = Convert.ToInt64(_SMSSettings.SMSCProviderID);
			else
				_dlgProviders._SelectedProviderId = 0;
		}

        private void SaveSMSProvidersDialog()
		{
			long iProviderId = _dlgProviders._SelectedProviderId;
			
			_SMSSettings.SMSCPulse = _dlgProviders.cbTone.SelectedIndex == 1 ? "1" : "0";
			_SMSSettings.SMSCDialPrefix = _dlgProviders.edDialPrefix.Text.Trim();
			_SMSSettings.SMSCPort = _dlgProviders.cbCOMPort.SelectedItem as string;
			_SMSSettings.SMSCSwFlow = _dlgProviders.ckSoftware.Checked ? "1" : "0";
			_SMSSettings.SMSCHwFlow = _dlgProviders.ckHardware.Checked ? "1" : "0";
			_SMSSettings.SMSCInitString = _dlgProviders.edInitializationString.Text.Trim();
			_SMSSettings.SMSCProviderID = iProviderId.ToString();
			// When the provider is found, its properties are copied into the settings. Otherwise
			// only the dial-in number and password are cleared, and the remaining SMSC fields keep
			// their earlier values.
			if (_dlgProviders._crmiProviders.MoveToProviderById(iProviderId))
			{
				_SMSSettings.SMSCDialinNumber = _dlgProviders._crmiProviders.GetProperty("DialinNumber");
				_SMSSettings.SMSCTransSpeed = _dlgProviders._crmiProviders.GetProperty("TransSpeed");
				_SMSSettings.SMSCPassword = _dlgProviders._crmiProviders.GetProperty("Password");
				// Only the exact text "8,n,1" stores "1"; any other format stores "0".
				_SMSSettings.SMSCDataFormat = _dlgProviders._crmiProviders.GetProperty("DataFormat") == "8,n,1" ? "1" : "0";
				_SMSSettings.SMSCProtocol = _dlgProviders._crmiProviders.GetProperty("SMSCProtocol");
			}
			else
			{
				_SMSSettings.SMSCDialinNumber = "";
				_SMSSettings.SMSCPassword = "";
			}
		}

		private void OnChanged(object sender, System.EventArgs e)
        {
            if (OnChange != null)
            {
                OnChange();
            }
        }

        private void edHostnameIP_TextChanged(object sender, System.EventArgs e)
        {
            if (OnChange != null)
            {
                OnChange();
            }
            // Listeners are notified before SenderAddress is updated, so a handler that reads
            // _SMSSettings during OnChange sees the previous value.
            _SMSSettings.SenderAddress = edHostnameIP.Text.Trim();
        }

		public void UpdateDialog()
		{
			edHostnameIP.Text = _SMSSettings.SenderAddress;
		}

		public void SaveProvidersChanges () 
		{
			// Does nothing until the Configure button has been clicked at least once, because the
			// dialog does not exist before then.
			if (_dlgProviders != null)
				_dlgProviders._crmiProviders.SaveUpdates();
		}
	}
}
