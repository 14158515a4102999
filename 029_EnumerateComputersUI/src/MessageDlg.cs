/*
 * Shows a fixed-size modal dialog with a multiline message box and a sender box, and keeps OK
 * disabled until the message has non-blank text. The two static helpers add a label and an
 * OK/Cancel pair to any form, and ShutdownDlg uses them for its own layout.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EnumerateComputersUI
{
	/// <summary>
	/// Asks for the message to send to the selected computers and the sender's name.
	/// </summary>
	public class MessageDlg : Form
	{
		/// <summary>
		/// Public so the owner can read the entered text after ShowDialog returns.
		/// </summary>
		public TextBox edMessage = new TextBox();
		public TextBox edSender = new TextBox();

		public MessageDlg()
		{
			Text = "Send message";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 200);
			AddLabel(this, "&Message:", 12, 12);
			edMessage.Multiline = true;
			edMessage.Bounds = new Rectangle(12, 30, 336, 90);
			AddLabel(this, "&From:", 12, 132);
			edSender.Bounds = new Rectangle(70, 129, 278, 20);
			// The sender defaults to the name of the logged-on user, and the user can change it.
			edSender.Text = System.Environment.UserName;
			Button btnOK = AddButtons(this, 360, 164);
			// Trim makes a whitespace-only message count as empty, so "   " keeps OK disabled.
			edMessage.TextChanged += delegate { btnOK.Enabled = edMessage.Text.Trim() != ""; };
			// TextChanged has not fired for the empty box yet, so the initial state is set here.
			btnOK.Enabled = false;
			Controls.AddRange(new Control[] { edMessage, edSender });
		}

		internal static void AddLabel(Form form, string text, int x, int y)
		{
			Label label = new Label();
			label.Text = text;
			label.AutoSize = true;
			label.Location = new Point(x, y + 2);
			form.Controls.Add(label);
		}

		/// <summary>
		/// OK and Cancel at the bottom right; returns OK.
		/// </summary>
		internal static Button AddButtons(Form form, int width, int y)
		{
			Button btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			// Both buttons are placed from the right edge. With width 360, OK sits at x 188 and
			// Cancel at x 273, and Cancel ends at 348, which leaves a 12-pixel margin.
			btnOK.Bounds = new Rectangle(width - 172, y, 75, 24);
			Button btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Bounds = new Rectangle(width - 87, y, 75, 24);
			form.Controls.AddRange(new Control[] { btnOK, btnCancel });
			// Enter and Esc press these buttons, and each button's DialogResult closes the modal
			// form with that result.
			form.AcceptButton = btnOK;
			form.CancelButton = btnCancel;
			return btnOK;
		}
	}
}
