/*
 * Holds the weekly maintenance grid (otCalendar) on the maintenance tab of the check and folder
 * dialogs; the dialogs place it and hook otCalendar's OnChanged, the owner sets and reads its cells.
 */
using System;
using System.Windows.Forms;

namespace monitoringRules
{
	public class Calendar : UserControl
	{
		public CalendarActiveX.CalendarActiveXControl otCalendar;

		public Calendar()
		{
			otCalendar = new CalendarActiveX.CalendarActiveXControl();
			otCalendar.Dock = DockStyle.Fill;
			Controls.Add(otCalendar);
		}
	}
}
