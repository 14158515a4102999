/*
 * Runs each check-type page through one cycle. Create hands a fresh page to the lambda and returns
 * the Rules holding the stored check, with its id through out. Open reloads that id into a page
 * and replaces r with the Rules the page works on. The test then edits controls by name and asks
 * ValidateData to refuse bad input. Save, given that same page, r and id, returns Rules whose
 * properties show the edits. Several checks are stored under another internal type, so their
 * assertions read script arguments or VB parameters rather than named properties.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CommInterface;
using nsmcrmi;
using Xunit;
using static Tests.Helpers;

namespace Tests
{
	/// <summary>
	/// The check-type pages of 044 to 056, hosted as CheckProperties and the new check wizard host
	/// them: the DLL toolcfg_checktypes.xml names, loaded from the home folder, initialized, changed,
	/// validated and saved through the host's Rules.
	/// </summary>
	public class CheckPages2Tests
	{
		/// <summary>
		/// The control is typed as Control, whose Text property serves text boxes and rich text
		/// boxes alike, so one helper sets edFilePath, memStrToMatch, txTimeout and the rest.
		/// </summary>
		static void Set(ICheckPlugin page, string name, string text)
		{
			C<Control>(page, name).Text = text;
		}

		/// <summary>
		/// Makes an empty file with a random 32-hex-digit name in the temp folder, so checks that
		/// require an existing script, RDP or VBS file find one; its content is never read here.
		/// </summary>
		static string TempFile(string ext)
		{
			string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ext);
			File.WriteAllText(f, "");
			return f;
		}

		[Fact]
		public void FileExistenceWithContentIsCreatedShownAndSaved()
		{
			long id;
			// Choosing rbFileExist with ckCheckContent on stores CheckContentEnabled as "1" and
			// the match text as StrToMatch.
			Rules r = Create("fileexistance", p =>
			{
				Set(p, "edFilePath", @"C:\data\a.log");
				C<RadioButton>(p, "rbFileExist").Checked = true;
				C<CheckBox>(p, "ckCheckContent").Checked = true;
				Set(p, "memStrToMatch", "ready");
			}, out id);
			Assert.Equal("1", r.GetCheckProperty("CheckContentEnabled"));
			Assert.Equal("ready", r.GetCheckProperty("StrToMatch"));

			ICheckPlugin page = Open("fileexistance", id, out r);
			Assert.Equal(@"C:\data\a.log", C<TextBox>(page, "edFilePath").Text);
			Assert.True(C<CheckBox>(page, "ckCheckContent").Checked);
			// With ckCheckContent still checked, an empty match string makes ValidateData fail,
			// and an empty path fails as well.
			Set(page, "memStrToMatch", "");
			Assert.False(page.ValidateData(true));
			Set(page, "edFilePath", "");
			Assert.False(page.ValidateData(true));
			Set(page, "edFilePath", @"C:\data\b.log");
			C<RadioButton>(page, "rbFileNotExist").Checked = true;
			Rules saved = Save(page, r, id);
			Assert.Equal(@"C:\data\b.log", saved.GetCheckProperty("FilePath"));
			Assert.Equal("0", saved.GetCheckProperty("FileExists"));
		}

		[Fact]
		public void UnixFileExistenceIsAScriptCheck()
		{
			long id;
			// The Unix variant is stored as an unixssh rule running a script whose name ends in
			// fileexists.sh; the existence choice goes into argument2 ("contains" here, with
			// content checking on) and the match text into argument3.
			Rules r = Create("unixfileexistance", p =>
			{
				Set(p, "edFilePath", "/etc/hosts");
				C<RadioButton>(p, "rbFileExist").Checked = true;
				C<CheckBox>(p, "ckCheckContent").Checked = true;
				Set(p, "memStrToMatch", "localhost");
			}, out id);
			Assert.Equal("unixssh", r.GetRuleAttribute("internaltype"));
			Assert.EndsWith("fileexists.sh", r.GetCheckProperty("scriptfile"));
			Assert.Equal("contains", r.GetCheckProperty("argument2"));
			Assert.Equal("localhost", r.GetCheckProperty("argument3"));

			ICheckPlugin page = Open("unixfileexistance", id, out r);
			Assert.Equal("/etc/hosts", C<TextBox>(page, "edFilePath").Text);
			Assert.Equal("localhost", C<RichTextBox>(page, "memStrToMatch").Text);
			// rbFileNotExist turns argument2 into "notexists".
			C<RadioButton>(page, "rbFileNotExist").Checked = true;
			Assert.Equal("notexists", Save(page, r, id).GetCheckProperty("argument2"));
		}

		[Fact]
		public void OdbcDataSourceIsRequiredAndSaved()
		{
			long id;
			// The name is typed with a space on each side and shown as "Sales" on reopening, so it
			// is trimmed on the way; a name of only spaces is refused.
			Create("odbc", p => Set(p, "txDSN", " Sales "), out id);
			Rules r;
			ICheckPlugin page = Open("odbc", id, out r);
			Assert.Equal("Sales", C<TextBox>(page, "txDSN").Text);
			Set(page, "txDSN", "   ");
			Assert.False(page.ValidateData(true));
			Set(page, "txDSN", "Billing");
			Assert.Equal("Billing", Save(page, r, id).GetCheckProperty("DSNToQuery"));
		}

		[Fact]
		public void OracleQueryTypeIsSaved()
		{
			long id;
			// rbLogon is stored as QueryType "1" and rbTns as "0".
			Rules r = Create("oracle", p => C<RadioButton>(p, "rbLogon").Checked = true, out id);
			Assert.Equal("1", r.GetCheckProperty("QueryType"));
			ICheckPlugin page = Open("oracle", id, out r);
			Assert.True(C<RadioButton>(page, "rbLogon").Checked);
			C<RadioButton>(page, "rbTns").Checked = true;
			Assert.Equal("0", Save(page, r, id).GetCheckProperty("QueryType"));
		}

		[Fact]
		public void ServiceNameTypeAndStatusAreSaved()
		{
			long id;
			// Only the name is set at creation, so the reopened page shows the defaults
			// rbInternalName and status index 0; rbDisplayName with status index 1 is later stored
			// as DISPLAY_NAME and STOPPED.
			Create("service", p => Set(p, "txService", "Spooler"), out id);
			Rules r;
			ICheckPlugin page = Open("service", id, out r);
			Assert.Equal("Spooler", C<TextBox>(page, "txService").Text);
			Assert.True(C<RadioButton>(page, "rbInternalName").Checked);
			Assert.Equal(0, C<ComboBox>(page, "cbServiceStatus").SelectedIndex);
			Set(page, "txService", "");
			Assert.False(page.ValidateData(true));
			Set(page, "txService", "Print Spooler");
			C<RadioButton>(page, "rbDisplayName").Checked = true;
			C<ComboBox>(page, "cbServiceStatus").SelectedIndex = 1;
			Rules saved = Save(page, r, id);
			Assert.Equal("DISPLAY_NAME", saved.GetCheckProperty("ServiceNameType"));
			Assert.Equal("STOPPED", saved.GetCheckProperty("ServiceStatusToCheck"));
		}

		[Fact]
		public void SnmpConditionIsSavedAsOperandAndEveryFieldIsRequired()
		{
			long id;
			Rules r = Create("snmp", p =>
			{
				Set(p, "txObjID", "1.3.6.1.2.1.1.5.0");
				Set(p, "txValue", "host1");
				// Condition index 1 is stored as Operand "2" and index 3, below, as "4", one above
				// the combo index in both cases; the community string was never typed yet is
				// stored as "public".
				C<ComboBox>(p, "cbCondition").SelectedIndex = 1;
			}, out id);
			Assert.Equal("2", r.GetCheckProperty("Operand"));
			Assert.Equal("public", r.GetCheckProperty("CommunityStr"));

			ICheckPlugin page = Open("snmp", id, out r);
			Assert.Equal(1, C<ComboBox>(page, "cbCondition").SelectedIndex);
			// Each required box is cleared alone and then restored from kept, so each refusal
			// comes from that one box while the other two keep their loaded text.
			foreach (string box in new string[] { "txCommString", "txObjID", "txValue" })
			{
				string kept = C<TextBox>(page, box).Text;
				Set(page, box, "");
				Assert.False(page.ValidateData(true));
				Set(page, box, kept);
			}
			C<ComboBox>(page, "cbCondition").SelectedIndex = 3;
			Assert.Equal("4", Save(page, r, id).GetCheckProperty("Operand"));
		}

		[Fact]
		public void TerminalServicesLogonNeedsAnExistingFileAndAPositiveTimeout()
		{
			// The RDP file must exist, so a real empty temp file is used; the stored Timeout
			// defaults to "60".
			string rdp = TempFile(".rdp");
			long id;
			Rules r = Create("termservlogon", p => Set(p, "edRDPFile", rdp), out id);
			Assert.Equal("60", r.GetCheckProperty("Timeout"));
			ICheckPlugin page = Open("termservlogon", id, out r);
			Assert.Equal(rdp, C<TextBox>(page, "edRDPFile").Text);
			// An empty, zero or non-numeric timeout is each refused.
			foreach (string bad in new string[] { "", "0", "ten" })
			{
				Set(page, "edTimeout", bad);
				Assert.False(page.ValidateData(true));
			}
			Set(page, "edTimeout", "45");
			// The timeout is already a valid 45, so this refusal comes from the RDP path naming a
			// file that does not exist.
			Set(page, "edRDPFile", rdp + ".missing");
			Assert.False(page.ValidateData(true));
			Set(page, "edRDPFile", rdp);
			Assert.Equal("45", Save(page, r, id).GetCheckProperty("Timeout"));
		}

		[Fact]
		public void RshEditIsWrittenByTheHostsSave()
		{
			long id;
			Create("unixrsh", p =>
			{
				Set(p, "txCommand", "uptime");
				Set(p, "txUsername", "root");
				Set(p, "txSearchString", "load");
			}, out id);
			Rules r;
			ICheckPlugin page = Open("unixrsh", id, out r);
			Assert.Equal("uptime", C<TextBox>(page, "txCommand").Text);
			Set(page, "txCommand", "df -k");
			// 3000000000 is above Int32.MaxValue (2147483647) yet is stored unchanged as Timeout;
			// the theory below shows 5000000000, above UInt32.MaxValue (4294967295) too, is
			// refused.
			Set(page, "txTimeout", "3000000000");
			// rbError is stored as IfMatchFail "1".
			C<RadioButton>(page, "rbError").Checked = true;
			Rules saved = Save(page, r, id);
			Assert.Equal("df -k", saved.GetCheckProperty("RSHCommand"));
			Assert.Equal("3000000000", saved.GetCheckProperty("Timeout"));
			Assert.Equal("1", saved.GetCheckProperty("IfMatchFail"));
		}

		[Theory]
		[InlineData("txCommand", "")]
		[InlineData("txUsername", "")]
		[InlineData("txSearchString", "")]
		[InlineData("txTimeout", "")]
		[InlineData("txTimeout", "5000000000")]
		public void RshRefusesMissingFieldsAndBadTimeout(string box, string text)
		{
			// Page is given the new check wizard environment, id 0 and a new Rules; the three
			// required boxes are filled so ValidateData passes before the one box under test is
			// changed.
			ICheckPlugin page = Page("unixrsh", CheckEnvironment.NewCheckWizzard, 0, new Rules());
			Set(page, "txCommand", "uptime");
			Set(page, "txUsername", "root");
			Set(page, "txSearchString", "load");
			Assert.True(page.ValidateData(true));
			Set(page, box, text);
			Assert.False(page.ValidateData(true));
		}

		[Fact]
		public void SshScriptPathAndEditedParametersAreSaved()
		{
			string script = TempFile(".sh");
			long id;
			// scriptfile keeps the full temp path, and Timeout defaults to "15".
			Rules r = Create("unixssh", p => Set(p, "edScriptFile", script), out id);
			Assert.Equal(script, r.GetCheckProperty("scriptfile"));
			Assert.Equal("15", r.GetCheckProperty("Timeout"));

			ICheckPlugin page = Open("unixssh", id, out r);
			Assert.Equal(script, C<TextBox>(page, "edScriptFile").Text);
			ListView lv = C<ListView>(page, "lvParameters");
			// Parameter row 1 maps to the properties numbered 2: its value column (subitem 1)
			// becomes argument2 and its description column (subitem 2) becomes description2.
			lv.Items[1].SubItems[1].Text = "%CHECK_TARGET%";
			lv.Items[1].SubItems[2].Text = "Server";
			// A missing file and an empty path are both refused.
			Set(page, "edScriptFile", script + ".missing");
			Assert.False(page.ValidateData(true));
			Set(page, "edScriptFile", "");
			Assert.False(page.ValidateData(true));
			Set(page, "edScriptFile", "check.sh");
			// page.Save alone, with no validation and no host save, already writes into r: a bare
			// file name is stored under the home folder's Scripts subfolder.
			page.Save();
			Assert.Equal(new GlobalConfig().HomeFolder + @"\Scripts\check.sh", r.GetCheckProperty("scriptfile"));
			Set(page, "edScriptFile", script);
			Rules saved = Save(page, r, id);
			Assert.Equal("%CHECK_TARGET%", saved.GetCheckProperty("argument2"));
			Assert.Equal("Server", saved.GetCheckProperty("description2"));
		}

		[Fact]
		public void VbScriptNeedsExistingFileAndFunction()
		{
			string script = TempFile(".vbs");
			long id;
			Rules r = Create("vbscript", p =>
			{
				Set(p, "txScriptLocation", script);
				Set(p, "txFunction", "Check");
			}, out id);
			// The script path is kept as given, and VBParameter1 defaults to %CHECK_TARGET%.
			Assert.Equal(script, r.GetCheckProperty("VBScriptLocation"));
			Assert.Equal("%CHECK_TARGET%", r.GetCheckProperty("VBParameter1"));

			ICheckPlugin page = Open("vbscript", id, out r);
			Assert.Equal("Check", C<TextBox>(page, "txFunction").Text);
			Set(page, "txFunction", "");
			Assert.False(page.ValidateData(true));
			Set(page, "txFunction", "Other");
			Set(page, "txScriptLocation", script + ".missing");
			Assert.False(page.ValidateData(true));
			Set(page, "txScriptLocation", script);
			// Parameter row 6 is stored as VBParameter7, one above the row index, and the value
			// keeps its quotes.
			C<ListView>(page, "lvParameters").Items[6].SubItems[1].Text = "\"x\"";
			Rules saved = Save(page, r, id);
			Assert.Equal("Other", saved.GetCheckProperty("VBFunction"));
			Assert.Equal("\"x\"", saved.GetCheckProperty("VBParameter7"));

			// a script in a folder below the home Scripts folder keeps that folder when saved again
			string below = new GlobalConfig().HomeFolder + @"\Scripts\sub\check.vbs";
			// SaveUpdates commits the direct edit so Open loads it; after the page's Save and
			// r.SaveUpdates, a new Rules moved to the id reads the committed path back.
			saved.SetCheckProperty("VBScriptLocation", below);
			saved.SaveUpdates();
			page = Open("vbscript", id, out r);
			page.Save();
			r.SaveUpdates();
			Rules stored = new Rules();
			Assert.True(stored.MoveToRuleById(id));
			Assert.Equal(below, stored.GetCheckProperty("VBScriptLocation"));
		}

		[Fact]
		public void CpuUsageProcessorAndLimitAreSaved()
		{
			long id;
			// CPU usage is stored as a vbscript rule: processor index 1 becomes VBParameter4 as
			// "\"0\"", quotes included, and the limit goes to VBParameter5 with a default of "90".
			Rules r = Create("cpuusage", p => C<ComboBox>(p, "cbProcessor").SelectedIndex = 1, out id);
			Assert.Equal("vbscript", r.GetRuleAttribute("internaltype"));
			Assert.Equal("\"0\"", r.GetCheckProperty("VBParameter4"));
			Assert.Equal("90", r.GetCheckProperty("VBParameter5"));

			ICheckPlugin page = Open("cpuusage", id, out r);
			Assert.Equal(1, C<ComboBox>(page, "cbProcessor").SelectedIndex);
			// An empty limit, 101 (over 100) and a non-number are each refused.
			foreach (string bad in new string[] { "", "101", "x" })
			{
				Set(page, "txPercent", bad);
				Assert.False(page.ValidateData(true));
			}
			Set(page, "txPercent", "75");
			Assert.Equal("75", Save(page, r, id).GetCheckProperty("VBParameter5"));
		}

		[Fact]
		public void UnixCpuUsageStartsFromTheInitialLimit()
		{
			long id;
			// The assertion inside the lambda checks that the fresh page already shows 90 before
			// any edit; that limit is stored as argument1 of an unixssh rule.
			Rules r = Create("unixcpuusage", p => Assert.Equal("90", C<TextBox>(p, "txPercent").Text), out id);
			Assert.Equal("unixssh", r.GetRuleAttribute("internaltype"));
			Assert.Equal("90", r.GetCheckProperty("argument1"));
			ICheckPlugin page = Open("unixcpuusage", id, out r);
			Set(page, "txPercent", "60");
			Assert.Equal("60", Save(page, r, id).GetCheckProperty("argument1"));
		}

		[Fact]
		public void IsaServerModeAndVersionAreSaved()
		{
			long id;
			// rb2000 stores VBParameter5 as "2000"; the mode radio, untouched at creation, stores
			// VBParameter4 as "1", and rbCache turns it to "0".
			Rules r = Create("isaserver", p => C<RadioButton>(p, "rb2000").Checked = true, out id);
			Assert.Equal("2000", r.GetCheckProperty("VBParameter5"));
			Assert.Equal("1", r.GetCheckProperty("VBParameter4"));
			ICheckPlugin page = Open("isaserver", id, out r);
			Assert.True(C<RadioButton>(page, "rb2000").Checked);
			C<RadioButton>(page, "rbCache").Checked = true;
			Assert.Equal("0", Save(page, r, id).GetCheckProperty("VBParameter4"));
		}

		[Fact]
		public void GroupMembershipIsShownAndSavedInCheckProperties()
		{
			long id;
			// The group is stored quoted in VBParameter2 and the members quoted in VBParameter3,
			// so "bob" becomes "\"bob\"".
			Rules r = Create("groupmembership", p =>
			{
				Set(p, "txDomain", "CORP");
				Set(p, "txGroup", "Admins");
				Set(p, "txMembers", "bob,alice");
			}, out id);
			Assert.Equal("\"Admins\"", r.GetCheckProperty("VBParameter2"));

			ICheckPlugin page = Open("groupmembership", id, out r);
			Assert.Equal("CORP", C<TextBox>(page, "txDomain").Text);
			Assert.Equal("bob,alice", C<TextBox>(page, "txMembers").Text);
			// A single space counts as empty for each of domain, group and members.
			foreach (string box in new string[] { "txDomain", "txGroup", "txMembers" })
			{
				string kept = C<TextBox>(page, box).Text;
				Set(page, box, " ");
				Assert.False(page.ValidateData(true));
				Set(page, box, kept);
			}
			Set(page, "txMembers", "bob");
			Assert.Equal("\"bob\"", Save(page, r, id).GetCheckProperty("VBParameter3"));
		}

		[Theory]
		[InlineData("printer", "VBParameter4", "\"LaserJet\"")]
		[InlineData("unixprinter", "argument1", "LaserJet")]
		public void PrinterNameIsRequiredAndSaved(string type, string property, string stored)
		{
			long id;
			// The Windows printer check stores the name quoted in VBParameter4 and the Unix one
			// unquoted in argument1; Replace keeps that form when the expected value for Plotter
			// is built.
			Rules r = Create(type, p => Set(p, "txPrinter", "LaserJet"), out id);
			Assert.Equal(stored, r.GetCheckProperty(property));
			ICheckPlugin page = Open(type, id, out r);
			Assert.Equal("LaserJet", C<TextBox>(page, "txPrinter").Text);
			Set(page, "txPrinter", "");
			Assert.False(page.ValidateData(true));
			Set(page, "txPrinter", "Plotter");
			Assert.Equal(stored.Replace("LaserJet", "Plotter"), Save(page, r, id).GetCheckProperty(property));
		}
	}
}
