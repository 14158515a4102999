using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using CommInterface;
using Mono.Data.Sqlite;
using monitoringRules;
using nsmcrmi;
using Xunit;
using static Tests.Hidden;

namespace Tests
{
	/// <summary>
	/// The console as a plug-in sees it: what the plug-in asks of it is recorded.
	/// </summary>
	class Recorder : IFramework
	{
		public List<string> Requests = new List<string>(), Selected = new List<string>(), Nodes = new List<string>(),
			Renamed = new List<string>(), Deleted = new List<string>();
		public string[] Panes = new string[3];

		public int SendRequest(IPlugin sender, string recipient, string method, bool bringToFront, params object[] list)
		{
			Requests.Add(recipient + "/" + method);
			if (method == "select")
				Selected.Add(recipient);
			return 0;
		}

		public void SetStatuBarText(IPlugin sender, int nPanelIndex, string status) { Panes[nPanelIndex] = status; }

		public void AddSubnodes(IPlugin sender, string parentPluginId, string pluginName, string pluginId, Bitmap icon, Bitmap selectedIcon)
		{
			Nodes.Add(parentPluginId + "/" + pluginId + "/" + pluginName);
		}

		public void RenameNode(string pluginId, string newName) { Renamed.Add(pluginId + "/" + newName); }

		public void DeleteNode(string pluginId) { Deleted.Add(pluginId); }
	}

	static class Helpers
	{
		/// <summary>
		/// Runs job; meanwhile each message box is closed with the next of answers (the last one for
		/// the rest) and its text recorded, and each other form it opens is handed to drive once
		/// loaded, and again while it stays open after a drive. The boxes' texts are returned.
		/// </summary>
		public static ArrayList Answering(DialogResult[] answers, Action job, Action<Form> drive = null)
		{
			ArrayList texts = new ArrayList(), answered = new ArrayList(), driving = new ArrayList();
			ArrayList before = new ArrayList(Application.OpenForms);
			bool done = false;
			EventHandler look = delegate
			{
				foreach (Form f in new ArrayList(Application.OpenForms))
				{
					if (done || !f.Visible || before.Contains(f) || answered.Contains(f) || driving.Contains(f))
						continue;
					if (HasField(f, "msgbox_text"))
					{
						answered.Add(f);
						texts.Add(Field(f, "msgbox_text"));
						f.DialogResult = answers[Math.Min(texts.Count, answers.Length) - 1];
					}
					else if (drive != null && Field<bool>(f, "is_loaded"))
					{
						// Not before its Load (Mono's is_loaded), which would undo the drive. Worked
						// after this look, so that later looks answer the boxes and work the forms
						// the drive opens.
						driving.Add(f);
						Form form = f;
						f.BeginInvoke((MethodInvoker)delegate
						{
							try { drive(form); }
							finally { driving.Remove(form); }
						});
					}
				}
			};
			// A thread timer posts each look to the forms' own thread: it goes on inside every modal loop.
			System.Threading.Timer timer = new System.Threading.Timer(delegate
			{
				try
				{
					foreach (Form f in new ArrayList(Application.OpenForms))
					{
						if (f.IsHandleCreated)
						{
							f.BeginInvoke(look, f, EventArgs.Empty);
							break;
						}
					}
				}
				catch (Exception)
				{
				}
			}, null, 50, 50);
			try
			{
				job();
			}
			finally
			{
				done = true;
				timer.Dispose();
			}
			return texts;
		}

		public static ArrayList Answering(DialogResult answer, Action job, Action<Form> drive = null)
		{
			return Answering(new[] { answer }, job, drive);
		}

		/// <summary>
		/// Runs job; each time a dialog of type T is worked, the next step is run on it (a step ends
		/// by pressing a button; when none is left the dialog is cancelled). Message boxes are
		/// answered OK; their texts are returned.
		/// </summary>
		public static ArrayList Driving<T>(Action job, params Action<T>[] steps) where T : Form
		{
			Queue pending = new Queue(steps);
			return Answering(DialogResult.OK, job, delegate (Form f)
			{
				if (!(f is T))
					return;
				if (pending.Count > 0)
					((Action<T>)pending.Dequeue())((T)f);
				else
					f.DialogResult = DialogResult.Cancel;
			});
		}

		public static T C<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		public static T C<T>(ICheckPlugin page, string name) where T : Control
		{
			return C<T>(page.PluginControl, name);
		}

