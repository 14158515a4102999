/*
 * Lists the groups from the Groups store in a sortable two-column list view inside a host plugin,
 * and runs new, properties, delete, export and refresh from the list's own menu, the keyboard, and
 * the toolbar and context-menu actions it registers with the host. Every edit path ends in
 * ReloadGroups, which rebuilds the list and sorts it by name. Deleting resolves the group's id,
 * scans folder and rule notification settings for that id and, once the user confirms, strips it
 * from those strings before the group itself is removed. Toolbar enabling is gated by
 * bActionsInitialized, so the host has to call InitializeToolbarActions before selection changes
 * reach the toolbar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CommInterface;
using System.IO;
using nsmcrmi;
using GarreNo;
using System.Runtime.InteropServices;

namespace GroupsTool
{
	public partial class GroupsToolControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Host interface, used to look up toolbar actions by name ("delete", "properties") and to
		/// send the refresh request after a delete.
		/// </summary>
		private CommInterface.IPlugin pluginInterface;
        private System.Windows.Forms.ImageList imageList;

		/// <summary>
		/// Supplies every user-visible string through GetString; SetModule in the constructor must
		/// run before any lookup.
		/// </summary>
		private nsmcrmi.ResStrings _Resource = new ResStrings();

        /// <summary>
        /// False until InitializeToolbarActions has added the toolbar actions.
        /// lvGroups_SelectedIndexChanged does nothing while it is false, so the ReloadGroups call
        /// in the constructor does not look up actions that are not there yet.
        /// </summary>
        bool bActionsInitialized = false;
        private System.Windows.Forms.ListView lvGroups;
        private System.Windows.Forms.ColumnHeader colHeaderName;
        private System.Windows.Forms.ColumnHeader colHeaderDescription;
        private System.Windows.Forms.ImageList imageListGroups;
        private System.Windows.Forms.ContextMenu popupGroups;
        private System.Windows.Forms.MenuItem mnuNewGroup;
        private System.Windows.Forms.MenuItem mnuDeleteGroup;
        private System.Windows.Forms.MenuItem mnuProperties;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mnuRefresh;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Together with _SortAscending, records the last sort made by lvGroups_ColumnClick. A
        /// click on the same column flips the direction, and a click on another column starts
        /// ascending.
        /// </summary>
        int _SortedColumn;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.MenuItem mnuExportList;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.ImageList imageListArrows;

		bool _SortAscending = true;

        #region helper stuff
        [DllImport("USER32.DLL")]
        public static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam);

        private void SetHeaderImageList(System.Windows.Forms.ListView lv, System.Windows.Forms.ImageList il)
        {
            nsmmon.ListSorter.SetHeaderImageList(lv, il);
        }
        #endregion

        /// <summary>
        /// Order matters here: InitializeComponent creates lvGroups before ReloadGroups fills it,
        /// and SetModule runs before any resource string is read.
        /// </summary>
        public GroupsToolControl(CommInterface.IPlugin plugin)
		{
			//Store plugin interface reference
			pluginInterface = plugin;

			//initialize component
			InitializeComponent();

            //Initializing the resources-object
            _Resource.SetModule("groupstool");

            //set up groups list view
            ReloadGroups();
            // Puts imageListArrows on the column headers; lvGroups_ColumnClick later picks header
            // images 0, 1 and 2 from it.
            SetHeaderImageList(lvGroups, imageListArrows);

            // ReloadGroups has already sorted column 0 ascending, yet the flag is false here. The
            // first click on column 0 therefore flips it to true, sorts ascending again and shows
            // image 0.
            _SortedColumn = 0;
            _SortAscending = false;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GroupsToolControl));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lvGroups = new System.Windows.Forms.ListView();
            this.colHeaderName = new System.Windows.Forms.ColumnHeader();
            this.colHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.popupGroups = new System.Windows.Forms.ContextMenu();
            this.mnuNewGroup = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mnuDeleteGroup = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuExportList = new System.Windows.Forms.MenuItem();
            this.mnuRefresh = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuProperties = new System.Windows.Forms.MenuItem();
            this.imageListGroups = new System.Windows.Forms.ImageList(this.components);
            this.imageListArrows = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lvGroups
            // 
            this.lvGroups.AccessibleDescription = resources.GetString("lvGroups.AccessibleDescription");
            this.lvGroups.AccessibleName = resources.GetString("lvGroups.AccessibleName");
            this.lvGroups.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvGroups.Alignment")));
            this.lvGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvGroups.Anchor")));
            this.lvGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvGroups.BackgroundImage")));
            this.lvGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colHeaderName,
            this.colHeaderDescription});
            this.lvGroups.ContextMenu = this.popupGroups;
            this.lvGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvGroups.Dock")));
            this.lvGroups.Enabled = ((bool)(resources.GetObject("lvGroups.Enabled")));
            this.lvGroups.Font = ((System.Drawing.Font)(resources.GetObject("lvGroups.Font")));
            this.lvGroups.FullRowSelect = true;
            this.lvGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvGroups.ImeMode")));
            this.lvGroups.LabelWrap = ((bool)(resources.GetObject("lvGroups.LabelWrap")));
            this.lvGroups.Location = ((System.Drawing.Point)(resources.GetObject("lvGroups.Location")));
            this.lvGroups.MultiSelect = false;
            this.lvGroups.Name = "lvGroups";
            this.lvGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvGroups.RightToLeft")));
            this.lvGroups.Size = ((System.Drawing.Size)(resources.GetObject("lvGroups.Size")));
            this.lvGroups.SmallImageList = this.imageListGroups;
            this.lvGroups.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvGroups.TabIndex = ((int)(resources.GetObject("lvGroups.TabIndex")));
            this.lvGroups.Text = resources.GetString("lvGroups.Text");
            this.lvGroups.View = System.Windows.Forms.View.Details;
            this.lvGroups.Visible = ((bool)(resources.GetObject("lvGroups.Visible")));
            this.lvGroups.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvGroups_KeyDown);
            this.lvGroups.DoubleClick += new System.EventHandler(this.lvGroups_DoubleClick);
            this.lvGroups.Leave += new System.EventHandler(this.lvGroups_Leave);
            this.lvGroups.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvGroups_ColumnClick);
            this.lvGroups.Enter += new System.EventHandler(this.lvGroups_Enter);
            this.lvGroups.SelectedIndexChanged += new System.EventHandler(this.lvGroups_SelectedIndexChanged);
            // 
            // colHeaderName
            // 
            this.colHeaderName.Text = resources.GetString("colHeaderName.Text");
            this.colHeaderName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colHeaderName.TextAlign")));
            this.colHeaderName.Width = ((int)(resources.GetObject("colHeaderName.Width")));
            // 
            // colHeaderDescription
            // 
            this.colHeaderDescription.Text = resources.GetString("colHeaderDescription.Text");
            this.colHeaderDescription.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colHeaderDescription.TextAlign")));
            this.colHeaderDescription.Width = ((int)(resources.GetObject("colHeaderDescription.Width")));
            // 
            // popupGroups
            // 
            this.popupGroups.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNewGroup,
            this.menuItem2,
            this.mnuDeleteGroup,
            this.menuItem3,
            this.mnuExportList,
            this.mnuRefresh,
            this.menuItem4,
            this.mnuProperties});
            this.popupGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("popupGroups.RightToLeft")));
            this.popupGroups.Popup += new System.EventHandler(this.popupGroups_Popup);
            // 
            // mnuNewGroup
            // 
            this.mnuNewGroup.Enabled = ((bool)(resources.GetObject("mnuNewGroup.Enabled")));
            this.mnuNewGroup.Index = 0;
            this.mnuNewGroup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
            this.mnuNewGroup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuNewGroup.Shortcut")));
            this.mnuNewGroup.ShowShortcut = ((bool)(resources.GetObject("mnuNewGroup.ShowShortcut")));
            this.mnuNewGroup.Text = resources.GetString("mnuNewGroup.Text");
            this.mnuNewGroup.Visible = ((bool)(resources.GetObject("mnuNewGroup.Visible")));
            // 
            // menuItem1
            // 
            this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
            this.menuItem1.Index = 0;
            this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
            this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
            this.menuItem1.Text = resources.GetString("menuItem1.Text");
            this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
            this.menuItem1.Click += new System.EventHandler(this.mnuNewGroup_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
            this.menuItem2.Index = 1;
            this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
            this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
            this.menuItem2.Text = resources.GetString("menuItem2.Text");
            this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
            // 
            // mnuDeleteGroup
            // 
            this.mnuDeleteGroup.Enabled = ((bool)(resources.GetObject("mnuDeleteGroup.Enabled")));
            this.mnuDeleteGroup.Index = 2;
            this.mnuDeleteGroup.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuDeleteGroup.Shortcut")));
            this.mnuDeleteGroup.ShowShortcut = ((bool)(resources.GetObject("mnuDeleteGroup.ShowShortcut")));
            this.mnuDeleteGroup.Text = resources.GetString("mnuDeleteGroup.Text");
            this.mnuDeleteGroup.Visible = ((bool)(resources.GetObject("mnuDeleteGroup.Visible")));
            this.mnuDeleteGroup.Click += new System.EventHandler(this.mnuDeleteGroup_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
            this.menuItem3.Index = 3;
            this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
            this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
            this.menuItem3.Text = resources.GetString("menuItem3.Text");
            this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
            // 
            // mnuExportList
            // 
            this.mnuExportList.Enabled = ((bool)(resources.GetObject("mnuExportList.Enabled")));
            this.mnuExportList.Index = 4;
            this.mnuExportList.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuExportList.Shortcut")));
            this.mnuExportList.ShowShortcut = ((bool)(resources.GetObject("mnuExportList.ShowShortcut")));
            this.mnuExportList.Text = resources.GetString("mnuExportList.Text");
            this.mnuExportList.Visible = ((bool)(resources.GetObject("mnuExportList.Visible")));
            this.mnuExportList.Click += new System.EventHandler(this.menuItem1_Click_1);
            // 
            // mnuRefresh
            // 
            this.mnuRefresh.Enabled = ((bool)(resources.GetObject("mnuRefresh.Enabled")));
            this.mnuRefresh.Index = 5;
            this.mnuRefresh.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuRefresh.Shortcut")));
            this.mnuRefresh.ShowShortcut = ((bool)(resources.GetObject("mnuRefresh.ShowShortcut")));
            this.mnuRefresh.Text = resources.GetString("mnuRefresh.Text");
            this.mnuRefresh.Visible = ((bool)(resources.GetObject("mnuRefresh.Visible")));
            this.mnuRefresh.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Enabled = ((bool)(resources.GetObject("menuItem4.Enabled")));
            this.menuItem4.Index = 6;
            this.menuItem4.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem4.Shortcut")));
            this.menuItem4.ShowShortcut = ((bool)(resources.GetObject("menuItem4.ShowShortcut")));
            this.menuItem4.Text = resources.GetString("menuItem4.Text");
            this.menuItem4.Visible = ((bool)(resources.GetObject("menuItem4.Visible")));
            // 
            // mnuProperties
            // 
            this.mnuProperties.DefaultItem = true;
            this.mnuProperties.Enabled = ((bool)(resources.GetObject("mnuProperties.Enabled")));
            this.mnuProperties.Index = 7;
            this.mnuProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuProperties.Shortcut")));
            this.mnuProperties.ShowShortcut = ((bool)(resources.GetObject("mnuProperties.ShowShortcut")));
            this.mnuProperties.Text = resources.GetString("mnuProperties.Text");
            this.mnuProperties.Visible = ((bool)(resources.GetObject("mnuProperties.Visible")));
            this.mnuProperties.Click += new System.EventHandler(this.mnuProperties_Click);
            // 
            // imageListGroups
            // 
            this.imageListGroups.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListGroups.ImageSize")));
            this.imageListGroups.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGroups.ImageStream")));
            this.imageListGroups.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListArrows
            // 
            this.imageListArrows.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListArrows.ImageSize")));
            this.imageListArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListArrows.ImageStream")));
            this.imageListArrows.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = resources.GetString("saveFileDialog1.Filter");
            this.saveFileDialog1.Title = resources.GetString("saveFileDialog1.Title");
            // 
            // GroupsToolControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lvGroups);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "GroupsToolControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);

		}
		#endregion

		#region menu actions

		/// <summary>
		/// Registers host context-menu actions: a "new" entry whose "newgroup" sub-action calls
		/// OnNewGroup, plus export and refresh, which reach the same handlers as the list's own
		/// menu. An exception is logged rather than thrown, so only the actions added before it
		/// remain.
		/// </summary>
		public void InitializeContextMenuActions(ActionsCollection actions)
		{
			try
			{
                //Add new menu actions
                ActionItem aiNew = actions.Add("new", _Resource.GetString("IDS_ContextMenuNew"), false);
                aiNew.SubActions.Add("newgroup", _Resource.GetString("IDS_ContextMenuGroup"), false, new EventOnAction(this.OnNewGroup));

				actions.Add("exportlist", _Resource.GetString("IDS_ContextMenuExportList"), true,  new EventOnAction(this.OnExportList));
				actions.Add("refresh", _Resource.GetString("IDS_ContextMenuRefresh"), true,  new EventOnAction(this.OnRefresh));
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

        /// <summary>
        /// Uses imageList images 0, 1 and 2, so that list must hold at least three images. An
        /// out-of-range index throws and is logged, and bActionsInitialized then stays false.
        /// </summary>
        public void InitializeToolbarActions(ActionsCollection actions)
        {
            try
            {
				actions.Add("newgroup", _Resource.GetString("IDS_ToolbarNewGroup"), true, imageList.Images[0], new CommInterface.EventOnAction(this.OnNewGroup)); 
				actions.Add("delete", _Resource.GetString("IDS_ToolbarDelete"), true, imageList.Images[1], new CommInterface.EventOnAction(this.OnDeleteGroup)); 
				actions.Add("properties", _Resource.GetString("IDS_ToolbarProperties"), false, imageList.Images[2], new CommInterface.EventOnAction(this.OnProperties));
				// The flag is set before the call below so that lvGroups_SelectedIndexChanged
				// immediately matches delete and properties enablement to the current selection.
				bActionsInitialized = true;
				lvGroups_SelectedIndexChanged(this, null);
            }
            catch(System.Exception err)
            {
                GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
            }
        }


		/// <summary>
		/// Opens GroupProperties modally with an empty name and true, where OnProperties passes the
		/// focused name and false. The list is reloaded however the dialog was closed.
		/// </summary>
		private void OnNewGroup(object sender)
		{
			try
			{
				GroupProperties pGroupProps = new GroupProperties("", true, this);
				pGroupProps.ShowDialog(this);
				ReloadGroups();
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

		/// <summary>
		/// Steps in order: a focused item is required, NSMAdministrators is refused, the user
		/// confirms, the id is looked up by name, and ConfirmFoldersAndRules checks and cleans
		/// notification references. Only then is the group removed and saved, the list reloaded and
		/// "refreshObj" sent to "monChecks" through the framework.
		/// </summary>
		private void OnDeleteGroup(object sender)
		{
			try
			{
                if (lvGroups.FocusedItem != null)
                {
                    // If the focused item is not selected, SelectedItems[0] throws and the
                    // exception is logged, so nothing is deleted.
                    if (lvGroups.SelectedItems[0].Text == "NSMAdministrators")
                    {
                        MessageBox.Show(this, _Resource.GetString("IDS_CannotDeleteAdministrators"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (MessageBox.Show(this, _Resource.GetString("IDS_ConfirmDeleteGroup"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						Groups pGroups = new Groups();
						long lGroupID = pGroups.MoveToGroupByName(lvGroups.FocusedItem.Text);

						// A zero id from MoveToGroupByName skips the deletion with no message.
						if(lGroupID != 0)
						{
							// A false result, from a declined prompt or an exception inside,
							// leaves the group in place.
							if(this.ConfirmFoldersAndRules(lGroupID.ToString()))
							{
								pGroups.RemoveCurrentGroup();
								pGroups.SaveUpdates();
								ReloadGroups();
								long lStatus = pluginInterface.Framework.SendRequest(pluginInterface, "monChecks", "refreshObj", false);
							}
						}
					}
                }
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

		/// <summary>
		/// Returns true when the group may be deleted: either no folder or rule refers to it, or
		/// the user agreed and UpdateNotificationsList stripped the references. A notification
		/// counts only when its NotifyOnFailure or NotifyOnRecovery switch and its own Enabled flag
		/// are both "1". Any exception returns false, which blocks deletion.
		/// </summary>
		private bool ConfirmFoldersAndRules(string groupID)
		{
			try
			{
				Folders fol = new Folders();
				long lStatus = fol.MoveFirstFolder();
				bool bGroupUsed = false;
				// A zero status from MoveFirstFolder or MoveNextFolder ends the walk.
				while(0 != lStatus)
				{
					if("1" == fol.GetFolderProperty("NotifyOnFailure"))
					{
						if("1" == fol.GetFolderProperty("SendFailureEmailGroupEnabled") && this.IsGroupNotified(groupID, fol.GetFolderProperty("SendFailureEmailGroup")))
						{
							bGroupUsed = true;
							// Every break here leaves the while loop, so the first matching folder
							// ends the scan.
							break;
						}
						if("1" == fol.GetFolderProperty("SendFailureMessageGroupEnabled") && this.IsGroupNotified(groupID, fol.GetFolderProperty("SendFailureMessageGroup")))
						{
							bGroupUsed = true;
							break;
						}
						if("1" == fol.GetFolderProperty("SendFailureSMSGroupEnabled") && this.IsGroupNotified(groupID, fol.GetFolderProperty("SendFailureSMSGroup")))
						{
							bGroupUsed = true;
							break;
						}
					}
					if("1" == fol.GetFolderProperty("NotifyOnRecovery"))
					{
						if("1" == fol.GetFolderProperty("SendRecoveryEmailGroupEnabled") && this.IsGroupNotified(groupID, fol.GetFolderProperty("SendRecoveryEmailGroup")))
						{
							bGroupUsed = true;
							break;
						}
						if("1" == fol.GetFolderProperty("SendRecoveryMessageGroupEnabled") && this.IsGroupNotified(groupID, fol.GetFolderProperty("SendRecoveryMessageGroup")))
						{
							bGroupUsed = true;
							break;
						}
						if("1" == fol.GetFolderProperty("SendRecoverySMSGroupEnabled") && this.IsGroupNotified(groupID, fol.GetFolderProperty("SendRecoverySMSGroup")))
						{
							bGroupUsed = true;
							break;
						}
					}
					lStatus = fol.MoveNextFolder();
				}
				if(bGroupUsed)
				{
                    // UpdateNotificationsList cleans both folders and rules, so a yes here returns
                    // without running the rule scan below.
                    if (MessageBox.Show(this, _Resource.GetString("IDS_ConfirmDeleteUsedGroup"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						this.UpdateNotificationsList(groupID);
						return true;
					}
					else
					{
						return false;
					}
				}

				// This point is reached only when no folder referred to the group, so bGroupUsed
				// is still false.
				nsmcrmi.Rules rul = new nsmcrmi.Rules();
				lStatus = rul.MoveFirstRule();
				while(0 != lStatus)
				{
					// Only rules whose ActionsNotifications "inherited" property is "0" are
					// examined; every other rule is skipped.
					if("0" == rul.GetGroupProperty("ActionsNotifications", "inherited"))
					{
						if("1" == rul.GetRuleProperty("NotifyOnFailure"))
						{
							if("1" == rul.GetRuleProperty("SendFailureEmailGroupEnabled") && this.IsGroupNotified(groupID, rul.GetRuleProperty("SendFailureEmailGroup")))
							{
								bGroupUsed = true;
								break;
							}
							if("1" == rul.GetRuleProperty("SendFailureMessageGroupEnabled") && this.IsGroupNotified(groupID, rul.GetRuleProperty("SendFailureMessageGroup")))
							{
								bGroupUsed = true;
								break;
							}
							if("1" == rul.GetRuleProperty("SendFailureSMSGroupEnabled") && this.IsGroupNotified(groupID, rul.GetRuleProperty("SendFailureSMSGroup")))
							{
								bGroupUsed = true;
								break;
							}
						}
						if("1" == rul.GetRuleProperty("NotifyOnRecovery"))
						{
							if("1" == rul.GetRuleProperty("SendRecoveryEmailGroupEnabled") && this.IsGroupNotified(groupID, rul.GetRuleProperty("SendRecoveryEmailGroup")))
							{
								bGroupUsed = true;
								break;
							}
							if("1" == rul.GetRuleProperty("SendRecoveryMessageGroupEnabled") && this.IsGroupNotified(groupID, rul.GetRuleProperty("SendRecoveryMessageGroup")))
							{
								bGroupUsed = true;
								break;
							}
							if("1" == rul.GetRuleProperty("SendRecoverySMSGroupEnabled") && this.IsGroupNotified(groupID, rul.GetRuleProperty("SendRecoverySMSGroup")))
							{
								bGroupUsed = true;
								break;
							}
						}
					}
					lStatus = rul.MoveNextRule();
				}
				if(bGroupUsed)
				{
                    if (MessageBox.Show(this, _Resource.GetString("IDS_ConfirmDeleteUsedGroup"), _Resource.GetString("IDS_MsgBox_Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						this.UpdateNotificationsList(groupID);
						return true;
					}
					else
					{
						return false;
					}
				}
				else
				{
					// No folder or rule refers to the group, so deletion goes ahead without a
					// second prompt.
					return true;
				}
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
				return false;
			}
		}

		/// <summary>
		/// Removes the group id from each of the six notification strings (failure and recovery,
		/// for Email, Message and SMS) in every folder, and in every rule whose
		/// ActionsNotifications "inherited" property is "0". Unlike ConfirmFoldersAndRules it tests
		/// only NotifyOnFailure and NotifyOnRecovery, not the Enabled flags, so a disabled string
		/// that names the group is cleaned as well.
		/// </summary>
		private void UpdateNotificationsList(string group)
		{
			try
			{
				string str;

				nsmcrmi.Folders fol = new nsmcrmi.Folders();
				long lStatus = fol.MoveFirstFolder();

				bool bUpdate = false;
				while(0 != lStatus)
				{
					// Reset for each folder so that SaveUpdates runs only for folders changed in
					// this pass.
					bUpdate = false;

					if("1" == fol.GetFolderProperty("NotifyOnFailure"))
					{
						if(this.IsGroupNotified(group, fol.GetFolderProperty("SendFailureEmailGroup")))
						{
							// The pruned string is written back and kept in str for the emptiness
							// test. When IsEmptyNotificationString reports nothing left, the
							// matching Enabled flag is set to "0".
							fol.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroup", str = this.RemoveGroupFromNotificationString(group, fol.GetFolderProperty("SendFailureEmailGroup")));
							if(this.IsEmptyNotificationString(str))
								fol.SetFolderProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", "0");
							bUpdate = true;
										
						}
						if(this.IsGroupNotified(group, fol.GetFolderProperty("SendFailureMessageGroup")))
						{
							fol.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroup", str = this.RemoveGroupFromNotificationString(group, fol.GetFolderProperty("SendFailureMessageGroup")));
							if(this.IsEmptyNotificationString(str))
								fol.SetFolderProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", "0");
							bUpdate = true;
										
						}
						if(this.IsGroupNotified(group, fol.GetFolderProperty("SendFailureSMSGroup")))
						{
							fol.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroup", str = this.RemoveGroupFromNotificationString(group, fol.GetFolderProperty("SendFailureSMSGroup")));
							if(this.IsEmptyNotificationString(str))
								fol.SetFolderProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", "0");
							bUpdate = true;
										
						}
					}
					if("1" == fol.GetFolderProperty("NotifyOnRecovery"))
					{
						if(this.IsGroupNotified(group, fol.GetFolderProperty("SendRecoveryEmailGroup")))
						{
							fol.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroup", str = this.RemoveGroupFromNotificationString(group, fol.GetFolderProperty("SendRecoveryEmailGroup")));
							if(this.IsEmptyNotificationString(str))
								fol.SetFolderProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", "0");
							bUpdate = true;
										
						}
						if(this.IsGroupNotified(group, fol.GetFolderProperty("SendRecoveryMessageGroup")))
						{
							fol.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroup", str = this.RemoveGroupFromNotificationString(group, fol.GetFolderProperty("SendRecoveryMessageGroup")));
							if(this.IsEmptyNotificationString(str))
								fol.SetFolderProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", "0");
							bUpdate = true;
										
						}
						if(this.IsGroupNotified(group, fol.GetFolderProperty("SendRecoverySMSGroup")))
						{
							fol.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroup", str = this.RemoveGroupFromNotificationString(group, fol.GetFolderProperty("SendRecoverySMSGroup")));
							if(this.IsEmptyNotificationString(str))
								fol.SetFolderProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", "0");
							bUpdate = true;
										
						}
					}
					// One save per changed folder, after all six strings have been handled.
					if(bUpdate)
						fol.SaveUpdates();

					lStatus = fol.MoveNextFolder();
				}

				nsmcrmi.Rules rul = new nsmcrmi.Rules();
				lStatus = rul.MoveFirstRule();
				while(0 != lStatus)
				{
					// Same per-record reset and save rule as the folder loop, applied to rules.
					bUpdate = false;

					// Same rule filter as ConfirmFoldersAndRules.
					if("0" == rul.GetGroupProperty("ActionsNotifications", "inherited"))
					{
						if("1" == rul.GetRuleProperty("NotifyOnFailure"))
						{
							if(this.IsGroupNotified(group, rul.GetRuleProperty("SendFailureEmailGroup")))
							{
								rul.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroup", str = this.RemoveGroupFromNotificationString(group, rul.GetRuleProperty("SendFailureEmailGroup")));
								if(this.IsEmptyNotificationString(str))
									rul.SetRuleProperty("ActionsNotifications", "SendFailureEmailGroupEnabled", "0");
								bUpdate = true;
										
							}
							if(this.IsGroupNotified(group, rul.GetRuleProperty("SendFailureMessageGroup")))
							{
								rul.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroup", str = this.RemoveGroupFromNotificationString(group, rul.GetRuleProperty("SendFailureMessageGroup")));
								if(this.IsEmptyNotificationString(str))
									rul.SetRuleProperty("ActionsNotifications", "SendFailureMessageGroupEnabled", "0");
								bUpdate = true;
										
							}
							if(this.IsGroupNotified(group, rul.GetRuleProperty("SendFailureSMSGroup")))
							{
								rul.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroup", str = this.RemoveGroupFromNotificationString(group, rul.GetRuleProperty("SendFailureSMSGroup")));
								if(this.IsEmptyNotificationString(str))
									rul.SetRuleProperty("ActionsNotifications", "SendFailureSMSGroupEnabled", "0");
								bUpdate = true;
										
							}
						}
						if("1" == rul.GetRuleProperty("NotifyOnRecovery"))
						{
							if(this.IsGroupNotified(group, rul.GetRuleProperty("SendRecoveryEmailGroup")))
							{
								rul.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroup", str = this.RemoveGroupFromNotificationString(group, rul.GetRuleProperty("SendRecoveryEmailGroup")));
								if(this.IsEmptyNotificationString(str))
									rul.SetRuleProperty("ActionsNotifications", "SendRecoveryEmailGroupEnabled", "0");
								bUpdate = true;
										
							}
							if(this.IsGroupNotified(group, rul.GetRuleProperty("SendRecoveryMessageGroup")))
							{
								rul.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroup", str = this.RemoveGroupFromNotificationString(group, rul.GetRuleProperty("SendRecoveryMessageGroup")));
								if(this.IsEmptyNotificationString(str))
									rul.SetRuleProperty("ActionsNotifications", "SendRecoveryMessageGroupEnabled", "0");
								bUpdate = true;
										
							}
							if(this.IsGroupNotified(group, rul.GetRuleProperty("SendRecoverySMSGroup")))
							{
								rul.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroup", str = this.RemoveGroupFromNotificationString(group, rul.GetRuleProperty("SendRecoverySMSGroup")));
								if(this.IsEmptyNotificationString(str))
									rul.SetRuleProperty("ActionsNotifications", "SendRecoverySMSGroupEnabled", "0");
								bUpdate = true;
										
							}
						}
					}
					if(bUpdate)
						rul.SaveUpdates();
				
					lStatus = rul.MoveNextRule();
				}
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

		/// <summary>
		/// Notification strings are read as prefix;id,id,... Only the text between the first and
		/// second ';' is searched, and each comma-separated entry is trimmed and compared exactly.
		/// Example: groupID "7" with "x;3, 7" gives "3, 7", then "3" and " 7"; " 7" trims to "7",
		/// so the result is true. Without a ';' the result is false, and a null string throws, is
		/// logged and also gives false.
		/// </summary>
		private bool IsGroupNotified(string groupID, string groups)
		{
			try
			{
				string sepArr = ";";
				char[] sep1 = sepArr.ToCharArray();
				string[] strArr = null;
				strArr = groups.Split(sep1);

				string sepArr2 = ",";
				char[] sep2 = sepArr2.ToCharArray();
				string[] strArr2 = null;

				if(strArr.Length >= 2)
				{
					strArr2 = strArr[1].Split(sep2);
					foreach(string str in strArr2)
					{
						if(str.Trim() == groupID)
							return true;
					}
					return false;
				}
				return false;
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exceotion: " + err.Message);
				return false;
			}
		}

		/// <summary>
		/// Rebuilds prefix;ids without the given group. Example: group "7" with "x;3,7,9" keeps "3"
		/// and "9", builds "3,9,", drops the trailing comma and returns "x;3,9". Kept entries are
		/// not trimmed, and any text after a second ';' is dropped.
		/// </summary>
		private string RemoveGroupFromNotificationString(string group, string notification)
		{
			try
			{
				string sepArr = ";";
				char[] sep1 = sepArr.ToCharArray();
				string[] strArr = null;
				strArr = notification.Split(sep1);

				string sepArr2 = ",";
				char[] sep2 = sepArr2.ToCharArray();
				string[] strArr2 = null;
				string str1 = "";

				if(strArr.Length >= 2)
				{
					strArr2 = strArr[1].Split(sep2);
					foreach(string str in strArr2)
					{
						if(str.Trim() != group)
							str1 += str + ",";
					}
				}
				// When no entry is left, or there was no ';', str1 is empty, so LastIndexOf
				// returns -1 and Remove throws. The empty catch keeps str1 empty, and the result
				// is the prefix followed by ";".
				try
				{
					str1 = str1.Remove(str1.LastIndexOf(","), 1);
				}
				catch(System.Exception){}

				return (strArr[0] + ";" + str1);
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exceotion: " + err.Message);
				// On failure the original string is returned unchanged.
				return notification;
			}
		}

		/// <summary>
		/// Splits on both ';' and ','. bEmpty is set as soon as any piece is non-blank, so the
		/// method returns true only when every piece is blank. The prefix counts too: "x;" gives
		/// "x" and "" and returns false, while " ; , " returns true. There is no try block here, so
		/// a null argument throws to the caller's catch.
		/// </summary>
		private bool IsEmptyNotificationString(string notification)
		{
			string sepArr = ";,";
			char[] sep1 = sepArr.ToCharArray();
			string[] strArr = null;
			strArr = notification.Split(sep1);
			bool bEmpty = false;
			foreach(string str in strArr)
			{
				if(str.Trim() != "")
					bEmpty = true;
			}
			return !bEmpty;
			
		}


		/// <summary>
		/// Opens the dialog for the focused item, only while something is selected, and then
		/// reloads the list.
		/// </summary>
		private void OnProperties(object sender)
		{
			try
			{
				if(lvGroups.SelectedItems.Count > 0)
				{
					if(lvGroups.FocusedItem != null)
					{
						GroupProperties pGroupProps = new GroupProperties(lvGroups.FocusedItem.Text, false, this);
                        pGroupProps.ShowDialog(this);
						ReloadGroups();
					}
				}
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

        /// <summary>
        /// Adapts the host's action delegate to the export menu handler; OnRefresh below does the
        /// same for refresh.
        /// </summary>
        private void OnExportList(object Sender)
		{
			this.menuItem1_Click_1(this, null);
		}

        private void OnRefresh(object Sender)
		{
			this.menuItem1_Click(this, null);
		}

		#endregion

		/// <summary>
		/// load groups in list view
		/// </summary>
		public void ReloadGroups()
		{
			// Rebuilds the whole list from the Groups store, putting the name in column 0 and the
			// description in column 1.
			try
			{
                // Clearing also drops the selection, and the SelectedIndexChanged call below
                // passes that on to the toolbar.
                lvGroups.Items.Clear();

                Groups pGroups = new Groups();

                long lStatus = pGroups.MoveFirstGroup();

                // A zero status from MoveFirstGroup or MoveNextGroup ends the loop; with no groups
                // the list stays empty.
                while (0 != lStatus)
				{
                    ListViewItem pNewItem = lvGroups.Items.Add(pGroups.GetGroupProperty("Name"));
                    pNewItem.SubItems.Add(pGroups.GetGroupProperty("Description"));

                    // Every row uses image 0 of imageListGroups.
                    pNewItem.ImageIndex = 0;

                    lStatus = pGroups.MoveNextGroup();
				}

				this.lvGroups_SelectedIndexChanged(this, null);

				// Always sorts by column 0 ascending. _SortedColumn, _SortAscending and the header
				// arrows are left as they were.
				lvGroups.ListViewItemSorter = new ListSorter (0, true);
				lvGroups.Sort();
			}
			catch (System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

		#region events

		/// <summary>
		/// Runs just before the context menu opens. Delete and properties are enabled only while an
		/// item is selected, and delete stays off for NSMAdministrators.
		/// </summary>
		private void popupGroups_Popup(object sender, System.EventArgs e)
		{
			mnuDeleteGroup.Enabled  = lvGroups.SelectedItems.Count > 0;
            mnuProperties.Enabled = lvGroups.SelectedItems.Count > 0;
            if (lvGroups.SelectedItems.Count > 0 && lvGroups.SelectedItems[0].Text == "NSMAdministrators")
            {
                mnuDeleteGroup.Enabled = false;
            }
        }

		/// <summary>
		/// mnuNewGroup has no Click handler of its own; its child menuItem1 is wired to this
		/// method.
		/// </summary>
		private void mnuNewGroup_Click(object sender, System.EventArgs e)
		{
			this.OnNewGroup(null);
		}

		private void mnuDeleteGroup_Click(object sender, System.EventArgs e)
		{
			this.OnDeleteGroup(null);
		}

		private void mnuProperties_Click(object sender, System.EventArgs e)
		{
			this.OnProperties(null);
		}

		/// <summary>
		/// Wired to mnuRefresh's Click and reached from OnRefresh.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			ReloadGroups();
		}

		/// <summary>
		/// Same dialog as OnProperties, but it checks only for a focused item, not for a selection.
		/// </summary>
		private void lvGroups_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				if(lvGroups.FocusedItem != null)
				{
					GroupProperties pGroupProps = new GroupProperties(lvGroups.FocusedItem.Text, false, this);
					pGroupProps.ShowDialog(this);
					ReloadGroups();
				}
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

        /// <summary>
        /// The three keys are checked independently: F5 reloads, Enter opens properties and Delete
        /// runs the delete path.
        /// </summary>
        private void lvGroups_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        
            if (e.KeyCode == Keys.F5)
            {
                ReloadGroups();
            }
            if (e.KeyCode == Keys.Enter)
            {
                this.OnProperties(null);
            }
            if (e.KeyCode == Keys.Delete)
            {
                this.OnDeleteGroup(this);
            }
        }

        /// <summary>
        /// Keeps the toolbar's delete and properties actions in step with the selection, with
        /// delete forced off for NSMAdministrators. DoUpdate pushes the changes to the host.
        /// </summary>
        private void lvGroups_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
                if (bActionsInitialized)
                {
                    pluginInterface.ToolbarActions.Find("delete").Enabled = lvGroups.SelectedItems.Count > 0;
                    if (lvGroups.SelectedItems.Count > 0 && lvGroups.SelectedItems[0].Text == "NSMAdministrators")
                    {
                        pluginInterface.ToolbarActions.Find("delete").Enabled = false;
                    }
					pluginInterface.ToolbarActions.Find("properties").Enabled = lvGroups.SelectedItems.Count > 0;
					pluginInterface.ToolbarActions.DoUpdate();
                }
            }
            catch (System.Exception err)
            {
                GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
            }
		}

		/// <summary>
		/// Column 0 is the name and column 1 the description. Header images are 0 for ascending, 1
		/// for descending and 2 for the other columns.
		/// </summary>
		private void lvGroups_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
                // Same column: every header is reset to image 2, the direction flips and the list
                // is re-sorted. Example: after an ascending sort on column 1, a second click sets
                // _SortAscending to false, sorts descending and shows image 1.
                if (e.Column == _SortedColumn)
                {
                    for (int index = 0; index < lvGroups.Columns.Count; index++)
                        SetHeaderImage(lvGroups.Columns[index], 2);
                    _SortAscending = !_SortAscending;
                    lvGroups.ListViewItemSorter = new ListSorter(e.Column, _SortAscending);
                    lvGroups.Sort();

                    if (_SortAscending == true)
                        SetHeaderImage(lvGroups.Columns[e.Column], 0);
                    else
                        SetHeaderImage(lvGroups.Columns[e.Column], 1);

                    _SortedColumn = e.Column;
                }
                else
                {
                    // Another column: every header is reset, then the list is sorted ascending and
                    // image 0 is shown on the clicked column.
                    for (int index = 0; index < lvGroups.Columns.Count; index++)
                        SetHeaderImage(lvGroups.Columns[index], 2);

                    lvGroups.ListViewItemSorter = new ListSorter(e.Column, true);
                    lvGroups.Sort();

                    SetHeaderImage(lvGroups.Columns[e.Column], 0);

                    _SortedColumn = e.Column;
                    _SortAscending = true;
                }
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

		/// <summary>
		/// Wired to mnuExportList and OnExportList. Writes one line per item: its text, then each
		/// subitem preceded by four spaces, for example "Ops    On-call staff". StreamWriter
		/// overwrites an existing file, and the finally block closes it even if a write fails; that
		/// error is then logged.
		/// </summary>
		private void menuItem1_Click_1(object sender, System.EventArgs e)
		{
			try
			{
				if(saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					StreamWriter file = new StreamWriter(saveFileDialog1.FileName);
                    try
                    {
                        for (int i = 0; i < lvGroups.Items.Count; i++)
                        {
                            file.Write(lvGroups.Items[i].Text);
                            for (int j = 1; j < lvGroups.Items[i].SubItems.Count; j++)
                            {
                                file.Write("    ");
                                file.Write(lvGroups.Items[i].SubItems[j].Text);
                            }
                            file.WriteLine("");
                        }
                    }
                    finally
                    {
                        file.Close();
                    }
				}
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

		/// <summary>
		/// Leaving the list disables delete and properties on the toolbar, whatever is selected.
		/// </summary>
		private void lvGroups_Leave(object sender, System.EventArgs e)
		{
			try
			{
				this.pluginInterface.ToolbarActions.Find("delete").Enabled = false;
				this.pluginInterface.ToolbarActions.Find("properties").Enabled = false;
				this.pluginInterface.ToolbarActions.DoUpdate();
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}

		/// <summary>
		/// Entering re-enables them only when an item is selected, keeping delete off for
		/// NSMAdministrators. With no selection nothing changes, so they stay disabled from Leave.
		/// </summary>
		private void lvGroups_Enter(object sender, System.EventArgs e)
		{
			try
			{
				if(lvGroups.SelectedItems.Count > 0)
				{
					this.pluginInterface.ToolbarActions.Find("delete").Enabled = true;
                    if (lvGroups.SelectedItems[0].Text == "NSMAdministrators")
                    {
                        pluginInterface.ToolbarActions.Find("delete").Enabled = false;
                    }
					this.pluginInterface.ToolbarActions.Find("properties").Enabled = true;
					this.pluginInterface.ToolbarActions.DoUpdate();
				}
			}
			catch(System.Exception err)
			{
				GFILog.LogEntry(GFILogType.errorLog, "Exception: {0}", err.Message);
			}
		}
		#endregion

	}
}
