using System.Windows.Forms;

namespace monitoringRules
{
	/// <summary>
	/// Data structure holding information about the actions settings.
	/// </summary>
	public class ActionsSettingsData
	{
		public CheckState RunOnFailure = CheckState.Unchecked;
		/// <summary>
		/// Path and parameters are stored as entered; nothing here checks they exist or are valid.
		/// </summary>
		public string RunFailureFile = "";
		public string RunFailureParameters = "";
		/// <summary>
		/// Kept as text; only the failure action has a frequency.
		/// </summary>
		public string RunFailureFrequency = "";

		public CheckState RunOnRecovery = CheckState.Unchecked;
		public string RunRecoveryFile = "";
		public string RunRecoveryParameters = "";
	}
}
