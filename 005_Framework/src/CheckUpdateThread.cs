/*
 * Runs one update check on a background thread. It reads the current build number and the product
 * signature, then makes the update-check call, passing the UI culture and the evaluation state.
 * Finally it raises OnData with the old build, the returned build and a last-error value. Start
 * must be called once after construction. OnData handlers run on the worker thread, so any Windows
 * Forms control they touch has to be marshalled back to the UI thread.
 */
using System.Threading;
using System;

namespace Framework
{
    public class CheckUpdateThread
    {
        private Thread _CheckThread;
        public event OnDataDelegate OnData;
        const int AUTCHK_FTPMODE_PASSIVE      = 1;    // Use FTP passive mode.

        public CheckUpdateThread()
        {
            // The thread is created here but not started. A Thread can be started only once, so a
            // second Start throws ThreadStateException.
            _CheckThread = new Thread(new ThreadStart(CheckUpdate));
        }

        public void Start()
        {
            // start the thread doing the real work.
            _CheckThread.Start();
        }

        /// <summary>
        /// Check arrival of a new product build. This is the thread
        /// execution start point
        /// </summary>
        public void CheckUpdate()
        {
            try
            {
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, ">>");

                // Nothing in the check assigns this flag, so OnData always receives 0 as the last
                // error.
                uint flag = 0x0;
                
                // default product signature
                string productSignature = "";

                // default localisation
                string language;

                uint buildNo, nOldBuildNo;

                // The LCID is sent as a decimal string; for example, 1033 becomes "1033".
                language = 
                    Thread.CurrentThread.CurrentUICulture.LCID.ToString();

                nsmcrmi.Branding brand = new nsmcrmi.Branding();
                nsmcrmi.GlobalConfig globalConfig = new nsmcrmi.GlobalConfig();

                productSignature = brand.GetProperty("ProductSignature");
            
                // build number
                try {
                    buildNo = Convert.ToUInt32(globalConfig.BuildNumber);
                }
                catch {
                    buildNo = 2004;
                }

                nOldBuildNo = buildNo;

                // Call AutoCheck API
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Start checking...");
                string response = "";

                // license information contains the evaluation marks.
                LicensingInfo lc = new LicensingInfo();

                response = AutoCheck2.AutoCheck2.AutoCheckEx(productSignature,
                        language, buildNo.ToString(), lc.IsEvaluation, "");

                // extract build number
                try
                {
                    // A response that is not a plain unsigned number, such as an empty string,
                    // throws and is mapped to 0. Listeners then see 0 instead of a build number.
                    buildNo = Convert.ToUInt32(response);
                }
                catch
                {
                    buildNo = 0;
                }

                // Raise event.
                OnDataGenerator(nOldBuildNo, buildNo, flag);
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "Done BuildNo {0} LastError {1}.", 
                    buildNo, flag);
            }
            catch (Exception excp)
            {
                // Any failure, including one from the update-check call, is only logged, and
                // OnData is not raised.
                GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Error, excp.Message);
            }
            GarreNo.GFILog.LogEntry(GarreNo.GFILogType.Debug, "<<");
        }

        public void OnDataGenerator(uint p_nOldBuildNo, uint p_nBuildNo, uint p_lastError)
        {
            if (OnData != null)
                OnData(p_nOldBuildNo, p_nBuildNo, p_lastError);
        }
    }    
}
