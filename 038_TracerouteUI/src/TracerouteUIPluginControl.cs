/*
 * Hosts a user control that runs a traceroute on a background thread and lists one row per hop,
 * with best, average and worst times per hop when the trace repeats. A click on the button first
 * validates the repeat interval, then keeps a most-recent-first list of up to ten hosts and saves
 * the settings. It then copies the options onto a TracerouteOP.TracerouteFunctionalityClass and
 * starts that object's TracerouteHost method on a new thread. The object raises OnData from that
 * thread; the handler moves the call to the UI thread, picks an icon from the slow and very slow
 * thresholds, and adds or replaces the hop's row. Timeout and icon thresholds are edited through a
 * PropertyBag whose read handler keeps them in order. All settings are loaded on Load and saved on
 * each start and on Leave, under the pltracerouteui module.
 */
using System;
using System.Security;
using System.Security.Principal;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommInterface;
using System.Runtime.InteropServices; 
using System.Threading;
using GarreNo;

namespace TracerouteUI
{
	//******************************************************************************
	/// <summary>
	/// Class implements the traceroute plugin UI control.
	/// </summary>
	//******************************************************************************
	public class TracerouteUIPluginControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Label lblHostname;
		private System.Windows.Forms.ComboBox cmbHost;
		private System.Windows.Forms.Button btnTraceroute;
		private System.Windows.Forms.ListViewWOF lvResults;
		private System.Windows.Forms.ImageList imgListLv;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.GroupBox grpBoxStyle;
		private System.Windows.Forms.Panel pnlBottom;
		private TD.SandDock.SandDockManager sandDockManager1;
		private TD.SandDock.DockContainer leftSandDock;
		private TD.SandDock.DockContainer rightSandDock;
		private TD.SandDock.DockContainer bottomSandDock;
		private TD.SandDock.DockContainer topSandDock;
		public TD.SandDock.DockControl dockCntrlOptions;
		private System.Windows.Forms.TabControl tabCntrlOptions;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.Label lblSeconds;
		private System.Windows.Forms.TextBox edSeconds;
		private System.Windows.Forms.CheckBox ckRepeat;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Backs the property grid. Its four specs are keyed by their display text, and those exact
		/// strings must match the case labels in both the get and set handlers, or edits are
		/// silently ignored.
		/// </summary>
		public PropertyBag bagForProperties;
		private System.Windows.Forms.CheckBox ckdontRes;
		private System.Windows.Forms.PropertyGrid propertyGridTraceroute;
		private System.Windows.Forms.GroupBox groupBox1;

		/// <summary>
		/// Milliseconds passed to the traceroute object at each start. Any reply at or above this
		/// value also gets the timeout icon, whatever the other thresholds say.
		/// </summary>
		public int m_nTimeoutMS = 1000;
		/// <summary>
		/// Copied onto the traceroute object at each start. The grid label describes it as the
		/// number of timeouts tolerated before the trace stops.
		/// </summary>
		public int m_nTimeoutSteps = 3;
		/// <summary>
		/// Replies slower than this get icon 2, and replies slower than the very-slow value get
		/// icon 3. The grid getter keeps this value below the very-slow value.
		/// </summary>
		public int m_nSlowResponseIconAfterMS = 250;
		public int m_nVerySlowResponseIconAfterMS = 600;
		/// <summary>
		/// Fallback repeat interval in seconds, used whenever the edit box or the stored setting is
		/// not a positive integer.
		/// </summary>
		public const int m_nDefaultRepeatTracerouteAfterSeconds = 30;

		/// <summary>
		/// Zero-based pass number of a repeating trace. It is reset on each start and raised by one
		/// on each route complete detail message. It is shown one-based in the second column and
		/// serves as the earlier-sample count in CalculateStatistics.
		/// </summary>
		public int m_nRepeatIndex = 0;
		/// <summary>
		/// The three per-hop lists are indexed by hop minus one and hold times as strings. They are
		/// cleared together on each start and always grow together, one entry per hop.
		/// </summary>
		public System.Collections.ArrayList m_arrBestTimes_ms = new System.Collections.ArrayList();
		public System.Collections.ArrayList m_arrWorstTimes_ms = new System.Collections.ArrayList();
		public System.Collections.ArrayList m_arrAverageTimes_ms = new System.Collections.ArrayList();

		public bool m_bThreadStopped = false;

		/// <summary>
		/// Created on the first click and reused for later runs, so its OnData subscription is
		/// added only once.
		/// </summary>
		public TracerouteOP.TracerouteFunctionalityClass m_thObjTraceroute = null;
		/// <summary>
		/// Replaced by a new thread on each start. Its IsAlive state decides whether a click stops
		/// the current run or starts a new one.
		/// </summary>
		public System.Threading.Thread m_thThreadTraceroute = null;

		/// <summary>
		/// Res string loader and repository.
		/// </summary>
		internal nsmcrmi.ResStrings m_resStrings = new nsmcrmi.ResStrings();

		//******************************************************************************
		/// <summary>
		/// Class constructor
		/// </summary>
		//******************************************************************************
		public TracerouteUIPluginControl()
		{
			// Creates the child controls and wires the Load, Leave, click, key, text and checkbox
			// handlers before the property bag is built.
			InitializeComponent();

			//*****************************CREATE PROPERTY BAG*************************************
			bagForProperties = new PropertyBag();
			// Grid reads and writes are routed to these two handlers, which map each property name
			// to its field.
			bagForProperties.GetValue += new PropertySpecEventHandler(this.bagForProperties_GetValue);
			bagForProperties.SetValue += new PropertySpecEventHandler(this.bagForProperties_SetValue);

			// The last argument takes the field's value at construction time, before
			// LoadUIConfigFromFile may replace it on Load.
			bagForProperties.Properties.Add( new PropertySpec("Return timeout after (ms):","System.Int32",
				"Traceroute response settings",null,(int)m_nTimeoutMS));

			bagForProperties.Properties.Add( new PropertySpec ("Timeout steps before stop:","System.Int32",
				"Traceroute response settings",null,(int)m_nTimeoutSteps));

			bagForProperties.Properties.Add( new PropertySpec("Slow response icon after (ms):","System.Int32",
				"Traceroute response settings",null,(int)m_nSlowResponseIconAfterMS));

			bagForProperties.Properties.Add( new PropertySpec("Very slow response icon after (ms):","System.Int32",
				"Traceroute response settings",null,(int)m_nVerySlowResponseIconAfterMS));

			//*************************************************************************************

			m_resStrings.SetModule("pltracerouteui");
		}

        /// <summary>
        /// Finalizer: if a traceroute object exists, it sets that object's stop flag and aborts the
        /// worker thread when the thread is still alive.
        /// </summary>
        ~TracerouteUIPluginControl()
		{
			if(m_thObjTraceroute != null)
			{
				m_thObjTraceroute.m_bThreadStopped = true;
				if(m_thThreadTraceroute != null && m_thThreadTraceroute.IsAlive == true)
				{
					m_thThreadTraceroute.Abort();
				}
			}

		}

		/// <summary>
		/// Every read clamps the field before returning it, so out-of-order or nonpositive values
		/// are repaired the next time the grid shows them. The required order is slow &lt; very
		/// slow &lt; timeout, and nonpositive values go back to their defaults. The clamped value
		/// is written back to the field, so the traceroute also uses it.
		/// </summary>
		private void bagForProperties_GetValue(object sender, PropertySpecEventArgs e)
		//******************************************************************************
		/// <summary>
		/// PropertyGrid getvalue eventhandler
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Arguments</param>
		//******************************************************************************
		{
			switch(e.Property.Name)
			{
				case "Return timeout after (ms):":
				{
					if(m_nTimeoutMS <= 0)
					{
						m_nTimeoutMS = 100;
					}

					// Keeps the timeout above the very-slow threshold. Example: a timeout of 500
					// with very slow at 600 reads back as 601.
					if(m_nTimeoutMS <= m_nVerySlowResponseIconAfterMS)
					{
						m_nTimeoutMS = m_nVerySlowResponseIconAfterMS + 1;
					}
					e.Value = m_nTimeoutMS;
					break;
				}

				case "Timeout steps before stop:":
				{
					// A nonpositive step count goes back to 3, so at least one step is always
					// passed to the worker.
					if(m_nTimeoutSteps <= 0)
					{
						m_nTimeoutSteps = 3;
					}

					if(m_nTimeoutSteps < 1)
					{
						m_nTimeoutSteps = 1;
					}

					e.Value = m_nTimeoutSteps;
					break;
				}
		
				case "Slow response icon after (ms):":
				{
					if(m_nSlowResponseIconAfterMS <= 0)
					{
						m_nSlowResponseIconAfterMS = 250;
					}

					// Capped just below very slow. Example: slow 700 with very slow 600 becomes
					// 599.
					if(m_nSlowResponseIconAfterMS >= m_nVerySlowResponseIconAfterMS)
					{
						m_nSlowResponseIconAfterMS = m_nVerySlowResponseIconAfterMS - 1;
					}

					e.Value = m_nSlowResponseIconAfterMS;
					break;
				}

				case "Very slow response icon after (ms):":
				{
					if(m_nVerySlowResponseIconAfterMS <= 0)
					{
						m_nVerySlowResponseIconAfterMS = 600;
					}

					// Pushed above slow first, then capped below the timeout; if the two bounds
					// conflict, the cap wins. Example with slow 250 and timeout 1000: 1200 becomes
					// 999, and 200 becomes 251.
					if(m_nVerySlowResponseIconAfterMS <= m_nSlowResponseIconAfterMS)
					{
						m_nVerySlowResponseIconAfterMS = m_nSlowResponseIconAfterMS + 1;
					}

					if(m_nVerySlowResponseIconAfterMS >= m_nTimeoutMS)
					{
						m_nVerySlowResponseIconAfterMS = m_nTimeoutMS - 1;
					}

					e.Value = m_nVerySlowResponseIconAfterMS;
					break;
				}

				default:
				{
					break;
				}
			}
		}

