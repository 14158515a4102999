using System.Drawing;
using System.Windows.Forms;

namespace EnumerateComputersUI
{
	/// <summary>
	/// Asks how to shut down the selected computers: the message shown to their users, the seconds
	/// before shutting down, restart afterwards, close applications without asking.
	/// </summary>
	public class ShutdownDlg : Form
	{
		public TextBox edMessage = new TextBox();
		public TextBox edTimeout = new TextBox();
		public CheckBox ckReboot = new CheckBox();
		public CheckBox ckForceClose = new CheckBox();

		public ShutdownDlg()
		{
			Text = "Shut down";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 236);
			MessageDlg.AddLabel(this, "&Message to the users:", 12, 12);
			edMessage.Multiline = true;
			edMessage.Bounds = new Rectangle(12, 30, 336, 70);
			MessageDlg.AddLabel(this, "&Shut down after (seconds):", 12, 112);
			edTimeout.Bounds = new Rectangle(200, 109, 60, 20);
			edTimeout.Text = "30";
			ckReboot.Text = "&Restart afterwards";
			ckReboot.Bounds = new Rectangle(12, 138, 330, 20);
			ckForceClose.Text = "&Close applications without asking";
			ckForceClose.Bounds = new Rectangle(12, 162, 330, 20);
			MessageDlg.AddButtons(this, 360, 200);
			Controls.AddRange(new Control[] { edMessage, edTimeout, ckReboot, ckForceClose });
		}
	}
}
