/*
 * Checks export, import, table import and clearing against a home folder and a source folder built
 * under a fresh temp root for each test. The constructor lays out the home's connection file,
 * licensing file and database, and the source's six option files, folders, one rule, comms file
 * and a small binary dta. Dispose removes it all and clears DataDirectory. ExportFile turns the
 * source into the one XML file the import tests feed to Import, while Db and Sql write and read
 * the databases directly to set up rows and check results.
 */
using System;
using System.IO;
using System.Xml;
using ImportExp;
using Xunit;
using static Tests.Helpers;

namespace Tests
{
	/// <summary>
	/// The impex jobs (007) through ImportExp (022) on a home folder of their own: Data/ with the
	/// shipped nsmdatabase.dta, Db/rulestat.mdb made from the shipped schema, and the refusing
	/// licence library from the home folder.
	/// </summary>
	public class DatabaseTests : IDisposable
	{
		/// <summary>
		/// The folder of the test assembly, where the shipped Data/nsmdatabase.dta is copied from.
		/// </summary>
		private static readonly string Bin = Path.GetDirectoryName(typeof(DatabaseTests).Assembly.Location);
		/// <summary>
		/// A new GUID per instance gives each test its own root.
		/// </summary>
		private readonly string _Root = Path.Combine(Path.GetTempPath(), "dbtests" + Guid.NewGuid().ToString("N"));
		private readonly string _Home;
		private readonly string _Source;

		public DatabaseTests()
		{
			_Home = Path.Combine(_Root, "home");
			_Source = Path.Combine(_Root, "source");
			Directory.CreateDirectory(Path.Combine(_Home, "Data"));
			File.Copy(Path.Combine(Bin, "Data/nsmdatabase.dta"), Path.Combine(_Home, "Data/nsmdatabase.dta"));
			File.WriteAllText(Path.Combine(_Home, "Data/toolcfg_licensing.xml"),
				"<NSMConfiguration><Configuration Section=\"Licensing\"><LicenseKey>ABCD-1234</LicenseKey></Configuration></NSMConfiguration>");
			// Sets the AppDomain's DataDirectory to the home, the value a |DataDirectory| entry in
			// a connection string resolves to; Dispose resets it.
			AppDomain.CurrentDomain.SetData("DataDirectory", _Home);
			MakeDatabase(Path.Combine(_Home, "Db"));

			Directory.CreateDirectory(_Source);
			// files and sections are parallel arrays: entry i names the toolcfg file and its
			// section, and each file carries a Marker equal to its section so the export can be
			// checked section by section.
			string[] files = { "alertingoptions", "monitoringoptions", "remotemonitoringoptions", "smsproviders", "usersandgroups", "logging" };
			string[] sections = { "AlertingOptions", "MonitoringOptions", "RemoteMonitoringOptions", "SmsProviders", "UsersAndGroups", "LoggingOptions" };
			for (int i = 0; i < files.Length; i++)
				File.WriteAllText(Path.Combine(_Source, "toolcfg_" + files[i] + ".xml"),
					"<NSMConfiguration><Configuration Section=\"" + sections[i] + "\"><Marker>" + sections[i] + "</Marker></Configuration></NSMConfiguration>");
			// Folder 2 (Mail) sits under folder 1 (Servers); the import tests rely on this
			// nesting.
			File.WriteAllText(Path.Combine(_Source, "toolcfg_folders.xml"),
				"<NSMConfiguration><Configuration Section=\"Folders\"><Folders nextid=\"3\">" +
				"<Folder id=\"1\" parentid=\"0\"><Name>Servers</Name></Folder>" +
				"<Folder id=\"2\" parentid=\"1\"><Name>Mail</Name></Folder></Folders></Configuration></NSMConfiguration>");
			// The one SMTP rule lives in folder 2.
			File.WriteAllText(Path.Combine(_Source, "toolcfg_rules.xml"),
				"<NSMConfiguration><Configuration Section=\"Rules\"><Rules nextid=\"2\">" +
				"<Rule id=\"1\" type=\"SMTP\" parent=\"2\"><Name>SMTP relay</Name></Rule></Rules></Configuration></NSMConfiguration>");
			File.WriteAllText(Path.Combine(_Source, "toolcfg_gficomms.xml"), "<gficomms><sms/></gficomms>");
			// Four raw bytes, one above 127, come back from the export by Base64 decoding and from
			// the import as Data/nsm.dta.
			File.WriteAllBytes(Path.Combine(_Source, "nsm.dta"), new byte[] { 1, 2, 3, 250 });
		}

