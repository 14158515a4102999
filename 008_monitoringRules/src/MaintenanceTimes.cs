/*
 * One out-of-schedule maintenance window (start time and duration) as the maintenance tab of the
 * check and folder dialogs lists it, and the text form the rules and folders files store:
 * "year.month.day, hour:minute:second, duration" entries joined with ';'.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace monitoringRules
{
	public class MaintenanceTimes
	{
		public DateTime Time;
		/// <summary>Duration text as typed in the maintenance dialog.</summary>
		public string Duration = "";

		public MaintenanceTimes(DateTime time, string duration)
		{
			Time = time;
			Duration = duration;
		}

		/// <summary>
		/// Parses the stored list; entries that do not read as a date, a time and a duration are skipped.
		/// </summary>
		public static ArrayList Split(string list)
		{
			ArrayList times = new ArrayList();
			if (list == null)
				return times;
			foreach (string entry in list.Split(';'))
			{
				string[] parts = entry.Split(',');
				if (parts.Length != 3)
					continue;
				string[] date = parts[0].Trim().Split('.');
				string[] time = parts[1].Trim().Split(':');
				int y, mo, d, h, mi, s;
				if (date.Length != 3 || time.Length != 3 || !int.TryParse(date[0], out y) || !int.TryParse(date[1], out mo)
					|| !int.TryParse(date[2], out d) || !int.TryParse(time[0], out h) || !int.TryParse(time[1], out mi)
					|| !int.TryParse(time[2], out s))
					continue;
				try
				{
					times.Add(new MaintenanceTimes(new DateTime(y, mo, d, h, mi, s), parts[2].Trim()));
				}
				catch (ArgumentOutOfRangeException)
				{
				}
			}
			return times;
		}

		/// <summary>Date of the date picker with the time of day of the time picker.</summary>
		public static MaintenanceTimes FromDialog(OutOfScheduleMaintenance dlg)
		{
			DateTime t = dlg.dtTime.Value;
			return new MaintenanceTimes(dlg.dtDate.Value.Date.Add(new TimeSpan(t.Hour, t.Minute, t.Second)),
				dlg.edDuration.Text.Trim());
		}
	}

	public class ConstantData
	{
		/// <summary>Scan frequency units as stored, in the order of the frequency combo's items.</summary>
		public static readonly string[] ScanFrequencyUnits = new string[] { "0", "1", "2" };
	}

	public partial class CheckProperties
	{
		public ArrayList SplitMaintenanceList(string list)
		{
			return MaintenanceTimes.Split(list);
		}

		private void AddNewMaintenace(OutOfScheduleMaintenance dlg)
		{
			MaintenanceTimes t = MaintenanceTimes.FromDialog(dlg);
			MaintenaceOperations.Add(t);
			lstMaintOps.Items.Add(FormatMaintenaceTimer(t));
		}
	}

	public partial class FolderProperties
	{
		public ArrayList SplitMaintenanceList(string list)
		{
			return MaintenanceTimes.Split(list);
		}

		private void AddNewMaintenace(OutOfScheduleMaintenance dlg)
		{
			MaintenanceTimes t = MaintenanceTimes.FromDialog(dlg);
			MaintenaceOperations.Add(t);
			lstMaintOps.Items.Add(FormatMaintenaceTimer(t));
		}
	}
}
