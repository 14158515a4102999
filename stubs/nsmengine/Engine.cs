// Stands in for the monitoring engine, a Windows service not in this code base: it runs no real
// check. While it runs it
// - counts as the running service named by branding.xml (NsmServiceInternal) for ServiceController
//   (stubs/ServiceController);
// - writes the engine log the Engine Status plug-in (035) reads, <log folder>\rtmonitor.log, lines
//   "hex sequence|Unix seconds|level|text": its start and stop, each status it writes, each request;
// - writes the status of every check of this computer in the CHECKS table (the Monitoring Checks
//   Status plug-in, 026, reads it) once after each start, and again for a check on Monitor Now: the
//   status Unknown, with an explanation saying that no check was run;
// - answers Monitor Now on the named pipe nsmMonitorNowPipe: a request <Request id=".."><Rule ..>
//   </Request> gets messages <Response lastMessage="0|1"><Message ...>text</Message></Response>, each
//   ended by a NUL character (the framing of stubs/CommPipesLib).
// Start: mono nsmengine.exe (Ctrl+C stops it). Stop a running one: mono nsmengine.exe /stop
using System;
using System.Data.OleDb;
using System.IO;
using System.IO.Pipes;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Xml;
using nsmcrmi;

namespace nsmengine
{
	public class Engine
	{
		private const int StatusUnknown = 2;
		private const string NoCheckRun = "No check was run: this engine is a stand-in that runs no real checks.";
		private static string _ServiceName;
		private static string _LogFile;
		private static string _ConnectionString;
		private static int _Sequence = 0;
		private static readonly object _Lock = new object();
		private static volatile bool _Stop = false;

		public static void Main(string[] args)
		{
			GlobalConfig config = new GlobalConfig();
			_ServiceName = new Branding().GetProperty("NsmServiceInternal");
			if (args.Length == 1 && args[0].ToLower() == "/stop")
			{
				ServiceController.Register(_ServiceName, false);
				return;
			}
			_LogFile = config.DebugFolder + "\\rtmonitor.log";
			_ConnectionString = ImportExp.DatabaseUtils.LoadConnectionString(config.DataFolder + "\\nsmdatabase.dta");
			// The sequence goes on from the log's last line, so lines written in the same second as
			// the previous run's last one still count as newer.
			if (File.Exists(_LogFile))
				foreach (string line in File.ReadAllLines(_LogFile, Encoding.GetEncoding("iso8859-1")))
					int.TryParse(line.Split('|')[0], System.Globalization.NumberStyles.HexNumber, null, out _Sequence);
			ServiceController.Register(_ServiceName, true);
			Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) { e.Cancel = true; _Stop = true; };
			Log("information", "The engine started.");
			Console.WriteLine("{0} started (stand-in); stop it with Ctrl+C or /stop", _ServiceName);
			DateTime started = DateTime.Now;

			Thread server = new Thread(new ThreadStart(ServeMonitorNow));
			server.IsBackground = true;
			server.Start();

			bool statusWritten = false;
			ServiceController self = new ServiceController(_ServiceName);
			while (!_Stop)
			{
				if (!statusWritten)
					statusWritten = WriteStatus(-1, started);
				Thread.Sleep(1000);
				self.Refresh();
				if (self.Status != ServiceControllerStatus.Running)
					_Stop = true;
			}
			ServiceController.Register(_ServiceName, false);
			Log("information", "The engine stopped.");
			Console.WriteLine("{0} stopped", _ServiceName);
		}

		/// <summary>
		/// Appends one line to the engine log (created again when the plug-in's Clear deleted it).
		/// </summary>
		public static void Log(string level, string text)
		{
			lock (_Lock)
			{
				long seconds = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
				string line = string.Format("{0:X}|{1}|{2}|{3}", ++_Sequence, seconds, level, text.Replace("|", "/"));
				using (StreamWriter writer = new StreamWriter(_LogFile, true, Encoding.GetEncoding("iso8859-1")))
					writer.WriteLine(line);
			}
		}

