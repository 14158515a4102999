/*
 * Holds the product licence key in its own XML file and exposes it as a read/write property that
 * SaveUpdates writes back. The native licence-check entry points and their result constants are
 * declared alongside it.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace nsmcrmi
{
	/// <summary>
	/// Declares only constants and native imports; this class keeps no state.
	/// </summary>
	public class LicCheck
	{
		public const int UNLIMITED_COMPUTERS = -1;
		
		public const int KEY_VALID = 1;
		public const int KEY_INVALID = 0;

		public const int EVALUATION_KEY = 1;
		public const int FULL_KEY = 0;

		public const int RESULT_NOT_IN_EVALUATION = -2;
		public const int RESULT_ALREADY_STARTED = -1;
		public const int RESULT_ERROR = 0;

		public const int PRODUCT_EXPIRED = 1;
		public const int PRODUCT_NOT_EXPIRED = 0;

		public const int EDITION_PROFESSIONAL = 0;
		public const int EDITION_CONSULTANT = 1;
		public const int EDITION_ENTERPRISE = 2;

		/// <summary>
		/// The native functions take the serial as an ANSI string (LPStr) and return extra values
		/// through ref int arguments, which the native side writes back into the caller's
		/// variables.
		/// </summary>
		[DllImport("plmodlop.dll")]
		public static extern int ProcessData([MarshalAs(UnmanagedType.LPStr)] string p_strSerial, ref int p_nDays);

		[DllImport("plmodlop.dll")]
		public static extern int ProcessDataEx([MarshalAs(UnmanagedType.LPStr)] string p_strSerial, ref int p_nEval, ref int p_nDays, 
			ref int p_nIps, ref int p_nEdition);


		/// <summary>
		/// Initialize returns an int of the same kind that Uninitialize accepts as its handle.
		/// </summary>
		[DllImport("plmodlop.dll")]
		public static extern int Initialize([MarshalAs(UnmanagedType.LPStr)] string p_strSerial);

		[DllImport("plmodlop.dll")]
		public static extern void Uninitialize( int p_handle );
	}

	[Guid("98c44a9c-499e-3cde-afa0-982b6a7c2e61")]
	public class Licensing: ILicensing
	{
		// license node reference
		protected XmlNode nodeLic;
		// our Xml parser
		protected XmlDocument doc;
		
		// config file
		protected string licenseFile = @"\toolcfg_licensing.xml";
		

		public Licensing()
		{
			try
			{
				licenseFile = Config.DataFolder + licenseFile;
				doc = new XmlDocument();
				doc.Load( licenseFile );
				
				// Stays null if the LicenseKey element is absent; the property then logs and reads
				// as an empty string.
				nodeLic = doc.SelectSingleNode("NSMConfiguration/Configuration[@Section=\"Licensing\"]/LicenseKey");

			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
			}
			GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_HIGH, "Exiting..." );
		}
		

		public string LicenseKey
		{
			get
			{
				try
				{
					return nodeLic.InnerText;
				}catch( Exception e )
				{
					GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
				}
				return "";
			}		
			set
			{
				try
				{
					// Setting the key only changes the in-memory document; SaveUpdates must follow
					// to write it to the file.
					nodeLic.InnerText = value;
				}catch( Exception e )
				{
					GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
				}
			}		
		}

		/// <summary>
		/// Returns 0 on success and -1 after logging a save failure.
		/// </summary>
		public int SaveUpdates()
		{
			try
			{
				doc.Save( licenseFile );
				return 0;
			}catch( Exception e )
			{
				GarreNo.LANDETROLog.LogEntry( GarreNo.LANDETROLogType.LOG_ERROR, "Exception caught: " + e.Message );
			}
			return -1;
		}
	}
}
