/*
 * Modal, fixed-size form with four text boxes that the owner fills and reads back. OK closes the
 * dialog only when To holds non-blank text; otherwise a warning is shown and focus returns to To.
 * Cancel closes the dialog through its DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SMTP
{
    /// <summary>
    /// Edits the test e-mail the SMTP check sends: recipients, sender, subject and message.
    /// SMTPCotrol fills the boxes before ShowDialog and reads them back on OK.
    /// </summary>
    public class ConfigureEmailDialog : System.Windows.Forms.Form
    {
        public System.Windows.Forms.TextBox edTo;
        public System.Windows.Forms.TextBox edFrom;
        public System.Windows.Forms.TextBox edSubject;
        public System.Windows.Forms.TextBox edMessage;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblMessage;
        /// <summary>
        /// OK has no DialogResult of its own, so a click or Enter keeps the dialog open unless
        /// btnOK_Click accepts it.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        // The owner's strings (module "tbsmtp").
        public nsmcrmi.ResStrings _Strings;

        public ConfigureEmailDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblTo = new System.Windows.Forms.Label();
            this.edTo = new System.Windows.Forms.TextBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.edFrom = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.edSubject = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.edMessage = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblTo.Location = new System.Drawing.Point(8, 12);
            this.lblTo.Size = new System.Drawing.Size(80, 16);
            this.lblTo.Text = "To:";
            this.edTo.Location = new System.Drawing.Point(92, 10);
            this.edTo.Size = new System.Drawing.Size(300, 20);
            this.edTo.TabIndex = 0;
            this.lblFrom.Location = new System.Drawing.Point(8, 38);
            this.lblFrom.Size = new System.Drawing.Size(80, 16);
            this.lblFrom.Text = "From:";
            this.edFrom.Location = new System.Drawing.Point(92, 36);
            this.edFrom.Size = new System.Drawing.Size(300, 20);
            this.edFrom.TabIndex = 1;
            this.lblSubject.Location = new System.Drawing.Point(8, 64);
            this.lblSubject.Size = new System.Drawing.Size(80, 16);
            this.lblSubject.Text = "Subject:";
            this.edSubject.Location = new System.Drawing.Point(92, 62);
            this.edSubject.Size = new System.Drawing.Size(300, 20);
            this.edSubject.TabIndex = 2;
            this.lblMessage.Location = new System.Drawing.Point(8, 90);
            this.lblMessage.Size = new System.Drawing.Size(80, 16);
            this.lblMessage.Text = "Message:";
            this.edMessage.Location = new System.Drawing.Point(92, 88);
            this.edMessage.Multiline = true;
            this.edMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edMessage.Size = new System.Drawing.Size(300, 100);
            this.edMessage.TabIndex = 3;
            this.btnOK.Location = new System.Drawing.Point(236, 198);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(317, 198);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(402, 230);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblTo, this.edTo, this.lblFrom, this.edFrom, this.lblSubject, this.edSubject,
                this.lblMessage, this.edMessage, this.btnOK, this.btnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test e-mail";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The check sends the test e-mail to the recipients, so OK needs at least one.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Text made only of whitespace counts as empty; the addresses themselves are not
            // checked.
            if (edTo.Text.Trim().Length == 0)
            {
                // This is the only use of _Strings, so the owner must set it before an empty To
                // can reach this line.
                MessageBox.Show(this, _Strings.GetString("IDS_RECIPIENTS_LIST_EMPTY"), _Strings.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                edTo.Focus();
                return;
            }
            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