		/// <summary>
		/// Stores the grid's value unchecked. Ordering and positivity are enforced only when
		/// GetValue next reads the field. The cast assumes a boxed Int32, as each spec declares.
		/// </summary>
		private void bagForProperties_SetValue(object sender, PropertySpecEventArgs e)
		//******************************************************************************
		/// <summary>
		/// PropertyGrid setvalue eventhandler
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Arguments</param>
		//******************************************************************************
		{
			switch(e.Property.Name)
			{
				case "Return timeout after (ms):":
				{
					m_nTimeoutMS = (int)e.Value;
					break;
				}

				case "Timeout steps before stop:":
				{
					m_nTimeoutSteps = (int)e.Value;
					break;
				}
		
				case "Slow response icon after (ms):":
				{
					m_nSlowResponseIconAfterMS = (int)e.Value;
					break;
				}

				case "Very slow response icon after (ms):":
				{
					m_nVerySlowResponseIconAfterMS = (int)e.Value;
					break;
				}

				default:
				{
					break;
				}
			}
		}

		//******************************************************************************
		/// <summary>
		/// Traceroute data event is called from the traceroute thread.
		/// </summary>
		/// <param name="nHop"></param>
		/// <param name="nTime_ms"></param>
		/// <param name="bDetailMessage"></param>
		/// <param name="bTimeout"></param>
		/// <param name="strMessage"></param>
		/// <param name="strRouterIPAddress"></param>
		/// <param name="strRouterName"></param>
		//******************************************************************************
		private void thObjTraceroute_Data(int nHop, int nTime_ms, bool bDetailMessage, bool bTimeout, string strMessage, string strRouterIPAddress, string strRouterName)
		{
			// Raised on the traceroute thread: the list is only touched on its own thread.
			if(InvokeRequired)
			{
				// Invoke blocks the traceroute thread until this same method has run on the UI
				// thread with the same arguments, so rows are handled in the order the events were
				// raised.
				Invoke(new TracerouteOP.OnDataDelegate(thObjTraceroute_Data), new object[] {nHop, nTime_ms, bDetailMessage, bTimeout, strMessage, strRouterIPAddress, strRouterName});
				return;
			}
			LANDETROLog.LogEntry(LANDETROLogType.Debug, "OnData event called with nHop=" + nHop + " strRouterIPAddress=" + strRouterIPAddress + " strRouterName =" + strRouterName);

			//If this is the very last event from thread (ExitThread)
			if(strMessage == "ThreadIsTerminated")
			{
				// ThreadIsTerminated is handled before anything else. The button is re-enabled
				// only if a Stop click had disabled it, and the list is left untouched.
				if(btnTraceroute.Enabled == false)
				{
					UIEnable();
					btnTraceroute.Enabled = true;
				}

				return;
			}

			// Index of the row touched by this event, passed to UpdateItem so only that row is
			// refreshed.
			int nAddedListViewItemIndex = 0;

			// IndexOf must be greater than zero, so the word counts only when it is not at the
			// very start of the message. The message still falls through to the checks below.
			if(bDetailMessage && strMessage.IndexOf("finished") > 0)
			{
				//UI enable after the "complete route" message was found.
				UIEnable();
			}

			//When host was not found we don`t want to get event OnData from thread.
			if(bDetailMessage && strMessage.IndexOf("not found") > 0)
			{
				//UI enable after the "hostname not found" message was found.
				UIEnable();

				//Add the error message first.
				ListViewItem tacLvi = new ListViewItem("",1);
				// Icon 0 is the same image used for timeout and aborted rows. The hop and pass
				// columns stay blank, and the third column shows the unknown-host text formatted
				// with the entered host.
				tacLvi.ImageIndex = 0;
				tacLvi.SubItems.Add("");
				tacLvi.SubItems.Add(m_resStrings.GetFormatedString("IDS_UnknownHost", new System.Object [] {cmbHost.Text}));
				nAddedListViewItemIndex = lvResults.Items.Count;
				lvResults.Items.Add(tacLvi);
				lvResults.UpdateItem(nAddedListViewItemIndex);
			}

			//If the traceroute was cancelled by user, we should not catch new events from the thread.
			if(m_thObjTraceroute.m_bThreadStopped == true)
			{
				UIEnable();
				return;
			}

			//Prepare the ListViewItem for adding the results.
			int nBestTime_ms = 0;
			int nWorstTime_ms = 0;
			int nAverageTime_ms = 0;
			// Plain events and timeouts both produce a hop row. Other detail messages only advance
			// the pass counter.
			if(bDetailMessage == false || bTimeout == true)
			{
				//NORMAL RETURN
				ListViewItem tacLvi = new ListViewItem(nHop.ToString(),1);
				// Second column is the one-based pass number.
				tacLvi.SubItems.Add(System.Convert.ToString(m_nRepeatIndex + 1));
				// A timeout row keeps icon 0, shows the router address with a timed-out note, and
				// still feeds nTime_ms into the statistics.
				if(bTimeout == true && m_thThreadTraceroute.ThreadState != System.Threading.ThreadState.Aborted)
				{
					tacLvi.SubItems.Add(strRouterIPAddress + "(Request timed out)");
					tacLvi.SubItems.Add(nTime_ms.ToString());
					CalculateStatistics(nHop,nTime_ms,out nBestTime_ms, out nWorstTime_ms, out nAverageTime_ms);
					tacLvi.SubItems.Add(nBestTime_ms.ToString());
					tacLvi.SubItems.Add(nAverageTime_ms.ToString());
					tacLvi.SubItems.Add(nWorstTime_ms.ToString());
					tacLvi.ImageIndex = 0;
				}
				else
				{
					// The router name is shown in parentheses only when it is nonempty and differs
					// from the address; otherwise the address is shown alone.
					if(strRouterIPAddress != strRouterName && strRouterName != "")
					{
						tacLvi.SubItems.Add(strRouterIPAddress + "(" + strRouterName + ")");
					}
					else
					{
						if(m_thThreadTraceroute.ThreadState != System.Threading.ThreadState.Aborted)
						{
							tacLvi.SubItems.Add(strRouterIPAddress);
						}
					}

					//Response time icon....
					if(nTime_ms > m_nSlowResponseIconAfterMS)
					{
						tacLvi.ImageIndex = 2;
						if(nTime_ms > m_nVerySlowResponseIconAfterMS)
						{
							tacLvi.ImageIndex = 3;
						}
					}
					else
					{
						tacLvi.ImageIndex = 1;
					}

					if(nTime_ms >= m_nTimeoutMS)
					{
						tacLvi.ImageIndex = 0;
					}

					tacLvi.SubItems.Add(nTime_ms.ToString());
					CalculateStatistics(nHop,nTime_ms,out nBestTime_ms, out nWorstTime_ms, out nAverageTime_ms);
					tacLvi.SubItems.Add(nBestTime_ms.ToString());
					tacLvi.SubItems.Add(nAverageTime_ms.ToString());
					tacLvi.SubItems.Add(nWorstTime_ms.ToString());
				}

				// Hop n sits at row n-1. On a repeat pass the existing row is replaced, so the
				// list keeps one row per hop; a hop beyond the current rows is appended. Example:
				// with five rows, hop 3 replaces row 2 and hop 6 is added as row 5.
				if(nHop-1 <= (lvResults.Items.Count-1))
				{
					nAddedListViewItemIndex = nHop-1;
					lvResults.Items[nHop-1] = tacLvi;
					lvResults.UpdateItem(nAddedListViewItemIndex);
				}
				else
				{
					nAddedListViewItemIndex = lvResults.Items.Count;
					lvResults.Items.Add(tacLvi);
					lvResults.UpdateItem(nAddedListViewItemIndex);
				}
			}
			else
			{
				//DETAIL RETURN
				//Count the index of repeat traceroute
				if(strMessage.IndexOf("route complete") > 0)
				{
					// Counting passes only on route complete makes the next pass's rows show the
					// next number, and makes CalculateStatistics average into existing entries
					// instead of appending new ones.
					m_nRepeatIndex++;
				}
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unsubscribes first, so later events from the worker no longer reach this handler. It
			// then sets the stop flag and aborts the thread if it is still alive.
			if( disposing )
			{
				if(m_thObjTraceroute != null)
				{
					m_thObjTraceroute.OnData -= new TracerouteOP.OnDataDelegate(thObjTraceroute_Data);
					m_thObjTraceroute.m_bThreadStopped = true;
					if(m_thThreadTraceroute != null && m_thThreadTraceroute.IsAlive == true)
					{
						m_thThreadTraceroute.Abort();
					}
				}
				if(components != null)
			    {
					components.Dispose();
				}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TracerouteUIPluginControl));
			this.pnlTop = new System.Windows.Forms.Panel();
			this.btnTraceroute = new System.Windows.Forms.Button();
			this.cmbHost = new System.Windows.Forms.ComboBox();
			this.lblHostname = new System.Windows.Forms.Label();
			this.grpBoxStyle = new System.Windows.Forms.GroupBox();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.lvResults = new System.Windows.Forms.ListViewWOF();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.imgListLv = new System.Windows.Forms.ImageList(this.components);
			this.sandDockManager1 = new TD.SandDock.SandDockManager();
			this.leftSandDock = new TD.SandDock.DockContainer();
			this.rightSandDock = new TD.SandDock.DockContainer();
			this.dockCntrlOptions = new TD.SandDock.DockControl();
			this.tabCntrlOptions = new System.Windows.Forms.TabControl();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.propertyGridTraceroute = new System.Windows.Forms.PropertyGrid();
			this.lblSeconds = new System.Windows.Forms.Label();
			this.edSeconds = new System.Windows.Forms.TextBox();
			this.ckRepeat = new System.Windows.Forms.CheckBox();
			this.ckdontRes = new System.Windows.Forms.CheckBox();
			this.bottomSandDock = new TD.SandDock.DockContainer();
			this.topSandDock = new TD.SandDock.DockContainer();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.rightSandDock.SuspendLayout();
			this.dockCntrlOptions.SuspendLayout();
			this.tabCntrlOptions.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlTop
			// 
			this.pnlTop.AccessibleDescription = ((string)(resources.GetObject("pnlTop.AccessibleDescription")));
			this.pnlTop.AccessibleName = ((string)(resources.GetObject("pnlTop.AccessibleName")));
			this.pnlTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlTop.Anchor")));
			this.pnlTop.AutoScroll = ((bool)(resources.GetObject("pnlTop.AutoScroll")));
			this.pnlTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMargin")));
			this.pnlTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlTop.AutoScrollMinSize")));
			this.pnlTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlTop.BackgroundImage")));
			this.pnlTop.Controls.Add(this.btnTraceroute);
			this.pnlTop.Controls.Add(this.cmbHost);
			this.pnlTop.Controls.Add(this.lblHostname);
			this.pnlTop.Controls.Add(this.grpBoxStyle);
			this.pnlTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlTop.Dock")));
			this.pnlTop.Enabled = ((bool)(resources.GetObject("pnlTop.Enabled")));
			this.pnlTop.Font = ((System.Drawing.Font)(resources.GetObject("pnlTop.Font")));
			this.pnlTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlTop.ImeMode")));
			this.pnlTop.Location = ((System.Drawing.Point)(resources.GetObject("pnlTop.Location")));
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlTop.RightToLeft")));
			this.pnlTop.Size = ((System.Drawing.Size)(resources.GetObject("pnlTop.Size")));
			this.pnlTop.TabIndex = ((int)(resources.GetObject("pnlTop.TabIndex")));
			this.pnlTop.Text = resources.GetString("pnlTop.Text");
			this.pnlTop.Visible = ((bool)(resources.GetObject("pnlTop.Visible")));
			// 
			// btnTraceroute
			// 
			this.btnTraceroute.AccessibleDescription = ((string)(resources.GetObject("btnTraceroute.AccessibleDescription")));
			this.btnTraceroute.AccessibleName = ((string)(resources.GetObject("btnTraceroute.AccessibleName")));
			this.btnTraceroute.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnTraceroute.Anchor")));
			this.btnTraceroute.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTraceroute.BackgroundImage")));
			this.btnTraceroute.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnTraceroute.Dock")));
			this.btnTraceroute.Enabled = ((bool)(resources.GetObject("btnTraceroute.Enabled")));
			this.btnTraceroute.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnTraceroute.FlatStyle")));
			this.btnTraceroute.Font = ((System.Drawing.Font)(resources.GetObject("btnTraceroute.Font")));
			this.btnTraceroute.Image = ((System.Drawing.Image)(resources.GetObject("btnTraceroute.Image")));
			this.btnTraceroute.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnTraceroute.ImageAlign")));
			this.btnTraceroute.ImageIndex = ((int)(resources.GetObject("btnTraceroute.ImageIndex")));
			this.btnTraceroute.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnTraceroute.ImeMode")));
			this.btnTraceroute.Location = ((System.Drawing.Point)(resources.GetObject("btnTraceroute.Location")));
			this.btnTraceroute.Name = "btnTraceroute";
			this.btnTraceroute.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnTraceroute.RightToLeft")));
			this.btnTraceroute.Size = ((System.Drawing.Size)(resources.GetObject("btnTraceroute.Size")));
			this.btnTraceroute.TabIndex = ((int)(resources.GetObject("btnTraceroute.TabIndex")));
			this.btnTraceroute.Text = resources.GetString("btnTraceroute.Text");
			this.btnTraceroute.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnTraceroute.TextAlign")));
			this.btnTraceroute.Visible = ((bool)(resources.GetObject("btnTraceroute.Visible")));
			this.btnTraceroute.Click += new System.EventHandler(this.btnTraceroute_Click);
			// 
			// cmbHost
			// 
			this.cmbHost.AccessibleDescription = ((string)(resources.GetObject("cmbHost.AccessibleDescription")));
			this.cmbHost.AccessibleName = ((string)(resources.GetObject("cmbHost.AccessibleName")));
			this.cmbHost.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbHost.Anchor")));
			this.cmbHost.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbHost.BackgroundImage")));
			this.cmbHost.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbHost.Dock")));
			this.cmbHost.Enabled = ((bool)(resources.GetObject("cmbHost.Enabled")));
			this.cmbHost.Font = ((System.Drawing.Font)(resources.GetObject("cmbHost.Font")));
			this.cmbHost.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbHost.ImeMode")));
			this.cmbHost.IntegralHeight = ((bool)(resources.GetObject("cmbHost.IntegralHeight")));
			this.cmbHost.ItemHeight = ((int)(resources.GetObject("cmbHost.ItemHeight")));
			this.cmbHost.Location = ((System.Drawing.Point)(resources.GetObject("cmbHost.Location")));
			this.cmbHost.MaxDropDownItems = ((int)(resources.GetObject("cmbHost.MaxDropDownItems")));
			this.cmbHost.MaxLength = ((int)(resources.GetObject("cmbHost.MaxLength")));
			this.cmbHost.Name = "cmbHost";
			this.cmbHost.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbHost.RightToLeft")));
			this.cmbHost.Size = ((System.Drawing.Size)(resources.GetObject("cmbHost.Size")));
			this.cmbHost.TabIndex = ((int)(resources.GetObject("cmbHost.TabIndex")));
			this.cmbHost.Text = resources.GetString("cmbHost.Text");
			this.cmbHost.Visible = ((bool)(resources.GetObject("cmbHost.Visible")));
			this.cmbHost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbHost_KeyDown);
			this.cmbHost.TextChanged += new System.EventHandler(this.cmbHost_TextChanged);
			// 
			// lblHostname
			// 
			this.lblHostname.AccessibleDescription = ((string)(resources.GetObject("lblHostname.AccessibleDescription")));
			this.lblHostname.AccessibleName = ((string)(resources.GetObject("lblHostname.AccessibleName")));
			this.lblHostname.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHostname.Anchor")));
			this.lblHostname.AutoSize = ((bool)(resources.GetObject("lblHostname.AutoSize")));
			this.lblHostname.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHostname.Dock")));
			this.lblHostname.Enabled = ((bool)(resources.GetObject("lblHostname.Enabled")));
			this.lblHostname.Font = ((System.Drawing.Font)(resources.GetObject("lblHostname.Font")));
			this.lblHostname.Image = ((System.Drawing.Image)(resources.GetObject("lblHostname.Image")));
			this.lblHostname.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHostname.ImageAlign")));
			this.lblHostname.ImageIndex = ((int)(resources.GetObject("lblHostname.ImageIndex")));
			this.lblHostname.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHostname.ImeMode")));
			this.lblHostname.Location = ((System.Drawing.Point)(resources.GetObject("lblHostname.Location")));
			this.lblHostname.Name = "lblHostname";
			this.lblHostname.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHostname.RightToLeft")));
			this.lblHostname.Size = ((System.Drawing.Size)(resources.GetObject("lblHostname.Size")));
			this.lblHostname.TabIndex = ((int)(resources.GetObject("lblHostname.TabIndex")));
			this.lblHostname.Text = resources.GetString("lblHostname.Text");
			this.lblHostname.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHostname.TextAlign")));
			this.lblHostname.Visible = ((bool)(resources.GetObject("lblHostname.Visible")));
			// 
			// grpBoxStyle
			// 
			this.grpBoxStyle.AccessibleDescription = ((string)(resources.GetObject("grpBoxStyle.AccessibleDescription")));
			this.grpBoxStyle.AccessibleName = ((string)(resources.GetObject("grpBoxStyle.AccessibleName")));
			this.grpBoxStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpBoxStyle.Anchor")));
			this.grpBoxStyle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpBoxStyle.BackgroundImage")));
			this.grpBoxStyle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpBoxStyle.Dock")));
			this.grpBoxStyle.Enabled = ((bool)(resources.GetObject("grpBoxStyle.Enabled")));
			this.grpBoxStyle.Font = ((System.Drawing.Font)(resources.GetObject("grpBoxStyle.Font")));
			this.grpBoxStyle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpBoxStyle.ImeMode")));
			this.grpBoxStyle.Location = ((System.Drawing.Point)(resources.GetObject("grpBoxStyle.Location")));
			this.grpBoxStyle.Name = "grpBoxStyle";
			this.grpBoxStyle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpBoxStyle.RightToLeft")));
			this.grpBoxStyle.Size = ((System.Drawing.Size)(resources.GetObject("grpBoxStyle.Size")));
			this.grpBoxStyle.TabIndex = ((int)(resources.GetObject("grpBoxStyle.TabIndex")));
			this.grpBoxStyle.TabStop = false;
			this.grpBoxStyle.Text = resources.GetString("grpBoxStyle.Text");
			this.grpBoxStyle.Visible = ((bool)(resources.GetObject("grpBoxStyle.Visible")));

