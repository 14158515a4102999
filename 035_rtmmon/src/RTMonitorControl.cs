/*
 * Shows the engine's real-time log as a newest-first virtual list. A one-second timer and the
 * Refresh menu item both call LoadData, which checks the engine service, rereads the log file only
 * when its write time has changed, parses pipe-separated lines and prepends only entries newer
 * than the last date and line already seen. Parsed rows live in _Data, and the list view pulls
 * each row's text, icon and colors from it through its query events. The owning plugin must set
 * _Plugin before LoadData runs, because each completed load writes the item count to the framework
 * status bar. Clear empties _Data and deletes the log file.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceProcess;
using rtmmon.VirtualListView;
using System.IO;
using System.Text;
using GarreNo;
using nsmcrmi;

namespace rtmmon
{
	public class ItemData
	{
		/// <summary>
		/// Index into imageList: LoadData sets 0 for errors, 1 for information and 2 for warnings,
		/// and -1 means no image.
		/// </summary>
		public int ImageIndex = -1;
		public string Date = "";
		public string Type = "";
		public string Description = "";
	
		public ItemData()
		{
		}
	}
	/// <summary>
	/// ArrayList typed for ItemData; the indexer casts on read, so an element of another type added
	/// through the inherited object overloads throws there.
	/// </summary>
	public class ItemDataList : ArrayList
	{
        public void Add(ItemData item)
		{
			base.Add(item);
		}

        public void Remove(ItemData item)
		{
			base.Remove(item);
		}

        public new ItemData this[int index]  
		{
			get 
			{
				return (ItemData)base[index]; 
			}
			set 
			{
				base[index] = value; 
			}
		}
	}

	public class SortComparer : System.Collections.IComparer
	{
		private int _sortColumn = 0;
		private bool _sortAscending = true;
		public SortComparer(int sortColumn, bool sortAscending)
		{
			_sortColumn = sortColumn;
			_sortAscending = sortAscending;
		}
		#region IComparer Members

		/// <summary>
		/// Compares the chosen column's text with String.Compare. For descending order any nonzero
		/// result is replaced by the opposite sign, for example 5 becomes -1, while equal rows stay
		/// 0. Any column other than 0 to 2 compares as equal.
		/// </summary>
		int System.Collections.IComparer.Compare(object x, object y)
		{
			int result = 0;
			ItemData item1 = (ItemData)x;
			ItemData item2 = (ItemData)y;
			switch(_sortColumn)
			{
				case 0:
					result = String.Compare(item1.Date, item2.Date);
					break;
				case 1:
					result = String.Compare(item1.Type, item2.Type);
					break;
				case 2:
					result = String.Compare(item1.Description, item2.Description);
					break;
			}
			if(!_sortAscending && result != 0)
			{
				if(result > 0)
					result = -1;
				else
					result = 1;
			}
			return result;
		}

		#endregion
	}

	public class RTMonitorControl : System.Windows.Forms.UserControl
	{
        private rtmmon.VirtualListView.VirtualListView lvStatus;
        private System.Windows.Forms.ColumnHeader columnDate;
        private System.Windows.Forms.ColumnHeader columnType;
        private System.Windows.Forms.ColumnHeader columnDescription;
        private System.Windows.Forms.ImageList imageList;
		private string _LogFile = "";
		/// <summary>
		/// _LastLine and _LastDate mark the newest log entry already shown, and LoadData adds only
		/// lines after this pair. Starting at 1970 lets every entry pass on the first load.
		/// </summary>
		private int _LastLine = 0;
		private DateTime _LastDate = new DateTime(1970, 1, 1);
		/// <summary>
		/// Write time of the log file at the last successful parse; an unchanged write time skips
		/// the reread.
		/// </summary>
		private DateTime _LastRefresh = new DateTime(1970, 1, 1);
		private System.Windows.Forms.Timer timerRefresh;
		private ItemDataList _Data = new ItemDataList();
		public CommInterface.IPlugin	_Plugin;
		public ServiceController _EngineService;

		private System.Windows.Forms.ContextMenu contextMenuStatus;
		private System.Windows.Forms.MenuItem menuItemClear;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemRefresh;
		private System.Windows.Forms.Label lblServiceStopped;
        private System.Windows.Forms.ImageList imageListArrows;
        private System.ComponentModel.IContainer components;

		public RTMonitorControl()
		{
			InitializeComponent();
			// The engine writes its log in the log folder (see stubs/nsmengine).
			_LogFile = new GlobalConfig().DebugFolder + "\\rtmonitor.log";
			// The service name comes from the branding properties; the controller is refreshed and
			// queried on every load.
			_EngineService = new ServiceController(new Branding().GetProperty("NsmServiceInternal"));
		}

        protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                
            }
            base.Dispose(disposing);
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RTMonitorControl));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.imageListArrows = new System.Windows.Forms.ImageList(this.components);
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.lvStatus = new rtmmon.VirtualListView.VirtualListView();
            this.columnDate = new System.Windows.Forms.ColumnHeader();
            this.columnType = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStatus = new System.Windows.Forms.ContextMenu();
            this.menuItemClear = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItemRefresh = new System.Windows.Forms.MenuItem();
            this.lblServiceStopped = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListArrows
            // 
            this.imageListArrows.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListArrows.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListArrows.ImageStream")));
            this.imageListArrows.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 1000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // lvStatus
            // 
            this.lvStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDate,
            this.columnType,
            this.columnDescription});
            this.lvStatus.ContextMenu = this.contextMenuStatus;
            this.lvStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvStatus.FullRowSelect = true;
            this.lvStatus.ItemCount = 0;
            this.lvStatus.Location = new System.Drawing.Point(0, 0);
            this.lvStatus.Name = "lvStatus";
            this.lvStatus.Size = new System.Drawing.Size(326, 240);
            this.lvStatus.SmallImageList = this.imageList;
            this.lvStatus.TabIndex = 0;
            this.lvStatus.View = System.Windows.Forms.View.Details;
            this.lvStatus.QueryItemColor += new rtmmon.VirtualListView.QueryItemColorHandler(this.lvStatus_QueryItemColor);
            this.lvStatus.QueryItemText += new rtmmon.VirtualListView.QueryItemTextHandler(this.lvStatus_QueryItemText);
            this.lvStatus.QueryItemImage += new rtmmon.VirtualListView.QueryItemImageHandler(this.lvStatus_QueryItemImage);
            this.lvStatus.QueryItem += new rtmmon.VirtualListView.QueryItemHandler(this.lvStatus_QueryItem);
            // 
            // columnDate
            // 
            this.columnDate.Text = "Date";
            this.columnDate.Width = 155;
            // 
            // columnType
            // 
            this.columnType.Text = "Type";
            this.columnType.Width = 70;
            // 
            // columnDescription
            // 
            this.columnDescription.Text = "Description";
            this.columnDescription.Width = 700;
            // 
            // contextMenuStatus
            // 
            this.contextMenuStatus.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemClear,
            this.menuItem4,
            this.menuItemRefresh});
            this.contextMenuStatus.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // menuItemClear
            // 
            this.menuItemClear.Index = 0;
            this.menuItemClear.Text = "&Clear";
            this.menuItemClear.Click += new System.EventHandler(this.menuItemClear_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.Text = "-";
            // 
            // menuItemRefresh
            // 
            this.menuItemRefresh.Index = 2;
            this.menuItemRefresh.Text = "&Refresh";
            this.menuItemRefresh.Click += new System.EventHandler(this.menuItemRefresh_Click);
            // 
            // lblServiceStopped
            // 
            this.lblServiceStopped.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServiceStopped.BackColor = System.Drawing.SystemColors.Window;
            this.lblServiceStopped.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblServiceStopped.Location = new System.Drawing.Point(4, 28);
            this.lblServiceStopped.Name = "lblServiceStopped";
            this.lblServiceStopped.Size = new System.Drawing.Size(320, 16);
            this.lblServiceStopped.TabIndex = 3;
            this.lblServiceStopped.Text = "The NSM Engine Service is stopped.";
            this.lblServiceStopped.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblServiceStopped.Visible = false;
            // 
            // RTMonitorControl
            // 
            this.Controls.Add(this.lblServiceStopped);
            this.Controls.Add(this.lvStatus);
            this.Name = "RTMonitorControl";
            this.Size = new System.Drawing.Size(326, 240);
            this.Resize += new System.EventHandler(this.RTMonitorControl_Resize);
            this.ParentChanged += new System.EventHandler(this.RTMonitorControl_ParentChanged);
            this.ResumeLayout(false);
        }
		#endregion
	

		#region LVS_OWNERDATA Events
		/// <summary>
		/// Returns a blank red item. OnRetrieveVirtualItem then fills in its text and image and,
		/// because a color handler is attached, replaces the red with the QueryItemColor colors.
		/// </summary>
		private void lvStatus_QueryItem(Int32 idx, out System.Windows.Forms.ListViewItem item)
		{
			item = new ListViewItem("");
			item.ForeColor = Color.Red;
		}

		/// <summary>
		/// Indexes outside _Data give -1, meaning no image, instead of throwing.
		/// </summary>
		private void lvStatus_QueryItemImage(Int32 item, Int32 subItem, out Int32 imageIndex)
		{
			if ((item >= 0) && (item < _Data.Count))
				imageIndex = _Data[item].ImageIndex;	
			else
				imageIndex = -1;	
		}

		private void lvStatus_QueryItemText(Int32 item, Int32 subItem, out String text)
		{
			text = "";
			if ((item < 0) || (item >= _Data.Count)) return;
			ItemData data = _Data[item];
			switch(subItem)
			{
				case 0:
					text = data.Date;
					break;
				case 1:
					text = data.Type;
					break;
				case 2:
					text = data.Description;
					break;
			}
		}

		/// <summary>
		/// Every row gets the default window colors, and only rows whose Type is exactly Error get
		/// a pale red background.
		/// </summary>
		private void lvStatus_QueryItemColor(Int32 idx, out Color textColor, out Color textBackground)
		{
			textColor = SystemColors.WindowText;
			textBackground = SystemColors.Window;
			if ((idx < 0) || (idx >= _Data.Count)) return;

			ItemData data = _Data[idx];
			if (data.Type == "Error")
				textBackground = Color.FromArgb(255, 240, 240);
		}

		#endregion

		public void LoadData()
		{
			// With the service stopped, the label is shown and the list is emptied on screen, but
			// _Data is kept, so its rows come back once the service runs and the count is set
			// again.
			if (!IsEngineServiceRunning())
			{
				lblServiceStopped.Visible = true;
				lvStatus.ItemCount = 0;
				lvStatus.Refresh();
				_Plugin.Framework.SetStatuBarText(_Plugin, 0, lvStatus.ItemCount.ToString() + " Items");				
				return;
			}
			else
				lblServiceStopped.Visible = false;

			// The timer is paused during the parse so a tick cannot reenter. Each exit path,
			// including the finally block, turns it back on.
			timerRefresh.Enabled = false;
			if (!System.IO.File.Exists(_LogFile))
			{
				timerRefresh.Enabled = true;
				return;
			}
		
			try
			{
				FileInfo file = new FileInfo(_LogFile);
				if (_LastRefresh == file.LastWriteTime)
				{
					timerRefresh.Enabled = true;
					return;
				}
				// Rows are newest first, so cutting from index 8000 keeps the 8000 newest: with
				// 10500 rows, the last 2500 are removed.
				if (_Data.Count > 10000)
					_Data.RemoveRange(8000, _Data.Count - 8000);
				
				// The write time is read before parsing and stored only after success, so a failed
				// parse is retried on the next tick.
				DateTime writeTime = file.LastWriteTime;
				Encoding enc16 = Encoding.GetEncoding("iso8859-1");
				StreamReader reader = new StreamReader(_LogFile, enc16);
				using (reader)
				{

					string line;
					bool check = false;
					while((line = reader.ReadLine()) != null)
					{
						// Fields are a hexadecimal line number, Unix seconds, the type and the
						// description, and lines with fewer than four fields are skipped. The
						// description ends at the next pipe, and a line number such as 1A parses
						// as 26.
						string[] items = line.Split("|".ToCharArray());
						if (items.Length > 3)
						{
							int currLine = int.Parse(items[0], System.Globalization.NumberStyles.HexNumber);
							DateTime currDate = new DateTime(1970, 1, 1).AddSeconds(int.Parse(items[1])).ToLocalTime();
							// Once one line is newer than the stored date and line pair, check
							// stays true and every later line in the file is taken without
							// comparing.
							if (!check)
							{
								if ((currDate > _LastDate)
									|| ((currDate == _LastDate) && (currLine > _LastLine)))
									check = true;
							}

							if (check)
							{
								_LastDate = currDate;
								_LastLine = currLine;
								ItemData data = new ItemData();
								data.Date = currDate.ToShortDateString() + " " + currDate.ToLongTimeString();
								if (items[2].ToLower() == "error")
								{
									data.ImageIndex = 0;
									data.Type = "Error";
								}
								else if (items[2].ToLower() == "warning")
								{
									data.ImageIndex = 2;
									data.Type = "Warning";
								}
								else
								{
									data.ImageIndex = 1;
									data.Type = "Information";
								}
								data.Description = items[3];
								// Inserting at the front keeps the newest entry at row 0.
								_Data.Insert(0, data);
							}
						}
					}
				}

				_LastRefresh = writeTime;
				lvStatus.ItemCount = _Data.Count;
				lvStatus.Refresh();
				_Plugin.Framework.SetStatuBarText(_Plugin, 0, lvStatus.ItemCount.ToString() + " Items");
			} 
			catch(IOException ex)
			{
				// Read errors are logged only at trace level and retried on the next tick.
				GFILog.LogEntry(GFILogType.trace, ex.Message);
			}
			catch(Exception ex)  
			{
				// Other failures, such as FormatException from a malformed number field, are
				// logged at error level, and the rows parsed so far stay in _Data.
				GFILog.LogEntry(GFILogType.error, ex.Message);
			}
			finally
			{
				timerRefresh.Enabled = true;
			}
		}

		private void RTMonitorControl_Resize(object sender, System.EventArgs e)
		{
		}


		/// <summary>
		/// Fires every second while the control has a parent.
		/// </summary>
		private void timerRefresh_Tick(object sender, System.EventArgs e)
		{
			LoadData();
		}

		/// <summary>
		/// Polling runs only while the control is placed in a parent.
		/// </summary>
		private void RTMonitorControl_ParentChanged(object sender, System.EventArgs e)
		{
			if (this.Parent == null)
				timerRefresh.Enabled = false;
			else
				timerRefresh.Enabled = true;
		}

		private void menuItemRefresh_Click(object sender, System.EventArgs e)
		{
			LoadData();
		}

		/// <summary>
		/// Deleting the log is attempted up to 20 times with no wait between tries, and after that
		/// the error is dropped. _LastDate and _LastLine are not reset, so later entries are still
		/// filtered against them.
		/// </summary>
		private void menuItemClear_Click(object sender, System.EventArgs e)
		{
			_Data.Clear();
			lvStatus.ItemCount = _Data.Count;
			lvStatus.Refresh();

			bool isLocked = true;
			int retryCount = 0;
			while (isLocked && retryCount < 20)
			{
				try
				{
					isLocked = false;
					System.IO.File.Delete(_LogFile);
				}
				catch
				{
					isLocked = true;
					retryCount++;
				}
			}
			_Plugin.Framework.SetStatuBarText(_Plugin, 0, lvStatus.ItemCount.ToString() + " Items");
		}

		/// <summary>
		/// Refresh reloads the status before it is read. Any failure, such as an unknown service
		/// name, is logged and counted as not running.
		/// </summary>
		private bool IsEngineServiceRunning()
		{
			try
			{
				_EngineService.Refresh();
				if(_EngineService.Status == ServiceControllerStatus.Running)
					return true;
			} 
			catch(Exception ex) 
			{
				GFILog.LogEntry(GFILogType.error, ex.Message);
			}
			return false;
		}
	}
}
