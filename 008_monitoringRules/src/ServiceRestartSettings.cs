/*
 * Sub-dialog of the check and folder dialogs (Actions tab): when a check fails, reboot the checked
 * computer or a named one, and/or restart a list of services on a host. ServicesList holds the
 * service names one per line; ServicesListChanged tells whether the user changed it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace monitoringRules
{
	public class ServiceRestartSettings : Form
	{
		/// <summary>
		/// While the caller fills the controls with this set, check state changes do not update the
		/// enabled controls and text changes do not count as user edits.
		/// </summary>
		public bool IsLoading = false;
		/// <summary>
		/// When true, UpdateEnableStates makes the three boxes three-state, so each can also show
		/// Indeterminate.
		/// </summary>
		public bool EditMultiple = false;
		public bool ServicesListChanged = false;
		private nsmcrmi.ResStrings _Strings;

		protected internal CheckBox chkRebootCurrentMachine, chkRebootComputer, chkRestartService;
		protected internal TextBoxV edRebootHost, edServHostIp;
		private TextBox edServices;
		private Label lblServHost, lblServices;
		private Button okButton, cancelButton;

		public nsmcrmi.ResStrings Strings
		{
			get { return _Strings; }
			set { _Strings = value; }
		}

		/// <summary>Service names separated by ';' as stored; shown one per line.</summary>
		public string ServicesList
		{
			get
			{
				// Each line is trimmed and blank lines are dropped. For example, "Spooler", "", "
				// W32Time " gives "Spooler;W32Time".
				string list = "";
				foreach (string line in edServices.Lines)
					if (line.Trim().Length > 0)
						list += (list.Length > 0 ? ";" : "") + line.Trim();
				return list;
			}
			set
			{
				edServices.Lines = (value == null ? "" : value).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				// Assigning Lines raises TextChanged, which sets the flag unless IsLoading is set;
				// clearing it here means a loaded list does not count as changed.
				ServicesListChanged = false;
			}
		}

		public ServiceRestartSettings()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ServiceRestartSettings));
			chkRebootCurrentMachine = NotificationSettings.NewCheck(resources, "chkRebootCurrentMachine", 8, 8);
			chkRebootComputer = NotificationSettings.NewCheck(resources, "chkRebootComputer", 8, 32);
			chkRebootComputer.Width = 150;
			edRebootHost = NotificationSettings.NewEdit(160, 32, 245);
			chkRestartService = NotificationSettings.NewCheck(resources, "chkRestartService", 8, 66);
			lblServHost = NotificationSettings.NewLabel(resources, "lblServHost", 24, 93);
			edServHostIp = NotificationSettings.NewEdit(160, 90, 245);
			lblServices = NotificationSettings.NewLabel(resources, "lblServices", 24, 120);
			edServices = new TextBox();
			edServices.Multiline = true;
			edServices.ScrollBars = ScrollBars.Vertical;
			edServices.SetBounds(24, 138, 381, 100);
			okButton = NotificationSettings.NewButton(resources, "okButton", 248, 250);
			okButton.DialogResult = DialogResult.OK;
			cancelButton = NotificationSettings.NewButton(resources, "cancelButton", 330, 250);
			cancelButton.DialogResult = DialogResult.Cancel;

			foreach (CheckBox chk in new CheckBox[] { chkRebootCurrentMachine, chkRebootComputer, chkRestartService })
				chk.CheckStateChanged += new EventHandler(OnStateChanged);
			edServices.TextChanged += new EventHandler(edServices_TextChanged);

			Controls.AddRange(new Control[] { chkRebootCurrentMachine, chkRebootComputer, edRebootHost, chkRestartService,
				lblServHost, edServHostIp, lblServices, edServices, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(414, 284);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = resources.GetString("$this.Text");
		}

		private void OnStateChanged(object sender, EventArgs e)
		{
			if (!IsLoading)
				UpdateEnableStates();
		}

		private void edServices_TextChanged(object sender, EventArgs e)
		{
			if (!IsLoading)
				ServicesListChanged = true;
		}

		public void UpdateEnableStates()
		{
			chkRebootCurrentMachine.ThreeState = chkRebootComputer.ThreeState = chkRestartService.ThreeState = EditMultiple;
			// Only Checked enables the dependent controls; an Indeterminate box leaves them
			// disabled.
			edRebootHost.Enabled = chkRebootComputer.CheckState == CheckState.Checked;
			edServHostIp.Enabled = edServices.Enabled = lblServHost.Enabled = lblServices.Enabled =
				chkRestartService.CheckState == CheckState.Checked;
		}
	}
}
