/*
 * Provides the user control for picking a SQL Server machine and the way to sign in. On Load it
 * sets which credential fields are usable and starts a worker thread that looks up servers and
 * posts them to the combo box on the UI thread. Edits to the server, user or password text and a
 * switch of authentication mode raise OnChange; the host reads the protected internal fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace dbMaintenance
{
	public class SQLServerConfigurationCtrl : System.Windows.Forms.UserControl
	{
		public event OnChangeDelegate OnChange;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;

        protected internal System.Windows.Forms.ComboBox cbServer;
		private System.ComponentModel.Container components = null;
        protected internal System.Windows.Forms.TextBox edUser;
        private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblUser;

        protected internal System.Windows.Forms.TextBox edPassword;

        /// <summary>
        /// Both radio buttons share one parent, so checking one unchecks the other, and
        /// WindowsAuthButton's CheckedChanged handler runs on every switch.
        /// </summary>
        protected internal System.Windows.Forms.RadioButton WindowsAuthButton;
        protected internal System.Windows.Forms.RadioButton SQLAuthButton;

		public SQLServerConfigurationCtrl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		private void InitializeComponent()
		{
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbServer = new System.Windows.Forms.ComboBox();
			this.edUser = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.edPassword = new System.Windows.Forms.TextBox();
			this.WindowsAuthButton = new System.Windows.Forms.RadioButton();
			this.SQLAuthButton = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
           
			//
			// label2
			//
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(0, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(340, 30);
			this.label2.TabIndex = 0;
			this.label2.Text = "Please specify the name or IP of the machine containing the SQL Server / MSDE da"
				+ "tabase to use:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(0, 43);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "&Server:";
			// 
			// cbServer
			// 
			this.cbServer.Location = new System.Drawing.Point(58, 40);
			this.cbServer.MaxLength = 250;
			this.cbServer.Name = "cbServer";
			this.cbServer.Size = new System.Drawing.Size(250, 21);
			this.cbServer.TabIndex = 2;
			this.cbServer.TextChanged += new System.EventHandler(this.cbServer_TextChanged);
			// 
			// edUser
			// 
			this.edUser.Location = new System.Drawing.Point(78, 112);
			this.edUser.MaxLength = 150;
			this.edUser.Name = "edUser";
			this.edUser.Size = new System.Drawing.Size(230, 20);
			this.edUser.TabIndex = 5;
			this.edUser.Text = "sa";
			this.edUser.TextChanged += new System.EventHandler(this.edUser_TextChanged);
			// 
			// lblPassword
			// 
			this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPassword.Location = new System.Drawing.Point(16, 141);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(54, 14);
			this.lblPassword.TabIndex = 6;
			this.lblPassword.Text = "&Password:";
			// 
			// lblUser
			// 
			this.lblUser.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblUser.Location = new System.Drawing.Point(16, 115);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(54, 14);
			this.lblUser.TabIndex = 4;
			this.lblUser.Text = "&User:";
			// 
			// edPassword
			// 
			this.edPassword.Location = new System.Drawing.Point(78, 138);
			this.edPassword.MaxLength = 150;
			this.edPassword.Name = "edPassword";
			this.edPassword.PasswordChar = '*';
			this.edPassword.Size = new System.Drawing.Size(230, 20);
			this.edPassword.TabIndex = 7;
			this.edPassword.Text = "";
			this.edPassword.TextChanged += new System.EventHandler(this.edPassword_TextChanged);

			//WindowsAuthButton
			this.WindowsAuthButton.Checked = true;
			this.WindowsAuthButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.WindowsAuthButton.Location = new System.Drawing.Point(0, 70);
			this.WindowsAuthButton.Name = "WindowsAuthButton";
			this.WindowsAuthButton.Size = new System.Drawing.Size(200, 15);
			this.WindowsAuthButton.TabIndex = 8;
			this.WindowsAuthButton.TabStop = true;
			this.WindowsAuthButton.Text = "Use Windows authentication";
			this.WindowsAuthButton.CheckedChanged += new System.EventHandler(this.WindowsAuthButton_CheckedChanged);

			//SQLAuthButton
			this.SQLAuthButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SQLAuthButton.Location = new System.Drawing.Point(0, 90);
			this.SQLAuthButton.Name = "SQLAuthButton";
			this.SQLAuthButton.Size = new System.Drawing.Size(200, 15);
			this.SQLAuthButton.TabIndex = 8;
			this.SQLAuthButton.Text = "Use SQL Server authentication";

			//
			// SQLServerConfigurationCtrl
			//
			this.Controls.Add(this.WindowsAuthButton);
			this.Controls.Add(this.edPassword);
			this.Controls.Add(this.edUser);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.cbServer);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.SQLAuthButton);

			this.Name = "SQLServerConfigurationCtrl";
			this.Size = new System.Drawing.Size(350, 160);
			this.Load += new System.EventHandler(this.SQLServerConfigurationCtrl_Load);
			this.ResumeLayout(false);
		}

		#endregion

		private void chkAuthentication_CheckedChanged(object sender, System.EventArgs e){
			UpdateControl();
			if(OnChange != null)
				OnChange();
		}

		/// <summary>
		/// The user and password fields and their labels are usable only under SQL authentication,
		/// so they start disabled with the default Windows choice.
		/// </summary>
		private void UpdateControl(){
			this.edUser.Enabled = SQLAuthButton.Checked;
			this.edPassword.Enabled = SQLAuthButton.Checked;
			this.lblUser.Enabled = SQLAuthButton.Checked;
			this.lblPassword.Enabled = SQLAuthButton.Checked;
		}

		private void SQLServerConfigurationCtrl_Load(object sender, System.EventArgs e){
			UpdateControl();
			cbServer.Items.Clear();
			
			try{
				// The lookup runs on its own thread so Load returns without waiting for it.
				Thread tSQL = new Thread(new ThreadStart(this.EnumerateSQLServers));
				tSQL.Start(); 
			}catch{
				//do not enumerate
			}
		}

		private void EnumerateSQLServers(){
			try{
				SQLInfoEnumerator sqlEnumarator = new SQLInfoEnumerator();
				object[] servers = sqlEnumarator.EnumerateSQLServers();
				// BeginInvoke needs a window handle, so the update is skipped if the control was
				// never shown or was disposed during the lookup; any failure leaves the list
				// empty.
				if(this.IsHandleCreated && !this.IsDisposed)
					this.BeginInvoke(new MethodInvoker(delegate { cbServer.Items.AddRange(servers); }));
			}catch{
				//do not enumerate
			}
		}
		private void cbServer_TextChanged(object sender, System.EventArgs e){
			if(OnChange != null)
				OnChange();
		}

		private void edUser_TextChanged(object sender, System.EventArgs e){
			if(OnChange != null)
				OnChange();
		}

		private void edPassword_TextChanged(object sender, System.EventArgs e){
			if(OnChange != null)
				OnChange();
		}

		private void WindowsAuthButton_CheckedChanged(object sender, System.EventArgs e){
			UpdateControl();
			if(OnChange != null)
				OnChange();
		}
	}
}
