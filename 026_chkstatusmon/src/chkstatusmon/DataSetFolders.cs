/*
 * Holds folder rows in a typed table of three columns. DataSetFolders owns one FoldersDataTable,
 * and its overrides make each created row a FoldersRow whose getters cast the columns to int and
 * string.
 */
namespace chkstatusmon
{
	using System;
	using System.Data;

	/// <summary>
	/// Typed data set over the FOLDERS rows of this computer (FolderId, FolderName, ParentId).
	/// </summary>
	public class DataSetFolders : DataSet
	{
		private FoldersDataTable _Folders = new FoldersDataTable();

		public DataSetFolders()
		{
			// The table is added once here, so Folders and Tables["Folders"] refer to the same
			// instance.
			Tables.Add(_Folders);
		}

		public FoldersDataTable Folders
		{
			get { return _Folders; }
		}

		public class FoldersDataTable : DataTable
		{
			public FoldersDataTable() : base("Folders")
			{
				Columns.Add("FolderId", typeof(int));
				Columns.Add("FolderName", typeof(string));
				Columns.Add("ParentId", typeof(int));
			}

			protected override Type GetRowType()
			{
				return typeof(FoldersRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new FoldersRow(builder);
			}
		}

		public class FoldersRow : DataRow
		{
			internal FoldersRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int FolderId
			{
				// No null helpers exist on this row; reading a column that holds DBNull throws
				// InvalidCastException.
				get { return (int)this["FolderId"]; }
			}

			public string FolderName
			{
				get { return (string)this["FolderName"]; }
			}

			public int ParentId
			{
				get { return (int)this["ParentId"]; }
			}
		}
	}
}
