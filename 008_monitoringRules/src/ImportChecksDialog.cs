/*
 * Export of the checks (with their folders and settings) to a file, or import from one, through
 * ImportExp. The export reads the data folder; the import writes into the home folder that holds
 * it (the folder above Data) and its database, as the import/export program does. Import sits
 * behind ImportExp's own licence check: checks beyond the licensed computers are not imported.
 * OK (the owner then refreshes) whenever the import may have changed the data.
 */
using System;
using System.IO;
using System.Windows.Forms;

using GarreNo;
using ImportExp;
using nsmcrmi;

namespace monitoringRules
{
	public class ImportChecksDialog : System.Windows.Forms.Form
	{
		private bool _Export;
		private nsmcrmi.ResStrings _Strings;

		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.TextBox edFile;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public ImportChecksDialog(bool export)
		{
			_Export = export;
			_Strings = new nsmcrmi.ResStrings();
			_Strings.SetModule("monChecks");
			InitializeComponent();
			this.Text = _Strings.GetString(export ? "IDS_EXPORT_TITLE" : "IDS_IMPORT_TITLE");
			this.lblFile.Text = _Strings.GetString(export ? "IDS_EXPORT_FILE" : "IDS_IMPORT_FILE");
		}

		private void InitializeComponent()
		{
			this.lblFile = new System.Windows.Forms.Label();
			this.edFile = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblFile.Location = new System.Drawing.Point(10, 10);
			this.lblFile.Size = new System.Drawing.Size(440, 30);
			this.lblFile.Name = "lblFile";
			this.edFile.Location = new System.Drawing.Point(10, 44);
			this.edFile.Size = new System.Drawing.Size(350, 20);
			this.edFile.Name = "edFile";
			this.edFile.TextChanged += new System.EventHandler(this.edFile_TextChanged);
			this.btnBrowse.Location = new System.Drawing.Point(370, 42);
			this.btnBrowse.Size = new System.Drawing.Size(80, 23);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Text = "Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			this.progressBar.Location = new System.Drawing.Point(10, 76);
			this.progressBar.Size = new System.Drawing.Size(440, 16);
			this.progressBar.Name = "progressBar";
			this.btnOK.Location = new System.Drawing.Point(284, 104);
			this.btnOK.Size = new System.Drawing.Size(80, 23);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Enabled = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(370, 104);
			this.btnCancel.Size = new System.Drawing.Size(80, 23);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(460, 137);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblFile, this.edFile, this.btnBrowse, this.progressBar, this.btnOK, this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "ImportChecksDialog";
		}

		private void edFile_TextChanged(object sender, System.EventArgs e)
		{
			btnOK.Enabled = edFile.Text.Trim().Length != 0;
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FileDialog dlg = _Export ? (FileDialog)new SaveFileDialog() : new OpenFileDialog();
			dlg.Filter = _Strings.GetString("IDS_EXPORT_FILTER");
			dlg.FileName = edFile.Text;
			if (dlg.ShowDialog(this) == DialogResult.OK)
				edFile.Text = dlg.FileName;
		}

		private void OnStatus(int status)
		{
			progressBar.Value = Math.Max(0, Math.Min(100, status));
			progressBar.Refresh();
		}

		/// <summary>
		/// Runs the export or import and says how it went. Success closes with OK, and so does an
		/// import that may have changed the data (checks held back by the licence, a failed step);
		/// otherwise the dialog stays open.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string dataFolder = new GlobalConfig().DataFolder;
			string file = edFile.Text.Trim();
			int result;
			Cursor = Cursors.WaitCursor;
			if (_Export)
			{
				Export exporter = new Export();
				exporter.OnStatus += new OnStatusDelegate(OnStatus);
				result = exporter.ExportData(dataFolder, file);
			}
			else
			{
				Import importer = new Import();
				importer.OnStatus += new OnStatusDelegate(OnStatus);
				result = importer.ImportData(file, Path.GetDirectoryName(dataFolder));
			}
			Cursor = Cursors.Default;
			GFILog.LogEntry(GFILogType.Debug, (_Export ? "Export " : "Import ") + file + ": " + result.ToString());

			if (result == Constants.SUCCESS)
			{
				MessageBox.Show(this, _Strings.GetString(_Export ? "IDS_EXPORT_DONE" : "IDS_IMPORT_DONE"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else if (!_Export && result == Constants.RULES_AMOUNT_EXCEEDED)
			{
				MessageBox.Show(this, _Strings.GetString("IDS_IMPORT_LICENSE"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				MessageBox.Show(this, _Strings.GetFormatedString("IDS_IMPEX_FAILED", result), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The import goes on past a failed step (folders and checks come last), so only a
				// file or database that could not be opened leaves the data as it was.
				if (_Export || result == Constants.ERROR_OPEN_XML_FILE || result == Constants.ERROR_OPEN_DATABASE_FILE || result == Constants.ERROR_EXCEPTION)
					return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
