/*
 * Modeless dialog that finds a folder by name. Each Find Next asks the owner through DoFind, which
 * selects the next matching folder after the current one; when there is none, the dialog says so.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace monitoringRules
{
	/// <summary>
	/// The handler returns false when no further matching folder is found.
	/// </summary>
	public delegate bool FindFunction(string searchString, bool matchWholeWord);

	public class FindFolderDialog : System.Windows.Forms.Form
	{
		public nsmcrmi.ResStrings _Strings;
		/// <summary>
		/// With no handler attached, Find Next does nothing and shows no message.
		/// </summary>
		public event FindFunction DoFind;

		private System.Windows.Forms.Label lblFind;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.CheckBox chkWholeWord;
		private System.Windows.Forms.Button btnFindNext;
		private System.Windows.Forms.Button btnClose;

		public FindFolderDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblFind = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.chkWholeWord = new System.Windows.Forms.CheckBox();
			this.btnFindNext = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblFind.Location = new System.Drawing.Point(10, 14);
			this.lblFind.Size = new System.Drawing.Size(70, 16);
			this.lblFind.Text = "Find what:";
			this.txtFind.Location = new System.Drawing.Point(80, 11);
			this.txtFind.Size = new System.Drawing.Size(200, 20);
			this.txtFind.Name = "txtFind";
			this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
			this.chkWholeWord.Location = new System.Drawing.Point(10, 42);
			this.chkWholeWord.Size = new System.Drawing.Size(200, 20);
			this.chkWholeWord.Name = "chkWholeWord";
			this.chkWholeWord.Text = "Match whole name";
			this.btnFindNext.Location = new System.Drawing.Point(290, 10);
			this.btnFindNext.Size = new System.Drawing.Size(80, 23);
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.Text = "Find Next";
			this.btnFindNext.Enabled = false;
			this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(290, 40);
			this.btnClose.Size = new System.Drawing.Size(80, 23);
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.AcceptButton = this.btnFindNext;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(380, 74);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblFind, this.txtFind, this.chkWholeWord, this.btnFindNext, this.btnClose});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "FindFolderDialog";
			this.Text = "Find Folder";
		}

		private void txtFind_TextChanged(object sender, System.EventArgs e)
		{
			// The search string passed to DoFind is never empty, though it may be only spaces.
			btnFindNext.Enabled = txtFind.Text.Length != 0;
		}

		private void btnFindNext_Click(object sender, System.EventArgs e)
		{
			// The not-found message appears only when a handler is attached and it returns false.
			if (DoFind != null && !DoFind(txtFind.Text, chkWholeWord.Checked))
			{
				MessageBox.Show(this, _Strings.GetFormatedString("IDS_FOLDER_NOT_FOUND", txtFind.Text),
					_Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
