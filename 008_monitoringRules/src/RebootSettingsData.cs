using System.Windows.Forms;

namespace monitoringRules
{
	/// <summary>
	/// Data structure holding information about the reboot settings.
	/// </summary>
	public class RebootSettingsData
	{
		public CheckState RebootCheckedMachine = CheckState.Unchecked;
		public CheckState RebootMachineEnabled = CheckState.Unchecked;
		/// <summary>
		/// Used with RebootMachineEnabled, separately from RebootCheckedMachine.
		/// </summary>
		public string RebootMachine = "";
		public CheckState RestartServicesEnabled = CheckState.Unchecked;
		public string ServicesOnMachine = "";
		/// <summary>
		/// ServicesListChanged must be set by whoever edits this list; nothing here updates it.
		/// </summary>
		public string ServicesList = "";
		public bool ServicesListChanged = false;
	}
}
