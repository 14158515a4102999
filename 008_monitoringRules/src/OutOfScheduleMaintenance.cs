/*
 * Sub-dialog of the check and folder dialogs (Maintenance tab): one out-of-schedule maintenance
 * window, its date, start time and duration in hours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace monitoringRules
{
	/// <summary>
	/// Nothing happens on OK beyond closing. The values stay in dtDate, dtTime and edDuration,
	/// which are reachable as protected internal fields.
	/// </summary>
	public class OutOfScheduleMaintenance : Form
	{
		private nsmcrmi.ResStrings _Strings;
		protected internal DateTimePicker dtDate, dtTime;
		protected internal TextBoxV edDuration;
		private Label lblDate, lblTime, lblDuration, lblHours;
		private Button okButton, cancelButton;

		public nsmcrmi.ResStrings Strings
		{
			get { return _Strings; }
			set { _Strings = value; }
		}

		public OutOfScheduleMaintenance()
		{
			// Built with NotificationSettings' static helpers, so label and button texts come from
			// this class's own resources under name plus ".Text".
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OutOfScheduleMaintenance));
			lblDate = NotificationSettings.NewLabel(resources, "lblDate", 8, 13);
			dtDate = new DateTimePicker();
			dtDate.Format = DateTimePickerFormat.Short;
			// The date and the time are kept in two separate pickers. This one shows only a short
			// date, and dtTime shows only a time with up/down arrows.
			dtDate.SetBounds(100, 10, 120, 20);
			lblTime = NotificationSettings.NewLabel(resources, "lblTime", 8, 41);
			dtTime = new DateTimePicker();
			dtTime.Format = DateTimePickerFormat.Time;
			dtTime.ShowUpDown = true;
			dtTime.SetBounds(100, 38, 120, 20);
			lblDuration = NotificationSettings.NewLabel(resources, "lblDuration", 8, 69);
			edDuration = NotificationSettings.NewEdit(100, 66, 50);
			// Duration is entered in whole hours, as the lblHours label beside it shows, and
			// limited to positive integers.
			edDuration.ValidationType = ValidationType.PositiveInteger;
			lblHours = NotificationSettings.NewLabel(resources, "lblHours", 156, 69);
			okButton = NotificationSettings.NewButton(resources, "okButton", 64, 100);
			okButton.DialogResult = DialogResult.OK;
			cancelButton = NotificationSettings.NewButton(resources, "cancelButton", 146, 100);
			cancelButton.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { lblDate, dtDate, lblTime, dtTime, lblDuration, edDuration, lblHours, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(230, 132);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = resources.GetString("$this.Text");
		}
	}
}
