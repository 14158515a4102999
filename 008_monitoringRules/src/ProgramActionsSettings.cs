/*
 * Sub-dialog of the check and folder dialogs (Actions tab): the program run when a check fails and
 * the one run when it recovers, with their parameters, and whether the failure program runs once or
 * every N minutes while the check keeps failing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace monitoringRules
{
	/// <summary>
	/// Unlike NotificationSettings, the file paths and parameters sit in private boxes and are
	/// exposed only through the four properties below.
	/// </summary>
	public class ProgramActionsSettings : Form
	{
		public bool IsLoading = false;
		public bool EditMultiple = false;
		private nsmcrmi.ResStrings _Strings;

		protected internal CheckBox chkFails, chkSucceed;
		protected internal RadioButton rbOnlyOnce, rbEvery;
		protected internal TextBoxV edEveryMinutes;
		private TextBoxV edFailFile, edFailParams, edRecoveryFile, edRecoveryParams;
		private Button btnBrowseFail, btnBrowseRecovery, okButton, cancelButton;
		private Label lblFailParams, lblRecoveryParams, lblMinutes;

		public nsmcrmi.ResStrings Strings
		{
			get { return _Strings; }
			set { _Strings = value; }
		}

		/// <summary>
		/// Trimmed when read and stored as given when set. For example, " a.exe " reads back as
		/// "a.exe".
		/// </summary>
		public string RunFailureFiles
		{
			get { return edFailFile.Text.Trim(); }
			set { edFailFile.Text = value; }
		}

		public string RunFailureParameters
		{
			get { return edFailParams.Text.Trim(); }
			set { edFailParams.Text = value; }
		}

		public string RunOnRecoveryFiles
		{
			get { return edRecoveryFile.Text.Trim(); }
			set { edRecoveryFile.Text = value; }
		}

		public string RunRecoveryParameters
		{
			get { return edRecoveryParams.Text.Trim(); }
			set { edRecoveryParams.Text = value; }
		}

		public ProgramActionsSettings()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgramActionsSettings));
			chkFails = NotificationSettings.NewCheck(resources, "chkFails", 8, 8);
			edFailFile = NotificationSettings.NewEdit(24, 32, 300);
			btnBrowseFail = NotificationSettings.NewButton(resources, "btnBrowseFail", 330, 31);
			lblFailParams = NotificationSettings.NewLabel(resources, "lblFailParams", 24, 61);
			edFailParams = NotificationSettings.NewEdit(110, 58, 295);
			rbOnlyOnce = new RadioButton();
			rbOnlyOnce.Text = resources.GetString("rbOnlyOnce.Text");
			rbOnlyOnce.SetBounds(24, 86, 110, 20);
			rbEvery = new RadioButton();
			rbEvery.Text = resources.GetString("rbEvery.Text");
			rbEvery.SetBounds(140, 86, 60, 20);
			edEveryMinutes = NotificationSettings.NewEdit(204, 86, 50);
			edEveryMinutes.ValidationType = ValidationType.PositiveInteger;
			lblMinutes = NotificationSettings.NewLabel(resources, "lblMinutes", 258, 89);
			chkSucceed = NotificationSettings.NewCheck(resources, "chkSucceed", 8, 122);
			edRecoveryFile = NotificationSettings.NewEdit(24, 146, 300);
			btnBrowseRecovery = NotificationSettings.NewButton(resources, "btnBrowseRecovery", 330, 145);
			lblRecoveryParams = NotificationSettings.NewLabel(resources, "lblRecoveryParams", 24, 175);
			edRecoveryParams = NotificationSettings.NewEdit(110, 172, 295);
			okButton = NotificationSettings.NewButton(resources, "okButton", 248, 210);
			okButton.DialogResult = DialogResult.OK;
			cancelButton = NotificationSettings.NewButton(resources, "cancelButton", 330, 210);
			cancelButton.DialogResult = DialogResult.Cancel;

			chkFails.CheckStateChanged += new EventHandler(OnStateChanged);
			chkSucceed.CheckStateChanged += new EventHandler(OnStateChanged);
			rbEvery.CheckedChanged += new EventHandler(OnStateChanged);
			btnBrowseFail.Click += new EventHandler(btnBrowse_Click);
			btnBrowseRecovery.Click += new EventHandler(btnBrowse_Click);

			Controls.AddRange(new Control[] { chkFails, edFailFile, btnBrowseFail, lblFailParams, edFailParams, rbOnlyOnce, rbEvery,
				edEveryMinutes, lblMinutes, chkSucceed, edRecoveryFile, btnBrowseRecovery, lblRecoveryParams, edRecoveryParams,
				okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(414, 244);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = resources.GetString("$this.Text");
		}

		/// <summary>
		/// Same rule as NotificationSettings: while IsLoading is true, state changes do not
		/// recompute enabled states.
		/// </summary>
		private void OnStateChanged(object sender, EventArgs e)
		{
			if (!IsLoading)
				UpdateEnableStates();
		}

		public void UpdateEnableStates()
		{
			// Three-state only in multi-edit, where Indeterminate leaves that side's controls
			// disabled.
			chkFails.ThreeState = chkSucceed.ThreeState = EditMultiple;
			bool fails = chkFails.CheckState == CheckState.Checked;
			edFailFile.Enabled = btnBrowseFail.Enabled = edFailParams.Enabled = rbOnlyOnce.Enabled = rbEvery.Enabled = fails;
			// The minutes box is enabled only when failure runs are on and rbEvery is chosen.
			edEveryMinutes.Enabled = lblMinutes.Enabled = fails && rbEvery.Checked;
			edRecoveryFile.Enabled = btnBrowseRecovery.Enabled = edRecoveryParams.Enabled = chkSucceed.CheckState == CheckState.Checked;
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			// Any sender other than the failure browse button edits the recovery path.
			TextBoxV ed = sender == btnBrowseFail ? edFailFile : edRecoveryFile;
			OpenFileDialog dlg = new OpenFileDialog();
			// The file dialog opens on the current text. On cancel, the box keeps its old value.
			dlg.FileName = ed.Text;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				ed.Text = dlg.FileName;
		}
	}
}