		public void Dispose()
		{
			AppDomain.CurrentDomain.SetData("DataDirectory", null);
			// Deletes the whole root, home and source alike, recursively.
			Directory.Delete(_Root, true);
		}

		private string Db(string sql, params object[] values)
		{
			return Sql(Path.Combine(_Home, "Db"), sql, values);
		}

		private string ExportFile()
		{
			string file = Path.Combine(_Root, "export.xml");
			// Asserts success here so a failing export stops a test before its import step.
			Assert.Equal(Constants.RET_SUCCESS, new Export().ExportData(_Source, file));
			return file;
		}

		[Fact]
		public void Export_WritesTheConfigurationFilesAndTheDtaInOneFile()
		{
			XmlDocument export = new XmlDocument();
			export.Load(ExportFile());

			Assert.Equal("SMTP relay", export.SelectSingleNode("nsmexport/Configuration[@Section='Rules']/Rules/Rule/Name").InnerText);
			Assert.Equal("Mail", export.SelectSingleNode("nsmexport/Configuration[@Section='Folders']/Folders/Folder[@id='2']/Name").InnerText);
			Assert.Equal("UsersAndGroups", export.SelectSingleNode("nsmexport/Configuration[@Section='UsersAndGroups']/Marker").InnerText);
			// The comms file is exported under the section LandetroComms with its gficomms root
			// inside.
			Assert.NotNull(export.SelectSingleNode("nsmexport/Configuration[@Section='LandetroComms']/gficomms"));
			Assert.Equal(new byte[] { 1, 2, 3, 250 }, Convert.FromBase64String(export.SelectSingleNode("nsmexport/Configuration[@Section='dta']").InnerText));
		}

		[Fact]
		public void ImpexExportFromTheCommandLineWritesTheExportFile()
		{
			string file = Path.Combine(_Root, "export.xml");
			SmallProgramsTests.Run("impex.exe", "/export /sourceFolder=" + _Source + " /destinationFile=" + file, () => false);

			XmlDocument export = new XmlDocument();
			export.Load(file);
			Assert.Equal("SMTP relay", export.SelectSingleNode("nsmexport/Configuration[@Section='Rules']/Rules/Rule/Name").InnerText);
		}

		[Fact]
		public void Export_WithoutAConfigurationFile_FailsToOpenIt()
		{
			// Removing one of the six option files makes the export fail with RET_FAIL_OPEN_FILE.
			File.Delete(Path.Combine(_Source, "toolcfg_logging.xml"));

			Assert.Equal(Constants.RET_FAIL_OPEN_FILE, new Export().ExportData(_Source, Path.Combine(_Root, "export.xml")));
		}

