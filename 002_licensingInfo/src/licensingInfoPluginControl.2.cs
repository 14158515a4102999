/*
 * Shows a product's license status in an embedded web browser and lets the user enter a new
 * license key. BuildHtmlView checks the stored key with LicenseCheck, fills an HTML template held
 * as an embedded resource with resource strings and branding values, writes the result under
 * Data\Templates and navigates the browser there. The key dialog is reached from a context menu
 * action, a toolbar action or a "properties" link in the page, and each of these ends in
 * OnProperties. A custom UI handler is attached to every loaded document.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using CommInterface;
using nsmcrmi;

namespace licensingInfo
{
	public class licensingInfoPluginControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList		imageList;
		private System.ComponentModel.IContainer	components;	
		private AxSHDocVw.AxWebBrowser webBrowser;
		/// <summary>
		/// Passed to the key dialog each time OnProperties opens it.
		/// </summary>
		public IPlugin		_Plugin;
		/// <summary>
		/// One handler instance, attached again to each document after every navigation.
		/// </summary>
		private BrowserInterop.DocHostUIHandle		webUiHandle = new BrowserInterop.DocHostUIHandle();

		ResStrings									m_Resource = new ResStrings();

		#region Control creation

		public licensingInfoPluginControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_Resource = new ResStrings();
			// The module is set here, before any action or view reads a string from m_Resource.
			m_Resource.SetModule("licensing");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.webBrowser.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.webBrowser_BeforeNavigate2);
			// 
			// licensingInfoPluginControl
			// 
			this.Controls.Add(this.webBrowser);
			this.Name = "licensingInfoPluginControl";
			((System.ComponentModel.ISupportInitialize)(this.webBrowser)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

		#region Actions Functions
		public void InitializeContextMenuActions( ActionsCollection actions )
		{
			actions.Add("properties", m_Resource.GetString("IDS_EnterKey"), false, new EventOnAction(OnProperties));
		}


		public void InitializeToolbarActions( ActionsCollection actions )
		{
			// Uses the first image of the list, so the image stream must hold at least one image.
			actions.Add("properties", m_Resource.GetString("IDS_EnterKey"), true, imageList.Images[0], new EventOnAction(OnProperties));
		}

		private void OnProperties( object sender )
		{
			Licensing			Licensing = new Licensing();
			DlgLicense			dlgLicense = new DlgLicense();

			dlgLicense._Plugin = _Plugin;
			// The key is stored, saved and the view rebuilt only when the dialog returns OK.
			// Cancel leaves everything unchanged.
			if (dlgLicense.ShowDialog(this) == DialogResult.OK)
			{
				Licensing.LicenseKey = dlgLicense.edLicenseKey.Text;
				Licensing.SaveUpdates();
				BuildHtmlView();
			}
			// Disposed here: under Mono an owned dialog left to the finalizer takes the process down.
			dlgLicense.Dispose();
		}


		#endregion

		#region HTML Build
		public void BuildHtmlView()
		{
			Licensing				Licensing = new Licensing();
			Branding				Branding = new Branding();
			String					TempFolder = Application.StartupPath + @"\Data\Templates\";
			int						LicenseValue = 0;
			int						SubscriptionDays = 0;
			int						ExpDays = 0;
			int						IPS = 0;
			int						ProductType = 0;
			int						RemainingDays = 0;
			String					summaryString = "";
			String					licenseString = "";
			bool					BExpired = false;

			// ProcessDataEx fills the four ref values. A result of 1 selects the licensed or
			// subscription branch.
			LicenseValue = LicenseCheck.ProcessDataEx(Licensing.LicenseKey, ref SubscriptionDays, ref ExpDays, ref IPS, ref ProductType);
			if (LicenseValue == 1)
			{
				if (SubscriptionDays == 1)
				{
					// ExpDays is copied first because ProcessData overwrites it by ref. The
					// summary can then show both values, for example RemainingDays 12 and the new
					// ExpDays.
					RemainingDays = ExpDays;
					LicenseValue = LicenseCheck.ProcessData(Licensing.LicenseKey, ref ExpDays);
					summaryString = String.Format(m_Resource.GetString("IDS_EvalVersionDays"), RemainingDays, ExpDays);
					licenseString = m_Resource.GetString("IDS_EvalVersion");
					// Only this branch sets the flag, and the flag later adds the evaluation note
					// to the page.
					BExpired = true;
				}
				else
				{
					licenseString = m_Resource.GetString("IDS_LicensedVersion");
					// A ProductType other than 0, 1 or 2 leaves the license string with no edition
					// suffix.
					switch (ProductType)
					{
					case 1:
						licenseString += " - " + m_Resource.GetString("IDS_CONSULTANT");
						break;
					case 0:
						licenseString += " - " + m_Resource.GetString("IDS_PROFESSIONAL");
						break;
					case 2:
						licenseString += " - " + m_Resource.GetString("IDS_ENTERPRISE");
						break;
					}
				}
			}
			else
			{
				// When the extended check fails, the plain check decides between the evaluation
				// text and the invalid-key text.
				LicenseValue = LicenseCheck.ProcessData(Licensing.LicenseKey, ref ExpDays);
				if (LicenseValue == 1)
				{
					summaryString = String.Format(m_Resource.GetString("IDS_LicenseExp"), ExpDays);
					licenseString = m_Resource.GetString("IDS_EvalVersion");
				}
				else
				{
					summaryString	= m_Resource.GetString("IDS_InvalidKey");
					licenseString	= m_Resource.GetString("IDS_InvalidKey");
				}
			}		
		
			// The template is read from the assembly's manifest resource under this name and
			// decoded as UTF-8.
			Stream					iStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("licensingInfo.licensingInfoTemplate.htm") ;
			Byte[]					sourceArray = new Byte[iStream.Length];
			iStream.Read(sourceArray, 0,(int)iStream.Length);
			String					htmlContents = Encoding.UTF8.GetString(sourceArray,0,(int) iStream.Length);
			iStream.Close();
			// The placeholders are replaced one after another. Text inserted by one replacement
			// that contains a later token would be replaced as well.
			htmlContents					= htmlContents.Replace("StringInformation", "Licensing");
			htmlContents					= htmlContents.Replace("String0", Branding.GetProperty("ProductNameLong"));
			htmlContents					= htmlContents.Replace("String1", Branding.GetProperty("Copyright"));
			htmlContents					= htmlContents.Replace("String2", m_Resource.GetString("IDS_ProductStatus") + licenseString);
			htmlContents					= htmlContents.Replace("String3", summaryString);
			// An IPS of -1 is shown with the resource's unlimited word instead of a number.
			if (IPS == -1)
				htmlContents					= htmlContents.Replace("String4", m_Resource.GetFormatedString("IDS_IPS", new object[] {m_Resource.GetString("IDS_UNLIMITED")}));
			else
				htmlContents					= htmlContents.Replace("String4", m_Resource.GetFormatedString("IDS_IPS", new object[] {IPS}));
			htmlContents					= htmlContents.Replace("String5", m_Resource.GetString("IDS_LicenceKey") + Licensing.LicenseKey);
			htmlContents					= htmlContents.Replace("stringnote", m_Resource.GetString("IDS_Note"));
			if (BExpired)
				htmlContents					= htmlContents.Replace("extranote", m_Resource.GetString("IDS_EVAL_NOTE"));
			else
				htmlContents					= htmlContents.Replace("extranote", "");

		
			// FileMode.Create truncates any earlier copy, so every rebuild rewrites the file
			// completely.
			FileStream				myFileStream			= new FileStream (TempFolder + @"licensingInfo.html", FileMode.Create,FileAccess.Write);
			try
			{
				sourceArray				= Encoding.UTF8.GetBytes (htmlContents);
				myFileStream.Write(Encoding.UTF8.GetBytes (htmlContents), 0, sourceArray.Length);	
			}
			finally
			{
				myFileStream.Close();
			}
		
			object					nullObj = null;
			// Navigates to the summary page in the same template folder. The pumped messages let
			// the browser start loading before the method returns.
			webBrowser.Navigate (TempFolder + @"licensingInfoSummary.html", ref nullObj, ref nullObj, ref nullObj, ref nullObj);
			Application.DoEvents();
		}

		#endregion

		#region Marshalling webBrowswer UI handler to managed one

		private void webBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
			//Marshalling webBrowser UI handler to our applicaion  managed handler
			MsHtmHstInterop.ICustomDoc		pDoc = (MsHtmHstInterop.ICustomDoc)webBrowser.Document;
			// Installs the managed handler on the document, so the browser's UI calls, such as the
			// context menu request, reach DocHostUIHandle.
			pDoc.SetUIHandler(webUiHandle);
		}

		private void webBrowser_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{
			// The page's "properties" link opens the key dialog instead of navigating.
			if (((string)e.uRL).IndexOf("properties") != -1)
			{
				// Cancelling stops the browser from loading the URL. Any URL containing the
				// substring, anywhere in it, is intercepted.
				e.cancel = true;
				OnProperties(this);
			}
		}

		#endregion		
	}
}

namespace BrowserInterop{ 
	#region Web Browser Context Menu Actions
	/// <summary>
	/// Implements the browser host UI callbacks with empty bodies. Each out parameter is set to
	/// null, and every call returns normally.
	/// </summary>
	public class DocHostUIHandle : MsHtmHstInterop.IDocHostUIHandler
	{
		void MsHtmHstInterop.IDocHostUIHandler.EnableModeless(int fEnable)
		{
		}

		void MsHtmHstInterop.IDocHostUIHandler.FilterDataObject(MsHtmHstInterop.IDataObject pDO, out MsHtmHstInterop.IDataObject ppDORet)
		{
			// A null result offers no replacement data object.
			ppDORet = null;
		}

		void MsHtmHstInterop.IDocHostUIHandler.GetDropTarget(MsHtmHstInterop.IDropTarget pDropTarget, out MsHtmHstInterop.IDropTarget ppDropTarget)
		{
			ppDropTarget = null;
		}

		void MsHtmHstInterop.IDocHostUIHandler.GetExternal(out object ppDispatch)
		{
			// With no external object, the page gets no host object through window.external.
			ppDispatch = null;
		}

		void MsHtmHstInterop.IDocHostUIHandler.GetHostInfo(ref MsHtmHstInterop._DOCHOSTUIINFO pInfo)
		{
		}

		void MsHtmHstInterop.IDocHostUIHandler.GetOptionKeyPath(out string pchKey, uint dw)
		{
			pchKey = null;

		}

		void MsHtmHstInterop.IDocHostUIHandler.HideUI()
		{
		}

		void MsHtmHstInterop.IDocHostUIHandler.OnDocWindowActivate(int fActivate)
		{
		}

		void MsHtmHstInterop.IDocHostUIHandler.OnFrameWindowActivate(int fActivate)
		{
		}

		void MsHtmHstInterop.IDocHostUIHandler.ResizeBorder(ref MsHtmHstInterop.tagRECT prcBorder, MsHtmHstInterop.IOleInPlaceUIWindow pUIWindow, int fRameWindow)
		{
		}


		// Context Menu, other items
		
		void MsHtmHstInterop.IDocHostUIHandler.ShowContextMenu(uint dwID, ref MsHtmHstInterop.tagPOINT ppt, object pcmdtReserved, object pdispReserved)
		{
		}

		/// <summary>
		/// Nothing is done for ShowUI, so the host adds no menus or toolbars of its own.
		/// </summary>
		void MsHtmHstInterop.IDocHostUIHandler.ShowUI(uint dwID, MsHtmHstInterop.IOleInPlaceActiveObject pActiveObject, MsHtmHstInterop.IOleCommandTarget pCommandTarget, MsHtmHstInterop.IOleInPlaceFrame pFrame, MsHtmHstInterop.IOleInPlaceUIWindow pDoc)
		{
		}

		void MsHtmHstInterop.IDocHostUIHandler.TranslateAccelerator(ref MsHtmHstInterop.tagMSG lpmsg, ref Guid pguidCmdGroup, uint nCmdID)
		{
		}

		/// <summary>
		/// The URL is left untranslated because nothing is written to the output pointer.
		/// </summary>
		void MsHtmHstInterop.IDocHostUIHandler.TranslateUrl(uint dwTranslate, ref ushort pchURLIn, IntPtr ppchURLOut)
		{
		}

		void MsHtmHstInterop.IDocHostUIHandler.UpdateUI()
		{
		}
	}

	#endregion
}
