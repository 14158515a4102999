/*
 * Each test makes a check of one type, passing an action that sets controls of the type's page
 * (null keeps the page's first values). It then opens the stored check again in the page, changes
 * controls, saves, and reads the rule's check properties and attributes back. Validation tests
 * take a page that has no check, as the new-check wizard gives it. Each one moves a single field
 * between a valid and an invalid value, so every failure of ValidateData is tied to that field.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CommInterface;
using nsmcrmi;
using Xunit;
using static Tests.Helpers;

namespace Tests
{
	/// <summary>
	/// The check-type pages of 006, 009, 012, 013, 014, 016, 017, 042 and 043, hosted as
	/// CheckProperties and the new check wizard host them: the DLL that toolcfg_checktypes.xml names
	/// for the type, loaded from the home folder, initialized, changed, validated and saved.
	/// </summary>
	public class CheckPages1Tests
	{
		[Fact]
		public void ExchangeVersionIsCreatedShownAndSaved()
		{
			// The check is made with Exchange 2000 chosen; the version is stored as a quoted
			// string in VBParameter4 and also shows in the rule's Name.
			long id = Create("exchange", p => C<RadioButton>(p, "rb2000").Checked = true);
			Rules rules = new Rules();
			Assert.True(rules.MoveToRuleById(id));
			Assert.Equal("\"2000\"", rules.GetCheckProperty("VBParameter4"));
			Assert.Equal("vbscript", rules.GetRuleAttribute("internaltype"));
			Assert.StartsWith("Exchange 2000 services on 127.0.0.1", rules.GetRuleProperty("Name"));

			// Reopening must select rb2000 from the stored value, and choosing 2007 must replace
			// that value on save.
			ICheckPlugin page = Open("exchange", id, rules);
			Assert.True(C<RadioButton>(page, "rb2000").Checked);
			C<RadioButton>(page, "rb2007").Checked = true;
			Assert.Equal("\"2007\"", Save(page, rules, id).GetCheckProperty("VBParameter4"));
		}

		[Fact]
		public void FolderSizeIsStoredInBytesAndShownInItsUnit()
		{
			long id = Create("dirsize", p =>
			{
				C<TextBox>(p, "txDir").Text = @"C:\Data";
				C<TextBox>(p, "txSize").Text = "5";
				C<ComboBox>(p, "cbUnits").SelectedIndex = 1;
			});
			// Unit index 1 was chosen at creation, so the reopened page must show 5 again in that
			// same unit.
			Rules rules = new Rules();
			ICheckPlugin page = Open("dirsize", id, rules);
			Assert.Equal(@"C:\Data", C<TextBox>(page, "txDir").Text);
			Assert.Equal("5", C<TextBox>(page, "txSize").Text);
			Assert.Equal(1, C<ComboBox>(page, "cbUnits").SelectedIndex);

			// Switching to unit index 2 while keeping 5 stores 5 × 1024 × 1024 = 5242880 bytes, so
			// each index step is a factor of 1024 up from bytes at index 0. UnitsIndex keeps the
			// index so the page can show 5 again.
			C<ComboBox>(page, "cbUnits").SelectedIndex = 2;
			Rules saved = Save(page, rules, id);
			Assert.Equal("\"C:\\Data\"", saved.GetCheckProperty("VBParameter1"));
			Assert.Equal("5242880", saved.GetCheckProperty("VBParameter2"));
			Assert.Equal("2", saved.GetCheckProperty("UnitsIndex"));
		}

		[Fact]
		public void UnixFolderSizeRunsOverSsh()
		{
			long id = Create("unixdirsize", p =>
			{
				C<TextBox>(p, "txDir").Text = "/var/log";
				C<TextBox>(p, "txSize").Text = "2048";
			});
			Rules rules = new Rules();
			Assert.True(rules.MoveToRuleById(id));
			// Unix checks are rules of internal type unixssh that run a script with positional
			// arguments instead of VBParameters.
			Assert.Equal("unixssh", rules.GetRuleAttribute("internaltype"));
			Assert.EndsWith("dirsize.sh", rules.GetCheckProperty("scriptfile"));
			ICheckPlugin page = Open("unixdirsize", id, rules);
			Assert.Equal("/var/log", C<TextBox>(page, "txDir").Text);
			Assert.False(C<Button>(page, "btnBrowse").Visible);
			C<TextBox>(page, "txDir").Text = "/home";
			Rules saved = Save(page, rules, id);
			Assert.Equal("/home", saved.GetCheckProperty("argument1"));
			// argument2 must still hold the size set at creation after a save that changed only
			// the folder.
			Assert.Equal("2048", saved.GetCheckProperty("argument2"));
		}

		[Fact]
		public void FolderSizeRefusesMissingOrBadValues()
		{
			// No check id (0) and an empty Rules: validation works on the controls alone.
			ICheckPlugin page = Page("dirsize", CheckEnvironment.NewCheckWizzard, 0, new Rules());
			C<TextBox>(page, "txDir").Text = "";
			C<TextBox>(page, "txSize").Text = "10";
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "txDir").Text = @"C:\Temp";
			C<TextBox>(page, "txSize").Text = "";
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "txSize").Text = "0";
			Assert.False(page.ValidateData(true));
			// 4294967296 is 2^32, one more than the largest 32-bit unsigned value, and it must be
			// refused just like an empty size and zero.
			C<TextBox>(page, "txSize").Text = "4294967296";
			Assert.False(page.ValidateData(true));
		}

		[Fact]
		public void SmtpSettingsAndTestEmailAreSaved()
		{
			long id = Create("smtp", p => C<TextBox>(p, "edPort").Text = "2525");
			Rules rules = new Rules();
			ICheckPlugin page = Open("smtp", id, rules);
			Assert.Equal("2525", C<TextBox>(page, "edPort").Text);
			// The configure button follows the Send Email box and stays disabled while that box is
			// off.
			Assert.False(C<Button>(page, "btnConfigure").Enabled);

			C<CheckBox>(page, "chkSendEmail").Checked = true;
			Assert.True(C<Button>(page, "btnConfigure").Enabled);
			// With email on and no recipients, validation fails; filling edRecipientList next is
			// what lets the save go through.
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "edRecipientList").Text = "admin@localhost";
			C<CheckBox>(page, "chkRequiresEncryptedConn").Checked = true;
			Rules saved = Save(page, rules, id);
			Assert.Equal("1", saved.GetCheckProperty("SendEmail"));
			Assert.Equal("1", saved.GetCheckProperty("SSL"));
			Assert.Equal("admin@localhost", saved.GetCheckProperty("Recipients"));
		}

		[Fact]
		public void SmtpTestEmailDialogNeedsARecipientAndGivesTheCheckItsMail()
		{
			long id = Create("smtp", null);
			Rules rules = new Rules();
			ICheckPlugin page = Open("smtp", id, rules);
			C<CheckBox>(page, "chkSendEmail").Checked = true;
			using (Form host = new Form())
			{
				host.Controls.Add(page.PluginControl);
				host.Show();
				// Two passes of the email dialog are expected: the first presses OK at once and
				// must be refused, the second fills the fields and accepts. boxes gathers the
				// message boxes shown in between.
				ArrayList boxes = Helpers.Driving<SMTP.ConfigureEmailDialog>(() => C<Button>(page, "btnConfigure").PerformClick(),
					dlg => Hidden.Field<Button>(dlg, "btnOK").PerformClick(),
					dlg =>
					{
						// The spaces around the address are trimmed, so Recipients is saved as
						// admin@localhost.
						dlg.edTo.Text = " admin@localhost ";
						dlg.edFrom.Text = "nsm@localhost";
						dlg.edSubject.Text = "Test";
						dlg.edMessage.Text = "Hello";
						Hidden.Field<Button>(dlg, "btnOK").PerformClick();
					});
				ResStrings strings = new ResStrings();
				strings.SetModule("tbsmtp");
				// Exactly one message box must appear, the empty-recipients text of the tbsmtp
				// module, raised by the first OK.
				Assert.Equal(new object[] { strings.GetString("IDS_RECIPIENTS_LIST_EMPTY") }, boxes.ToArray());
				Rules saved = Save(page, rules, id);
				Assert.Equal("admin@localhost", saved.GetCheckProperty("Recipients"));
				Assert.Equal("nsm@localhost", saved.GetCheckProperty("Sender"));
				Assert.Equal("Test", saved.GetCheckProperty("Subject"));
				Assert.Equal("Hello", saved.GetCheckProperty("Message"));
			}
		}

		[Theory]
		[InlineData("smtp", "0", "5000")]
		[InlineData("smtp", "25", "0")]
		[InlineData("pop3", "x", "5000")]
		[InlineData("pop3", "110", "")]
		public void MailPagesRefuseBadPortOrTimeout(string type, string port, string timeout)
		{
			ICheckPlugin page = Page(type, CheckEnvironment.NewCheckWizzard, 0, new Rules());
			// The page's first values validate, so the failure below comes from the row's port or
			// timeout alone: zero, a non-number and an empty value are all refused.
			Assert.True(page.ValidateData(true));
			C<TextBox>(page, "edPort").Text = port;
			C<TextBox>(page, "edTimeout").Text = timeout;
			Assert.False(page.ValidateData(true));
		}

		[Fact]
		public void Pop3MailCountIsSavedWithItsOperator()
		{
			long id = Create("pop3", null);
			Rules rules = new Rules();
			ICheckPlugin page = Open("pop3", id, rules);
			Assert.Equal("110", C<TextBox>(page, "edPort").Text);
			// The operator list stays off until chkMailCount is checked.
			Assert.False(C<ComboBox>(page, "cbOperator").Enabled);

			C<CheckBox>(page, "chkRequiresAuthentication").Checked = true;
			C<CheckBox>(page, "chkMailCount").Checked = true;
			Assert.True(C<ComboBox>(page, "cbOperator").Enabled);
			// Operator index 4 is stored by name, GREATERTHAN, not by its index.
			C<ComboBox>(page, "cbOperator").SelectedIndex = 4;
			C<TextBox>(page, "edMailCount").Text = "-1";
			// A negative mail count is refused.
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "edMailCount").Text = "20";
			Rules saved = Save(page, rules, id);
			Assert.Equal("GREATERTHAN", saved.GetCheckProperty("Operator"));
			Assert.Equal("20", saved.GetCheckProperty("MailCount"));
			Assert.Equal("1", saved.GetCheckProperty("GetMailCount"));
		}

		[Fact]
		public void UnixPartitionIsRequiredAndSaved()
		{
			long id = Create("unixpartition", null);
			Rules rules = new Rules();
			ICheckPlugin page = Open("unixpartition", id, rules);
			Assert.Equal("/dev/hda1", C<TextBox>(page, "edPartition").Text);
			// A partition of only a space counts as empty.
			C<TextBox>(page, "edPartition").Text = " ";
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "edPartition").Text = "/dev/sdb2";
			Rules saved = Save(page, rules, id);
			Assert.Equal("/dev/sdb2", saved.GetCheckProperty("argument1"));
			Assert.Equal("unixssh", saved.GetRuleAttribute("internaltype"));
		}

		[Theory]
		[InlineData("process", "VBParameter4", "\"sshd.exe\"")]
		[InlineData("unixprocess", "argument1", "sshd.exe")]
		public void ProcessNameIsRequiredAndSaved(string type, string property, string stored)
		{
			long id = Create(type, p => C<TextBox>(p, "txProcess").Text = "init");
			Rules rules = new Rules();
			ICheckPlugin page = Open(type, id, rules);
			Assert.Equal("init", C<TextBox>(page, "txProcess").Text);
			C<TextBox>(page, "txProcess").Text = "";
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "txProcess").Text = "sshd.exe";
			Assert.Equal(stored, Save(page, rules, id).GetCheckProperty(property));
		}

		[Fact]
		public void GroupMembershipNeedsGroupAndMembers()
		{
			long id = Create("unixgroupmembership", p =>
			{
				C<TextBox>(p, "txGroup").Text = "wheel";
				C<TextBox>(p, "txMembers").Text = "root";
			});
			Rules rules = new Rules();
			ICheckPlugin page = Open("unixgroupmembership", id, rules);
			Assert.Equal("wheel", C<TextBox>(page, "txGroup").Text);
			// Group and members are each required on their own: an empty members list fails, then
			// an empty group with members fails.
			C<TextBox>(page, "txMembers").Text = "";
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "txGroup").Text = "";
			C<TextBox>(page, "txMembers").Text = "root,admin";
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "txGroup").Text = "adm";
			Rules saved = Save(page, rules, id);
			Assert.Equal("adm", saved.GetCheckProperty("argument1"));
			Assert.Equal("root,admin", saved.GetCheckProperty("argument2"));
		}

		[Fact]
		public void DiskSpaceModeDriveAndUnitAreSaved()
		{
			long id = Create("diskspace", p =>
			{
				// Index 3 of the drive list shows D:, and the drive is saved without the colon.
				C<ComboBox>(p, "comboDrive").SelectedIndex = 3;
				C<RadioButton>(p, "rbMaxDiskSpace").Checked = true;
				C<TextBox>(p, "edSize").Text = "40";
				C<ComboBox>(p, "comboSizeMesure").SelectedIndex = 2;
			});
			Rules rules = new Rules();
			ICheckPlugin page = Open("diskspace", id, rules);
			Assert.Equal("D:", C<ComboBox>(page, "comboDrive").Text);
			Assert.True(C<RadioButton>(page, "rbMaxDiskSpace").Checked);
			Assert.Equal("40", C<TextBox>(page, "edSize").Text);

			C<RadioButton>(page, "rbMinFreeSpace").Checked = true;
			// The test switches to minimum free space first, then checks that a size of zero is
			// refused.
			C<TextBox>(page, "edSize").Text = "0";
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "edSize").Text = "2";
			Rules saved = Save(page, rules, id);
			Assert.Equal("D", saved.GetCheckProperty("DriveLetter"));
			Assert.Equal("2", saved.GetCheckProperty("FreeSpace"));
			// In minimum-free-space mode the size goes to FreeSpace and DiskSpace is saved empty.
			Assert.Equal("", saved.GetCheckProperty("DiskSpace"));
			// The unit chosen at creation, index 2, is kept as GB because only the mode and size
			// changed.
			Assert.Equal("GB", saved.GetCheckProperty("MeasureUnit"));
		}

		[Fact]
		public void UnixDiskSpaceIsStoredInTheFirstUnit()
		{
			// the page's first values make a check with a name and a size
			long firstId = Create("unixdiskspace", null);
			Rules first = new Rules();
			Assert.True(first.MoveToRuleById(firstId));
			Assert.NotEqual("", first.GetRuleProperty("Name"));
			Assert.Equal("512000", first.GetCheckProperty("argument2"));
			long id = Create("unixdiskspace", p =>
			{
				C<TextBox>(p, "edSize").Text = "3";
				C<ComboBox>(p, "comboSizeMesure").SelectedIndex = 1;
				C<RadioButton>(p, "rbMinFreeSpace").Checked = true;
			});
			Rules rules = new Rules();
			Assert.True(rules.MoveToRuleById(id));
			// 3 at unit index 1 is stored as 3 × 1024 = 3072 in the first unit. rbMinFreeSpace
			// gives argument3 the value free, and argument1 keeps the page's first partition,
			// hda1.
			Assert.Equal("hda1", rules.GetCheckProperty("argument1"));
			Assert.Equal("3072", rules.GetCheckProperty("argument2"));
			Assert.Equal("free", rules.GetCheckProperty("argument3"));
			// the page reads its own check, not the one the host's Rules stands on
			Assert.True(rules.MoveToRuleById(firstId));
			ICheckPlugin page = Open("unixdiskspace", id, rules);
			// The page turns the stored 3072 back into 3 with unit index 1.
			Assert.Equal("3", C<TextBox>(page, "edSize").Text);
			Assert.Equal(1, C<ComboBox>(page, "comboSizeMesure").SelectedIndex);
		}

		[Fact]
		public void EventLogFilterIsSaved()
		{
			long id = Create("eventlog", p => C<ComboBox>(p, "cbEventLog").Text = "System");
			Rules rules = new Rules();
			ICheckPlugin page = Open("eventlog", id, rules);
			Assert.Equal("System", C<ComboBox>(page, "cbEventLog").Text);
			// The event ID field starts at * and keeps that value until the test changes it.
			Assert.Equal("*", C<TextBox>(page, "edEventID").Text);

			C<TextBox>(page, "edEventID").Text = "7036";
			C<CheckBox>(page, "ckWarning").Checked = false;
			C<CheckBox>(page, "ckLastEventsEnabled").Checked = true;
			C<TextBox>(page, "edLastMinutes").Text = "15";
			Rules saved = Save(page, rules, id);
			Assert.Equal("System", saved.GetCheckProperty("LogFile"));
			Assert.Equal("7036", saved.GetCheckProperty("EventID"));
			// Unchecking ckWarning stores 0 in WarningEnabled.
			Assert.Equal("0", saved.GetCheckProperty("WarningEnabled"));
			Assert.Equal("1", saved.GetCheckProperty("LastEventsEnabled"));
			Assert.Equal("15", saved.GetCheckProperty("LastMinutes"));
		}

		[Theory]
		[InlineData("cbEventLog")]
		[InlineData("edEventID")]
		[InlineData("edEventSource")]
		[InlineData("edEventCategory")]
		[InlineData("edUser")]
		public void EventLogRefusesAnEmptyField(string field)
		{
			ICheckPlugin page = Page("eventlog", CheckEnvironment.NewCheckWizzard, 0, new Rules());
			// Every field starts filled, so emptying the one named by the row must alone make
			// validation fail.
			Assert.True(page.ValidateData(true));
			C<Control>(page, field).Text = "";
			Assert.False(page.ValidateData(true));
		}

		[Fact]
		public void EventLogChecksMinutesAndTextOnlyWhenTurnedOn()
		{
			ICheckPlugin page = Page("eventlog", CheckEnvironment.NewCheckWizzard, 0, new Rules());
			C<TextBox>(page, "edLastMinutes").Text = "0";
			// Minutes of 0 pass while ckLastEventsEnabled is off and fail once it is on; the match
			// text is likewise required once ckDescriptionMatchesString is on.
			Assert.True(page.ValidateData(true));
			C<CheckBox>(page, "ckLastEventsEnabled").Checked = true;
			Assert.False(page.ValidateData(true));
			C<TextBox>(page, "edLastMinutes").Text = "5";
			C<CheckBox>(page, "ckDescriptionMatchesString").Checked = true;
			C<TextBox>(page, "edStringToMatch").Text = "";
			Assert.False(page.ValidateData(true));
		}
	}
}