		[Fact]
		public void Import_BehindTheRefusingLicence_WritesOptionsAndFoldersButNoChecks()
		{
			string file = ExportFile();
			// Another computer takes COMPUTERID 1 first and owns a check, so the import must add
			// this machine as a new row and leave computer 1's check alone.
			Db("INSERT INTO COMPUTERS (NAME) VALUES (@p0)", "another computer");
			Db("INSERT INTO CHECKS (CHECKID, CHECKNAME, COMPUTERID) VALUES (@p0, @p1, @p2)", 7, "elsewhere", 1);

			int result = new Import().ImportData(file, _Home);

			Assert.Equal(Constants.RULES_AMOUNT_EXCEEDED, result);
			string computer = Db("SELECT COMPUTERID FROM COMPUTERS WHERE NAME = @p0", Environment.MachineName);
			// This machine is the second COMPUTERS row, so its id is 2.
			Assert.Equal("2", computer);
			// group_concat in FOLDERID order gives "Servers,Mail": both folders reach the database
			// for computer 2, while no check does, matching the RULES_AMOUNT_EXCEEDED result.
			Assert.Equal("Servers,Mail", Db("SELECT group_concat(FOLDERNAME) FROM (SELECT FOLDERNAME FROM FOLDERS WHERE COMPUTERID = @p0 ORDER BY FOLDERID)", 2));
			Assert.Equal("0", Db("SELECT COUNT(*) FROM CHECKS WHERE COMPUTERID = @p0", 2));
			Assert.Equal("elsewhere", Db("SELECT CHECKNAME FROM CHECKS WHERE COMPUTERID = @p0", 1));
			Assert.False(File.Exists(Path.Combine(_Home, "Data/toolcfg_rules.xml")));
			XmlDocument folders = new XmlDocument();
			folders.Load(Path.Combine(_Home, "Data/toolcfg_folders.xml"));
			// Mail, which was under Servers, is renamed Servers_Mail and moved to the root with
			// parentid 0.
			Assert.Equal("Servers_Mail", folders.SelectSingleNode("//Folder[@id='2']/Name").InnerText);
			Assert.Equal("0", folders.SelectSingleNode("//Folder[@id='2']/@parentid").Value);
			Assert.Contains("LoggingOptions", File.ReadAllText(Path.Combine(_Home, "Data/toolcfg_logging.xml")));
			Assert.Equal(new byte[] { 1, 2, 3, 250 }, File.ReadAllBytes(Path.Combine(_Home, "Data/nsm.dta")));
		}

		[Fact]
		public void Import_FlattensAFolderUnderARootWithoutParentId()
		{
			// Here the root folder has no parentid attribute at all, and its child is still
			// flattened to Web_Intranet.
			File.WriteAllText(Path.Combine(_Source, "toolcfg_folders.xml"),
				"<NSMConfiguration><Configuration Section=\"Folders\"><Folders nextid=\"3\">" +
				"<Folder id=\"1\"><Name>Web</Name></Folder>" +
				"<Folder id=\"2\" parentid=\"1\"><Name>Intranet</Name></Folder></Folders></Configuration></NSMConfiguration>");

			new Import().ImportData(ExportFile(), _Home);

			XmlDocument folders = new XmlDocument();
			folders.Load(Path.Combine(_Home, "Data/toolcfg_folders.xml"));
			Assert.Equal("Web_Intranet", folders.SelectSingleNode("//Folder[@id='2']/Name").InnerText);
		}

		[Fact]
		public void Import_WithoutTheDatabase_FailsToOpenIt()
		{
			string file = ExportFile();
			File.Delete(Path.Combine(_Home, "Db/rulestat.mdb"));

			// Nothing reaches Data when the database is missing: no folders file appears.
			Assert.Equal(Constants.ERROR_OPEN_DATABASE_FILE, new Import().ImportData(file, _Home));
			Assert.False(File.Exists(Path.Combine(_Home, "Data/toolcfg_folders.xml")));
		}

		[Fact]
		public void Import_OfAMissingFile_FailsToOpenTheXml()
		{
			Assert.Equal(Constants.ERROR_OPEN_XML_FILE, new Import().ImportData(Path.Combine(_Root, "none.xml"), _Home));
		}

