/*
 * Runs a product build check through a native library on a background thread, and reports the
 * result to subscribers through the OnData event. The constructor only creates the thread, and
 * Start launches it with CheckUpdate as its body. CheckUpdate reads the product signature and the
 * current build number, then passes the build number by reference so the native call can replace
 * it. If the native call returns zero, OnData receives the old build, the returned build and the
 * last error code. Exceptions are logged and never rethrown, so a failed check only leaves log
 * entries.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace Framework
{
	public class CheckUpdateThread
	{
		[DllImport("autocheck.dll")]
		private static extern int AUTOCHECKGetProductBuild2(uint dwFTPMode, [MarshalAs(UnmanagedType.LPStr)] String lpszProduct,
			ref uint lpdwBuild, out uint lpdwLastError, 
			[MarshalAs(UnmanagedType.LPStr)] String lpszRegistryRoot, [MarshalAs(UnmanagedType.LPStr)] String lpszLogFile);

		private const int AUTCHK_FTPMODE_PASSIVE = 0x0001; // Use PASV mode for passive opens

		private Thread _CheckThread;

		public CheckUpdateThread()
		{
			// The thread is created here but not started, so Start must be called once; a second
			// Thread.Start throws ThreadStateException.
			_CheckThread = new Thread(new ThreadStart(CheckUpdate));
		}
		public void Start()
		{
			_CheckThread.Start();
		}

		public void CheckUpdate()
		{
			try 
			{
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, ">>");
				uint nLastError = 0;
				uint nBuildNo=0;
				long nAutoCheckResult;

				String strComponent="";
				uint nBuilNoOld  =0;

				nsmcrmi.Branding objBranding = new nsmcrmi.Branding();
				nsmcrmi.GlobalConfig objGlobalConfig = new nsmcrmi.GlobalConfig();
				strComponent = objBranding.GetProperty("ProductSignature");
				try {
					// Any conversion failure falls back to a fixed build number, so the check
					// still runs.
					nBuildNo  = Convert.ToUInt32(objGlobalConfig.BuildNumber);
				} catch{
					nBuildNo = 2004;
				}
				// The copy is taken before the native call because nBuildNo is passed by ref and
				// may be overwritten; subscribers get both values.
				nBuilNoOld = nBuildNo;

				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, "Start checking...");
				nAutoCheckResult=AUTOCHECKGetProductBuild2(AUTCHK_FTPMODE_PASSIVE , strComponent, ref nBuildNo, out nLastError, @"HKLM\" + objGlobalConfig.RegistryHome, "Autocheck.csv");

				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, "Done BuildNo {0} LastError {1}.", nBuildNo, nLastError);
				// A nonzero result raises no event and is only visible in the log entry above.
				if(nAutoCheckResult == 0)
					OnDataGenerator (nBuilNoOld, nBuildNo, nLastError);
			}
			catch(Exception ex) {
				GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, ex.Message);
			}

			GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Info, "<<");
		}

		public event OnDataDelegate OnData;
		public void OnDataGenerator (uint p_nOldBuildNo, uint p_nBuildNo, uint p_lastError)
		{
			// When the check runs through Start, handlers run on the worker thread rather than the
			// UI thread.
			if (OnData != null)
				OnData (p_nOldBuildNo, p_nBuildNo, p_lastError);
		}
	}
}
