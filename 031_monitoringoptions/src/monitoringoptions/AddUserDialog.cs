/*
 * Collects a web server user's name and a password typed twice, through public edit boxes and the
 * public _UserName. btnOK_Click checks the trimmed name and that both passwords match. When an
 * edited user is renamed, it also asks the owning PropertiesDialog whether the new name is taken.
 * On failure it shows a localized warning and leaves the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using nsmcrmi;

namespace monitoringoptions
{
	/// <summary>
	/// Name and password (typed twice) of a web server user, new or edited (_UserName holds the
	/// name being edited). OK refuses an empty name, passwords that differ and, when a user is
	/// renamed, a name already in the list.
	/// </summary>
	public class AddUserDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbUserName;
		private System.Windows.Forms.Label lbPassword;
		private System.Windows.Forms.Label lbConfirmPassword;
		public System.Windows.Forms.TextBox edUserName;
		public System.Windows.Forms.TextBox edPassword;
		public System.Windows.Forms.TextBox edConfirmPassword;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Empty for a new user, and then btnOK_Click skips the duplicate check.
		/// </summary>
		public string _UserName = "";
		private PropertiesDialog _Parent;
		private ResStrings _Resources = new ResStrings();

		public AddUserDialog(PropertiesDialog parent)
		{
			InitializeComponent();
			_Parent = parent;
			_Resources.SetModule("monitoringoptions");
		}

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
		private void InitializeComponent()
		{
			this.lbUserName = new System.Windows.Forms.Label();
			this.lbPassword = new System.Windows.Forms.Label();
			this.lbConfirmPassword = new System.Windows.Forms.Label();
			this.edUserName = new System.Windows.Forms.TextBox();
			this.edPassword = new System.Windows.Forms.TextBox();
			this.edConfirmPassword = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lbUserName.Location = new System.Drawing.Point(12, 15);
			this.lbUserName.Size = new System.Drawing.Size(110, 16);
			this.lbUserName.Text = "&User name:";
			this.edUserName.Location = new System.Drawing.Point(126, 12);
			this.edUserName.Size = new System.Drawing.Size(180, 20);
			this.edUserName.TabIndex = 1;
			this.lbPassword.Location = new System.Drawing.Point(12, 43);
			this.lbPassword.Size = new System.Drawing.Size(110, 16);
			this.lbPassword.Text = "&Password:";
			this.edPassword.Location = new System.Drawing.Point(126, 40);
			this.edPassword.Size = new System.Drawing.Size(180, 20);
			this.edPassword.PasswordChar = '*';
			this.edPassword.TabIndex = 2;
			this.lbConfirmPassword.Location = new System.Drawing.Point(12, 71);
			this.lbConfirmPassword.Size = new System.Drawing.Size(110, 16);
			this.lbConfirmPassword.Text = "&Confirm password:";
			this.edConfirmPassword.Location = new System.Drawing.Point(126, 68);
			this.edConfirmPassword.Size = new System.Drawing.Size(180, 20);
			this.edConfirmPassword.PasswordChar = '*';
			this.edConfirmPassword.TabIndex = 3;
			this.btnOK.Location = new System.Drawing.Point(150, 104);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new System.Drawing.Point(231, 104);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(318, 138);
			this.Controls.Add(this.lbUserName);
			this.Controls.Add(this.edUserName);
			this.Controls.Add(this.lbPassword);
			this.Controls.Add(this.edPassword);
			this.Controls.Add(this.lbConfirmPassword);
			this.Controls.Add(this.edConfirmPassword);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddUserDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "User";
			this.ResumeLayout(false);
		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string name = edUserName.Text.Trim();
			string message = null;
			if (name.Length == 0)
				message = "IDS_MustEnterUserName";
			else if (edPassword.Text != edConfirmPassword.Text)
				message = "IDS_PasswordsDontMatch";
			else if (_UserName.Length > 0 && name != _UserName && _Parent.UserAlreadyExistsEdit(name))
				message = "IDS_UserAlreadyInList";

			// The dialog result is set here, not on the button: Mono raises Closing before Click.
			if (message == null)
				DialogResult = DialogResult.OK;
			else
				MessageBox.Show(this, _Resources.GetString(message), _Resources.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it with that result.
			DialogResult = DialogResult.Cancel;
		}
	}
}