		[Fact]
		public void ImportTables_ReplacesTheHistoryWithTheOtherDatabases()
		{
			string old = Path.Combine(_Root, "old");
			MakeDatabase(old);
			// The source holds one ACTIONS and one STATUSCHANGES row for computer 3, and the home
			// holds a stale ACTIONS row.
			Sql(old, "INSERT INTO ACTIONS VALUES (@p0, @p1, @p2, @p3)", 1, 46000.25, "Mail sent", 3);
			Sql(old, "INSERT INTO STATUSCHANGES VALUES (@p0, @p1, @p2, @p3, @p4)", 1, 46001.5, 7, "Disk full", 3);
			Db("INSERT INTO ACTIONS VALUES (@p0, @p1, @p2, @p3)", 9, 45000.0, "stale", 1);

			Assert.Equal(Constants.SUCCESS, new Import().ImportTables(old, _Home));

			// ACTIONS then holds only the source row, its date value 46000.25 kept and its
			// COMPUTERID rewritten from 3 to 0; the stale row is gone.
			Assert.Equal("1|46000.25|Mail sent|0", Db("SELECT CHECKID || '|' || [DATETIME] || '|' || DESCRIPTION || '|' || COMPUTERID FROM ACTIONS"));
			Assert.Equal("1", Db("SELECT COUNT(*) FROM ACTIONS"));
			Assert.Equal("1|46001.5|7|Disk full", Db("SELECT CHECKID || '|' || [DATETIME] || '|' || STATID || '|' || EXPLANATION FROM STATUSCHANGES"));

			// beside the installation's connection file, which names the home's own database
			File.Copy(Path.Combine(Bin, "Data/nsmdatabase.dta"), Path.Combine(old, "nsmdatabase.dta"));
			// The second import leaves 2 rows, the two source rows rather than the earlier row
			// plus these, so the table is replaced again, not appended to.
			Sql(old, "INSERT INTO ACTIONS VALUES (2, 46002, 'Mail sent again', 3)");
			Assert.Equal(Constants.SUCCESS, new Import().ImportTables(old, _Home));
			Assert.Equal("2", Db("SELECT COUNT(*) FROM ACTIONS"));
		}

		[Fact]
		public void ImportTables_WithoutASourceDatabase_FailsToOpenIt()
		{
			Directory.CreateDirectory(Path.Combine(_Root, "empty"));

			// A folder with no database in it gives ERROR_OPEN_DATABASE_FILE.
			Assert.Equal(Constants.ERROR_OPEN_DATABASE_FILE, new Import().ImportTables(Path.Combine(_Root, "empty"), _Home));
		}

		[Fact]
		public void ClearDatabase_DeletesOnlyThisComputersRows()
		{
			// This machine becomes COMPUTERID 1 and another computer 2, and each of the six tables
			// then gets one row for each.
			Db("INSERT INTO COMPUTERS (NAME) VALUES (@p0)", Environment.MachineName);
			Db("INSERT INTO COMPUTERS (NAME) VALUES (@p0)", "another computer");
			foreach (string table in new string[] { "CHECKS (CHECKID, COMPUTERID)", "FOLDERS (FOLDERID, COMPUTERID)",
				"ACTIONS (CHECKID, COMPUTERID)", "STATUSCHANGES (CHECKID, COMPUTERID)",
				"[STATISTICS] (CHECKID, COMPUTERID)", "SERVICESTATE ([DATETIME], COMPUTERID)" })
			{
				// SERVICESTATE takes its 4 in DATETIME, as its column list here has no CHECKID.
				Db("INSERT INTO " + table + " VALUES (@p0, @p1)", 4, 1);
				Db("INSERT INTO " + table + " VALUES (@p0, @p1)", 4, 2);
			}

			Assert.Equal(Constants.SUCCESS, new Import().ClearDatabase(_Home));

			// Each expected string starts with the table name, so a failure names the table; only
			// computer 2's row may remain.
			foreach (string table in new string[] { "CHECKS", "FOLDERS", "ACTIONS", "STATUSCHANGES", "[STATISTICS]", "SERVICESTATE" })
				Assert.Equal(table + " 2", table + " " + Db("SELECT group_concat(COMPUTERID) FROM " + table));
		}
	}
}
