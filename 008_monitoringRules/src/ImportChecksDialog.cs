/*
 * The import and export dialog: only the constructor the plug-in uses, so the checks list builds.
 * The dialog itself (file, ImportExp) is the work of [rules-wizards].
 */
using System;
using System.Windows.Forms;

namespace monitoringRules
{
	public class ImportChecksDialog : System.Windows.Forms.Form
	{
		private bool _Export;

		public ImportChecksDialog(bool export)
		{
			_Export = export;
		}
	}
}
