/*
 * Writes trace output to a CSV log file whose name comes from the configured debug folder and the
 * current process's module name. InitializeLogging must run once before LogEntry. It makes sure
 * the file exists with a header row, and at startup it rotates a file larger than 3,000,000 bytes
 * to ".bak". It then opens a LogFileStream at the end of the file, registers a
 * TextWriterTraceListener on it and sets the shared TraceSwitch from configuration. LogEntry
 * filters each entry through that switch, builds one comma-separated line and writes it through
 * Trace. Error entries also get a call stack listing. LogFileStream rotates the file again
 * whenever a write pushes it past the same size.
 */
using System;
using System.Xml.XPath;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Security;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;

namespace GarreNo
{
	/// <summary>
	/// Writes trace entries to a shared per-process CSV log file.
	/// </summary>
    public class LANDETROLog :  TextWriterTraceListener
	{
		#region Constants
		/// <summary>
		/// Nine column names, in the same order that LogEntry builds its fields.
		/// </summary>
		private	const string LOG_FILE_TITLE				=	"Date , Time,  Milliseconds , Log Level ,  Process ID,  Thread ID,  Event Type,  Source,  Description";
		#endregion

		#region Properties
        /// <summary>
        /// For example, DebugFolder "C:\Logs" and module "App.exe" give "C:\Logs\LogApp.csv". A
        /// module name without ".exe" makes IndexOf return -1, so Remove throws and the relative
        /// fallback path is used.
        /// </summary>
        private static string GetLogFileName()
        {
            try
            {
			    nsmcrmi.GlobalConfig lCodes = new nsmcrmi.GlobalConfig();
				string logFilename = lCodes.DebugFolder;
				string ProcessName = System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName;
				int i = ProcessName.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
				ProcessName = ProcessName.Remove(i, 4) ; // Removes the ".Exe" extension
				return logFilename + "\\Log" + ProcessName + ".csv";
            }
            catch(Exception)
            {
                return "DebugLogs\\Log.csv";
            }
        }

        /// <summary>
        /// When Debug is false, only errors pass; when it is true, or the configuration cannot be
        /// read, every level passes.
        /// </summary>
        private static TraceLevel GetTraceLevel()
        {
            try
            {
                nsmcrmi.GlobalConfig lCodes = new nsmcrmi.GlobalConfig();
                bool isDebug = lCodes.Debug;

                if (!isDebug)
                {
                    return TraceLevel.Error;
                }
                else
                {
                    return TraceLevel.Verbose;
                }
            }
            catch (Exception)
            {
                return TraceLevel.Verbose;
            }
        }
        
        #endregion

        #region Constructors
        public LANDETROLog(string p_sFileName,string p_sModuleName)
		{
		}
		#endregion

		#region Static Members
        /// <summary>
        /// Set to true only after the listener and the switch exist, so a failed initialization
        /// lets a later call try again.
        /// </summary>
        private static bool m_bInitialized = false;
        /// <summary>
        /// Stays null until InitializeLogging succeeds; LogEntry then throws on it inside its own
        /// catch, so entries made before initialization are dropped silently.
        /// </summary>
        private static TraceSwitch traceSwitch = null;
		#endregion

