/*
 * Drives the native SQL Server Compact engine and parameter wrappers through Module1, then checks
 * the results by opening the database files directly with SqliteConnection. Each engine test
 * builds an engine wrapper with Engine and calls create, verify, compact, shrink, repair and
 * upgrade on it, counting the rows of table t to show the data survives each step. Failures are
 * read through Native.Catch, which reports the native exception's type and native error. The
 * parameter tests set types and values through the native wrappers and read them back from the
 * managed SqlCeParameter or from a collection the host defines.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

// SQL Server Compact's engine and parameters, on the SQLite stand-in.
public unsafe class SqlCeTests
{
	/// <summary>
	/// Wraps a new SqlCeEngine in an 8-byte smart pointer from the library's arena and returns the
	/// wrapper that Native.Imp reads from the pointer's first word.
	/// </summary>
	static BelretecSqlCeEngineImp* Engine(string file)
	{
		var imp = Native.Imp<BelretecSqlCeEngineImp>(Module1.MakeSqlCeEngineImpPtr(Native.New<boost.SqlCeEngineImpPtr>(8), new SqlCeEngine()));
		// The data source is the bare file path; the operations below that take no connection
		// string act on this file, as the later Rows(file) checks show.
		Module1.SetLocalConnectionString(imp, Native.String("Data Source=" + file));
		return imp;
	}

	/// <summary>
	/// Counts table t by opening the file with SQLite directly, without the library. FailIfMissing
	/// makes a missing file throw instead of creating an empty database, so a file the engine never
	/// wrote fails the test. COUNT(*) comes back as a long, hence the cast.
	/// </summary>
	static long Rows(string file)
	{
		using (var connection = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True"))
		using (var command = new SqliteCommand("SELECT COUNT(*) FROM t", connection))
		{
			connection.Open();
			return (long)command.ExecuteScalar();
		}
	}

	[Fact]
	public void CreateDatabaseMakesTheFileOnceAndThenRaisesTheNativeError()
	{
		string file = Native.TempFile(".sdf");
		BelretecSqlCeEngineImp* engine = Engine(file);
		Module1.CreateDatabase(engine);
		Assert.True(File.Exists(file));
		// The second CreateDatabase on an existing file must raise; sqlCe: true makes Catch read
		// the native error field and destroy the exception as the SqlCe kind.
		var error = Native.Catch(() => Module1.CreateDatabase(engine), sqlCe: true);
		Assert.Equal(typeof(SqlCeException).FullName, error.Type);
		Assert.Equal(25114, error.NativeError);
	}

	[Fact]
	public void VerifyTellsADatabaseFromOtherBytes()
	{
		string file = Native.TempFile(".sdf"), other = Native.TempFile(".sdf");
		Module1.CreateDatabase(Engine(file));
		// 4096 'x' bytes with no database header, so Verify must return false for this file while
		// the created one passes with both the default and the Enhanced option.
		File.WriteAllText(other, new string('x', 4096));
		var enhanced = VerifyOption.Enhanced;
		Assert.True(Module1.Verify(Engine(file)));
		Assert.True(Module1.Verify(Engine(file), (BelretecSystem.Data.SqlServerCe.VerifyOption*)&enhanced));
		Assert.False(Module1.Verify(Engine(other)));
	}

	[Fact]
	public void CompactShrinkRepairAndUpgradeKeepTablesAndRows()
	{
		string file = Native.TempFile(".sdf"), compacted = Native.TempFile(".sdf"), repaired = Native.TempFile(".sdf");
		BelretecSqlCeEngineImp* engine = Engine(file);
		Module1.CreateDatabase(engine);
		using (var connection = new SqliteConnection("Data Source=" + file))
		using (var command = new SqliteCommand("CREATE TABLE t (v INTEGER); CREATE INDEX tv ON t (v); INSERT INTO t VALUES (1), (2), (3)", connection))
		{
			connection.Open();
			command.ExecuteNonQuery();
		}
		// With a target connection string, Compact writes a new file, so compacted gets the three
		// rows.
		Module1.Compact(engine, Native.String("Data Source=" + compacted));
		Assert.Equal(3, Rows(compacted));
		Module1.Shrink(engine);
		Module1.Compact(engine);
		Module1.Compact(engine, Native.String(""));
		Assert.Equal(3, Rows(file));
		// RecoverAllOrFail succeeds on an intact file, both in place and into a new file; the enum
		// is passed by the address of a local.
		var option = RepairOption.RecoverAllOrFail;
		Module1.Repair(engine, (BelretecSystem.Data.SqlServerCe.RepairOption*)&option);
		Module1.Repair(engine, Native.String("Data Source=" + repaired), (BelretecSystem.Data.SqlServerCe.RepairOption*)&option);
		Module1.Upgrade(engine);
		Assert.True(Module1.Verify(engine));
		Assert.Equal(3, Rows(file));
		Assert.Equal(3, Rows(repaired));
		// Upgrading into repaired, which already exists, raises the same native error 25114 as
		// creating an existing database.
		Assert.Equal(25114, Native.Catch(() => Module1.Upgrade(engine, Native.String("Data Source=" + repaired)), sqlCe: true).NativeError);

		// A table whose root page is overwritten: RecoverAllOrFail fails and makes nothing; another
		// option keeps what can be read.
		long root, pageSize;
		using (var connection = new SqliteConnection("Data Source=" + file))
		using (var command = new SqliteCommand("CREATE TABLE lost (v INTEGER); INSERT INTO lost VALUES (1); SELECT rootpage FROM sqlite_master WHERE name = 'lost'", connection))
		{
			connection.Open();
			root = Convert.ToInt64(command.ExecuteScalar());
			command.CommandText = "PRAGMA page_size";
			pageSize = Convert.ToInt64(command.ExecuteScalar());
		}
		using (var stream = new FileStream(file, FileMode.Open))
		{
			stream.Position = (root - 1) * pageSize;
			// Overwriting the first eight bytes of that page destroys its b-tree page header, so
			// SQLite reports the file as corrupt when it reads table lost.
			stream.Write(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }, 0, 8);
		}
		// A snapshot of the file, to show that the failed repair leaves the source untouched.
		byte[] before = File.ReadAllBytes(file);
		string failed = Native.TempFile(".sdf"), kept = Native.TempFile(".sdf");
		// The option lives in arena memory instead of on the stack because C# cannot take the
		// address of a local that the lambda passed to Catch captures.
		var allOrFail = (BelretecSystem.Data.SqlServerCe.RepairOption*)Native.New<int>(4);
		*(RepairOption*)allOrFail = RepairOption.RecoverAllOrFail;
		var error = Native.Catch(() => Module1.Repair(engine, Native.String("Data Source=" + failed), allOrFail), sqlCe: true);
		// The native error is SQLite's Corrupt code, and the target file is never created.
		Assert.Equal((int)SQLiteErrorCode.Corrupt, error.NativeError);
		Assert.False(File.Exists(failed));
		Assert.Equal(before, File.ReadAllBytes(file));
		// RecoverAllPossibleRows skips what it cannot read and still copies t's three rows into
		// kept.
		option = RepairOption.RecoverAllPossibleRows;
		Module1.Repair(engine, Native.String("Data Source=" + kept), (BelretecSystem.Data.SqlServerCe.RepairOption*)&option);
		Assert.Equal(3, Rows(kept));
	}

	[Fact]
	public void SqlDbTypeAndDbTypeFollowEachOtherAndValuesReadBack()
	{
		var parameter = new SqlCeParameter();
		boost.DbParameterImpPtr* pointer = Module1.MakeDbParameterImpPtr(Native.New<boost.DbParameterImpPtr>(8), parameter);
		var imp = Native.Imp<BelretecDbParameterImp>(pointer);
		var type = SqlDbType.Int;
		// Setting the SqlDbType through the DbParameter wrapper also moves the DbType: Int gives
		// Int32, and NVarChar gives String.
		Module1.SetSqlDbType(imp, (BelretecSystem.Data.SqlDbType*)&type);
		Assert.Equal(DbType.Int32, (DbType)Module1.GetDbType(imp));
		type = SqlDbType.NVarChar;
		Module1.SetSqlDbType(imp, (BelretecSystem.Data.SqlDbType*)&type);
		Assert.Equal(DbType.String, (DbType)Module1.GetDbType(imp));

		// A second wrapper around the same SqlCeParameter. Calls pass either the wrapper or the
		// address 8 bytes into it, the same offset View uses in the collection test, and both
		// reach this parameter.
		var ce = Native.Imp<BelretecSqlCeParameterImp>(Module1.MakeSqlCeParameterImpPtr(Native.New<boost.SqlCeParameterImpPtr>(8), parameter));
		var viewOfCe = (BelretecSqlCeParameterImp*)((byte*)ce + 8);
		var dbType = DbType.Guid;
		Module1.SqlCeSetDbType(ce, (BelretecSystem.Data.DbType*)&dbType);
		Assert.Equal(SqlDbType.UniqueIdentifier, (SqlDbType)Module1.SqlCeGetSqlDbType(viewOfCe));
		// 1L << 40 needs more than 32 bits, and -7 needs the sign, so a narrowed round trip would
		// not match.
		long big = 1L << 40;
		short small = -7;
		Module1.SqlCeSetInt64Value(ce, &big);
		Assert.Equal(big, Module1.SqlCeGetInt64Value(ce));
		Module1.SqlCeSetInt16Value(ce, &small);
		Assert.Equal(small, Module1.SqlCeGetInt16Value(ce));
		Module1.SqlCeSetDecimalValue(ce, Native.Decimal(7.25m));
		// The decimal is read back from the managed parameter itself: 7.25m with its scale of 2.
		Assert.Equal(7.25m, parameter.Value);
		int precision = 10, scale = 2;
		Module1.SqlCeSetPrecision(viewOfCe, &precision);
		Module1.SqlCeSetScale(viewOfCe, &scale);
		Assert.Equal(10, Module1.SqlCeGetPrecision(viewOfCe));
		Assert.Equal(2, Module1.GetScale((BelretecDbParameterImp*)viewOfCe));

		// Another provider's parameter has no SqlDbType.
		var other = Native.Imp<BelretecDbParameterImp>(Module1.MakeDbParameterImpPtr(Native.New<boost.DbParameterImpPtr>(8), new SqliteParameter()));
		// A SqliteParameter is a DbParameter but not a SqlCeParameter, so asking it for a
		// SqlDbType raises a native exception whose type is InvalidCastException.
		Assert.Equal(typeof(System.InvalidCastException).FullName, Native.Catch(() => Module1.GetSqlDbType(other)).Type);
	}

	[Fact]
	public void SqlCeParametersAreAddedToAndRemovedFromACollection()
	{
		var list = new ParameterList();
		var parameters = Native.Imp<BelretecDbParameterCollectionImp>(Module1.MakeDbParameterCollectionImpPtr(Native.New<boost.DbParameterCollectionImpPtr>(8), list));
		var parameter = new SqlCeParameter { ParameterName = "@p" };
		// View points the SqlCeParameterPtr 8 bytes into the wrapper and shares its count.
		// AddParameter returns index 0, and the list holds the very same managed object until
		// RemoveParameter empties it.
		boost.SqlCeParameterPtr* pointer = Native.View<boost.SqlCeParameterPtr>(Module1.MakeSqlCeParameterImpPtr(Native.New<boost.SqlCeParameterImpPtr>(8), parameter), 8);
		Assert.Equal(0, Module1.AddParameter(parameters, pointer));
		Assert.Same(parameter, list[0]);
		Module1.RemoveParameter(parameters, pointer);
		Assert.Equal(0, list.Count);
	}

	// The host's parameter collection, as a SqlCeCommand hands it out: it holds any DbParameter.
	class ParameterList : DbParameterCollection
	{
		/// <summary>
		/// Every cast to DbParameter throws InvalidCastException for other objects. A missing name
		/// gives IndexOf -1, which RemoveAt, GetParameter and SetParameter by name turn into
		/// ArgumentOutOfRangeException.
		/// </summary>
		readonly System.Collections.Generic.List<DbParameter> items = new System.Collections.Generic.List<DbParameter>();
		public override int Count => items.Count;
		public override object SyncRoot => items;
		/// <summary>
		/// Returns the index of the appended item, 0 for the first one, matching AddParameter's
		/// result in the test.
		/// </summary>
		public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
		public override void AddRange(System.Array values) { foreach (object value in values) Add(value); }
		public override void Clear() => items.Clear();
		public override bool Contains(object value) => items.Contains((DbParameter)value);
		public override bool Contains(string value) => IndexOf(value) >= 0;
		public override void CopyTo(System.Array array, int index) => ((System.Collections.ICollection)items).CopyTo(array, index);
		public override System.Collections.IEnumerator GetEnumerator() => items.GetEnumerator();
		public override int IndexOf(object value) => items.IndexOf((DbParameter)value);
		/// <summary>
		/// Names are compared exactly with ==, so case counts, and the first match wins.
		/// </summary>
		public override int IndexOf(string name) => items.FindIndex(item => item.ParameterName == name);
		public override void Insert(int index, object value) => items.Insert(index, (DbParameter)value);
		public override void Remove(object value) => items.Remove((DbParameter)value);
		public override void RemoveAt(int index) => items.RemoveAt(index);
		public override void RemoveAt(string name) => items.RemoveAt(IndexOf(name));
		protected override DbParameter GetParameter(int index) => items[index];
		protected override DbParameter GetParameter(string name) => items[IndexOf(name)];
		protected override void SetParameter(int index, DbParameter value) => items[index] = value;
		protected override void SetParameter(string name, DbParameter value) => items[IndexOf(name)] = value;
	}
}
