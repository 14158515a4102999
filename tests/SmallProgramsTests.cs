using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;
using nsmcrmi;
using Xunit;

namespace Tests
{
	/// <summary>
	/// installhelp (019) and ShowMontitorInConfiguration (021) run as programs from the home folder,
	/// as the README starts them; NativePerfCntrsOP (023) reads a counter Mono offers.
	/// </summary>
	public class SmallProgramsTests
	{
		static string Home
		{
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}

		/// <summary>
		/// Starts "mono program args" in the home folder; waits until it ends or done() holds, then
		/// ends it (021 waits behind a message box) and returns its exit code, or -999 if ended.
		/// </summary>
		internal static int Run(string program, string args, Func<bool> done)
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", program + " " + args);
			info.WorkingDirectory = Home;
			info.UseShellExecute = false;
			using (Process p = Process.Start(info))
			{
				for (int i = 0; i < 300 && !p.HasExited && !Holds(done); i++)
				{
					Thread.Sleep(100);
				}
				if (p.HasExited)
				{
					return p.ExitCode;
				}
				p.Kill();
				p.WaitForExit(15000);
				return -999;
			}
		}

		/// <summary>
		/// done() may read a file the program is writing at that moment: that reads as not yet.
		/// </summary>
		static bool Holds(Func<bool> done)
		{
			try
			{
				return done();
			}
			catch (Exception)
			{
				return false;
			}
		}

		[Fact]
		public void InstallhelpWritesTheMailSettingsForTheGlobalUser()
		{
			// the global user the shipped alerting options name is in the shipped users
			XmlDocument shipped = new XmlDocument();
			shipped.Load(Home + "/Data/toolcfg_alertingoptions.xml");
			long userId = Convert.ToInt64(shipped.SelectSingleNode("//GlobalUserId").InnerText);
			AlertingOptions options = new AlertingOptions();
			options.SetProperty("GlobalUserId", userId.ToString());
			options.SaveUpdates();
			long users = new Groups().UsersCount;

			Assert.Equal(0, Run("installhelp.exe", "-to:first@localhost", () => false));
			int rc = Run("installhelp.exe", "-mailserver:127.0.0.1 -port:2525 -from:nsm@localhost -to:admin@localhost " +
				"-requiresauth:1 -smtpuser:bob -smtppass:secret -secauth:0", () => false);

			Assert.Equal(0, rc);
			options = new AlertingOptions();
			options.MoveFirstMailServer();
			Assert.Equal("127.0.0.1", options.GetMailServerProperty("ServerName"));
			Assert.Equal("2525", options.GetMailServerProperty("Port"));
			Assert.Equal("bob", options.GetMailServerProperty("Username"));
			Groups groups = new Groups();
			Assert.Equal(users, groups.UsersCount);
			Assert.True(groups.MoveToUserById(userId));
			Assert.Equal("admin@localhost", groups.GetUserProperty("EmailAddress"));
			NsmStorage storage = new NsmStorage();
			Assert.Equal(0, storage.Load(NsmStorage.Key, NsmStorage.IV));
			Assert.Equal("secret", storage.GetValue(options.GetMailServerProperty("Password")));
		}

		[Fact]
		public void InstallhelpAddsAUserWhenTheGlobalUserIsMissing()
		{
			AlertingOptions options = new AlertingOptions();
			options.SetProperty("GlobalUserId", "999999");
			options.SaveUpdates();

			Assert.Equal(0, Run("installhelp.exe", "-to:someone@localhost", () => false));
			Groups groups = new Groups();
			bool found = false;
			for (long id = groups.MoveFirstUser(); id != 0; id = groups.MoveNextUser())
			{
				found |= groups.GetUserProperty("EmailAddress") == "someone@localhost";
			}
			Assert.True(found);

			options.SetProperty("GlobalUserId", "");
			options.SaveUpdates();
			// an empty GlobalUserId fails the run: Main returns -1, exit status 255
			Assert.Equal(255, Run("installhelp.exe", "-to:someone@localhost", () => false));
		}

		static string Disabled(string toolId)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(new GlobalConfig().DataFolder + "/toolcfg_frameconfig.xml");
			return doc.SelectSingleNode("Configuration/ToolsTree/descendant::tool[@id='" + toolId + "']").Attributes["disabled"].Value;
		}

		[Fact]
		public void ShowMonitorSwitchesBetweenBrowserAndStatus()
		{
			Run("ShowMontitorInConfiguration.exe", "/disable", () => Disabled("monitorStatus") == "1");
			Assert.Equal("0", Disabled("remmonbrowser"));
			Assert.Equal("1", Disabled("monitorStatus"));

			Run("ShowMontitorInConfiguration.exe", "", () => Disabled("monitorStatus") == "0");
			Assert.Equal("1", Disabled("remmonbrowser"));
			Assert.Equal("0", Disabled("monitorStatus"));
		}

		[Fact]
		public void PerformanceCounterValueIsRead()
		{
			NativePerfCntrsOP.NativePerfCntrsOP op = new NativePerfCntrsOP.NativePerfCntrsOP();
			op.GetPerformanceValue("localhost", "Processor", "% Processor Time", "_Total");
			Assert.Equal("", op.GetValueError());
		}
	}
}
