// Stands in for System.Data.OleDb with the Jet 4.0 provider: Mono does not implement OleDb (it throws,
// and its finalizers end the process). It hands on to SQLite through Mono.Data.Sqlite: the database
// file named by "Data Source" in the connection string (|DataDirectory| is the home folder, as in
// ADO.NET) is a SQLite file, and the code's own SQL runs on it unchanged. As with Jet, "?" parameters
// bind by position, integers come back as Int32 and dates are stored as OLE Automation numbers.
// Only the members the code calls. The types are compiled into each project that imports OleDb.props.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal enum OleDbType
	{
		Integer = 3,
		VarWChar = 202
	}

	/// <summary>
	/// Holds only a message and the SQLite error; the Errors collection and provider error codes of
	/// System.Data.OleDb's OleDbException are absent.
	/// </summary>
	internal sealed class OleDbException : DbException
	{
		internal OleDbException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	internal sealed class OleDbConnection : DbConnection
	{
		private string _ConnectionString = "";
		internal SqliteConnection Inner;

		public OleDbConnection()
		{
		}

		public OleDbConnection(string connectionString)
		{
			_ConnectionString = connectionString;
		}

		public override string ConnectionString
		{
			get { return _ConnectionString; }
			set { _ConnectionString = value; }
		}

		public override string Database { get { return ""; } }
		public override string DataSource { get { return FilePath(); } }
		/// <summary>
		/// A fixed string, given even while the connection is closed; System.Data.OleDb asks the
		/// provider and throws InvalidOperationException on a closed connection.
		/// </summary>
		public override string ServerVersion { get { return "04.00.0000"; } }

		public override ConnectionState State
		{
			get { return Inner == null ? ConnectionState.Closed : ConnectionState.Open; }
		}

		/// <summary>
		/// The database file the connection string names. OLE DB reads the string up to its first
		/// NUL character.
		/// </summary>
		private string FilePath()
		{
			string text = _ConnectionString ?? "";
			int nul = text.IndexOf('\0');
			DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
			builder.ConnectionString = nul >= 0 ? text.Substring(0, nul) : text;
			object source;
			if (!builder.TryGetValue("Data Source", out source))
				return "";
			string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
			return source.ToString().Replace("|DataDirectory|", dir.TrimEnd('/', '\\')).Replace('\\', '/');
		}

		public override void Open()
		{
			if (Inner != null)
				throw new InvalidOperationException("The connection is already open.");
			string path = FilePath();
			if (path == "" || !File.Exists(path))
				throw new OleDbException("Could not find file '" + path + "'.", null);
			SqliteConnection connection = new SqliteConnection("Data Source=" + path);
			try
			{
				connection.Open();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
			Inner = connection;
		}

		public override void Close()
		{
			if (Inner != null)
				Inner.Dispose();
			Inner = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}

		public override void ChangeDatabase(string databaseName)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Transactions are refused here, while System.Data.OleDb's BeginTransaction starts one on
		/// the provider.
		/// </summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			throw new NotSupportedException();
		}

		protected override DbCommand CreateDbCommand()
		{
			return new OleDbCommand("", this);
		}
	}

	internal sealed class OleDbParameter : DbParameter
	{
		private object _Value;

		public OleDbParameter()
		{
			ParameterName = "";
			SourceColumn = "";
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public OleDbParameter(string name, object value) : this()
		{
			ParameterName = name;
			_Value = value;
		}

		public OleDbParameter(string name, OleDbType type, int size, string sourceColumn) : this()
		{
			ParameterName = name;
			OleDbType = type;
			Size = size;
			SourceColumn = sourceColumn;
		}

		public OleDbParameter(string name, OleDbType type, int size, ParameterDirection direction, bool isNullable,
			byte precision, byte scale, string sourceColumn, DataRowVersion sourceVersion, object value)
			: this(name, type, size, sourceColumn)
		{
			Direction = direction;
			IsNullable = isNullable;
			SourceVersion = sourceVersion;
			_Value = value;
		}

		/// <summary>
		/// OleDbType and DbType are stored separately here and neither follows the other or Value;
		/// in System.Data.OleDb, setting one sets the other.
		/// </summary>
		public OleDbType OleDbType { get; set; }
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; }
		public override int Size { get; set; }

		public override object Value
		{
			get { return _Value; }
			set { _Value = value; }
		}

		public override void ResetDbType()
		{
		}
	}

	internal sealed class OleDbParameterCollection : DbParameterCollection
	{
		private readonly List<OleDbParameter> _Items = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter parameter)
		{
			_Items.Add(parameter);
			return parameter;
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			return Add(new OleDbParameter(name, value));
		}

		public override int Add(object value)
		{
			Add((OleDbParameter)value);
			return _Items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
				Add(value);
		}

		public override void Clear()
		{
			_Items.Clear();
		}

		public override int Count { get { return _Items.Count; } }
		public override object SyncRoot { get { return _Items; } }
		public override bool Contains(object value) { return _Items.Contains((OleDbParameter)value); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)_Items).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return _Items.GetEnumerator(); }
		public override int IndexOf(object value) { return _Items.IndexOf((OleDbParameter)value); }
		public override int IndexOf(string name) { return _Items.FindIndex(p => p.ParameterName == name); }
		public override void Insert(int index, object value) { _Items.Insert(index, (OleDbParameter)value); }
		public override void Remove(object value) { _Items.Remove((OleDbParameter)value); }
		public override void RemoveAt(int index) { _Items.RemoveAt(index); }
		public override void RemoveAt(string name) { _Items.RemoveAt(IndexOf(name)); }
		protected override DbParameter GetParameter(int index) { return _Items[index]; }
		protected override DbParameter GetParameter(string name) { return _Items[IndexOf(name)]; }
		protected override void SetParameter(int index, DbParameter value) { _Items[index] = (OleDbParameter)value; }
		protected override void SetParameter(string name, DbParameter value) { _Items[IndexOf(name)] = (OleDbParameter)value; }
	}

	internal sealed class OleDbCommand : DbCommand
	{
		private readonly OleDbParameterCollection _Parameters = new OleDbParameterCollection();

		public OleDbCommand()
		{
			CommandText = "";
		}

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}

		public override string CommandText { get; set; }
		/// <summary>
		/// Starts at 0 and never reaches SQLite; System.Data.OleDb defaults it to 30 seconds and
		/// hands it to the provider.
		/// </summary>
		public override int CommandTimeout { get; set; }
		/// <summary>
		/// Starts at 0, not CommandType.Text as in System.Data.OleDb, and is ignored: CommandText
		/// always runs as SQL.
		/// </summary>
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public new OleDbConnection Connection { get; set; }
		public new OleDbParameterCollection Parameters { get { return _Parameters; } }

		protected override DbConnection DbConnection
		{
			get { return Connection; }
			set { Connection = (OleDbConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection { get { return _Parameters; } }
		protected override DbTransaction DbTransaction { get; set; }

		/// <summary>
		/// The SQLite command with the parameters bound by position, as OLE DB binds "?" markers.
		/// </summary>
		private SqliteCommand Build()
		{
			if (Connection == null || Connection.Inner == null)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
			SqliteCommand command = new SqliteCommand(CommandText, Connection.Inner);
			foreach (OleDbParameter parameter in _Parameters)
			{
				object value = parameter.Value ?? DBNull.Value;
				if (value is DateTime)
					value = ((DateTime)value).ToOADate();
				command.Parameters.Add(new SqliteParameter { Value = value });
			}
			return command;
		}

		public new OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			try
			{
				return new OleDbDataReader(Build().ExecuteReader(behavior));
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}

		public override int ExecuteNonQuery()
		{
			try
			{
				using (SqliteCommand command = Build())
					return command.ExecuteNonQuery();
			}
			catch (SqliteException e)
			{
				throw new OleDbException(e.Message, e);
			}
		}

		public override object ExecuteScalar()
		{
			using (OleDbDataReader reader = ExecuteReader())
				return reader.Read() ? reader.GetValue(0) : null;
		}

		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OleDbParameter();
		}
	}

	/// <summary>
	/// Rows as Jet gives them: integers as Int32 (Jet has no 64-bit integer) and DATETIME columns,
	/// which hold OLE Automation numbers, as DateTime.
	/// </summary>
	internal sealed class OleDbDataReader : DbDataReader
	{
		private readonly SqliteDataReader _Reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			_Reader = reader;
		}

		private bool IsDate(int i)
		{
			string type = (_Reader.GetDataTypeName(i) ?? "").ToUpperInvariant();
			return type == "DATETIME" || type == "DATE";
		}

		public override object GetValue(int i)
		{
			if (_Reader.IsDBNull(i))
				return DBNull.Value;
			if (IsDate(i))
			{
				try
				{
					return DateTime.FromOADate(_Reader.GetDouble(i));
				}
				catch (InvalidCastException)
				{
					return _Reader.GetDateTime(i);
				}
			}
			object value = _Reader.GetValue(i);
			return value is long ? (object)Convert.ToInt32(value) : value;
		}

		public override Type GetFieldType(int i)
		{
			if (IsDate(i))
				return typeof(DateTime);
			Type type = _Reader.GetFieldType(i);
			return type == typeof(long) ? typeof(int) : type;
		}

		public override int GetValues(object[] values)
		{
			int count = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < count; i++)
				values[i] = GetValue(i);
			return count;
		}

		public override object this[int i] { get { return GetValue(i); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override int Depth { get { return 0; } }
		public override int FieldCount { get { return _Reader.FieldCount; } }
		public override bool HasRows { get { return _Reader.HasRows; } }
		public override bool IsClosed { get { return _Reader.IsClosed; } }
		public override int RecordsAffected { get { return _Reader.RecordsAffected; } }
		public override bool Read() { return _Reader.Read(); }
		public override bool NextResult() { return _Reader.NextResult(); }
		public override void Close() { _Reader.Close(); }
		public override DataTable GetSchemaTable() { return _Reader.GetSchemaTable(); }
		public override string GetName(int i) { return _Reader.GetName(i); }
		public override int GetOrdinal(string name) { return _Reader.GetOrdinal(name); }
		public override string GetDataTypeName(int i) { return _Reader.GetDataTypeName(i); }
		public override bool IsDBNull(int i) { return _Reader.IsDBNull(i); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		/// <summary>
		/// The typed getters convert whatever GetValue gives, so GetInt32 on the text "12" gives
		/// 12; System.Data.OleDb does no conversion and throws InvalidCastException when the
		/// column's type differs.
		/// </summary>
		public override bool GetBoolean(int i) { return Convert.ToBoolean(GetValue(i)); }
		public override byte GetByte(int i) { return Convert.ToByte(GetValue(i)); }
		public override char GetChar(int i) { return Convert.ToChar(GetValue(i)); }
		public override DateTime GetDateTime(int i) { return Convert.ToDateTime(GetValue(i)); }
		public override decimal GetDecimal(int i) { return Convert.ToDecimal(GetValue(i)); }
		public override double GetDouble(int i) { return Convert.ToDouble(GetValue(i)); }
		public override float GetFloat(int i) { return Convert.ToSingle(GetValue(i)); }
		public override Guid GetGuid(int i) { return _Reader.GetGuid(i); }
		public override short GetInt16(int i) { return Convert.ToInt16(GetValue(i)); }
		public override int GetInt32(int i) { return Convert.ToInt32(GetValue(i)); }
		public override long GetInt64(int i) { return Convert.ToInt64(GetValue(i)); }
		/// <summary>
		/// On a null column this gives an empty string, where System.Data.OleDb throws.
		/// </summary>
		public override string GetString(int i) { return Convert.ToString(GetValue(i)); }
		public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length) { return _Reader.GetBytes(i, offset, buffer, bufferOffset, length); }
		public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length) { return _Reader.GetChars(i, offset, buffer, bufferOffset, length); }
	}

	internal sealed class OleDbDataAdapter : DbDataAdapter, IDbDataAdapter
	{
		public OleDbDataAdapter()
		{
		}

		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, connection);
		}

		public new OleDbCommand SelectCommand { get; set; }
		public new OleDbCommand InsertCommand { get; set; }
		public new OleDbCommand UpdateCommand { get; set; }
		public new OleDbCommand DeleteCommand { get; set; }

		IDbCommand IDbDataAdapter.SelectCommand { get { return SelectCommand; } set { SelectCommand = (OleDbCommand)value; } }
		IDbCommand IDbDataAdapter.InsertCommand { get { return InsertCommand; } set { InsertCommand = (OleDbCommand)value; } }
		IDbCommand IDbDataAdapter.UpdateCommand { get { return UpdateCommand; } set { UpdateCommand = (OleDbCommand)value; } }
		IDbCommand IDbDataAdapter.DeleteCommand { get { return DeleteCommand; } set { DeleteCommand = (OleDbCommand)value; } }
	}
}