		/// <summary>
		/// The check-type page toolcfg_checktypes.xml names for the type, made by the new check
		/// wizard's loader, as the wizard and CheckProperties make it.
		/// </summary>
		public static ICheckPlugin Page(string type, CheckEnvironment env, long id, Rules rules)
		{
			CheckTypes types = new CheckTypes();
			Assert.NotEqual(0, types.MoveCheckTypeByName(type));
			return (ICheckPlugin)CallStatic(typeof(NewCheckWizzard), "CreatePage", types.GetCheckTypeProperty("TabPageDll"), env, type, id, rules, types);
		}

		/// <summary>New check wizard: the page's AddCheck makes the check on 127.0.0.1; its id is returned.</summary>
		public static long Create(string type, Action<ICheckPlugin> change)
		{
			Rules rules = new Rules();
			ICheckPlugin page = Page(type, CheckEnvironment.NewCheckWizzard, 0, rules);
			if (change != null)
				change(page);
			Assert.True(page.ValidateData(true));
			long id = page.AddCheck(new string[] { "127.0.0.1" }, new long[] { 0 })[0];
			Assert.NotEqual(0, id);
			rules.SaveUpdates();
			return id;
		}

		/// <summary>As Create; the stored rule is returned.</summary>
		public static Rules Create(string type, Action<ICheckPlugin> change, out long id)
		{
			id = Create(type, change);
			Rules rules = new Rules();
			Assert.True(rules.MoveToRuleById(id));
			Assert.Equal(type, rules.GetRuleAttribute("type"));
			return rules;
		}

		/// <summary>Check properties: the page opened on the stored check.</summary>
		public static ICheckPlugin Open(string type, long id, Rules rules)
		{
			return Page(type, CheckEnvironment.PropertyPage, id, rules);
		}

		public static ICheckPlugin Open(string type, long id, out Rules rules)
		{
			rules = new Rules();
			return Open(type, id, rules);
		}

		/// <summary>OK in check properties: the page validates, saves into the host's Rules, the host writes the file.</summary>
		public static Rules Save(ICheckPlugin page, Rules rules, long id)
		{
			Assert.True(page.ValidateData(true));
			page.Save();
			rules.SaveUpdates();
			Rules saved = new Rules();
			Assert.True(saved.MoveToRuleById(id));
			return saved;
		}

		/// <summary>Runs job while the engine stand-in (stubs/nsmengine) runs.</summary>
		public static void WithEngine(Action job)
		{
			string bin = Path.GetDirectoryName(typeof(Helpers).Assembly.Location);
			Process engine = Process.Start(new ProcessStartInfo("mono", Path.Combine(bin, "nsmengine.exe")) { UseShellExecute = false });
			try
			{
				ServiceController service = new ServiceController(new Branding().GetProperty("NsmServiceInternal"));
				DateTime end = DateTime.Now.AddSeconds(20);
				while (service.Status != ServiceControllerStatus.Running && DateTime.Now < end)
				{
					System.Threading.Thread.Sleep(100);
					service.Refresh();
				}
				System.Threading.Thread.Sleep(2000);
				job();
			}
			finally
			{
				Process.Start(new ProcessStartInfo("mono", Path.Combine(bin, "nsmengine.exe") + " /stop") { UseShellExecute = false }).WaitForExit(15000);
				engine.WaitForExit(10000);
			}
		}

		/// <summary>The folder's rulestat.mdb made from the shipped schema (Db/rulestat.sql).</summary>
		public static void MakeDatabase(string folder)
		{
			Directory.CreateDirectory(folder);
			using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(folder, "rulestat.mdb")))
			{
				db.Open();
				SqliteCommand command = db.CreateCommand();
				command.CommandText = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Helpers).Assembly.Location), "Db/rulestat.sql"));
				command.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Runs one statement on the folder's rulestat.mdb with values as its parameters @p0, @p1 ...;
		/// returns the first column of the first row as text.
		/// </summary>
		public static string Sql(string folder, string sql, params object[] values)
		{
			using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(folder, "rulestat.mdb")))
			{
				db.Open();
				SqliteCommand command = db.CreateCommand();
				command.CommandText = sql;
				for (int i = 0; i < values.Length; i++)
					command.Parameters.AddWithValue("@p" + i, values[i]);
				return Convert.ToString(command.ExecuteScalar());
			}
		}
	}
}
