/*
 * Provides the user control where the folder for the Access database is typed or picked in a
 * folder browser. Every change to the path text raises OnChange so a host can re-check its input
 * and read edDbPath.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace dbMaintenance
{
	public delegate void OnChangeDelegate();

	public class MSAccessConfigurationCtrl : System.Windows.Forms.UserControl
	{
		public event OnChangeDelegate OnChange;
		private System.Windows.Forms.Label label2;
		private System.ComponentModel.Container components = null;
        protected internal System.Windows.Forms.TextBox edDbPath;
		private System.Windows.Forms.Button btnBrowse;

		public MSAccessConfigurationCtrl()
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
			this.edDbPath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(0, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(340, 26);
			this.label2.TabIndex = 0;
			this.label2.Text = "Please specify the path where the new database backend is to be located:";
			// 
			// edDbPath
			// 
			this.edDbPath.Location = new System.Drawing.Point(0, 37);
			this.edDbPath.MaxLength = 500;
			this.edDbPath.Name = "edDbPath";
			this.edDbPath.Size = new System.Drawing.Size(250, 20);
			this.edDbPath.TabIndex = 1;
			this.edDbPath.Text = "";
			this.edDbPath.TextChanged += new System.EventHandler(this.edDbPath_TextChanged);
			// 
			// btnBrowse
			// 
			this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnBrowse.Location = new System.Drawing.Point(252, 36);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "&Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// MSAccessConfigurationCtrl
			// 
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.edDbPath);
			this.Controls.Add(this.label2);
			this.Name = "MSAccessConfigurationCtrl";
			this.Size = new System.Drawing.Size(350, 160);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only an OK result copies the folder into edDbPath, which raises OnChange through
		/// TextChanged; a cancel leaves the text as it was.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e){
			FolderBrowser fb = new FolderBrowser(this.Handle);
			fb.Title = "Select folder:";
			fb.Flags = BrowseFlags.BIF_RETURNONLYFSDIRS | BrowseFlags.BIF_VALIDATE;
			
			DialogResult res = fb.ShowDialog();
			
			if (res == DialogResult.OK)
				edDbPath.Text = fb.DirectoryPath;
		}

		/// <summary>
		/// The event is null when nothing has subscribed, so it is checked before the call.
		/// </summary>
		private void edDbPath_TextChanged(object sender, System.EventArgs e) {
			if (OnChange != null)
				OnChange();
		}
	}
}
