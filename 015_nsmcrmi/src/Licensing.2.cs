/*
 * Declares LicCheck, a set of integer result and edition constants together with native functions
 * imported from plmodlop.dll, and the Licensing class, which loads the licensing XML file and
 * exposes its LicenseKey element. Licensing changes the key only in memory until SaveUpdates
 * writes the document back. Each Licensing member logs failures rather than throwing them.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Xml;
using System.Xml.XPath;

namespace nsmcrmi
{
	internal class LicCheck
	{
		public const int UNLIMITED_COMPUTERS	 = -1;

		// Key Validation
		public const int KEY_VALID				=	1;
		public const int KEY_INVALID			=	0;

		// Evaluation/Full Key 
		public const int EVALUATION_KEY			= 1;
		public const int FULL_KEY				= 0;		

		// Error Codes
		public const int RESULT_NOT_IN_EVALUATION	=	-2;
		public const int RESULT_ALREADY_STARTED		=	-1;
		public const int RESULT_ERROR			=	0;
		
		// Product Expired?
		public const int PRODUCT_EXPIRED		= 1;
		public const int PRODUCT_NOT_EXPIRED	= 0;

		// Editions
		public const int EDITION_PROFESSIONAL	= 0;
		public const int EDITION_CONSULTANT		= 1;
		public const int EDITION_ENTERPRISE		= 2;
	    	    
		/// <summary>
		/// Each import is resolved from plmodlop.dll on its first call; the serial is marshalled as
		/// a null-terminated ANSI string, and the ref parameters let the native side write values
		/// back.
		/// </summary>
		[DllImport ("plmodlop.dll")]
		public static extern int ProcessData([MarshalAs(UnmanagedType.LPStr)] string p_strSerial, ref int p_nDays);
		
		[DllImport ("plmodlop.dll")]
		public static extern int ProcessDataEx([MarshalAs(UnmanagedType.LPStr)] string p_strSerial, ref int p_nEval, ref int p_nDays, ref int p_nIps, ref int p_nEdition);

		[DllImport ("plmodlop.dll")]
		public static extern int Initialize([MarshalAs(UnmanagedType.LPStr)] string p_strSerial);

		[DllImport ("plmodlop.dll")]
		public static extern void Uninitialize(int p_handle);
    }
	[Guid("98c44a9c-499e-3cde-afa0-982b6a7c2e61")]
	public class Licensing : ILicensing
	{
		protected string licenseFile = "\\toolcfg_licensing.xml";
		protected XmlNode nodeLic;
		protected XmlDocument doc;

		/// <summary>
		/// If loading fails, nodeLic stays null, so the key getter logs and returns "" and the
		/// setter logs and changes nothing.
		/// </summary>
		public Licensing()
		{
			try
			{
				licenseFile = Config.DataFolder + licenseFile;
				doc = new XmlDocument();
				doc.Load(licenseFile);
				nodeLic = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"Licensing\"]/LicenseKey");

			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
			}
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info,"Exiting...");
		}

		public string LicenseKey
		{
			get
			{
				try
				{
					return nodeLic.InnerText;
				}
				catch(System.Exception e)
				{
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
				}
				return "";
			}
			// Setting InnerText replaces every child of LicenseKey, including any CDATA section,
			// with one text node holding the value.
			set
			{
				try
				{
					nodeLic.InnerText = value;
				}
				catch(System.Exception e)
				{
                    GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
				}
			}
		}
		
		/// <summary>
		/// Returns 0 after a successful save and -1 after logging a failure.
		/// </summary>
		public int SaveUpdates()
		{
			try
			{
				doc.Save(licenseFile);
				return 0;
			}
			catch(System.Exception e)
			{
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error,"Exception caught: " + e.Message);
			}
			return -1;
		}
	}
}
