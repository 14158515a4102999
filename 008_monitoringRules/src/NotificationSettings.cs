/*
 * Sub-dialog of the check and folder dialogs (Actions tab): who is notified, and how, when a check
 * fails or succeeds again, how often, and which file is run on failure or success. Rows 0, 1 and 2
 * of both lists are e-mail, network message and SMS; each row's Tag holds its recipients as
 * "userId,userId;groupId,groupId" (the users and groups of toolcfg_usersandgroups.xml).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace monitoringRules
{
	/// <summary>
	/// Keeps no recipient data of its own. Each recipients string lives in the Tag of its list row,
	/// and a row is checked whenever its string names anyone.
	/// </summary>
	public class NotificationSettings : Form
	{
		/// <summary>
		/// While true, changes to the check boxes and to rbEvery do not recompute enabled states.
		/// Set it while filling the controls in bulk, then call UpdateEnableStates once.
		/// </summary>
		public bool IsLoading = false;
		/// <summary>
		/// Read by UpdateEnableStates, which makes the four check boxes three-state only when this
		/// is true.
		/// </summary>
		public bool EditMultiple = false;
		private nsmcrmi.ResStrings _Strings;

		protected internal CheckBox chkCheckFails, chkCheckSucceeds, chkRunFileFail, chkRunFileSucc;
		protected internal ListView lvCheckFails, lvChecksSucceed;
		protected internal RadioButton rbOnlyOnce, rbEvery;
		protected internal TextBoxV edEveryMinutes, edRunFileFail, edFailParams, edRunFileSucc, edSuccParams;
		private Button btnFailRecipients, btnSuccRecipients, okButton, cancelButton;
		private Label lblMinutes, lblFailParams, lblSuccParams;

		public nsmcrmi.ResStrings Strings
		{
			get { return _Strings; }
			set { _Strings = value; }
		}

		public NotificationSettings()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Texts come from this class's resources under the control name plus ".Text", and layout
		/// uses fixed pixel positions. Both recipient buttons, and double-clicks on both lists,
		/// share one handler that picks its list by sender.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NotificationSettings));
			chkCheckFails = NewCheck(resources, "chkCheckFails", 8, 8);
			lvCheckFails = NewList(resources, 24, 30);
			btnFailRecipients = NewButton(resources, "btnFailRecipients", 330, 30);
			rbOnlyOnce = new RadioButton();
			rbOnlyOnce.Text = resources.GetString("rbOnlyOnce.Text");
			rbOnlyOnce.SetBounds(24, 110, 110, 20);
			rbEvery = new RadioButton();
			rbEvery.Text = resources.GetString("rbEvery.Text");
			rbEvery.SetBounds(140, 110, 60, 20);
			edEveryMinutes = NewEdit(204, 110, 50);
			edEveryMinutes.ValidationType = ValidationType.PositiveInteger;
			lblMinutes = NewLabel(resources, "lblMinutes", 258, 113);
			chkCheckSucceeds = NewCheck(resources, "chkCheckSucceeds", 8, 140);
			lvChecksSucceed = NewList(resources, 24, 162);
			btnSuccRecipients = NewButton(resources, "btnSuccRecipients", 330, 162);
			chkRunFileFail = NewCheck(resources, "chkRunFileFail", 8, 246);
			edRunFileFail = NewEdit(24, 268, 380);
			lblFailParams = NewLabel(resources, "lblFailParams", 24, 297);
			edFailParams = NewEdit(110, 294, 294);
			chkRunFileSucc = NewCheck(resources, "chkRunFileSucc", 8, 324);
			edRunFileSucc = NewEdit(24, 346, 380);
			lblSuccParams = NewLabel(resources, "lblSuccParams", 24, 375);
			edSuccParams = NewEdit(110, 372, 294);
			okButton = NewButton(resources, "okButton", 248, 410);
			okButton.DialogResult = DialogResult.OK;
			cancelButton = NewButton(resources, "cancelButton", 330, 410);
			cancelButton.DialogResult = DialogResult.Cancel;

			foreach (CheckBox chk in new CheckBox[] { chkCheckFails, chkCheckSucceeds, chkRunFileFail, chkRunFileSucc })
				chk.CheckStateChanged += new EventHandler(OnStateChanged);
			rbEvery.CheckedChanged += new EventHandler(OnStateChanged);
			btnFailRecipients.Click += new EventHandler(btnRecipients_Click);
			btnSuccRecipients.Click += new EventHandler(btnRecipients_Click);
			lvCheckFails.DoubleClick += new EventHandler(btnRecipients_Click);
			lvChecksSucceed.DoubleClick += new EventHandler(btnRecipients_Click);

			Controls.AddRange(new Control[] { chkCheckFails, lvCheckFails, btnFailRecipients, rbOnlyOnce, rbEvery, edEveryMinutes,
				lblMinutes, chkCheckSucceeds, lvChecksSucceed, btnSuccRecipients, chkRunFileFail, edRunFileFail, lblFailParams,
				edFailParams, chkRunFileSucc, edRunFileSucc, lblSuccParams, edSuccParams, okButton, cancelButton });
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(414, 444);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = resources.GetString("$this.Text");
		}

		internal static CheckBox NewCheck(System.Resources.ResourceManager resources, string name, int x, int y)
		{
			CheckBox chk = new CheckBox();
			chk.Name = name;
			chk.Text = resources.GetString(name + ".Text");
			chk.SetBounds(x, y, 360, 20);
			return chk;
		}

		internal static Button NewButton(System.Resources.ResourceManager resources, string name, int x, int y)
		{
			Button btn = new Button();
			btn.Name = name;
			btn.Text = resources.GetString(name + ".Text");
			btn.SetBounds(x, y, 75, 23);
			return btn;
		}

		internal static Label NewLabel(System.Resources.ResourceManager resources, string name, int x, int y)
		{
			Label lbl = new Label();
			lbl.Name = name;
			lbl.Text = resources.GetString(name + ".Text");
			lbl.Location = new Point(x, y);
			lbl.AutoSize = true;
			return lbl;
		}

		internal static TextBoxV NewEdit(int x, int y, int width)
		{
			TextBoxV ed = new TextBoxV();
			ed.SetBounds(x, y, width, 20);
			return ed;
		}

		/// <summary>
		/// Rows are always e-mail, network message and SMS, in that order. Each row starts with no
		/// Tag and a blank second column until UpdateEnableStates fills in the names.
		/// </summary>
		private ListView NewList(System.Resources.ResourceManager resources, int x, int y)
		{
			ListView lv = new ListView();
			lv.View = View.Details;
			lv.CheckBoxes = true;
			lv.FullRowSelect = true;
			lv.HideSelection = false;
			lv.MultiSelect = false;
			lv.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			lv.Columns.Add(resources.GetString("columnMethod.Text"), 130);
			lv.Columns.Add(resources.GetString("columnRecipients.Text"), 160);
			foreach (string method in new string[] { "itemEmail.Text", "itemNetMsg.Text", "itemSMS.Text" })
				lv.Items.Add(new ListViewItem(new string[] { resources.GetString(method), "" }));
			lv.SetBounds(x, y, 296, 74);
			return lv;
		}

		private void OnStateChanged(object sender, EventArgs e)
		{
			if (!IsLoading)
				UpdateEnableStates();
		}

		/// <summary>
		/// Enables each part by its box (in multi-edit a box may be Indeterminate: values differ) and
		/// shows the recipients' names of each row.
		/// </summary>
		public void UpdateEnableStates()
		{
			// Reset on every call, so a change to EditMultiple takes effect at the next update.
			chkCheckFails.ThreeState = chkCheckSucceeds.ThreeState = chkRunFileFail.ThreeState = chkRunFileSucc.ThreeState = EditMultiple;
			// Only Checked turns a part on; Indeterminate and Unchecked both count as off.
			bool fails = chkCheckFails.CheckState == CheckState.Checked;
			bool succ = chkCheckSucceeds.CheckState == CheckState.Checked;
			lvCheckFails.Enabled = btnFailRecipients.Enabled = fails;
			rbOnlyOnce.Enabled = rbEvery.Enabled = fails;
			// rbOnlyOnce has no handler of its own. It shares a container with rbEvery, so
			// switching between them still raises rbEvery.CheckedChanged.
			edEveryMinutes.Enabled = lblMinutes.Enabled = fails && rbEvery.Checked;
			lvChecksSucceed.Enabled = btnSuccRecipients.Enabled = succ;
			edRunFileFail.Enabled = edFailParams.Enabled = chkRunFileFail.CheckState == CheckState.Checked;
			edRunFileSucc.Enabled = edSuccParams.Enabled = chkRunFileSucc.CheckState == CheckState.Checked;
			// Names are rebuilt for all six rows on each call. Rows with a null Tag show "".
			foreach (ListView lv in new ListView[] { lvCheckFails, lvChecksSucceed })
				foreach (ListViewItem item in lv.Items)
					item.SubItems[1].Text = RecipientsDialog.Names(item.Tag as string);
		}

		private void btnRecipients_Click(object sender, EventArgs e)
		{
			// Only the failure button and the failure list choose lvCheckFails; any other sender
			// goes to the success list.
			ListView lv = (sender == btnFailRecipients || sender == lvCheckFails) ? lvCheckFails : lvChecksSucceed;
			if (lv.Items.Count == 0)
				return;
			// With no row selected, the first row (e-mail) is edited.
			ListViewItem item = lv.SelectedItems.Count > 0 ? lv.SelectedItems[0] : lv.Items[0];
			RecipientsDialog dlg = new RecipientsDialog(item.Tag as string, item.Text);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				item.Tag = dlg.Recipients;
				// ";" is what Recipients returns when nothing is picked, so the row is unchecked
				// then. For example, user 5 and group 2 give "5;2", and the row is checked.
				item.Checked = dlg.Recipients != ";";
				UpdateEnableStates();
			}
		}
	}

	/// <summary>
	/// Picks the users and groups (toolcfg_usersandgroups.xml) one notification method goes to;
	/// Recipients is "userId,...;groupId,...".
	/// </summary>
	public class RecipientsDialog : Form
	{
		private CheckedListBox lstRecipients = new CheckedListBox();
		/// <summary>
		/// Parallel to lstRecipients by index: "u" or "g" plus the id, with all users added before
		/// all groups.
		/// </summary>
		private System.Collections.ArrayList _Ids = new System.Collections.ArrayList();

		public RecipientsDialog(string recipients, string method)
		{
			// Null is treated as empty, so parts always has at least one element.
			string[] parts = (recipients == null ? "" : recipients).Split(';');
			// Commas at both ends make IndexOf match whole ids only. For example, ",3,12,"
			// contains ",12," but not ",2,".
			string users = "," + parts[0] + ",", groups = "," + (parts.Length > 1 ? parts[1] : "") + ",";
			nsmcrmi.Groups crmiGroups = new nsmcrmi.Groups();
			// Walks stop at id 0, so an id of 0 is never listed.
			for (long id = crmiGroups.MoveFirstUser(); id != 0; id = crmiGroups.MoveNextUser())
			{
				_Ids.Add("u" + id);
				lstRecipients.Items.Add(crmiGroups.GetUserProperty("Name"), users.IndexOf("," + id + ",") >= 0);
			}
			for (long id = crmiGroups.MoveFirstGroup(); id != 0; id = crmiGroups.MoveNextGroup())
			{
				_Ids.Add("g" + id);
				lstRecipients.Items.Add("[" + crmiGroups.GetGroupProperty("Name") + "]", groups.IndexOf("," + id + ",") >= 0);
			}
			lstRecipients.CheckOnClick = true;
			lstRecipients.SetBounds(8, 8, 260, 200);
			Button ok = new Button(), cancel = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(112, 216, 75, 23);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(193, 216, 75, 23);
			Controls.AddRange(new Control[] { lstRecipients, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(276, 248);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = method;
		}

		public string Recipients
		{
			get
			{
				string users = "", groups = "";
				// CheckedIndices come in ascending order, and users precede groups in the list, so
				// each part keeps list order.
				foreach (int i in lstRecipients.CheckedIndices)
				{
					string id = (string)_Ids[i];
					if (id[0] == 'u')
						users += (users.Length > 0 ? "," : "") + id.Substring(1);
					else
						groups += (groups.Length > 0 ? "," : "") + id.Substring(1);
				}
				// Always contains exactly one ';', even when nothing is checked (";").
				return users + ";" + groups;
			}
		}

		/// <summary>Names of the users and groups in a recipients string, for display.</summary>
		public static string Names(string recipients)
		{
			// A string of only ';' and spaces returns "" without creating a Groups object.
			if (recipients == null || recipients.Trim(';', ' ').Length == 0)
				return "";
			string[] parts = recipients.Split(';');
			nsmcrmi.Groups crmiGroups = new nsmcrmi.Groups();
			System.Text.StringBuilder names = new System.Text.StringBuilder();
			// Only the user part and the group part are read; any text after a second ';' is
			// ignored.
			for (int p = 0; p < parts.Length && p < 2; p++)
				foreach (string s in parts[p].Split(','))
				{
					long id;
					// Empty or non-numeric tokens are skipped, such as the empty token in "5,,7".
					if (!long.TryParse(s.Trim(), out id))
						continue;
					// Ids that are no longer found are dropped from the display without notice.
					if (p == 0 ? crmiGroups.MoveToUserById(id) : crmiGroups.MoveToGroupById(id))
						names.Append(names.Length > 0 ? ", " : "").Append(p == 0 ? crmiGroups.GetUserProperty("Name")
							: "[" + crmiGroups.GetGroupProperty("Name") + "]");
				}
			return names.ToString();
		}
	}
}