        #region Public Static Functions
        /// <summary>
        /// Initializes logging.
        /// Create the  shared log file listeners
        /// </summary>
        public static void InitializeLogging()
        {
            if (!m_bInitialized)
            {
                string logFilename = GetLogFileName();
         
                try
                {
                    //Create file if it doesn't already exist....
                    if (!File.Exists(logFilename))
                    {
                        // Close releases the handle from File.Create before the StreamWriter
                        // reopens the file to write the header.
                        File.Create(logFilename).Close();
                        StreamWriter objWriter2 = new StreamWriter(logFilename);
                        objWriter2.WriteLine(LOG_FILE_TITLE);
                        objWriter2.Close();
                    }
                    else
                    {
                        FileInfo objFile = new FileInfo(logFilename);

                        //Reset the log to 3mb there back up file can grow to 6mb
                        if (objFile.Length > 3000000)
                        {
                            // Any earlier backup is deleted first so the Move has a free target,
                            // which keeps at most one ".bak" file.
                            File.Delete(logFilename + ".bak");
                            File.Move(logFilename, logFilename + ".bak"); //move it a backup
                            File.Create(logFilename).Close();
                            StreamWriter objWriter2 = new StreamWriter(logFilename);
                            objWriter2.WriteLine(LOG_FILE_TITLE);
                            objWriter2.Close();
                        }
                    }
                    // The seek to the end makes new entries append after the header and older
                    // lines instead of overwriting them.
                    LogFileStream lfs = new LogFileStream(logFilename);
                    //Position starts at 0
                    lfs.Position = lfs.Seek(0, SeekOrigin.End); //append to the end of the log

                    // Add a new listener.
                    TextWriterTraceListener listener = new TextWriterTraceListener(lfs);

                    // Add the listener to the collection.
                    listener.IndentLevel = 2;
                    Trace.Listeners.Add(listener);
                    Trace.WriteLine("");
                    // With AutoFlush, each later WriteLine reaches LogFileStream.Write right away,
                    // so its size check runs per entry.
                    Trace.AutoFlush = true;

                    //Create a new trace switch. This puts a lot of flexibility in trace control
                    traceSwitch = new TraceSwitch("framework", "framework switch");
                    // At Error, only TraceError is true, so warnings and information are skipped;
                    // at Verbose, all three pass.
                    traceSwitch.Level = GetTraceLevel(); ;

                    m_bInitialized = true;
                }
                catch (Exception)
                {
                    //Oh oh an error occurred
                    m_bInitialized = false;
                }
            }
        }
        public static void LogEntry(LANDETROLogType logType, string message, params object[] param)
        {
            // The numeric column is 0 for error, 1 for warning and 2 for information. Every alias
            // in LANDETROLogType equals one of the three cases, so each value hits a case.
            int logLevel = 0;
            try
            {
                switch (logType)
                {
                    case LANDETROLogType.gfilogError:
                        logLevel = 0;
                        if (!traceSwitch.TraceError){ return; }
                        break;
                    case LANDETROLogType.gfilogInformation:
                        logLevel = 2;
                        if (!traceSwitch.TraceInfo){ return; }
                        break;
                    case LANDETROLogType.gfilogWarning:
                        logLevel = 1;
                        if (!traceSwitch.TraceWarning){ return; }
                        break;
                }

                // loggEntry format
                // date,time,ms,log level,process ID,thread ID,event type,source,description
                string loggEntry = null;
                loggEntry = loggEntry + DateTime.Now.ToShortDateString() + ", ";
                loggEntry = loggEntry + DateTime.Now.ToLongTimeString() + ", ";
                loggEntry = loggEntry + DateTime.Now.Millisecond.ToString() + ", ";
                loggEntry = loggEntry + logLevel.ToString() + ", ";
                loggEntry = loggEntry + Process.GetCurrentProcess().Id.ToString() + ", ";
                // This is the operating-system thread id, not the managed thread id.
                loggEntry = loggEntry + AppDomain.GetCurrentThreadId() + ", ";

                switch (logType)
                {
                    case LANDETROLogType.gfilogError:
                        loggEntry += "error, ";
                        break;
                    case LANDETROLogType.gfilogWarning:
                        loggEntry += "warning, ";
                        break;
                    case LANDETROLogType.gfilogInformation:
                        loggEntry += "info, ";
                        break;
                }
                // The source column names the assembly of the method that called LogEntry.
                loggEntry = loggEntry + Assembly.GetCallingAssembly().GetName().Name + ", ";
                System.Diagnostics.StackTrace oStack = new System.Diagnostics.StackTrace();
                try
                {
                    // Frame 0 is LogEntry itself, so frame 1 is its caller. For example, message
                    // "x={0}" with 5 from Foo.Bar gives "Foo.Bar x=5". If the format itself fails,
                    // the fallback Format throws again and the outer catch drops the entry.
                    loggEntry += oStack.GetFrame(1).GetMethod().ReflectedType.Name + "." + oStack.GetFrame(1).GetMethod().Name + " " + String.Format(message, param);
                }
                catch (Exception)
                {
                    loggEntry += String.Format(message, param);
                }
                Trace.WriteLine(loggEntry);

                if (logType == LANDETROLogType.gfilogError)
                {
                    //extra Spacing
                    Trace.WriteLine("");
                    Trace.WriteLine("Call Stack listing:");
                    Trace.WriteLine("");
                    // The listing comes from the StackTrace taken above, so its first line is
                    // LogEntry's own frame, which the next step strips.
                    loggEntry = oStack.ToString();
                    // Cuts off everything before the first "\r\n" found from index 6 on. If
                    // there is none, IndexOf gives -1 and Remove throws; the outer catch then
                    // drops the stack listing.
                    loggEntry = loggEntry.Remove(0, loggEntry.IndexOf(Environment.NewLine, 6));
                    Trace.WriteLine(loggEntry);
                }
            }
            catch (Exception e)
            {
                // All failures are swallowed, so logging never throws into its callers.
                string s = e.Message;
                return;
            }
        }
        #endregion
    }

    /// <summary>
    /// FileStream that keeps the log file from growing past about 3,000,000 bytes while the process
    /// runs.
    /// </summary>
    public class LogFileStream : FileStream
    {
        private const string LOG_FILE_TITLE =
                                                "Date , Time,  Milliseconds , Log Level ,  Process ID,  Thread ID,  Event Type,  Source,  Description \r\n";
        /// <summary>
        /// FileShare.ReadWrite lets other streams and processes open the same log file at the same
        /// time.
        /// </summary>
        public LogFileStream(string FileName)
            : base(FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite)
        {
        }

        static bool allowed = true;
        private string GetLogFileName()
        {
            try
            {
			    nsmcrmi.GlobalConfig lCodes = new nsmcrmi.GlobalConfig();
				string logFilename = lCodes.DebugFolder;
				logFilename += "\\Log.csv";
				return logFilename;
            }
            catch(Exception)
            {
                return "DebugLogs\\Log.csv";
            }
        }

        public override void Write(byte[] array, int offset, int count)
        {           
            // Flushing after every write keeps Length current for the size check below.
            base.Write(array, offset, count);
            base.Flush();

            if (base.Length > 3000000)
            {
                try
                {
                    string strFileName = base.Name;
                    base.Flush();

                    //Copy the file to a backup
                    File.Copy(strFileName, strFileName + ".bak", true);

                    // Truncating the stream in place keeps the listener's stream valid, so later
                    // entries go on into the emptied file.
                    base.SetLength(0);
                    base.Flush();
                    // The header is plain ASCII, so its character count equals the number of bytes
                    // written.
                    base.Write(System.Text.Encoding.ASCII.GetBytes(LOG_FILE_TITLE),0,LOG_FILE_TITLE.Length);
                }
                catch (Exception)
                {
                }
                allowed = false;
            }
        }
    }
}
