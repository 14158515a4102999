/*
 * Renders the license status as an HTML page in an embedded browser and offers an action that
 * opens the license dialog. BuildHtmlView queries the native check the same way the dialog does,
 * fills placeholders in an embedded template, writes the result under the templates folder, and
 * navigates the browser. OnProperties saves a key the dialog accepted and rebuilds the page. Each
 * completed navigation attaches webUiHandle to the newly loaded document.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using CommInterface;
using nsmcrmi;
using BrowserInterop;

namespace licensingInfo
{
	/// <summary>
	/// Summary description for licensingInfoPluginControl.
	/// </summary>
	public class licensingInfoPluginControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;

		DocHostUIHandle webUiHandle = new DocHostUIHandle();
		/// <summary>
		/// Set by the owning plugin and handed to the dialog for its refresh request.
		/// </summary>
		public  IPlugin _Plugin;
		private AxSHDocVw.AxWebBrowser webBrowser;
		private ResStrings m_Resource = new ResStrings();
		

		public licensingInfoPluginControl()
		{
			InitializeComponent();
			m_Resource = new ResStrings();
			m_Resource.SetModule("licensing");

		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(licensingInfoPluginControl));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.webBrowser = new AxSHDocVw.AxWebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.webBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Enabled = true;
			this.webBrowser.Location = new System.Drawing.Point(0, 0);
			this.webBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("webBrowser.OcxState")));
			this.webBrowser.Size = new System.Drawing.Size(150, 150);
			this.webBrowser.TabIndex = 0;
			this.webBrowser.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.webBrowser_NavigateComplete2);
			// 
			// licensingInfoPluginControl
			// 
			this.Controls.Add(this.webBrowser);
			this.Name = "licensingInfoPluginControl";
			((System.ComponentModel.ISupportInitialize)(this.webBrowser)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void InitializeContextMenuActions(ActionsCollection actions)
		{
			// The context menu and toolbar entries share the "properties" id and the OnProperties
			// handler.
			actions.Add("properties", m_Resource.GetString("IDS_EnterKey"), false, new EventOnAction(OnProperties));
		}

		public void InitializeToolbarActions(ActionsCollection actions)
		{
			// Uses the first image in imageList, so the list must hold at least one image.
			actions.Add("properties", m_Resource.GetString("IDS_EnterKey"), true, imageList.Images[0], new EventOnAction(OnProperties));
		}

		private void OnProperties(object sender)
		{
			Licensing tmpLicensing = new Licensing();

			DlgLicense dlg = new DlgLicense();
			dlg._Plugin = _Plugin;

			// Only an OK result saves. The dialog refuses to close with OK for a rejected key, so
			// the text read here has passed its checks.
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				tmpLicensing.LicenseKey = dlg.edLicenseKey.Text;
				tmpLicensing.SaveUpdates();

				BuildHtmlView();
			}
		}

		
		public void BuildHtmlView()
		{
			Licensing tmpLicensing = new Licensing();
			Branding tmpBranding = new Branding();

			String filepath = Application.StartupPath + "\\data\\Templates\\";
			
			int tmpLicenseKey;
			int tmpEval = 0;
			int tmpDays = 0;
			int tmpIps = 0;
			int tmpEdition = 0;
			int tmpGrace = 0;
			String tmpLicenseString="";
			String tmpEvalString="";
			bool grace = false;

			tmpLicenseKey = LicenseCheck.ProcessDataEx(tmpLicensing.LicenseKey, ref tmpEval, ref tmpDays, ref tmpIps, ref tmpEdition);

			if (tmpLicenseKey == 1)
			{
				if (tmpEval == 1)
				{
					// Keeps the first day figure before ProcessData overwrites tmpDays, exactly as
					// the dialog does.
					tmpGrace = tmpDays;
					tmpLicenseKey = LicenseCheck.ProcessData(tmpLicensing.LicenseKey, ref tmpDays);
					tmpLicenseString = String.Format(m_Resource.GetString("IDS_EvalVersionDays"), tmpGrace, tmpDays);
					tmpEvalString = m_Resource.GetString("IDS_EvalVersion");
					grace = true;
				}
				else
				{
					tmpEvalString = m_Resource.GetString("IDS_LicensedVersion");
					// An edition code outside the three constants adds no suffix.
					switch (tmpEdition)
					{
						case LicenseCheck.EDITION_CONSULTANT:
							tmpEvalString += " - " + m_Resource.GetString("IDS_CONSULTANT");
							break;
						case LicenseCheck.EDITION_PROFESSIONAL:
							tmpEvalString += " - " + m_Resource.GetString("IDS_PROFESSIONAL");
							break;
						case LicenseCheck.EDITION_ENTERPRISE:
							tmpEvalString += " - " + m_Resource.GetString("IDS_ENTERPRISE");
							break;
					}
				}
			}
			else
			{
				// Fallback when ProcessDataEx rejects the key. A result of 1 here shows the expiry
				// text under the evaluation label.
				tmpLicenseKey = LicenseCheck.ProcessData(tmpLicensing.LicenseKey, ref tmpDays);
				if (tmpLicenseKey == 1)
				{
					tmpLicenseString	= String.Format(m_Resource.GetString("IDS_LicenseExp"),tmpDays);
					tmpEvalString		= m_Resource.GetString("IDS_EvalVersion");						
				}
				else
				{
					tmpLicenseString = m_Resource.GetString("IDS_InvalidKey");
					tmpEvalString = m_Resource.GetString("IDS_InvalidKey");
				}
			}

			// The template is an embedded resource. If it is missing, s is null and the next line
			// throws.
			Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("licensingInfo.licensingInfoTemplate.htm");

			byte[] m_ByteArray = new byte[s.Length];
			s.Read(m_ByteArray,0,(int)(s.Length));
			// Decoded as UTF-8 here and encoded as UTF-8 again when written.
			string m_String = System.Text.Encoding.UTF8.GetString(m_ByteArray,0,(int)(s.Length));
			s.Close();

			// Each Replace changes every occurrence of its token and inserts the values without
			// any escaping.
			m_String = m_String.Replace("StringInformation", "Licensing");
			m_String = m_String.Replace("String0", tmpBranding.GetProperty("ProductNameLong"));
			m_String = m_String.Replace("String1", tmpBranding.GetProperty("Copyright"));
			m_String = m_String.Replace("String2", m_Resource.GetString("IDS_ProductStatus") + tmpEvalString);
			m_String = m_String.Replace("String3", tmpLicenseString);
			// A limit of -1 is shown as unlimited, the same way the dialog shows it.
			if (tmpIps == -1)
			{
				m_String = m_String.Replace("String4", m_Resource.GetFormatedString("IDS_IPS", m_Resource.GetString("IDS_UNLIMITED")));
			}
			else
			{
				m_String = m_String.Replace("String4", m_Resource.GetFormatedString("IDS_IPS", tmpIps));
			}

			m_String = m_String.Replace("String5", m_Resource.GetString("IDS_LicenceKey")+tmpLicensing.LicenseKey);
			m_String = m_String.Replace("stringnote", m_Resource.GetString("IDS_Note"));
			// Removes the extranote token so it does not appear on the page.
			m_String = m_String.Replace("extranote","");
			
			// FileMode.Create overwrites the earlier copy each time the view is rebuilt.
			FileStream myStream = new FileStream(filepath + "licensingInfo.html", FileMode.Create, FileAccess.Write);
			m_ByteArray = System.Text.Encoding.UTF8.GetBytes(m_String);
			myStream.Write(System.Text.Encoding.UTF8.GetBytes(m_String), 0, m_ByteArray.Length);
			myStream.Close();
			
			object a = null;
			webBrowser.Navigate(filepath+"licensingInfoSummary.html",ref a,ref a,ref a,ref a);
			// Processes pending window messages before returning, so the browser can act on the
			// navigation.
			System.Windows.Forms.Application.DoEvents();
		}
		

		private void webBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
			// The document is cast to ICustomDoc so the UI handler can be attached. This runs
			// after each navigation because each one loads a new document.
			MsHtmHstInterop.ICustomDoc idoc = (MsHtmHstInterop.ICustomDoc)webBrowser.Document;
			idoc.SetUIHandler(webUiHandle);
		}
		
	}
}
