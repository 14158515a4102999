using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Tests.Watchdog]
[assembly: TestCollectionOrderer("Tests.ByName", "Tests")]

namespace Tests
{
	/// <summary>
	/// A test still running after two minutes is named on the console and has its open windows
	/// closed, so that a dialog nobody answers fails that test instead of holding the whole run.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public class WatchdogAttribute : BeforeAfterTestAttribute
	{
		System.Threading.Timer timer;

		public override void Before(MethodInfo test)
		{
			timer = new System.Threading.Timer(delegate
			{
				Console.WriteLine("still running after two minutes, its windows are closed: " + test.DeclaringType.Name + "." + test.Name);
				// an exception on this thread would end the whole run
				try
				{
					foreach (Form f in new ArrayList(Application.OpenForms))
						if (f.IsHandleCreated)
							f.BeginInvoke((MethodInvoker)f.Close);
				}
				catch (Exception)
				{
				}
			}, null, 120000, 30000);
		}

		public override void After(MethodInfo test)
		{
			timer.Dispose();
		}
	}

	/// <summary>
	/// The test classes run in the order of their names, the same on every machine, as the tests
	/// share the home folder and its database.
	/// </summary>
	public class ByName : ITestCollectionOrderer
	{
		public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
		{
			return collections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
		}
	}
}
