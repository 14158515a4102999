/*
 * Builds the right-click menus for the rule panel and the action list for the currently selected
 * folder. InitializeComponent creates three context menus, for folders, checks and mixed
 * selections, and takes their text, visibility and shortcuts from resources. Items in different
 * menus share handlers, so cut, copy and paste behave the same in every menu.
 * InitializeContextMenuActions reads _FolderId, _Settings, _ConsultantEdition and the clipboard to
 * decide which actions to offer.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using GarreNo;
using CommInterface;
using nsmcrmi;
using monitoringRules;

namespace monitoringRules {
    public partial class MonitoringRulesControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each item's Index must match its position in the AddRange array of its parent menu.
        /// Every item property other than Index, DefaultItem and the Click wiring comes from the
        /// resource manager, so labels and visibility change there and not here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MonitoringRulesControl));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuFolders = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuNewFolder = new System.Windows.Forms.MenuItem();
            this.menuNewCheck = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuNewBacth = new System.Windows.Forms.MenuItem();
            this.menuItemNewSep = new System.Windows.Forms.MenuItem();
            this.menuFCut = new System.Windows.Forms.MenuItem();
            this.menuFCopy = new System.Windows.Forms.MenuItem();
            this.menuPasteFolder = new System.Windows.Forms.MenuItem();
            this.menuFSepCpy = new System.Windows.Forms.MenuItem();
            this.menuDelete = new System.Windows.Forms.MenuItem();
            this.menuFRename = new System.Windows.Forms.MenuItem();
            this.menuDisableSep = new System.Windows.Forms.MenuItem();
            this.menuEnableAll = new System.Windows.Forms.MenuItem();
            this.menuDisableAll = new System.Windows.Forms.MenuItem();
            this.menuFSep = new System.Windows.Forms.MenuItem();
            this.menuProperties = new System.Windows.Forms.MenuItem();
            this.contextMenuChecks = new System.Windows.Forms.ContextMenu();
            this.menuCheckEnable = new System.Windows.Forms.MenuItem();
            this.menuCheckDisable = new System.Windows.Forms.MenuItem();
            this.menuCheckEnableAll = new System.Windows.Forms.MenuItem();
            this.menuCheckDisableAll = new System.Windows.Forms.MenuItem();
            this.menuMonitorNow = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuCut = new System.Windows.Forms.MenuItem();
            this.menuCopy = new System.Windows.Forms.MenuItem();
            this.menuPaste = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuDeleteRules = new System.Windows.Forms.MenuItem();
            this.menuRename = new System.Windows.Forms.MenuItem();
            this.menuSProperties = new System.Windows.Forms.MenuItem();
            this.menuRuleProperties = new System.Windows.Forms.MenuItem();
            this.imageListArrows = new System.Windows.Forms.ImageList(this.components);
            this.timerToolbarUpdate = new System.Windows.Forms.Timer(this.components);
            this.contextMenuMixSelection = new System.Windows.Forms.ContextMenu();
            this.menuItemMixCut = new System.Windows.Forms.MenuItem();
            this.menuItemMixCopy = new System.Windows.Forms.MenuItem();
            this.menuItemMixPaste = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuMixDelete = new System.Windows.Forms.MenuItem();
            // 
            // imageList
            // 
            this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuFolders
            // 
            this.contextMenuFolders.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                this.menuItem1,
                                                                                                this.menuItemNewSep,
                                                                                                this.menuFCut,
                                                                                                this.menuFCopy,
                                                                                                this.menuPasteFolder,
                                                                                                this.menuFSepCpy,
                                                                                                this.menuDelete,
                                                                                                this.menuFRename,
                                                                                                this.menuDisableSep,
                                                                                                this.menuEnableAll,
                                                                                                this.menuDisableAll,
                                                                                                this.menuFSep,
                                                                                                this.menuProperties});
            this.contextMenuFolders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuFolders.RightToLeft")));
            // 
            // menuItem1
            // 
            this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                       this.menuNewFolder,
                                                                                       this.menuNewCheck,
                                                                                       this.menuItem5,
                                                                                       this.menuNewBacth});
            this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
            this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
            this.menuItem1.Text = resources.GetString("menuItem1.Text");
            this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
            // 
            // menuNewFolder
            // 
            this.menuNewFolder.Enabled = ((bool)(resources.GetObject("menuNewFolder.Enabled")));
            this.menuNewFolder.Index = 0;
            this.menuNewFolder.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuNewFolder.Shortcut")));
            this.menuNewFolder.ShowShortcut = ((bool)(resources.GetObject("menuNewFolder.ShowShortcut")));
            this.menuNewFolder.Text = resources.GetString("menuNewFolder.Text");
            this.menuNewFolder.Visible = ((bool)(resources.GetObject("menuNewFolder.Visible")));
            this.menuNewFolder.Click += new System.EventHandler(this.menuNewFolder_Click);
            // 
            // menuNewCheck
            // 
            this.menuNewCheck.Enabled = ((bool)(resources.GetObject("menuNewCheck.Enabled")));
            this.menuNewCheck.Index = 1;
            this.menuNewCheck.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuNewCheck.Shortcut")));
            this.menuNewCheck.ShowShortcut = ((bool)(resources.GetObject("menuNewCheck.ShowShortcut")));
            this.menuNewCheck.Text = resources.GetString("menuNewCheck.Text");
            this.menuNewCheck.Visible = ((bool)(resources.GetObject("menuNewCheck.Visible")));
            this.menuNewCheck.Click += new System.EventHandler(this.menuNewCheck_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
            this.menuItem5.Index = 2;
            this.menuItem5.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem5.Shortcut")));
            this.menuItem5.ShowShortcut = ((bool)(resources.GetObject("menuItem5.ShowShortcut")));
            this.menuItem5.Text = resources.GetString("menuItem5.Text");
            this.menuItem5.Visible = ((bool)(resources.GetObject("menuItem5.Visible")));
            // 
            // menuNewBacth
            // 
            this.menuNewBacth.Enabled = ((bool)(resources.GetObject("menuNewBacth.Enabled")));
            this.menuNewBacth.Index = 3;
            this.menuNewBacth.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuNewBacth.Shortcut")));
            this.menuNewBacth.ShowShortcut = ((bool)(resources.GetObject("menuNewBacth.ShowShortcut")));
            this.menuNewBacth.Text = resources.GetString("menuNewBacth.Text");
            this.menuNewBacth.Visible = ((bool)(resources.GetObject("menuNewBacth.Visible")));
            this.menuNewBacth.Click += new System.EventHandler(this.menuNewBacth_Click);
            // 
            // menuItemNewSep
            // 
            this.menuItemNewSep.Enabled = ((bool)(resources.GetObject("menuItemNewSep.Enabled")));
            this.menuItemNewSep.Index = 1;
            this.menuItemNewSep.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemNewSep.Shortcut")));
            this.menuItemNewSep.ShowShortcut = ((bool)(resources.GetObject("menuItemNewSep.ShowShortcut")));
            this.menuItemNewSep.Text = resources.GetString("menuItemNewSep.Text");
            this.menuItemNewSep.Visible = ((bool)(resources.GetObject("menuItemNewSep.Visible")));
            // 
            // menuFCut
            // 
            this.menuFCut.Enabled = ((bool)(resources.GetObject("menuFCut.Enabled")));
            this.menuFCut.Index = 2;
            this.menuFCut.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuFCut.Shortcut")));
            this.menuFCut.ShowShortcut = ((bool)(resources.GetObject("menuFCut.ShowShortcut")));
            this.menuFCut.Text = resources.GetString("menuFCut.Text");
            this.menuFCut.Visible = ((bool)(resources.GetObject("menuFCut.Visible")));
            this.menuFCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuFCopy
            // 
            this.menuFCopy.Enabled = ((bool)(resources.GetObject("menuFCopy.Enabled")));
            this.menuFCopy.Index = 3;
            this.menuFCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuFCopy.Shortcut")));
            this.menuFCopy.ShowShortcut = ((bool)(resources.GetObject("menuFCopy.ShowShortcut")));
            this.menuFCopy.Text = resources.GetString("menuFCopy.Text");
            this.menuFCopy.Visible = ((bool)(resources.GetObject("menuFCopy.Visible")));
            this.menuFCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPasteFolder
            // 
            this.menuPasteFolder.Enabled = ((bool)(resources.GetObject("menuPasteFolder.Enabled")));
            this.menuPasteFolder.Index = 4;
            this.menuPasteFolder.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuPasteFolder.Shortcut")));
            this.menuPasteFolder.ShowShortcut = ((bool)(resources.GetObject("menuPasteFolder.ShowShortcut")));
            this.menuPasteFolder.Text = resources.GetString("menuPasteFolder.Text");
            this.menuPasteFolder.Visible = ((bool)(resources.GetObject("menuPasteFolder.Visible")));
            this.menuPasteFolder.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuFSepCpy
            // 
            this.menuFSepCpy.Enabled = ((bool)(resources.GetObject("menuFSepCpy.Enabled")));
            this.menuFSepCpy.Index = 5;
            this.menuFSepCpy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuFSepCpy.Shortcut")));
            this.menuFSepCpy.ShowShortcut = ((bool)(resources.GetObject("menuFSepCpy.ShowShortcut")));
            this.menuFSepCpy.Text = resources.GetString("menuFSepCpy.Text");
            this.menuFSepCpy.Visible = ((bool)(resources.GetObject("menuFSepCpy.Visible")));
            // 
            // menuDelete
            // 
            this.menuDelete.Enabled = ((bool)(resources.GetObject("menuDelete.Enabled")));
            this.menuDelete.Index = 6;
            this.menuDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuDelete.Shortcut")));
            this.menuDelete.ShowShortcut = ((bool)(resources.GetObject("menuDelete.ShowShortcut")));
            this.menuDelete.Text = resources.GetString("menuDelete.Text");
            this.menuDelete.Visible = ((bool)(resources.GetObject("menuDelete.Visible")));
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // menuFRename
            // 
            this.menuFRename.Enabled = ((bool)(resources.GetObject("menuFRename.Enabled")));
            this.menuFRename.Index = 7;
            this.menuFRename.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuFRename.Shortcut")));
            this.menuFRename.ShowShortcut = ((bool)(resources.GetObject("menuFRename.ShowShortcut")));
            this.menuFRename.Text = resources.GetString("menuFRename.Text");
            this.menuFRename.Visible = ((bool)(resources.GetObject("menuFRename.Visible")));
            this.menuFRename.Click += new System.EventHandler(this.menuRename_Click);
            // 
            // menuDisableSep
            // 
            this.menuDisableSep.Enabled = ((bool)(resources.GetObject("menuDisableSep.Enabled")));
            this.menuDisableSep.Index = 8;
            this.menuDisableSep.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuDisableSep.Shortcut")));
            this.menuDisableSep.ShowShortcut = ((bool)(resources.GetObject("menuDisableSep.ShowShortcut")));
            this.menuDisableSep.Text = resources.GetString("menuDisableSep.Text");
            this.menuDisableSep.Visible = ((bool)(resources.GetObject("menuDisableSep.Visible")));
            // 
            // menuEnableAll
            // 
            this.menuEnableAll.Enabled = ((bool)(resources.GetObject("menuEnableAll.Enabled")));
            this.menuEnableAll.Index = 9;
            this.menuEnableAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuEnableAll.Shortcut")));
            this.menuEnableAll.ShowShortcut = ((bool)(resources.GetObject("menuEnableAll.ShowShortcut")));
            this.menuEnableAll.Text = resources.GetString("menuEnableAll.Text");
            this.menuEnableAll.Visible = ((bool)(resources.GetObject("menuEnableAll.Visible")));
            this.menuEnableAll.Click += new System.EventHandler(this.menuEnableAll_Click);
            // 
            // menuDisableAll
            // 
            this.menuDisableAll.Enabled = ((bool)(resources.GetObject("menuDisableAll.Enabled")));
            this.menuDisableAll.Index = 10;
            this.menuDisableAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuDisableAll.Shortcut")));
            this.menuDisableAll.ShowShortcut = ((bool)(resources.GetObject("menuDisableAll.ShowShortcut")));
            this.menuDisableAll.Text = resources.GetString("menuDisableAll.Text");
            this.menuDisableAll.Visible = ((bool)(resources.GetObject("menuDisableAll.Visible")));
            this.menuDisableAll.Click += new System.EventHandler(this.menuDisableAll_Click);
            // 
            // menuFSep
            // 
            this.menuFSep.Enabled = ((bool)(resources.GetObject("menuFSep.Enabled")));
            this.menuFSep.Index = 11;
            this.menuFSep.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuFSep.Shortcut")));
            this.menuFSep.ShowShortcut = ((bool)(resources.GetObject("menuFSep.ShowShortcut")));
            this.menuFSep.Text = resources.GetString("menuFSep.Text");
            this.menuFSep.Visible = ((bool)(resources.GetObject("menuFSep.Visible")));
            // 
            // menuProperties
            // 
            this.menuProperties.DefaultItem = true;
            this.menuProperties.Enabled = ((bool)(resources.GetObject("menuProperties.Enabled")));
            this.menuProperties.Index = 12;
            this.menuProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuProperties.Shortcut")));
            this.menuProperties.ShowShortcut = ((bool)(resources.GetObject("menuProperties.ShowShortcut")));
            this.menuProperties.Text = resources.GetString("menuProperties.Text");
            this.menuProperties.Visible = ((bool)(resources.GetObject("menuProperties.Visible")));
            this.menuProperties.Click += new System.EventHandler(this.menuProperties_Click);
            // 
            // contextMenuChecks
            // 
            this.contextMenuChecks.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                               this.menuCheckEnable,
                                                                                               this.menuCheckDisable,
                                                                                               this.menuCheckEnableAll,
                                                                                               this.menuCheckDisableAll,
                                                                                               this.menuMonitorNow,
                                                                                               this.menuItem7,
                                                                                               this.menuCut,
                                                                                               this.menuCopy,
                                                                                               this.menuPaste,
                                                                                               this.menuItem2,
                                                                                               this.menuDeleteRules,
                                                                                               this.menuRename,
                                                                                               this.menuSProperties,
                                                                                               this.menuRuleProperties});
            this.contextMenuChecks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuChecks.RightToLeft")));
            // 
            // menuCheckEnable
            // 
            this.menuCheckEnable.Enabled = ((bool)(resources.GetObject("menuCheckEnable.Enabled")));
            this.menuCheckEnable.Index = 0;
            this.menuCheckEnable.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuCheckEnable.Shortcut")));
            this.menuCheckEnable.ShowShortcut = ((bool)(resources.GetObject("menuCheckEnable.ShowShortcut")));
            this.menuCheckEnable.Text = resources.GetString("menuCheckEnable.Text");
            this.menuCheckEnable.Visible = ((bool)(resources.GetObject("menuCheckEnable.Visible")));
            this.menuCheckEnable.Click += new System.EventHandler(this.menuCheckEnable_Click);
            // 
            // menuCheckDisable
            // 
            this.menuCheckDisable.Enabled = ((bool)(resources.GetObject("menuCheckDisable.Enabled")));
            this.menuCheckDisable.Index = 1;
            this.menuCheckDisable.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuCheckDisable.Shortcut")));
            this.menuCheckDisable.ShowShortcut = ((bool)(resources.GetObject("menuCheckDisable.ShowShortcut")));
            this.menuCheckDisable.Text = resources.GetString("menuCheckDisable.Text");
            this.menuCheckDisable.Visible = ((bool)(resources.GetObject("menuCheckDisable.Visible")));
            this.menuCheckDisable.Click += new System.EventHandler(this.menuCheckDisable_Click);
            // 
            // menuCheckEnableAll
            // 
            this.menuCheckEnableAll.Enabled = ((bool)(resources.GetObject("menuCheckEnableAll.Enabled")));
            this.menuCheckEnableAll.Index = 2;
            this.menuCheckEnableAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuCheckEnableAll.Shortcut")));
            this.menuCheckEnableAll.ShowShortcut = ((bool)(resources.GetObject("menuCheckEnableAll.ShowShortcut")));
            this.menuCheckEnableAll.Text = resources.GetString("menuCheckEnableAll.Text");
            this.menuCheckEnableAll.Visible = ((bool)(resources.GetObject("menuCheckEnableAll.Visible")));
            this.menuCheckEnableAll.Click += new System.EventHandler(this.menuCheckEnable_Click);
            // 
            // menuCheckDisableAll
            // 
            this.menuCheckDisableAll.Enabled = ((bool)(resources.GetObject("menuCheckDisableAll.Enabled")));
            this.menuCheckDisableAll.Index = 3;
            this.menuCheckDisableAll.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuCheckDisableAll.Shortcut")));
            this.menuCheckDisableAll.ShowShortcut = ((bool)(resources.GetObject("menuCheckDisableAll.ShowShortcut")));
            this.menuCheckDisableAll.Text = resources.GetString("menuCheckDisableAll.Text");
            this.menuCheckDisableAll.Visible = ((bool)(resources.GetObject("menuCheckDisableAll.Visible")));
            this.menuCheckDisableAll.Click += new System.EventHandler(this.menuCheckDisable_Click);
            // 
            // menuMonitorNow
            // 
            this.menuMonitorNow.Enabled = ((bool)(resources.GetObject("menuMonitorNow.Enabled")));
            this.menuMonitorNow.Index = 4;
            this.menuMonitorNow.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuMonitorNow.Shortcut")));
            this.menuMonitorNow.ShowShortcut = ((bool)(resources.GetObject("menuMonitorNow.ShowShortcut")));
            this.menuMonitorNow.Text = resources.GetString("menuMonitorNow.Text");
            this.menuMonitorNow.Visible = ((bool)(resources.GetObject("menuMonitorNow.Visible")));
            this.menuMonitorNow.Click += new System.EventHandler(this.menuMonitorNow_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Enabled = ((bool)(resources.GetObject("menuItem7.Enabled")));
            this.menuItem7.Index = 5;
            this.menuItem7.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem7.Shortcut")));
            this.menuItem7.ShowShortcut = ((bool)(resources.GetObject("menuItem7.ShowShortcut")));
            this.menuItem7.Text = resources.GetString("menuItem7.Text");
            this.menuItem7.Visible = ((bool)(resources.GetObject("menuItem7.Visible")));
            // 
            // menuCut
            // 
            this.menuCut.Enabled = ((bool)(resources.GetObject("menuCut.Enabled")));
            this.menuCut.Index = 6;
            this.menuCut.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuCut.Shortcut")));
            this.menuCut.ShowShortcut = ((bool)(resources.GetObject("menuCut.ShowShortcut")));
            this.menuCut.Text = resources.GetString("menuCut.Text");
            this.menuCut.Visible = ((bool)(resources.GetObject("menuCut.Visible")));
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.Enabled = ((bool)(resources.GetObject("menuCopy.Enabled")));
            this.menuCopy.Index = 7;
            this.menuCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuCopy.Shortcut")));
            this.menuCopy.ShowShortcut = ((bool)(resources.GetObject("menuCopy.ShowShortcut")));
            this.menuCopy.Text = resources.GetString("menuCopy.Text");
            this.menuCopy.Visible = ((bool)(resources.GetObject("menuCopy.Visible")));
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.Enabled = ((bool)(resources.GetObject("menuPaste.Enabled")));
            this.menuPaste.Index = 8;
            this.menuPaste.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuPaste.Shortcut")));
            this.menuPaste.ShowShortcut = ((bool)(resources.GetObject("menuPaste.ShowShortcut")));
            this.menuPaste.Text = resources.GetString("menuPaste.Text");
            this.menuPaste.Visible = ((bool)(resources.GetObject("menuPaste.Visible")));
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
            this.menuItem2.Index = 9;
            this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
            this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
            this.menuItem2.Text = resources.GetString("menuItem2.Text");
            this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
            // 
            // menuDeleteRules
            // 
            this.menuDeleteRules.Enabled = ((bool)(resources.GetObject("menuDeleteRules.Enabled")));
            this.menuDeleteRules.Index = 10;
            this.menuDeleteRules.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuDeleteRules.Shortcut")));
            this.menuDeleteRules.ShowShortcut = ((bool)(resources.GetObject("menuDeleteRules.ShowShortcut")));
            this.menuDeleteRules.Text = resources.GetString("menuDeleteRules.Text");
            this.menuDeleteRules.Visible = ((bool)(resources.GetObject("menuDeleteRules.Visible")));
            this.menuDeleteRules.Click += new System.EventHandler(this.menuDeleteRules_Click);
            // 
            // menuRename
            // 
            this.menuRename.Enabled = ((bool)(resources.GetObject("menuRename.Enabled")));
            this.menuRename.Index = 11;
            this.menuRename.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuRename.Shortcut")));
            this.menuRename.ShowShortcut = ((bool)(resources.GetObject("menuRename.ShowShortcut")));
            this.menuRename.Text = resources.GetString("menuRename.Text");
            this.menuRename.Visible = ((bool)(resources.GetObject("menuRename.Visible")));
            this.menuRename.Click += new System.EventHandler(this.menuRename_Click);
            // 
            // menuSProperties
            // 
            this.menuSProperties.Enabled = ((bool)(resources.GetObject("menuSProperties.Enabled")));
            this.menuSProperties.Index = 12;
            this.menuSProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSProperties.Shortcut")));
            this.menuSProperties.ShowShortcut = ((bool)(resources.GetObject("menuSProperties.ShowShortcut")));
            this.menuSProperties.Text = resources.GetString("menuSProperties.Text");
            this.menuSProperties.Visible = ((bool)(resources.GetObject("menuSProperties.Visible")));
            // 
            // menuRuleProperties
            // 
            this.menuRuleProperties.DefaultItem = true;
            this.menuRuleProperties.Enabled = ((bool)(resources.GetObject("menuRuleProperties.Enabled")));
            this.menuRuleProperties.Index = 13;
            this.menuRuleProperties.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuRuleProperties.Shortcut")));
            this.menuRuleProperties.ShowShortcut = ((bool)(resources.GetObject("menuRuleProperties.ShowShortcut")));
            this.menuRuleProperties.Text = resources.GetString("menuRuleProperties.Text");
            this.menuRuleProperties.Visible = ((bool)(resources.GetObject("menuRuleProperties.Visible")));
            this.menuRuleProperties.Click += new System.EventHandler(this.menuRuleProperties_Click);
            // 
            // imageListArrows
            // 
            this.imageListArrows.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListArrows.ImageSize")));
            this.imageListArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListArrows.ImageStream")));
            this.imageListArrows.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerToolbarUpdate
            // 
            this.timerToolbarUpdate.Interval = 2;
            this.timerToolbarUpdate.Tick += new System.EventHandler(this.timerToolbarUpdate_Tick);
            // 
            // contextMenuMixSelection
            // 
            this.contextMenuMixSelection.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                                    this.menuItemMixCut,
                                                                                                    this.menuItemMixCopy,
                                                                                                    this.menuItemMixPaste,
                                                                                                    this.menuItem15,
                                                                                                    this.menuMixDelete});
            this.contextMenuMixSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuMixSelection.RightToLeft")));
            // 
            // menuItemMixCut
            // 
            this.menuItemMixCut.Enabled = ((bool)(resources.GetObject("menuItemMixCut.Enabled")));
            this.menuItemMixCut.Index = 0;
            this.menuItemMixCut.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemMixCut.Shortcut")));
            this.menuItemMixCut.ShowShortcut = ((bool)(resources.GetObject("menuItemMixCut.ShowShortcut")));
            this.menuItemMixCut.Text = resources.GetString("menuItemMixCut.Text");
            this.menuItemMixCut.Visible = ((bool)(resources.GetObject("menuItemMixCut.Visible")));
            this.menuItemMixCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuItemMixCopy
            // 
            this.menuItemMixCopy.Enabled = ((bool)(resources.GetObject("menuItemMixCopy.Enabled")));
            this.menuItemMixCopy.Index = 1;
            this.menuItemMixCopy.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemMixCopy.Shortcut")));
            this.menuItemMixCopy.ShowShortcut = ((bool)(resources.GetObject("menuItemMixCopy.ShowShortcut")));
            this.menuItemMixCopy.Text = resources.GetString("menuItemMixCopy.Text");
            this.menuItemMixCopy.Visible = ((bool)(resources.GetObject("menuItemMixCopy.Visible")));
            this.menuItemMixCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuItemMixPaste
            // 
            this.menuItemMixPaste.Enabled = ((bool)(resources.GetObject("menuItemMixPaste.Enabled")));
            this.menuItemMixPaste.Index = 2;
            this.menuItemMixPaste.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemMixPaste.Shortcut")));
            this.menuItemMixPaste.ShowShortcut = ((bool)(resources.GetObject("menuItemMixPaste.ShowShortcut")));
            this.menuItemMixPaste.Text = resources.GetString("menuItemMixPaste.Text");
            this.menuItemMixPaste.Visible = ((bool)(resources.GetObject("menuItemMixPaste.Visible")));
            this.menuItemMixPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Enabled = ((bool)(resources.GetObject("menuItem15.Enabled")));
            this.menuItem15.Index = 3;
            this.menuItem15.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem15.Shortcut")));
            this.menuItem15.ShowShortcut = ((bool)(resources.GetObject("menuItem15.ShowShortcut")));
            this.menuItem15.Text = resources.GetString("menuItem15.Text");
            this.menuItem15.Visible = ((bool)(resources.GetObject("menuItem15.Visible")));
            // 
            // menuMixDelete
            // 
            this.menuMixDelete.Enabled = ((bool)(resources.GetObject("menuMixDelete.Enabled")));
            this.menuMixDelete.Index = 4;
            this.menuMixDelete.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuMixDelete.Shortcut")));
            this.menuMixDelete.ShowShortcut = ((bool)(resources.GetObject("menuMixDelete.ShowShortcut")));
            this.menuMixDelete.Text = resources.GetString("menuMixDelete.Text");
            this.menuMixDelete.Visible = ((bool)(resources.GetObject("menuMixDelete.Visible")));
            this.menuMixDelete.Click += new System.EventHandler(this.menuMixDelete_Click);
            // 
            // MonitoringRulesControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MonitoringRulesControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.MonitoringRulesControl_Load);
            this.ParentChanged += new System.EventHandler(this.MonitoringRulesControl_ParentChanged);

        }

        #region Initialization support methods

        //------------------------------------------------------------------------
        /// <summary>
        /// Initializes context menu actions
        /// </summary>

        public void InitializeContextMenuActions(ActionsCollection actions)
        {
            //Clean all the actions
            actions.Clear();

            // Any exception is only logged and never rethrown. Because the list was cleared first,
            // a failure leaves only the actions added before it.
            try
            {
                //Check folder id
                //If root is selected
                if (_FolderId.Length == 0 || _FolderId == "0")
                {
                    //Create new 
                    ActionItem actNew = actions.Add("new", _Strings.GetString("IDS_NEW"), false);
                    // At the root, meaning an empty id or "0", a new folder needs only this
                    // setting to equal "1".
                    if( _Settings.GetString("AllowNewFolder") == "1" )
                    {
                        // Any value other than "1", including a missing setting, leaves the root's
                        // New action with only the rule and wizard entries.
                        actNew.SubActions.Add("newFolder", _Strings.GetString("IDS_FOLDER"), false, new EventOnAction(OnNewFolder));
                    }
                    // Both branches route new rules to OnNewRule but under different keys: this
                    // one at the root, "newCheckInThisFolder" inside a folder.
                    actNew.SubActions.Add("newCheckInComputerDedicated", _Strings.GetString("IDS_RULE"), new EventOnAction(OnNewRule));
                    // The wizard entry is identical in both branches: same key, text, flag and
                    // OnNewWizard handler. A change here must be repeated in the folder branch.
                    actNew.SubActions.Add("newWizard", _Strings.GetString("IDS_NEW_BACTH_CHECKS"), true, new EventOnAction(OnNewWizard));

                    //Search
                    actions.Add("findFolder", _Strings.GetString("IDS_FIND_FOLDER"), true, imageList.Images[14], new EventOnAction(OnFindFolder));

                    //Refresh action
                    actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), true, imageList.Images[8], new EventOnAction(OnRefresh));
                }
                else
                {
                    //Create new 
                    ActionItem actNew = actions.Add("new", _Strings.GetString("IDS_NEW"), false);
                    // Inside a folder, the setting alone is not enough: _ConsultantEdition must
                    // also be true.
                    if( _Settings.GetString("AllowNewFolder") == "1" && _ConsultantEdition)
                    {
                        // Example: with AllowNewFolder set to "1" but _ConsultantEdition false,
                        // New inside a folder offers only the rule and wizard entries, while at
                        // the root the folder entry would still appear.
                        actNew.SubActions.Add("newFolder", _Strings.GetString("IDS_FOLDER"), false, new EventOnAction(OnNewFolder));
                    }
                    // This uses the same overload as the root's rule entry, the one without the
                    // boolean argument, so the two entries are built alike apart from their keys.
                    actNew.SubActions.Add("newCheckInThisFolder", _Strings.GetString("IDS_RULE"), new EventOnAction(OnNewRule));
                    // This matches the root's wizard entry, so the New sub-list differs between
                    // the branches only in the folder gate and the rule entry's key.
                    actNew.SubActions.Add("newWizard", _Strings.GetString("IDS_NEW_BACTH_CHECKS"), true, new EventOnAction(OnNewWizard));

                    //Search, cut, copy
                    actions.Add("findFolder", _Strings.GetString("IDS_FIND_FOLDER"), true, imageList.Images[14], new EventOnAction(OnFindFolder));
                    // Indexes 14, 11, 12, 4 and 8 depend on the order of images in the resource
                    // stream of imageList. If that stream is reordered, the icons shift. If it
                    // shrinks, the indexer throws, and the catch below leaves the list cut short
                    // at this point.
                    ActionItem actCut = actions.Add("cutRules", _Strings.GetString("IDS_CUT"), true, imageList.Images[11], new EventOnAction(OnCut));
                    // The returned items for cut and copy are kept so that their Enabled state can
                    // be set after paste is considered.
                    ActionItem actCopy =actions.Add("copyRules", _Strings.GetString("IDS_COPY"), false, imageList.Images[12], new EventOnAction(OnCopy));

                    //if the paste has data then it appers at this context menu.
                    if (ClipboardData().GetDataPresent(typeof(CheckData)))
                    {
                        // Paste appears only while the clipboard holds CheckData, so the list must
                        // be rebuilt after a cut or copy for it to show up.
                        actions.Add("pasteChecks", "Paste", false, new EventOnAction(OnPaste));
                    }

                    // Cut and copy are always listed inside a folder but disabled without
                    // _ConsultantEdition, whereas the new-folder entry is left out entirely in
                    // that case.
                    actCut.Enabled = _ConsultantEdition;
                    // Paste is not tied to _ConsultantEdition, so clipboard data can be pasted in
                    // either edition once the list has been rebuilt.
                    actCopy.Enabled =_ConsultantEdition;
                    // Delete and Properties are offered only below the root; the root branch has
                    // neither.
                    actions.Add("deleteFolder", _Strings.GetString("IDS_DELETE"), true, imageList.Images[4], new EventOnAction(OnDeleteFolder));

                    //Refresh action
                    actions.Add("refresh", _Strings.GetString("IDS_REFRESH"), false, imageList.Images[8], new EventOnAction(OnRefresh));

                    // Properties goes to OnFolderProperties, the same target that the folder
                    // context menu reaches through its DefaultItem.
                    ActionItem actProp = actions.Add("properties", _Strings.GetString("IDS_PROPERTIES"), true, new EventOnAction(OnFolderProperties));
                    // Only this branch marks a default action, so at the root the list has none.
                    actProp.Default = true;
                }
            }
            catch( Exception e )
            {
                // Only the exception message is logged; the stack trace is lost.
                LANDETROLog.LogEntry(LANDETROLogType.Error, e.Message);
            }
        }

        #endregion

    }
}
