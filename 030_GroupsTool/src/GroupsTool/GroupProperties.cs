/*
 * Edits one notification group through a Groups cursor. When editing, the constructor finds the
 * group by name, reads its fields, and collects its member ids by filtering the user cursor to
 * that group. It then lists every user under the "*" filter in a checked list. On OK, btnOK_Click
 * validates the name, adds or reselects the group, sets every listed user's membership from its
 * check box, and saves. _GroupId stays 0 until a stored group exists.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using nsmcrmi;

namespace GroupsTool
{
	/// <summary>
	/// Name, description and members (the users of toolcfg_usersandgroups.xml) of one notification
	/// group. With isNew the group is added on OK; an empty name, or one another group has, is
	/// refused.
	/// </summary>
	public class GroupProperties : Form
	{
		private TextBox txtName = new TextBox();
		private TextBox txtDescription = new TextBox();
		private CheckedListBox lstMembers = new CheckedListBox();
		/// <summary>
		/// Entry i is the user id for row i of lstMembers, and btnOK_Click depends on this index
		/// pairing.
		/// </summary>
		private ArrayList _UserIds = new ArrayList();
		private ResStrings _Resource = new ResStrings();
		private Groups _Groups = new Groups();
		private long _GroupId = 0;

		public GroupProperties(string name, bool isNew, GroupsToolControl parent)
		{
			_Resource.SetModule("groupstool");
			Hashtable members = new Hashtable();
			// If the name is not found, the lookup returns 0, so the fields stay empty and OK adds
			// a new group.
			if(!isNew && 0 != (_GroupId = _Groups.MoveToGroupByName(name)))
			{
				txtName.Text = _Groups.GetGroupProperty("Name");
				txtDescription.Text = _Groups.GetGroupProperty("Description");
				_Groups.UsersFilterByGroup = txtName.Text;
				for(long id = _Groups.MoveFirstUser(); id != 0; id = _Groups.MoveNextUser())
					members[id] = true;
				// Resetting the filter makes the loop below list users under "*" rather than only
				// the group's members.
				_Groups.UsersFilterByGroup = "*";
			}
			for(long id = _Groups.MoveFirstUser(); id != 0; id = _Groups.MoveNextUser())
			{
				string user = _Groups.GetUserProperty("Name");
				// A user with an empty name is shown by email address instead.
				if(user == "")
					user = _Groups.GetUserProperty("EmailAddress");
				_UserIds.Add(id);
				lstMembers.Items.Add(user, members.ContainsKey(id));
			}

			Label lblName = new Label(), lblDescription = new Label(), lblMembers = new Label();
			lblName.Text = _Resource.GetString("IDS_GroupName");
			lblDescription.Text = _Resource.GetString("IDS_GroupDescription");
			lblMembers.Text = _Resource.GetString("IDS_GroupMembers");
			lblName.SetBounds(8, 11, 80, 20);
			txtName.SetBounds(92, 8, 260, 20);
			lblDescription.SetBounds(8, 37, 80, 20);
			txtDescription.SetBounds(92, 34, 260, 20);
			lblMembers.SetBounds(8, 62, 344, 18);
			lstMembers.SetBounds(8, 80, 344, 160);
			lstMembers.CheckOnClick = true;
			Button ok = new Button(), cancel = new Button();
			ok.Text = "OK";
			ok.SetBounds(196, 248, 75, 23);
			ok.Click += new EventHandler(this.btnOK_Click);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(277, 248, 75, 23);
			Controls.AddRange(new Control[] { lblName, txtName, lblDescription, txtDescription, lblMembers, lstMembers, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(360, 280);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = _Resource.GetString(isNew ? "IDS_NewGroupTitle" : "IDS_GroupPropertiesTitle");
		}

		/// <summary>
		/// Saves the group and its members, unless the name is empty or taken.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			string error = null;
			// This lookup also moves the cursor, which is why the group is reselected before its
			// properties are set.
			long other = name == "" ? 0 : _Groups.MoveToGroupByName(name);
			if(name == "")
				error = "IDS_GroupNameEmpty";
			else if(other != 0 && other != _GroupId)
				error = "IDS_GroupNameTaken";
			if(error != null)
			{
				MessageBox.Show(this, _Resource.GetString(error), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				txtName.Focus();
				return;
			}

			if(_GroupId == 0)
				_GroupId = _Groups.AddGroup();
			else
				_Groups.MoveToGroupById(_GroupId);
			_Groups.SetGroupProperty("Name", name);
			_Groups.SetGroupProperty("Description", txtDescription.Text);
			for(int i = 0; i < _UserIds.Count; i++)
			{
				// Moving to the user makes it current for the add or remove call. Every row is
				// written, so an unchecked user is removed.
				_Groups.MoveToUserById((long)_UserIds[i]);
				if(lstMembers.GetItemChecked(i))
					_Groups.AddCurrentUserToGroup(_GroupId);
				else
					_Groups.RemoveCurrentUserFromGroup(_GroupId);
			}
			// SaveUpdates runs only after all changes are made. On a validation error the method
			// returns earlier with the dialog still open.
			_Groups.SaveUpdates();
			DialogResult = DialogResult.OK;
		}
	}
}