		/// <summary>
		/// Writes the status of one check (checkId), or of every check of this computer not written
		/// since the engine started (checkId -1). Returns false when the database cannot be reached.
		/// </summary>
		public static bool WriteStatus(long checkId, DateTime started)
		{
			try
			{
				using (OleDbConnection db = new OleDbConnection(_ConnectionString))
				{
					db.Open();
					int computerId = ComputerId(db);
					OleDbCommand select = new OleDbCommand("SELECT CHECKID, CHECKNAME, [DATETIME] FROM CHECKS WHERE COMPUTERID = ?", db);
					select.Parameters.AddWithValue("@ComputerId", computerId);
					System.Collections.ArrayList ids = new System.Collections.ArrayList();
					System.Collections.ArrayList names = new System.Collections.ArrayList();
					using (OleDbDataReader reader = select.ExecuteReader())
						while (reader.Read())
						{
							long id = Convert.ToInt64(reader[0]);
							bool written = !(reader[2] is DBNull) && Convert.ToDateTime(reader[2]) >= started;
							if (checkId == id || (checkId == -1 && !written))
							{
								ids.Add(id);
								names.Add(reader[1].ToString());
							}
						}
					for (int i = 0; i < ids.Count; i++)
					{
						OleDbCommand update = new OleDbCommand("UPDATE CHECKS SET STATID = ?, [DATETIME] = ?, EXPLANATION = ? WHERE CHECKID = ? AND COMPUTERID = ?", db);
						update.Parameters.AddWithValue("@StatId", StatusUnknown);
						update.Parameters.AddWithValue("@DateTime", DateTime.Now);
						update.Parameters.AddWithValue("@Explanation", NoCheckRun);
						update.Parameters.AddWithValue("@CheckId", (int)(long)ids[i]);
						update.Parameters.AddWithValue("@ComputerId", computerId);
						update.ExecuteNonQuery();
						Log("warning", string.Format("{0}: status Unknown. {1}", names[i], NoCheckRun));
					}
				}
				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine("Database: " + e.Message);
				return false;
			}
		}

		private static int ComputerId(OleDbConnection db)
		{
			OleDbCommand cmd = new OleDbCommand("SELECT COMPUTERID FROM COMPUTERS WHERE NAME = ?", db);
			cmd.Parameters.AddWithValue("@Name", Environment.MachineName);
			object id = cmd.ExecuteScalar();
			if (id != null)
				return Convert.ToInt32(id);
			cmd.CommandText = "INSERT INTO [COMPUTERS] ([NAME]) VALUES (?)";
			cmd.ExecuteNonQuery();
			return ComputerId(db);
		}

		private static void ServeMonitorNow()
		{
			while (true)
			{
				NamedPipeServerStream pipe = new NamedPipeServerStream("nsmMonitorNowPipe", PipeDirection.InOut,
					NamedPipeServerStream.MaxAllowedServerInstances);
				pipe.WaitForConnection();
				Thread answer = new Thread(new ParameterizedThreadStart(Answer));
				answer.IsBackground = true;
				answer.Start(pipe);
			}
		}

		/// <summary>
		/// Reads one request and answers it: what it would check, then that it ran no check.
		/// </summary>
		public static void Answer(object pipeObject)
		{
			Stream pipe = (Stream)pipeObject;
			try
			{
				MemoryStream request = new MemoryStream();
				int b;
				while ((b = pipe.ReadByte()) > 0)
					request.WriteByte((byte)b);
				XmlDocument doc = new XmlDocument();
				XmlNode rule = null;
				try
				{
					doc.LoadXml(Encoding.UTF8.GetString(request.ToArray()));
					rule = doc.SelectSingleNode("Request/Rule");
				}
				catch (XmlException)
				{
				}
				if (rule == null)
				{
					Log("error", "Monitor Now: the request names no check.");
					Send(pipe, "The request names no check.", "red", true);
					return;
				}
				XmlNode name = rule.SelectSingleNode("Name");
				string checkName = name != null ? name.InnerText : "";
				string id = rule.Attributes["id"] != null ? rule.Attributes["id"].Value : "";
				string type = rule.Attributes["type"] != null ? rule.Attributes["type"].Value : "";
				Log("information", string.Format("Monitor Now request {0}: check {1} ({2}).",
					doc.DocumentElement.GetAttribute("id"), checkName, id));
				Send(pipe, string.Format("Monitoring check \"{0}\" (id {1}, type {2})...", checkName, id, type), "blue", false);
				Send(pipe, NoCheckRun, "red", false);
				long checkId;
				if (long.TryParse(id, out checkId))
					WriteStatus(checkId, DateTime.Now);
				Send(pipe, "Status written: Unknown.", "", true);
			}
			catch (IOException)
			{
				// the dialog closed the pipe
			}
			finally
			{
				pipe.Dispose();
			}
		}

		private static void Send(Stream pipe, string text, string color, bool last)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement response = doc.CreateElement("Response");
			response.SetAttribute("lastMessage", last ? "1" : "0");
			XmlElement message = doc.CreateElement("Message");
			if (color.Length > 0)
				message.SetAttribute("color", color);
			message.InnerText = text;
			response.AppendChild(message);
			doc.AppendChild(response);
			byte[] bytes = Encoding.UTF8.GetBytes(doc.OuterXml + "\0");
			pipe.Write(bytes, 0, bytes.Length);
			pipe.Flush();
		}
	}
}
