// Stand-in for System.Data.SqlServerCe (SQL Server Compact), which no registry serves here: the
// members Security.dll calls. SqlCeEngine works on a real database through SQLite (Mono's
// Mono.Data.Sqlite over Debian's libsqlite3); the Data Source of its LocalConnectionString is the
// file. SQLite's errors reach the caller as SqlCeException, carrying SQLite's error code as NativeError.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public enum RepairOption { DeleteCorruptedRows, RecoverCorruptedRows, RecoverAllPossibleRows, RecoverAllOrFail }

	public enum VerifyOption { Default, Enhanced }

	public sealed class SqlCeException : DbException
	{
		public SqlCeException(string message, int nativeError) : base(message) { NativeError = nativeError; }

		public int NativeError { get; }
	}

	public sealed class SqlCeEngine : IDisposable
	{
		// SQL Server Compact's native error for a database file that already exists.
		const int FileAlreadyExists = 25114;

		public string LocalConnectionString { get; set; }

		public void CreateDatabase()
		{
			string file = DataSource(LocalConnectionString);
			if (File.Exists(file)) throw new SqlCeException("The database file already exists: " + file, FileAlreadyExists);
			// Writing the header makes the file a database of its own, not an empty one.
			Run(file, false, connection => Execute(connection, "PRAGMA user_version = 0"));
		}

		public bool Verify() => Verify(VerifyOption.Default);

		public bool Verify(VerifyOption option)
		{
			string check = option == VerifyOption.Enhanced ? "PRAGMA integrity_check" : "PRAGMA quick_check";
			try
			{
				return Run(DataSource(LocalConnectionString), true, connection =>
				{
					using (var command = new SqliteCommand(check, connection)) return (string)command.ExecuteScalar() == "ok";
				});
			}
			catch (SqlCeException)
			{
				return false;
			}
		}

		public void Shrink() => Run(DataSource(LocalConnectionString), true, connection => Execute(connection, "VACUUM"));

		// Without a connection string, or with an empty one, the database is compacted in place; with
		// one, into its Data Source.
		public void Compact(string connectionString)
		{
			if (string.IsNullOrEmpty(connectionString))
			{
				Shrink();
				return;
			}
			string target = NewTarget(connectionString);
			Run(DataSource(LocalConnectionString), true, connection => Execute(connection, "VACUUM INTO @file", target));
		}

		public void Repair(string connectionString, RepairOption option) => Rewrite(connectionString, option == RepairOption.RecoverAllOrFail);

		public void Upgrade(string connectionString) => Rewrite(connectionString, false);

		public void Dispose()
		{
		}

		// Copies the schema and every row that can still be read into a new database in the current
		// format: the Data Source of connectionString, or, without one, the database itself. With
		// allOrFail, a table whose rows cannot all be read fails the rewrite: the new file is deleted
		// and the source stays as it was.
		void Rewrite(string connectionString, bool allOrFail)
		{
			string source = DataSource(LocalConnectionString);
			if (!File.Exists(source)) throw new SqlCeException("The database file cannot be found: " + source, (int)SQLiteErrorCode.CantOpen);
			string target = connectionString == null ? source + ".rewrite" : NewTarget(connectionString);
			File.Delete(source + ".rewrite");
			Run(target, false, connection =>
			{
				Execute(connection, "ATTACH DATABASE @file AS source", source);
				var schema = new List<string[]>();
				using (var command = new SqliteCommand("SELECT type, name, sql FROM source.sqlite_master WHERE sql IS NOT NULL AND name NOT LIKE 'sqlite%' ORDER BY type = 'table' DESC", connection))
				using (DbDataReader reader = command.ExecuteReader())
				{
					while (reader.Read()) schema.Add(new[] { reader.GetString(0), reader.GetString(1), reader.GetString(2) });
				}
				foreach (string[] item in schema)
				{
					Execute(connection, item[2]);
					string name = "\"" + item[1].Replace("\"", "\"\"") + "\"";
					try
					{
						if (item[0] == "table") Execute(connection, "INSERT INTO main." + name + " SELECT * FROM source." + name);
					}
					catch (SqliteException) when (!allOrFail)
					{
						// A table whose rows cannot be read stays empty in the new database.
					}
				}
				Execute(connection, "DETACH DATABASE source");
				return 0;
			}, allOrFail);
			if (connectionString != null) return;
			File.Copy(target, source, true);
			File.Delete(target);
		}

		static string DataSource(string connectionString)
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
			if (!builder.TryGetValue("Data Source", out object file)) throw new ArgumentException("The connection string names no Data Source.");
			return (string)file;
		}

		static string NewTarget(string connectionString)
		{
			string target = DataSource(connectionString);
			if (File.Exists(target)) throw new SqlCeException("The database file already exists: " + target, FileAlreadyExists);
			return target;
		}

		static T Run<T>(string file, bool mustExist, Func<SqliteConnection, T> work, bool deleteOnError = false)
		{
			try
			{
				using (var connection = new SqliteConnection("Data Source=" + file + (mustExist ? ";FailIfMissing=True" : "")))
				{
					connection.Open();
					return work(connection);
				}
			}
			catch (SqliteException ex)
			{
				if (deleteOnError) File.Delete(file);
				throw new SqlCeException(ex.Message, (int)ex.ErrorCode);
			}
		}

		static int Execute(SqliteConnection connection, string sql, string file = null)
		{
			using (var command = new SqliteCommand(sql, connection))
			{
				if (file != null) command.Parameters.Add(new SqliteParameter("@file", file));
				return command.ExecuteNonQuery();
			}
		}
	}

	// A DbParameter whose SqlDbType and DbType follow each other. It keeps its precision and scale,
	// also where they are reached through IDbDataParameter.
	public sealed class SqlCeParameter : DbParameter, IDbDataParameter
	{
		static readonly KeyValuePair<SqlDbType, DbType>[] Types =
		{
			Pair(SqlDbType.NVarChar, DbType.String), Pair(SqlDbType.NChar, DbType.StringFixedLength), Pair(SqlDbType.NText, DbType.String),
			Pair(SqlDbType.Int, DbType.Int32), Pair(SqlDbType.BigInt, DbType.Int64), Pair(SqlDbType.SmallInt, DbType.Int16),
			Pair(SqlDbType.TinyInt, DbType.Byte), Pair(SqlDbType.Bit, DbType.Boolean), Pair(SqlDbType.Float, DbType.Double),
			Pair(SqlDbType.Real, DbType.Single), Pair(SqlDbType.Decimal, DbType.Decimal), Pair(SqlDbType.Money, DbType.Currency),
			Pair(SqlDbType.DateTime, DbType.DateTime), Pair(SqlDbType.UniqueIdentifier, DbType.Guid), Pair(SqlDbType.VarBinary, DbType.Binary),
			Pair(SqlDbType.Binary, DbType.Binary), Pair(SqlDbType.Image, DbType.Binary), Pair(SqlDbType.Timestamp, DbType.Binary),
		};

		SqlDbType sqlDbType = SqlDbType.NVarChar;

		public SqlDbType SqlDbType
		{
			get => sqlDbType;
			set => sqlDbType = Array.Exists(Types, type => type.Key == value) ? value : throw new ArgumentOutOfRangeException(nameof(value), value, "SQL Server Compact has no such type.");
		}

		public override DbType DbType
		{
			get => Array.Find(Types, type => type.Key == sqlDbType).Value;
			set => sqlDbType = Array.Exists(Types, type => type.Value == value) ? Array.Find(Types, type => type.Value == value).Key : throw new ArgumentOutOfRangeException(nameof(value), value, "SQL Server Compact has no such type.");
		}

		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }
		public override byte Precision { get; set; }
		public override byte Scale { get; set; }
		byte IDbDataParameter.Precision { get => Precision; set => Precision = value; }
		byte IDbDataParameter.Scale { get => Scale; set => Scale = value; }

		public override void ResetDbType() => sqlDbType = SqlDbType.NVarChar;

		static KeyValuePair<SqlDbType, DbType> Pair(SqlDbType sql, DbType db) => new KeyValuePair<SqlDbType, DbType>(sql, db);
	}
}
