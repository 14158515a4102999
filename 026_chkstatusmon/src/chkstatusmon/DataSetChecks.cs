/*
 * Builds an in-memory typed table for check status rows. DataSetChecks owns one ChecksDataTable,
 * whose constructor fixes seven columns. The table's overrides make each row it creates a
 * ChecksRow, which has read-only typed getters. Callers fill the table and read each column
 * through the row's properties.
 */
namespace chkstatusmon
{
	using System;
	using System.Data;

	/// <summary>
	/// Typed data set over the checks status query (CHECKS joined with STATUS).
	/// </summary>
	public class DataSetChecks : DataSet
	{
		private ChecksDataTable _Checks = new ChecksDataTable();

		public DataSetChecks()
		{
			// Adding the table here makes the same instance reachable both through Checks and
			// through Tables["Checks"].
			Tables.Add(_Checks);
		}

		public ChecksDataTable Checks
		{
			get { return _Checks; }
		}

		public class ChecksDataTable : DataTable
		{
			public ChecksDataTable() : base("Checks")
			{
				Columns.Add("CheckID", typeof(int));
				Columns.Add("CheckName", typeof(string));
				Columns.Add("DateTime", typeof(DateTime));
				Columns.Add("Explanation", typeof(string));
				Columns.Add("ParentID", typeof(int));
				Columns.Add("StatusName", typeof(string));
				Columns.Add("StatusID", typeof(int));
			}

			public int Count
			{
				get { return Rows.Count; }
			}

			/// <summary>
			/// GetRowType and NewRowFromBuilder work together so that rows created or loaded into
			/// this table are ChecksRow instances, and casting them to ChecksRow succeeds.
			/// </summary>
			protected override Type GetRowType()
			{
				return typeof(ChecksRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ChecksRow(builder);
			}
		}

		public class ChecksRow : DataRow
		{
			internal ChecksRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int CheckID
			{
				// These casts throw InvalidCastException when the column holds DBNull. Only
				// DateTime, StatusName and Explanation have IsNull helpers, so test those columns
				// before reading them.
				get { return (int)this["CheckID"]; }
			}

			public string CheckName
			{
				get { return (string)this["CheckName"]; }
			}

			public DateTime DateTime
			{
				get { return (DateTime)this["DateTime"]; }
			}

			public string Explanation
			{
				get { return (string)this["Explanation"]; }
			}

			public int ParentID
			{
				get { return (int)this["ParentID"]; }
			}

			public string StatusName
			{
				get { return (string)this["StatusName"]; }
			}

			public int StatusID
			{
				get { return (int)this["StatusID"]; }
			}

			public bool IsDateTimeNull()
			{
				return IsNull("DateTime");
			}

			public bool IsStatusNameNull()
			{
				return IsNull("StatusName");
			}

			public bool IsExplanationNull()
			{
				return IsNull("Explanation");
			}
		}
	}
}