			// 
			// pnlBottom
			// 
			this.pnlBottom.AccessibleDescription = ((string)(resources.GetObject("pnlBottom.AccessibleDescription")));
			this.pnlBottom.AccessibleName = ((string)(resources.GetObject("pnlBottom.AccessibleName")));
			this.pnlBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlBottom.Anchor")));
			this.pnlBottom.AutoScroll = ((bool)(resources.GetObject("pnlBottom.AutoScroll")));
			this.pnlBottom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMargin")));
			this.pnlBottom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMinSize")));
			this.pnlBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBottom.BackgroundImage")));
			this.pnlBottom.Controls.Add(this.lvResults);
			this.pnlBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlBottom.Dock")));
			this.pnlBottom.Enabled = ((bool)(resources.GetObject("pnlBottom.Enabled")));
			this.pnlBottom.Font = ((System.Drawing.Font)(resources.GetObject("pnlBottom.Font")));
			this.pnlBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlBottom.ImeMode")));
			this.pnlBottom.Location = ((System.Drawing.Point)(resources.GetObject("pnlBottom.Location")));
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlBottom.RightToLeft")));
			this.pnlBottom.Size = ((System.Drawing.Size)(resources.GetObject("pnlBottom.Size")));
			this.pnlBottom.TabIndex = ((int)(resources.GetObject("pnlBottom.TabIndex")));
			this.pnlBottom.Text = resources.GetString("pnlBottom.Text");
			this.pnlBottom.Visible = ((bool)(resources.GetObject("pnlBottom.Visible")));
			// 
			// lvResults
			// 
			this.lvResults.AccessibleDescription = ((string)(resources.GetObject("lvResults.AccessibleDescription")));
			this.lvResults.AccessibleName = ((string)(resources.GetObject("lvResults.AccessibleName")));
			this.lvResults.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvResults.Alignment")));
			this.lvResults.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvResults.Anchor")));
			this.lvResults.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvResults.BackgroundImage")));
			this.lvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeader1,
																						 this.columnHeader2,
																						 this.columnHeader3,
																						 this.columnHeader4,
																						 this.columnHeader5,
																						 this.columnHeader6,
																						 this.columnHeader7});
			this.lvResults.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvResults.Dock")));
			this.lvResults.Enabled = ((bool)(resources.GetObject("lvResults.Enabled")));
			this.lvResults.Font = ((System.Drawing.Font)(resources.GetObject("lvResults.Font")));
			this.lvResults.FullRowSelect = true;
			this.lvResults.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvResults.ImeMode")));
			this.lvResults.LabelWrap = ((bool)(resources.GetObject("lvResults.LabelWrap")));
			this.lvResults.Location = ((System.Drawing.Point)(resources.GetObject("lvResults.Location")));
			this.lvResults.MultiSelect = false;
			this.lvResults.Name = "lvResults";
			this.lvResults.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvResults.RightToLeft")));
			this.lvResults.Size = ((System.Drawing.Size)(resources.GetObject("lvResults.Size")));
			this.lvResults.SmallImageList = this.imgListLv;
			this.lvResults.TabIndex = ((int)(resources.GetObject("lvResults.TabIndex")));
			this.lvResults.Text = resources.GetString("lvResults.Text");
			this.lvResults.View = System.Windows.Forms.View.Details;
			this.lvResults.Visible = ((bool)(resources.GetObject("lvResults.Visible")));
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
			this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
			this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
			this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
			this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = resources.GetString("columnHeader3.Text");
			this.columnHeader3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader3.TextAlign")));
			this.columnHeader3.Width = ((int)(resources.GetObject("columnHeader3.Width")));
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = resources.GetString("columnHeader4.Text");
			this.columnHeader4.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader4.TextAlign")));
			this.columnHeader4.Width = ((int)(resources.GetObject("columnHeader4.Width")));
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = resources.GetString("columnHeader5.Text");
			this.columnHeader5.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader5.TextAlign")));
			this.columnHeader5.Width = ((int)(resources.GetObject("columnHeader5.Width")));
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = resources.GetString("columnHeader6.Text");
			this.columnHeader6.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader6.TextAlign")));
			this.columnHeader6.Width = ((int)(resources.GetObject("columnHeader6.Width")));
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = resources.GetString("columnHeader7.Text");
			this.columnHeader7.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader7.TextAlign")));
			this.columnHeader7.Width = ((int)(resources.GetObject("columnHeader7.Width")));
			// 
			// imgListLv
			// 
			this.imgListLv.ImageSize = ((System.Drawing.Size)(resources.GetObject("imgListLv.ImageSize")));
			this.imgListLv.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListLv.ImageStream")));
			this.imgListLv.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// sandDockManager1
			// 
			this.sandDockManager1.DockingHints = TD.SandDock.DockingHints.None;
			this.sandDockManager1.OwnerForm = null;
			this.sandDockManager1.Renderer = new TD.SandDock.Rendering.EverettRenderer();
			// 
			// leftSandDock
			// 
			this.leftSandDock.AccessibleDescription = ((string)(resources.GetObject("leftSandDock.AccessibleDescription")));
			this.leftSandDock.AccessibleName = ((string)(resources.GetObject("leftSandDock.AccessibleName")));
			this.leftSandDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("leftSandDock.Anchor")));
			this.leftSandDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("leftSandDock.BackgroundImage")));
			this.leftSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("leftSandDock.Dock")));
			this.leftSandDock.Enabled = ((bool)(resources.GetObject("leftSandDock.Enabled")));
			this.leftSandDock.Font = ((System.Drawing.Font)(resources.GetObject("leftSandDock.Font")));
			this.leftSandDock.Guid = new System.Guid("67c168c5-756c-4dd3-98f3-a68081f0b96d");
			this.leftSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("leftSandDock.ImeMode")));
			this.leftSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
			this.leftSandDock.Location = ((System.Drawing.Point)(resources.GetObject("leftSandDock.Location")));
			this.leftSandDock.Manager = this.sandDockManager1;
			this.leftSandDock.Name = "leftSandDock";
			this.leftSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("leftSandDock.RightToLeft")));
			this.leftSandDock.Size = ((System.Drawing.Size)(resources.GetObject("leftSandDock.Size")));
			this.leftSandDock.TabIndex = ((int)(resources.GetObject("leftSandDock.TabIndex")));
			this.leftSandDock.Text = resources.GetString("leftSandDock.Text");
			this.leftSandDock.Visible = ((bool)(resources.GetObject("leftSandDock.Visible")));
			// 
			// rightSandDock
			// 
			this.rightSandDock.AccessibleDescription = ((string)(resources.GetObject("rightSandDock.AccessibleDescription")));
			this.rightSandDock.AccessibleName = ((string)(resources.GetObject("rightSandDock.AccessibleName")));
			this.rightSandDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rightSandDock.Anchor")));
			this.rightSandDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rightSandDock.BackgroundImage")));
			this.rightSandDock.Controls.Add(this.dockCntrlOptions);
			this.rightSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rightSandDock.Dock")));
			this.rightSandDock.Enabled = ((bool)(resources.GetObject("rightSandDock.Enabled")));
			this.rightSandDock.Font = ((System.Drawing.Font)(resources.GetObject("rightSandDock.Font")));
			this.rightSandDock.Guid = new System.Guid("d4d0fc63-630b-4331-b3d3-46c2e75f642f");
			this.rightSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rightSandDock.ImeMode")));
			this.rightSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
																																   new TD.SandDock.ControlLayoutSystem(281, 430, new TD.SandDock.DockControl[] {
																																																									   this.dockCntrlOptions}, this.dockCntrlOptions)});
			this.rightSandDock.Location = ((System.Drawing.Point)(resources.GetObject("rightSandDock.Location")));
			this.rightSandDock.Manager = this.sandDockManager1;
			this.rightSandDock.MaximumSize = 281;
			this.rightSandDock.MinimumSize = 281;
			this.rightSandDock.Name = "rightSandDock";
			this.rightSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rightSandDock.RightToLeft")));
			this.rightSandDock.Sizable = false;
			this.rightSandDock.Size = ((System.Drawing.Size)(resources.GetObject("rightSandDock.Size")));
			this.rightSandDock.TabIndex = ((int)(resources.GetObject("rightSandDock.TabIndex")));
			this.rightSandDock.Text = resources.GetString("rightSandDock.Text");
			this.rightSandDock.Visible = ((bool)(resources.GetObject("rightSandDock.Visible")));
			// 
			// dockCntrlOptions
			// 
			this.dockCntrlOptions.AccessibleDescription = ((string)(resources.GetObject("dockCntrlOptions.AccessibleDescription")));
			this.dockCntrlOptions.AccessibleName = ((string)(resources.GetObject("dockCntrlOptions.AccessibleName")));
			this.dockCntrlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dockCntrlOptions.Anchor")));
			this.dockCntrlOptions.AutoScroll = ((bool)(resources.GetObject("dockCntrlOptions.AutoScroll")));
			this.dockCntrlOptions.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("dockCntrlOptions.AutoScrollMargin")));
			this.dockCntrlOptions.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("dockCntrlOptions.AutoScrollMinSize")));
			this.dockCntrlOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dockCntrlOptions.BackgroundImage")));
			this.dockCntrlOptions.Closable = false;
			this.dockCntrlOptions.Controls.Add(this.tabCntrlOptions);
			this.dockCntrlOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dockCntrlOptions.Dock")));
			this.dockCntrlOptions.Enabled = ((bool)(resources.GetObject("dockCntrlOptions.Enabled")));
			this.dockCntrlOptions.Font = ((System.Drawing.Font)(resources.GetObject("dockCntrlOptions.Font")));
			this.dockCntrlOptions.Guid = new System.Guid("0aeabaf8-95d5-432f-bb48-3bd3c7f9c9f0");
			this.dockCntrlOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dockCntrlOptions.ImeMode")));
			this.dockCntrlOptions.Location = ((System.Drawing.Point)(resources.GetObject("dockCntrlOptions.Location")));
			this.dockCntrlOptions.Name = "dockCntrlOptions";
			this.dockCntrlOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dockCntrlOptions.RightToLeft")));
			this.dockCntrlOptions.Size = ((System.Drawing.Size)(resources.GetObject("dockCntrlOptions.Size")));
			this.dockCntrlOptions.TabIndex = ((int)(resources.GetObject("dockCntrlOptions.TabIndex")));
			this.dockCntrlOptions.Text = resources.GetString("dockCntrlOptions.Text");
			this.dockCntrlOptions.Visible = ((bool)(resources.GetObject("dockCntrlOptions.Visible")));
			// 
			// tabCntrlOptions
			// 
			this.tabCntrlOptions.AccessibleDescription = ((string)(resources.GetObject("tabCntrlOptions.AccessibleDescription")));
			this.tabCntrlOptions.AccessibleName = ((string)(resources.GetObject("tabCntrlOptions.AccessibleName")));
			this.tabCntrlOptions.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabCntrlOptions.Alignment")));
			this.tabCntrlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabCntrlOptions.Anchor")));
			this.tabCntrlOptions.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabCntrlOptions.Appearance")));
			this.tabCntrlOptions.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabCntrlOptions.BackgroundImage")));
			this.tabCntrlOptions.Controls.Add(this.tabPageGeneral);
			this.tabCntrlOptions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabCntrlOptions.Dock")));
			this.tabCntrlOptions.Enabled = ((bool)(resources.GetObject("tabCntrlOptions.Enabled")));
			this.tabCntrlOptions.Font = ((System.Drawing.Font)(resources.GetObject("tabCntrlOptions.Font")));
			this.tabCntrlOptions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabCntrlOptions.ImeMode")));
			this.tabCntrlOptions.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabCntrlOptions.ItemSize")));
			this.tabCntrlOptions.Location = ((System.Drawing.Point)(resources.GetObject("tabCntrlOptions.Location")));
			this.tabCntrlOptions.Name = "tabCntrlOptions";
			this.tabCntrlOptions.Padding = ((System.Drawing.Point)(resources.GetObject("tabCntrlOptions.Padding")));
			this.tabCntrlOptions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabCntrlOptions.RightToLeft")));
			this.tabCntrlOptions.SelectedIndex = 0;
			this.tabCntrlOptions.ShowToolTips = ((bool)(resources.GetObject("tabCntrlOptions.ShowToolTips")));
			this.tabCntrlOptions.Size = ((System.Drawing.Size)(resources.GetObject("tabCntrlOptions.Size")));
			this.tabCntrlOptions.TabIndex = ((int)(resources.GetObject("tabCntrlOptions.TabIndex")));
			this.tabCntrlOptions.Text = resources.GetString("tabCntrlOptions.Text");
			this.tabCntrlOptions.Visible = ((bool)(resources.GetObject("tabCntrlOptions.Visible")));
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.AccessibleDescription = ((string)(resources.GetObject("tabPageGeneral.AccessibleDescription")));
			this.tabPageGeneral.AccessibleName = ((string)(resources.GetObject("tabPageGeneral.AccessibleName")));
			this.tabPageGeneral.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageGeneral.Anchor")));
			this.tabPageGeneral.AutoScroll = ((bool)(resources.GetObject("tabPageGeneral.AutoScroll")));
			this.tabPageGeneral.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageGeneral.AutoScrollMargin")));
			this.tabPageGeneral.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageGeneral.AutoScrollMinSize")));
			this.tabPageGeneral.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageGeneral.BackgroundImage")));
			this.tabPageGeneral.Controls.Add(this.groupBox1);
			this.tabPageGeneral.Controls.Add(this.propertyGridTraceroute);
			this.tabPageGeneral.Controls.Add(this.lblSeconds);
			this.tabPageGeneral.Controls.Add(this.edSeconds);
			this.tabPageGeneral.Controls.Add(this.ckRepeat);
			this.tabPageGeneral.Controls.Add(this.ckdontRes);
			this.tabPageGeneral.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageGeneral.Dock")));
			this.tabPageGeneral.Enabled = ((bool)(resources.GetObject("tabPageGeneral.Enabled")));
			this.tabPageGeneral.Font = ((System.Drawing.Font)(resources.GetObject("tabPageGeneral.Font")));
			this.tabPageGeneral.ImageIndex = ((int)(resources.GetObject("tabPageGeneral.ImageIndex")));
			this.tabPageGeneral.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageGeneral.ImeMode")));
			this.tabPageGeneral.Location = ((System.Drawing.Point)(resources.GetObject("tabPageGeneral.Location")));
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageGeneral.RightToLeft")));
			this.tabPageGeneral.Size = ((System.Drawing.Size)(resources.GetObject("tabPageGeneral.Size")));
			this.tabPageGeneral.TabIndex = ((int)(resources.GetObject("tabPageGeneral.TabIndex")));
			this.tabPageGeneral.Text = resources.GetString("tabPageGeneral.Text");
			this.tabPageGeneral.ToolTipText = resources.GetString("tabPageGeneral.ToolTipText");
			this.tabPageGeneral.Visible = ((bool)(resources.GetObject("tabPageGeneral.Visible")));
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = ((string)(resources.GetObject("groupBox1.AccessibleDescription")));
			this.groupBox1.AccessibleName = ((string)(resources.GetObject("groupBox1.AccessibleName")));
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// propertyGridTraceroute
			// 
			this.propertyGridTraceroute.AccessibleDescription = ((string)(resources.GetObject("propertyGridTraceroute.AccessibleDescription")));
			this.propertyGridTraceroute.AccessibleName = ((string)(resources.GetObject("propertyGridTraceroute.AccessibleName")));
			this.propertyGridTraceroute.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyGridTraceroute.Anchor")));
			this.propertyGridTraceroute.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyGridTraceroute.BackgroundImage")));
			this.propertyGridTraceroute.CommandsVisibleIfAvailable = true;
			this.propertyGridTraceroute.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyGridTraceroute.Dock")));
			this.propertyGridTraceroute.Enabled = ((bool)(resources.GetObject("propertyGridTraceroute.Enabled")));
			this.propertyGridTraceroute.Font = ((System.Drawing.Font)(resources.GetObject("propertyGridTraceroute.Font")));
			this.propertyGridTraceroute.HelpVisible = ((bool)(resources.GetObject("propertyGridTraceroute.HelpVisible")));
			this.propertyGridTraceroute.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyGridTraceroute.ImeMode")));
			this.propertyGridTraceroute.LargeButtons = false;
			this.propertyGridTraceroute.LineColor = System.Drawing.SystemColors.Control;
			this.propertyGridTraceroute.Location = ((System.Drawing.Point)(resources.GetObject("propertyGridTraceroute.Location")));
			this.propertyGridTraceroute.Name = "propertyGridTraceroute";
			this.propertyGridTraceroute.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyGridTraceroute.RightToLeft")));
			this.propertyGridTraceroute.Size = ((System.Drawing.Size)(resources.GetObject("propertyGridTraceroute.Size")));
			this.propertyGridTraceroute.TabIndex = ((int)(resources.GetObject("propertyGridTraceroute.TabIndex")));
			this.propertyGridTraceroute.Text = resources.GetString("propertyGridTraceroute.Text");
			this.propertyGridTraceroute.ToolbarVisible = false;
			this.propertyGridTraceroute.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridTraceroute.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGridTraceroute.Visible = ((bool)(resources.GetObject("propertyGridTraceroute.Visible")));
			// 
			// lblSeconds
			// 
			this.lblSeconds.AccessibleDescription = ((string)(resources.GetObject("lblSeconds.AccessibleDescription")));
			this.lblSeconds.AccessibleName = ((string)(resources.GetObject("lblSeconds.AccessibleName")));
			this.lblSeconds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSeconds.Anchor")));
			this.lblSeconds.AutoSize = ((bool)(resources.GetObject("lblSeconds.AutoSize")));
			this.lblSeconds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSeconds.Dock")));
			this.lblSeconds.Enabled = ((bool)(resources.GetObject("lblSeconds.Enabled")));
			this.lblSeconds.Font = ((System.Drawing.Font)(resources.GetObject("lblSeconds.Font")));
			this.lblSeconds.Image = ((System.Drawing.Image)(resources.GetObject("lblSeconds.Image")));
			this.lblSeconds.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeconds.ImageAlign")));
			this.lblSeconds.ImageIndex = ((int)(resources.GetObject("lblSeconds.ImageIndex")));
			this.lblSeconds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSeconds.ImeMode")));
			this.lblSeconds.Location = ((System.Drawing.Point)(resources.GetObject("lblSeconds.Location")));
			this.lblSeconds.Name = "lblSeconds";
			this.lblSeconds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSeconds.RightToLeft")));
			this.lblSeconds.Size = ((System.Drawing.Size)(resources.GetObject("lblSeconds.Size")));
			this.lblSeconds.TabIndex = ((int)(resources.GetObject("lblSeconds.TabIndex")));
			this.lblSeconds.Text = resources.GetString("lblSeconds.Text");
			this.lblSeconds.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSeconds.TextAlign")));
			this.lblSeconds.Visible = ((bool)(resources.GetObject("lblSeconds.Visible")));
			// 
			// edSeconds
			// 
			this.edSeconds.AccessibleDescription = ((string)(resources.GetObject("edSeconds.AccessibleDescription")));
			this.edSeconds.AccessibleName = ((string)(resources.GetObject("edSeconds.AccessibleName")));
			this.edSeconds.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("edSeconds.Anchor")));
			this.edSeconds.AutoSize = ((bool)(resources.GetObject("edSeconds.AutoSize")));
			this.edSeconds.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("edSeconds.BackgroundImage")));
			this.edSeconds.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("edSeconds.Dock")));
			this.edSeconds.Enabled = ((bool)(resources.GetObject("edSeconds.Enabled")));
			this.edSeconds.Font = ((System.Drawing.Font)(resources.GetObject("edSeconds.Font")));
			this.edSeconds.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("edSeconds.ImeMode")));
			this.edSeconds.Location = ((System.Drawing.Point)(resources.GetObject("edSeconds.Location")));
			this.edSeconds.MaxLength = ((int)(resources.GetObject("edSeconds.MaxLength")));
			this.edSeconds.Multiline = ((bool)(resources.GetObject("edSeconds.Multiline")));
			this.edSeconds.Name = "edSeconds";
			this.edSeconds.PasswordChar = ((char)(resources.GetObject("edSeconds.PasswordChar")));
			this.edSeconds.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("edSeconds.RightToLeft")));
			this.edSeconds.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("edSeconds.ScrollBars")));
			this.edSeconds.Size = ((System.Drawing.Size)(resources.GetObject("edSeconds.Size")));
			this.edSeconds.TabIndex = ((int)(resources.GetObject("edSeconds.TabIndex")));
			this.edSeconds.Text = resources.GetString("edSeconds.Text");
			this.edSeconds.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("edSeconds.TextAlign")));
			this.edSeconds.Visible = ((bool)(resources.GetObject("edSeconds.Visible")));
			this.edSeconds.WordWrap = ((bool)(resources.GetObject("edSeconds.WordWrap")));
			// 
			// ckRepeat
			// 
			this.ckRepeat.AccessibleDescription = ((string)(resources.GetObject("ckRepeat.AccessibleDescription")));
			this.ckRepeat.AccessibleName = ((string)(resources.GetObject("ckRepeat.AccessibleName")));
			this.ckRepeat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckRepeat.Anchor")));
			this.ckRepeat.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckRepeat.Appearance")));
			this.ckRepeat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckRepeat.BackgroundImage")));
			this.ckRepeat.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckRepeat.CheckAlign")));
			this.ckRepeat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckRepeat.Dock")));
			this.ckRepeat.Enabled = ((bool)(resources.GetObject("ckRepeat.Enabled")));
			this.ckRepeat.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckRepeat.FlatStyle")));
			this.ckRepeat.Font = ((System.Drawing.Font)(resources.GetObject("ckRepeat.Font")));
			this.ckRepeat.Image = ((System.Drawing.Image)(resources.GetObject("ckRepeat.Image")));
			this.ckRepeat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckRepeat.ImageAlign")));
			this.ckRepeat.ImageIndex = ((int)(resources.GetObject("ckRepeat.ImageIndex")));
			this.ckRepeat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckRepeat.ImeMode")));
			this.ckRepeat.Location = ((System.Drawing.Point)(resources.GetObject("ckRepeat.Location")));
			this.ckRepeat.Name = "ckRepeat";
			this.ckRepeat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckRepeat.RightToLeft")));
			this.ckRepeat.Size = ((System.Drawing.Size)(resources.GetObject("ckRepeat.Size")));
			this.ckRepeat.TabIndex = ((int)(resources.GetObject("ckRepeat.TabIndex")));
			this.ckRepeat.Text = resources.GetString("ckRepeat.Text");
			this.ckRepeat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckRepeat.TextAlign")));
			this.ckRepeat.Visible = ((bool)(resources.GetObject("ckRepeat.Visible")));
			this.ckRepeat.CheckedChanged += new System.EventHandler(this.ckRepeat_CheckedChanged);
			// 
			// ckdontRes
			// 
			this.ckdontRes.AccessibleDescription = ((string)(resources.GetObject("ckdontRes.AccessibleDescription")));
			this.ckdontRes.AccessibleName = ((string)(resources.GetObject("ckdontRes.AccessibleName")));
			this.ckdontRes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ckdontRes.Anchor")));
			this.ckdontRes.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ckdontRes.Appearance")));
			this.ckdontRes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ckdontRes.BackgroundImage")));
			this.ckdontRes.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckdontRes.CheckAlign")));
			this.ckdontRes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ckdontRes.Dock")));
			this.ckdontRes.Enabled = ((bool)(resources.GetObject("ckdontRes.Enabled")));
			this.ckdontRes.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ckdontRes.FlatStyle")));
			this.ckdontRes.Font = ((System.Drawing.Font)(resources.GetObject("ckdontRes.Font")));
			this.ckdontRes.Image = ((System.Drawing.Image)(resources.GetObject("ckdontRes.Image")));
			this.ckdontRes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckdontRes.ImageAlign")));
			this.ckdontRes.ImageIndex = ((int)(resources.GetObject("ckdontRes.ImageIndex")));
			this.ckdontRes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ckdontRes.ImeMode")));
			this.ckdontRes.Location = ((System.Drawing.Point)(resources.GetObject("ckdontRes.Location")));
			this.ckdontRes.Name = "ckdontRes";
			this.ckdontRes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ckdontRes.RightToLeft")));
			this.ckdontRes.Size = ((System.Drawing.Size)(resources.GetObject("ckdontRes.Size")));
			this.ckdontRes.TabIndex = ((int)(resources.GetObject("ckdontRes.TabIndex")));
			this.ckdontRes.Text = resources.GetString("ckdontRes.Text");
			this.ckdontRes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ckdontRes.TextAlign")));
			this.ckdontRes.Visible = ((bool)(resources.GetObject("ckdontRes.Visible")));
			// 
			// bottomSandDock
			// 
			this.bottomSandDock.AccessibleDescription = ((string)(resources.GetObject("bottomSandDock.AccessibleDescription")));
			this.bottomSandDock.AccessibleName = ((string)(resources.GetObject("bottomSandDock.AccessibleName")));
			this.bottomSandDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bottomSandDock.Anchor")));
			this.bottomSandDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bottomSandDock.BackgroundImage")));
			this.bottomSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bottomSandDock.Dock")));
			this.bottomSandDock.Enabled = ((bool)(resources.GetObject("bottomSandDock.Enabled")));
			this.bottomSandDock.Font = ((System.Drawing.Font)(resources.GetObject("bottomSandDock.Font")));
			this.bottomSandDock.Guid = new System.Guid("b3520d65-6285-4374-9b82-2a4ccdffac69");
			this.bottomSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bottomSandDock.ImeMode")));
			this.bottomSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
			this.bottomSandDock.Location = ((System.Drawing.Point)(resources.GetObject("bottomSandDock.Location")));
			this.bottomSandDock.Manager = this.sandDockManager1;
			this.bottomSandDock.Name = "bottomSandDock";
			this.bottomSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bottomSandDock.RightToLeft")));
			this.bottomSandDock.Size = ((System.Drawing.Size)(resources.GetObject("bottomSandDock.Size")));
			this.bottomSandDock.TabIndex = ((int)(resources.GetObject("bottomSandDock.TabIndex")));
			this.bottomSandDock.Text = resources.GetString("bottomSandDock.Text");
			this.bottomSandDock.Visible = ((bool)(resources.GetObject("bottomSandDock.Visible")));
			// 
			// topSandDock
			// 
			this.topSandDock.AccessibleDescription = ((string)(resources.GetObject("topSandDock.AccessibleDescription")));
			this.topSandDock.AccessibleName = ((string)(resources.GetObject("topSandDock.AccessibleName")));
			this.topSandDock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("topSandDock.Anchor")));
			this.topSandDock.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("topSandDock.BackgroundImage")));
			this.topSandDock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("topSandDock.Dock")));
			this.topSandDock.Enabled = ((bool)(resources.GetObject("topSandDock.Enabled")));
			this.topSandDock.Font = ((System.Drawing.Font)(resources.GetObject("topSandDock.Font")));
			this.topSandDock.Guid = new System.Guid("2ccb128d-fc7b-40f2-a6c1-3bee6c3cb062");
			this.topSandDock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("topSandDock.ImeMode")));
			this.topSandDock.LayoutSystem = new TD.SandDock.SplitLayoutSystem(250, 400);
			this.topSandDock.Location = ((System.Drawing.Point)(resources.GetObject("topSandDock.Location")));
			this.topSandDock.Manager = this.sandDockManager1;
			this.topSandDock.Name = "topSandDock";
			this.topSandDock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("topSandDock.RightToLeft")));
			this.topSandDock.Size = ((System.Drawing.Size)(resources.GetObject("topSandDock.Size")));
			this.topSandDock.TabIndex = ((int)(resources.GetObject("topSandDock.TabIndex")));
			this.topSandDock.Text = resources.GetString("topSandDock.Text");
			this.topSandDock.Visible = ((bool)(resources.GetObject("topSandDock.Visible")));
			// 
			// TracerouteUIPluginControl
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.pnlBottom);
			this.Controls.Add(this.rightSandDock);
			this.Controls.Add(this.pnlTop);
			this.Controls.Add(this.leftSandDock);
			this.Controls.Add(this.bottomSandDock);
			this.Controls.Add(this.topSandDock);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "TracerouteUIPluginControl";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.Load += new System.EventHandler(this.TracerouteUIPluginControl_Load);
			this.Leave += new System.EventHandler(this.TracerouteUIPluginControl_Leave);
			this.pnlTop.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.rightSandDock.ResumeLayout(false);
			this.dockCntrlOptions.ResumeLayout(false);
			this.tabCntrlOptions.ResumeLayout(false);
			this.tabPageGeneral.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//******************************************************************************
		/// <summary>
		/// cmbHost KeyDown event - start traceroute button simulation.
		/// </summary>
		/// <param name="sender">Sender button</param>
		/// <param name="e">Event arguments</param>
		//******************************************************************************
		private void cmbHost_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter acts like a click only when the button is enabled, so the host rules from
			// cmbHost_TextChanged also apply here. While a run is active the button is Stop, so
			// Enter stops the run.
			if(e.KeyCode == Keys.Enter && btnTraceroute.Enabled == true)
			{
				//Simulate button click
				btnTraceroute_Click(sender,e);
			}
		}

		//******************************************************************************
		/// <summary>
		/// Traceroute button click event handler.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		//******************************************************************************
		private void btnTraceroute_Click(object sender, System.EventArgs e)
		{
			string strTmpString;

			// An empty host is ignored silently, before any logging or validation.
			if(cmbHost.Text == "")
			{
				return;
			}

			LANDETROLog.LogEntry(LANDETROLogType.Debug,">>");

			// Only the repeat interval is validated here. Host characters are checked by
			// cmbHost_TextChanged, which decides whether the button can be clicked at all.
			if(ValidateInput() == false)
			{
				return;
			}
			
			//Maintain max 10 items in save list.
			if(cmbHost.Items.IndexOf(cmbHost.Text.Trim().ToLower()) < 0)
			{
				// A new host is inserted at the top. When ten hosts are already stored, the tenth
				// is dropped first, so the list never exceeds ten. Example: with ten items, index
				// 9 is removed and the new host becomes index 0.
				strTmpString = cmbHost.Text.Trim().ToLower();

				try
				{
					if(cmbHost.Items.Count > 9)
					{
						cmbHost.Items.RemoveAt(9);
					}
					
					cmbHost.Items.Insert(0,strTmpString);
				}
				finally
				{
					// Setting Text in finally puts the trimmed lowercase host back in the box even
					// if the list update throws; the trace later reads its host from this text.
					cmbHost.Text = strTmpString;
				}
			}
			else
			{
				strTmpString = cmbHost.Text.Trim().ToLower();
				try
				{
					// A host already in the list is moved to the top instead of being added again,
					// so the list stays ordered most recent first.
					cmbHost.Items.RemoveAt(cmbHost.Items.IndexOf(strTmpString));
					cmbHost.Items.Insert(0,strTmpString);
				}
				finally
				{
					cmbHost.Text = strTmpString;
				}
			}

			//Save settings to the file
			SaveUIConfigToFile();

			// The traceroute object is reused across runs. A live thread turns this click into a
			// stop request; a finished thread falls through and starts a new run on the same
			// object.
			if(m_thObjTraceroute != null)
			{
				if(m_thThreadTraceroute.IsAlive == true)
				{
					// Stopping only sets the worker's flag. Unless the thread is already Aborted,
					// an aborted row is added and the button stays disabled until the worker's
					// ThreadIsTerminated event enables it. This prevents a new run from starting
					// while the old one winds down.
					bool bIsAborted =  (m_thThreadTraceroute.ThreadState == System.Threading.ThreadState.Aborted) ?  true :false;
					m_thObjTraceroute.m_bThreadStopped = true;
					if(bIsAborted != true)
					{
						ListViewItem tacLvi = new ListViewItem("",1);
						tacLvi.ImageIndex = 0;
						tacLvi.SubItems.Add("");
						tacLvi.SubItems.Add(m_resStrings.GetString("IDS_TracerouteAborted"));
						lvResults.Items.Add(tacLvi);

						UIDisable();

						//Deactivate traceroute button
						btnTraceroute.Enabled = false;
					}
					return;
				}
			}
			else
			{
				//Create traceroute thread
				m_thObjTraceroute = new TracerouteOP.TracerouteFunctionalityClass();
				m_thObjTraceroute.OnData += new TracerouteOP.OnDataDelegate(thObjTraceroute_Data);
			}

			// A new run starts here. The list and all three statistics lists are cleared and the
			// pass counter reset, so rows and averages begin again from pass zero.
			UIDisable();

			lvResults.Items.Clear();
			// AutoArrange stays off while rows are added and replaced by hop index; UIEnable turns
			// it back on.
			lvResults.AutoArrange = false;

			//Reset statistics
			m_arrAverageTimes_ms.Clear();
			m_arrBestTimes_ms.Clear();
			m_arrWorstTimes_ms.Clear();
			m_nRepeatIndex = 0;

			//Set parameters
			m_thObjTraceroute.m_strHostName = cmbHost.Text.Trim();
			m_thObjTraceroute.m_nTimeoutMS = m_nTimeoutMS;
			m_thObjTraceroute.m_bDoNotResolveIPs = ckdontRes.Checked;
			m_thObjTraceroute.m_bThreadStopped = false;
			try
			{
				// A nonnumeric interval is replaced by the default here. ValidateInput rejects it
				// when repeat is checked, so this path matters when repeat is off.
				System.Convert.ToInt32(edSeconds.Text);
			}
			catch
			{
				edSeconds.Text = m_nDefaultRepeatTracerouteAfterSeconds.ToString();
			}
			// Repeats happen only when the box is checked and the interval is nonzero; the
			// interval is passed in seconds.
			if(ckRepeat.Checked && System.Convert.ToInt32(edSeconds.Text) != 0)
			{
				m_thObjTraceroute.m_bRepeatTraceroute = true;
				m_thObjTraceroute.m_nRepeatAfter_seconds = System.Convert.ToInt32(edSeconds.Text);
			}
			else
			{
				m_thObjTraceroute.m_bRepeatTraceroute = false;
			}

			try
			{
				System.Convert.ToInt32(m_nTimeoutSteps);
				m_thObjTraceroute.m_nTimeoutSteps = m_nTimeoutSteps;
			}
			catch
			{

			}

			// The stop flag was cleared just above, so each fresh run gets a new thread on
			// TracerouteHost.
			if(m_thObjTraceroute.m_bThreadStopped != true)
			{
				m_thThreadTraceroute = new Thread(new ThreadStart(m_thObjTraceroute.TracerouteHost));
				LANDETROLog.LogEntry(LANDETROLogType.Debug,"Traceroute thread started.");
				m_thThreadTraceroute.Start();
			}
		}

		//******************************************************************************
		/// <summary>
		/// Plugin window load handler - prepare the PropertyGrid component for settings.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">Event arguments</param>
		//******************************************************************************
		private void TracerouteUIPluginControl_Load(object sender, System.EventArgs e)
		{
			// Binds the grid to the property bag, expands every setting, and then loads the stored
			// settings into the fields and controls.
			dockCntrlOptions.LayoutSystem.LockControls = true;

			propertyGridTraceroute.CommandsVisibleIfAvailable = true;
			propertyGridTraceroute.SelectedObject = this.bagForProperties;
	
			propertyGridTraceroute.Enabled = true;
			propertyGridTraceroute.ExpandAllGridItems();

			//Load the Traceroute UI settings
			LoadUIConfigFromFile();
		}

		//******************************************************************************
		/// <summary>
		/// ckRepeat checkbox checkchanged event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments</param>
		//******************************************************************************
		private void ckRepeat_CheckedChanged(object sender, System.EventArgs e)
		{
			// The interval box is editable only while repeat is checked. Loading settings that
			// change Checked updates this too.
			edSeconds.Enabled = ckRepeat.Checked;
		}

		//******************************************************************************
		/// <summary>
		/// Function counts Best, worst amd average time for the n-th hop for traceroute statistics.
		/// </summary>
		/// <param name="nHop">Hop index</param>
		/// <param name="nTime_ms">Actual time</param>
		/// <param name="nBestTime_ms">Best time</param>
		/// <param name="nWorstTime_ms">Worst time</param>
		/// <param name="nAverageTime_ms">Average</param>
		//******************************************************************************
		public void CalculateStatistics(int nHop, int nTime_ms, out int nBestTime_ms, out int nWorstTime_ms, out int nAverageTime_ms)
		{
			// All outputs start as the current time. On the first pass (m_nRepeatIndex 0) that is
			// what is returned, after the time is appended to each list. Hops must therefore
			// arrive in order 1, 2, 3 on that pass, so that list position hop-1 matches the hop.
			nBestTime_ms = nTime_ms;
			nAverageTime_ms = nTime_ms;
			nWorstTime_ms = nTime_ms;

			if(m_nRepeatIndex > 0)
			{
				//Create new stuff
				if(nHop > m_arrAverageTimes_ms.Count)
				{
					// A hop not seen on an earlier pass gets entries seeded with this time. The
					// in-place updates below then leave all three values equal to it.
					m_arrBestTimes_ms.Add(nTime_ms.ToString());
					nBestTime_ms = nTime_ms;
					m_arrAverageTimes_ms.Add(nTime_ms.ToString());
					nAverageTime_ms = nTime_ms;
					m_arrWorstTimes_ms.Add(nTime_ms.ToString());
					nWorstTime_ms = nTime_ms;
				}
				
				//Best list
				if(System.Convert.ToInt32(m_arrBestTimes_ms[nHop-1]) > nTime_ms)
				{
					// Best and worst are kept as running minimum and maximum across all passes for
					// this hop.
					m_arrBestTimes_ms[nHop-1] = nTime_ms.ToString();//Replace with new better time
				}

				//Worst list
				if(System.Convert.ToInt32(m_arrWorstTimes_ms[nHop-1]) < nTime_ms)
				{
					m_arrWorstTimes_ms[nHop-1] = nTime_ms.ToString();//Replace with new worse time
				}

				//Average list
				m_arrAverageTimes_ms[nHop-1] = System.Convert.ToString(((m_nRepeatIndex * System.Convert.ToInt32(m_arrAverageTimes_ms[nHop-1]))+nTime_ms)/(m_nRepeatIndex+1));

				// The average above is a running mean over m_nRepeatIndex earlier samples, using
				// integer division, so each pass drops the remainder. Example: a stored average of
				// 20 at pass index 2 with a new time of 31 gives (2*20+31)/3 = 23.
				nAverageTime_ms = System.Convert.ToInt32(m_arrAverageTimes_ms[nHop-1]);
				nBestTime_ms = System.Convert.ToInt32(m_arrBestTimes_ms[nHop-1]);
				nWorstTime_ms = System.Convert.ToInt32(m_arrWorstTimes_ms[nHop-1]);

			}
			else
			{
				//Create new stuff
				m_arrBestTimes_ms.Add(nTime_ms.ToString());
				// First pass: one entry is appended per hop in arrival order.
				nBestTime_ms = nTime_ms;
				m_arrAverageTimes_ms.Add(nTime_ms.ToString());
				nAverageTime_ms = nTime_ms;
				m_arrWorstTimes_ms.Add(nTime_ms.ToString());
				nWorstTime_ms = nTime_ms;
			}
		}

		//******************************************************************************
		/// <summary>
		/// Helper function to disable the traceroute UI
		/// </summary>
		//******************************************************************************
		public void UIDisable()
		{
			// Locks host entry and options during a run and relabels the button Stop, so the same
			// button both starts and stops. The disabled look reuses the top panel's colour.
			cmbHost.Enabled = false;
			cmbHost.BackColor = pnlTop.BackColor;
			btnTraceroute.Text = "&Stop";
			dockCntrlOptions.Enabled = false;
			propertyGridTraceroute.ViewBackColor = pnlTop.BackColor;
		}

		//******************************************************************************
		/// <summary>
		/// Helper function to enable the traceroute UI
		/// </summary>
		//******************************************************************************
		public void UIEnable()
		{
			// Reverses UIDisable and returns focus to the host box. It may run more than once per
			// run, since the finished, not found, stopped and terminated events each call it.
			lvResults.AutoArrange = true;
			cmbHost.Enabled = true;
			cmbHost.BackColor = lvResults.BackColor;
			btnTraceroute.Text = "Trace&route";
			dockCntrlOptions.Enabled = true;
			propertyGridTraceroute.ViewBackColor = lvResults.BackColor;
			cmbHost.Focus();
		}

		//******************************************************************************
		/// <summary>
		/// cmbHost textchanged event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event arguments.</param>
		//******************************************************************************
		private void cmbHost_TextChanged(object sender, System.EventArgs e)
		{
			// Enabled only for a nonempty trimmed host with no inner space and none of the
			// characters rejected by HasNoInvalidCharacters.
			btnTraceroute.Enabled = ((HasNoInvalidCharacters(cmbHost.Text.Trim()) == true) && (cmbHost.Text.Trim() != "") && (cmbHost.Text.Trim().IndexOf(" ") < 0));
		}

		//******************************************************************************
		/// <summary>
		/// Validates number of repeat traceroute seconds input
		/// </summary>
		/// <returns>True if success</returns>
		//******************************************************************************
		public bool ValidateInput()
		{
			// Succeeds when repeat is off, or when the interval parses as an integer from 1 to
			// 1000. Otherwise it shows a warning, tries to focus the box and returns false.
			// Example: 0 and 1001 fail the range check, while abc throws in Convert.ToInt32 and
			// reaches the catch.
			if(this.ckRepeat.Checked == true)
			{
				try
				{
					System.Convert.ToInt32(edSeconds.Text.Trim());

					if((System.Convert.ToInt32(edSeconds.Text.Trim()) > 1000) || (System.Convert.ToInt32(edSeconds.Text.Trim()) < 1))
					{
						System.Windows.Forms.MessageBox.Show(m_resStrings.GetFormatedString("IDS_InvalidNumber", new System.Object [] {edSeconds.Text.Trim()}),
							m_resStrings.GetString("IDS_MsgBox_Title"), System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
						
						try
						{
							// Focus is attempted only when the box is visible, and any error from
							// focusing is ignored so that false is still returned.
							if(edSeconds.Visible == true)
							{
								edSeconds.Focus();
							}
						}
						catch
						{
							//Do not set focus for control
						}
						return false;
					}
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show(m_resStrings.GetFormatedString("IDS_InvalidNumber", new System.Object [] {edSeconds.Text.Trim()}),m_resStrings.GetString("IDS_MsgBox_Title"),
						System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
					try
					{
						if(edSeconds.Visible == true)
						{
							edSeconds.Focus();
						}
					}
					catch
					{
						//Do not set focus for control
					}
					return false;
				}
			}
			return true;
		}

		//******************************************************************************
		/// <summary>
		/// Validates the characters in the host to resolve.
		/// Checks if the hostname does not contain any invalid characters,
		/// which would not distinguish the hostname (i.e. /,@,~ etc.)
		/// </summary>
		/// <param name="p_strStringToValidate"></param>
		/// <returns></returns>
		//******************************************************************************
		public bool HasNoInvalidCharacters(string p_strStringToValidate)
		{
			// Any listed character anywhere in the text makes IsMatch true and the result false.
			// In the class, the backslash escapes the slash, so slash is rejected while backslash
			// is not. An empty string passes.
			System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(@"[!@#$%^&~<>?\/{}`']");
			return !(rgx.IsMatch(p_strStringToValidate));
		}

		//******************************************************************************
		/// <summary>
		/// Loads the UI configuration from the file to UI
		/// </summary>
		//******************************************************************************
		public void LoadUIConfigFromFile()
		{
			// Any exception ends the load silently, and the controls and fields not yet set keep
			// their current values.
			try
			{
				nsmcrmi.Settings loadSettingsFile = new nsmcrmi.Settings();
				loadSettingsFile.SetModule("pltracerouteui");
				cmbHost.Items.Clear();
				// HostsList is comma-separated. Empty entries are skipped, at most ten are kept,
				// and the first one becomes the selected host.
				string strTmpString = loadSettingsFile.GetString("HostsList");
				foreach(string mystring in strTmpString.Split(','))
				{
					if(mystring != "")
					{
						cmbHost.Items.Add(mystring);
					}
					
					//Maximum 10 items pre save!!
					if(cmbHost.Items.Count == 10)
					{
						break;
					}
				}
				if(cmbHost.Items.Count > 0)
				{
					cmbHost.SelectedIndex = 0;
				}

				// Flags are stored as 1 or 0; anything else reads as unchecked.
				ckRepeat.Checked = (loadSettingsFile.GetString("RepeatIsChecked").Trim() == "1") ? true : false;
				ckdontRes.Checked = (loadSettingsFile.GetString("DoNotResolveIPs").Trim() == "1") ? true : false;

				int nReadValue = 0;

				strTmpString = loadSettingsFile.GetString("RepeatAfterSeconds").Trim();

				try
				{
					nReadValue = System.Convert.ToInt32(strTmpString);

					// A stored interval below 1, or one that does not parse, falls back to the
					// default.
					if(nReadValue < 1)
					{
						edSeconds.Text = m_nDefaultRepeatTracerouteAfterSeconds.ToString().Trim();
					}
					else
					{
						edSeconds.Text = strTmpString;
					}
				}
				catch
				{
					edSeconds.Text = m_nDefaultRepeatTracerouteAfterSeconds.ToString().Trim();
				}

				//Timeout MS
				strTmpString = loadSettingsFile.GetString("TimeoutMilliseconds").Trim();
				try
				{
					// Numeric settings replace their fields only when they parse and are positive.
					// Ordering between the thresholds is left to the grid getter.
					nReadValue = System.Convert.ToInt32(strTmpString);
					if(nReadValue > 0)
					{
						m_nTimeoutMS = nReadValue;
					}
				}
				catch
				{
					
				}

				strTmpString = loadSettingsFile.GetString("SlowResponseIconAfterMS").Trim();
				try
				{
					nReadValue = System.Convert.ToInt32(strTmpString);
					if(nReadValue > 0)
					{
						m_nSlowResponseIconAfterMS = nReadValue;
					}
				}
				catch
				{
					
				}

				strTmpString = loadSettingsFile.GetString("TimeoutSteps").Trim();
				try
				{
					nReadValue = System.Convert.ToInt32(strTmpString);
					if(nReadValue > 0)
					{
						m_nTimeoutSteps = nReadValue;
					}
				}
				catch
				{
					
				}

				strTmpString = loadSettingsFile.GetString("VerySlowResponseIconAfterMS").Trim();
				try
				{
					nReadValue = System.Convert.ToInt32(strTmpString);
					if(nReadValue > 0)
					{
						m_nVerySlowResponseIconAfterMS = nReadValue;
					}
				}
				catch
				{
					
				}
			}
			catch
			{

			}
		}

		//******************************************************************************
		/// <summary>
		/// Helper function to save the Traceroute UI configuration to the settings store.
		/// </summary>
		//******************************************************************************
		public void SaveUIConfigToFile()
		{
			// Writes each setting under the same module and keys that LoadUIConfigFromFile reads,
			// then calls SaveUpdates. Any exception abandons the save silently.
			try
			{
				nsmcrmi.Settings writeSettingsFile = new nsmcrmi.Settings();
				writeSettingsFile.SetModule("pltracerouteui");

				//Create a Traceroute hosts list
				string tmpStr ="";
				foreach(System.Object myTmpObj in cmbHost.Items)
				{
					// Hosts are joined with commas and the trailing comma is removed below,
					// matching the split in LoadUIConfigFromFile. Example: items a and b give a,b.
					tmpStr = tmpStr + myTmpObj.ToString().Trim() + ",";
				}

				//Strip the ',' character at the end of list :)
				if(tmpStr.Length > 0)
				{
					if(tmpStr[tmpStr.Length- 1] == ',')
					{
						tmpStr = tmpStr.Substring(0,tmpStr.Length-1);
					}
				}

				writeSettingsFile.SetString("HostsList",tmpStr);
				writeSettingsFile.SetString("RepeatIsChecked",(ckRepeat.Checked == true) ? "1" : "0");
				writeSettingsFile.SetString("DoNotResolveIPs",(ckdontRes.Checked == true) ? "1" : "0");

				try
				{
					// An interval below 1, or one that does not parse, is saved as the default
					// instead.
					if(System.Convert.ToInt32(edSeconds.Text.Trim()) < 1)
					{
						writeSettingsFile.SetString("RepeatAfterSeconds",m_nDefaultRepeatTracerouteAfterSeconds.ToString().Trim());
					}
					else
					{
						writeSettingsFile.SetString("RepeatAfterSeconds",edSeconds.Text.Trim());
					}
				}
				catch
				{
					writeSettingsFile.SetString("RepeatAfterSeconds",m_nDefaultRepeatTracerouteAfterSeconds.ToString().Trim());
				}

				try
				{
					writeSettingsFile.SetString("TimeoutMilliseconds",m_nTimeoutMS.ToString().Trim());
				}
				catch
				{
					
				}
				
				try
				{
					writeSettingsFile.SetString("SlowResponseIconAfterMS",m_nSlowResponseIconAfterMS.ToString().Trim());
				}
				catch
				{
					
				}

				try
				{
					writeSettingsFile.SetString("TimeoutSteps",m_nTimeoutSteps.ToString().Trim());
				}
				catch
				{
					
				}

				try
				{
					writeSettingsFile.SetString("VerySlowResponseIconAfterMS",m_nVerySlowResponseIconAfterMS.ToString().Trim());
				}
				catch
				{
					
				}

				writeSettingsFile.SaveUpdates();
			}
			catch
			{

			}
		}

		/// <summary>
		/// Saves settings whenever focus leaves the control, so grid and checkbox changes persist
		/// even without a trace; any error is ignored.
		/// </summary>
		private void TracerouteUIPluginControl_Leave(object sender, System.EventArgs e)
		{
			try
			{
				SaveUIConfigToFile();
			}
			catch
			{

			}
		}
	}
}
