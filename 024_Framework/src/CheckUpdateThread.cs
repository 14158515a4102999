/*
 * Runs one product update check on a background thread and reports the result through the OnData
 * event. The check reads a product signature from branding and the current build number from
 * global config, using a fixed fallback when that number cannot be converted. It then passes both
 * to a native call in passive FTP mode, which can overwrite the build number through its ref
 * argument. Start can succeed only once, because a Thread cannot be restarted, and any exception
 * during the check is logged rather than rethrown.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;
using GarreNo;

namespace Framework
{

	public class CheckUpdateThread
	{
		private const int AUTCHK_FTPMODE_PASSIVE = 1;
		private Thread _CheckThread = null;
		public CheckUpdateThread()
		{
			// The thread is only created here; CheckUpdate does not run until Start is called.
			_CheckThread = new Thread(new ThreadStart(this.CheckUpdate));
		}

		public void Start()
		{
			_CheckThread.Start();
		}

		[DllImport("autocheck.dll", EntryPoint = "AUTOCHECKGetProductBuild")]
		private static extern long AUTOCHECKGetProductBuild( uint dwFTPMode, [MarshalAsAttribute(UnmanagedType.LPStr)] string lpszProduct, ref uint lpdwBuild, out uint lpdwLastError );

		public void CheckUpdate()
		{
			try
			{
				GFILog.LogEntry(GFILogType.Information, ">>");
				uint lastError = 0;
				long retVal = 0;
				string signature = "";
				uint buildNo;
				uint old_nBuildNo;
				nsmcrmi.Branding branding = new nsmcrmi.Branding();
				nsmcrmi.GlobalConfig globalConfig = new nsmcrmi.GlobalConfig();

				signature = branding.GetProperty( "ProductSignature" );

				try
				{
					buildNo = Convert.ToUInt32( globalConfig.BuildNumber );
				}
				catch
				{
					buildNo = 2004;
				}

				// The value is copied because the native call may overwrite buildNo, so handlers
				// can compare the old build with the returned one.
				old_nBuildNo = buildNo;

				GFILog.LogEntry(GFILogType.Information, "Start checking..." );

				retVal = AUTOCHECKGetProductBuild(AUTCHK_FTPMODE_PASSIVE, signature, ref buildNo, out lastError );

				GFILog.LogEntry(GFILogType.Information, "Done BuildNo {0} LastError {1}.", buildNo, lastError );

				// OnData fires on the worker thread, so handlers that touch UI controls run off
				// the UI thread.
				OnDataGenerator( old_nBuildNo, buildNo, lastError );
			}
			catch( Exception ex )
			{
				GFILog.LogEntry(GFILogType.Error, ex.Message );
			}

			GFILog.LogEntry(GFILogType.Information, "<<" );
		}

		public event OnDataDelegate OnData;

		public void OnDataGenerator( uint p_nOldBuildNo, uint p_nBuildNo, uint p_lastError ) 
		{
			// With no subscribers the event is null, and the result is dropped.
			if ( OnData != null )
				OnData( p_nOldBuildNo, p_nBuildNo, p_lastError );
		}
	}
}
