/*
 * Shows the monitoring options page in an embedded browser that fills the control, and wires one
 * "properties" command to the toolbar, the context menu and links in the page. BuildHtmlView
 * copies the embedded HTML template to Data\Templates\options.html under the application folder
 * and navigates to optionsSummary.html in that folder. It then pumps messages until the browser
 * has a document and attaches the DocHostUIHandle instance to it. Any navigation whose URL
 * contains "properties" is cancelled and opens the properties dialog instead. The constructor must
 * run first, because it loads the image list and selects the resource module that the action
 * methods read. Public methods log exceptions rather than throwing them.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using CommInterface; //include comminterface dll
using AxSHDocVw; //include web browser control

using BrowserInterop;//include mshtinterop

namespace monitoringoptions
{
	/// <summary>
	/// Plugin control showing the monitoring options page.
	/// </summary>
	public class MonitoringOptionsControl : System.Windows.Forms.UserControl
	{
		#region Component Designer generated code
		private IPlugin pluginInterface;
		/// <summary>
		/// Looks up localized strings, and serves the action labels only after the constructor has
		/// selected the module.
		/// </summary>
		private nsmcrmi.ResStrings _Resource = new nsmcrmi.ResStrings();
		private AxWebBrowser webBrowser;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private BrowserInterop.DocHostUIHandle webUiHandle = new BrowserInterop.DocHostUIHandle();
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MonitoringOptionsControl));
            this.webBrowser = new AxSHDocVw.AxWebBrowser();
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
            this.webBrowser.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.webBrowser_BeforeNavigate2);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // MonitoringOptionsControl
            // 
            this.Controls.Add(this.webBrowser);
            this.Name = "MonitoringOptionsControl";
            this.Size = new System.Drawing.Size(640, 480);
            this.Load += new System.EventHandler(this.MonitoringOptionsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region own variables
		#endregion

		#region plugIn interface
		/// <summary>
		/// Constructor. Stores the plugin interface and initializes the control.
		/// </summary>
		/// <param name="plugin">the owning plugin</param>

		public MonitoringOptionsControl(IPlugin plugin)
		{
			pluginInterface = plugin;
			InitializeComponent();
			_Resource.SetModule("monitoringoptions");
            GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug,"asdasd");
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

		public void InitializeContextMenuActions(ActionsCollection actions)
		{
			try
			{
				actions.Add("properties",_Resource.GetString("IDS_Properties"),false,new EventOnAction(this.OnProperties));
			}
			catch(Exception ex)
			{
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Error, "Exception: {0}", ex.Message);
			}
		}

		public void InitializeToolbarActions(ActionsCollection actions)
		{
			try
			{

				// InitializeComponent fills imageList1 from the resource stream. If the list holds
				// no image, Images[0] throws, the error is logged and no toolbar action is added.
				actions.Add("properties",_Resource.GetString("IDS_Properties"),true,imageList1.Images[0],new EventOnAction(this.OnProperties));
			}
			catch(Exception ex)
			{
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Error, "Exception: {0}", ex.Message);
			}
		}

		private void OnProperties(object sender)
		{
			try
			{
				// ShowDialog blocks until the modal dialog closes, whether the call came from a
				// menu, the toolbar or a cancelled navigation.
				PropertiesDialog dlg = new PropertiesDialog();
				dlg.ShowDialog(this);
				// Disposed here: under Mono an owned dialog left to the finalizer takes the process down.
				dlg.Dispose();
			}
			catch(Exception ex)
			{
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Error, "Exception: {0}" , ex.Message);
			}
		}

		#endregion
        private System.Windows.Forms.ImageList imageList1;

		#region own functions
		public void BuildHtmlView()
		{
			try
			{
				//save file to the templates folder below the application path
				string m_HtmlPath = Application.StartupPath + "\\Data\\Templates\\";
				//get the embedded resource stream monitoringoptions.MonitoringOptionsTemplate.htm 
				using (Stream stream  = Assembly.GetExecutingAssembly().GetManifestResourceStream("monitoringoptions.MonitoringOptionsTemplate.htm"))
				{
				// The whole resource is read into one buffer. If the resource is missing, stream
				// is null, and the resulting exception is logged and skips the navigation below.
				Byte[] htmFile = new Byte[stream.Length];
				stream.Read(htmFile, 0, (int)stream.Length);			
				string htmString = System.Text.Encoding.UTF8.GetString(htmFile,0,(int)stream.Length); 
				
				//open the file for writing
				using (FileStream fileStream = new FileStream(m_HtmlPath  + "options.html", FileMode.Create, FileAccess.Write))
				{
				
				//write html template to the file
				htmFile = Encoding.UTF8.GetBytes(htmString);
				// FileMode.Create overwrites any existing options.html, and the round trip through
				// a string writes the same text back out as UTF-8 bytes.
				fileStream.Write(Encoding.UTF8.GetBytes(htmString) , 0 ,htmFile.Length);
				fileStream.Close();
				}
				//close input stream
				stream.Close();
				}

				// Null is passed by reference for the optional flags, target frame, post data and
				// headers arguments.
				object vEmpty = null; 
				//navigate to the file in the web control
				webBrowser.Navigate(m_HtmlPath  + "optionsSummary.html" ,ref vEmpty,ref vEmpty,ref vEmpty,ref vEmpty);
				Application.DoEvents();
				//wait for document to become available
                while (webBrowser.Document == null)
                {
                    GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "Sleep");
                    // Pumping messages lets the browser, which is hosted on this thread, advance
                    // its navigation. The loop ends only once Document is non-null, and events
                    // such as BeforeNavigate2 can fire during it.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }

                // The cast queries the document for ICustomDoc. If the document does not support
                // it, the cast throws, the error is logged and no handler is attached.
                MsHtmHstInterop.ICustomDoc	doc			= (MsHtmHstInterop.ICustomDoc)webBrowser.Document;
				doc.SetUIHandler((MsHtmHstInterop.IDocHostUIHandler)webUiHandle);
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Debug, "17");
			}
			catch(Exception ex)
			{
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Error, "Exception: {0}", ex.Message);
			}
		}
		#endregion
		#region webdocument events
		private void webBrowser_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{
			try
			{
			string urlString = (string) e.uRL;
			//if user selected properties option show properties page
			if(urlString.IndexOf("properties",0) != -1)
			{			    
				// The match is case-sensitive and can fall anywhere in the URL, so properties.html
				// matches but Properties.html does not. Cancelling keeps the current page on
				// screen.
				e.cancel = true;
				OnProperties(this);
			}	
			}
			catch(Exception ex)
			{
                GarreNo.LANDETROLog.LogEntry(GarreNo.LANDETROLogType.Error, "Exception: {0}", ex.Message);
			}
		}	
		#endregion

		private void MonitoringOptionsControl_Load(object sender, System.EventArgs e)
		{
			
		}
		
	}
}
