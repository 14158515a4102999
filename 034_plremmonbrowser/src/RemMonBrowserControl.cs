/*
 * Hosts an embedded web browser that shows a local monitoring page inside a plugin host. When the
 * browser becomes visible, it checks for Web\index.html under the configured home folder. If the
 * file exists, the browser navigates to it, or refreshes if it is already on that page. If it is
 * missing, an embedded HTML template is written to disk and the browser navigates to a file in the
 * templates folder. A refresh action is added to both the context menu and toolbar collections the
 * host supplies, and both route to the same handler. Most methods catch and log exceptions instead
 * of passing them to the host.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using monitoringoptions;

namespace plremmonbrowser
{
	public class RemMonBrowserControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// The plugin that created this control, kept from the constructor.
        /// </summary>
        private CommInterface.IPlugin pluginInterface;
        /// <summary>
        /// Resource lookup for display strings; its module is set in the constructor before any
        /// GetString call.
        /// </summary>
        private nsmcrmi.ResStrings _Resource = new nsmcrmi.ResStrings();
        private BrowserInterop.DocHostUIHandle webUiHandle = new BrowserInterop.DocHostUIHandle();

        private AxSHDocVw.AxWebBrowser webBrowser;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.ImageList imageList1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Auto-refresh settings read by StartRefreshTimer; the interval is in milliseconds because
        /// it is assigned directly to Timer.Interval, so the default of 1000 means one second.
        /// </summary>
        private bool m_bAutoRefresh = false;
        private int m_nRefreshInterval = 1000;

		public RemMonBrowserControl(CommInterface.IPlugin plugin)
		{
			pluginInterface = plugin;
			InitializeComponent();
			// The module is set before LoadSettings and before the host asks for actions, because
			// those read localized strings through it.
			_Resource.SetModule("plremmonbrowser");
			LoadSettings();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
		{
            if (disposing)
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RemMonBrowserControl));
            this.webBrowser = new AxSHDocVw.AxWebBrowser();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser)).BeginInit();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.Enabled = true;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("webBrowser.OcxState")));
            this.webBrowser.Size = new System.Drawing.Size(640, 480);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.VisibleChanged += new System.EventHandler(this.webBrowser_VisibleChanged);
            this.webBrowser.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.webBrowser_NavigateComplete2);
            this.webBrowser.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.webBrowser_BeforeNavigate2);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 5000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // RemMonBrowserControl
            // 
            this.Controls.Add(this.webBrowser);
            this.Name = "RemMonBrowserControl";
            this.Size = new System.Drawing.Size(640, 480);
            this.VisibleChanged += new System.EventHandler(this.RemMonBrowserControl_VisibleChanged);
            this.Enter += new System.EventHandler(this.RemMonBrowserControl_Enter);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.RemMonBrowserControl_DragDrop);
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser)).EndInit();
            this.ResumeLayout(false);
        }


        public void InitializeContextMenuActions(CommInterface.ActionsCollection actions)
        {
            try
            {
                // Registers a "refresh" action labelled from IDS_Refresh whose callback is
                // OnRefresh.
                actions.Add("refresh", _Resource.GetString("IDS_Refresh"), false, new CommInterface.EventOnAction(OnRefresh));
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.LOG_EXCEPTION, "Exception: {0}", ex.Message);
            }
        }

        public void InitializeToolbarActions(CommInterface.ActionsCollection actions)
        {
            try
            {
                // Uses the second image of the designer image list; if it holds fewer than two
                // images the indexer throws, the exception is logged, and no toolbar refresh
                // action is added.
                actions.Add("refresh", _Resource.GetString("IDS_Refresh"), true, imageList1.Images[1], new CommInterface.EventOnAction(OnRefresh));
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.LOG_EXCEPTION, "Exception: {0}", ex.Message);
            }
        }

        private void OnProperties(Object sender)
        {
            try
            {
                // create the dialog
                PropertiesDialog dlg = new PropertiesDialog(this);
                // show the dialog
                dlg.ShowDialog(this);
                // reload the setting
                this.LoadSettings();
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.LOG_EXCEPTION, "Exception: {0}", ex.Message);
            }
        }

        private void OnRefresh(Object sender)
        {
            try
            {
                // The refresh-level argument is passed by reference as null, leaving it to the
                // browser's default.
                Object missing = null;
                webBrowser.Refresh2(ref missing);
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.LOG_EXCEPTION, "Exception: {0}", ex.Message);
            }
        }

        public void LoadSettings()
        {
        }

        public void StartRefreshTimer()
        {
            try
            {
                // Timer.Interval rejects zero or negative values, so the timer starts only when
                // auto-refresh is on and the interval is positive.
                if (m_bAutoRefresh && m_nRefreshInterval > 0)
                {
                    this.refreshTimer.Interval = m_nRefreshInterval;
                    this.refreshTimer.Start();
                }
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.LOG_EXCEPTION, "Exception: {0}", ex.Message);
            }
        }


        private string GetURL()
        {
            // Fallback returned when creating the config or reading HomeFolder throws.
            string strURL = "http://127.0.0.1:11695";
            try
            {
                nsmcrmi.GlobalConfig globalConfig = new nsmcrmi.GlobalConfig();
                // For example, a HomeFolder of C:\App gives C:\App\Web\index.html.
                strURL =globalConfig.HomeFolder + "\\Web" + "\\index.html";
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.LOG_EXCEPTION, "Exception: {0}", ex.Message);
            }
            return strURL;
        }

        public void Navigate()
        {
            try
            {
                object missing = null;
                string strURL = GetURL();

                if (webBrowser.LocationURL.IndexOf(new Uri(strURL).AbsoluteUri, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    webBrowser.Navigate(strURL, ref missing, ref missing, ref missing, ref missing);
                }
                else
                {
                    webBrowser.Refresh2(ref missing);
                }
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.LOG_EXCEPTION, "Exception: {0}", ex.Message);
            }
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
        }

        private void RemMonBrowserControl_VisibleChanged(object sender, System.EventArgs e)
        {
        }

        private void webBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
        {
        }

        private void RemMonBrowserControl_Enter(object sender, System.EventArgs e)
        {
        }

        private void webBrowser_VisibleChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only becoming visible triggers loading; hiding the browser does nothing.
                if (webBrowser.Visible)
                {
                    LoadSettings();
                    nsmcrmi.RemoteMonitoringOptions options = new nsmcrmi.RemoteMonitoringOptions();
                    nsmcrmi.GlobalConfig globalConfig = new nsmcrmi.GlobalConfig();
                    // This path must stay the same as the one GetURL builds, or the existence
                    // check and the navigation target would differ.
                    if (!File.Exists(globalConfig.HomeFolder + "\\Web" + "\\index.html"))
                    {
                        this.BuildErrorHtmlView();
                    }
                    else
                    {
                        Navigate();
                    }
                }
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.LOG_EXCEPTION, "Exception: {0}", ex.Message);
            }
        }

        private void RemMonBrowserControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {

        }
        public void BuildErrorHtmlView()
        {
            try
            {
                // The Data\Templates folder under the application startup path must already exist,
                // otherwise FileStream throws and the exception is logged before any navigation.
                string strFolder = System.Windows.Forms.Application.StartupPath + @"\Data\Templates\";

                System.IO.Stream sourcestream;
                using (sourcestream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("plremmonbrowser.VersionInfoTemplate.htm"))
                {
                    // The whole embedded template is read into memory with a single Read call
                    // sized to the stream length.
                    byte[] template = new byte[sourcestream.Length];
                    sourcestream.Read(template, 0, (int)sourcestream.Length);
                    string strTemplate = System.Text.Encoding.UTF8.GetString(template, 0, (int)sourcestream.Length);

                    // FileMode.Create overwrites any file left from an earlier call.
                    using (FileStream fs = new FileStream(strFolder + @"remmonbrowser.html", FileMode.Create, FileAccess.Write))
                    {
                        template = System.Text.Encoding.UTF8.GetBytes(strTemplate);
                        fs.Write(System.Text.Encoding.UTF8.GetBytes(strTemplate), 0, (int)template.Length);
                        fs.Close();
                    }
                    sourcestream.Close();
                }

                Object missing = null;

                // Navigation runs only when the template copy above succeeded, since any exception
                // skips straight to logging.
                webBrowser.Navigate(strFolder + @"remmonbrowserSummary.html", ref missing, ref missing, ref missing, ref missing);
            }
            catch (Exception ex)
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.LOG_EXCEPTION, "Exception: {0}", ex.Message);
            }
        }

        private void webBrowser_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
        {

        }
	}
}
