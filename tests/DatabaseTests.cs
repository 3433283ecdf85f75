/*
 * Exercises the native wrappers of ADO.NET objects against SQLite databases in temporary files.
 * Each test opens a connection, wraps commands, parameters, readers, adapters, builders or
 * transactions through Module1, works only through the wrappers, and checks the result with plain
 * SQLite commands. The helpers make a connection with a schema ready, wrap a command with its
 * text, make named parameters, and count rows. Parameters are reached through two pointers: the
 * wrapper for setting values and the DbParameterPtr view for adding to a collection.
 */
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;
using Xunit;

// Connections, commands, readers, adapters, builders, parameters and transactions on SQLite.
public unsafe class DatabaseTests
{
	/// <summary>
	/// Each call gets a new temporary database file, runs the setup SQL on it, and returns the
	/// connection still open for the caller to dispose.
	/// </summary>
	static SqliteConnection Open(string sql)
	{
		var connection = new SqliteConnection("Data Source=" + Native.TempFile(".db"));
		connection.Open();
		using (var command = new SqliteCommand(sql, connection)) command.ExecuteNonQuery();
		return connection;
	}

	static BelretecDbCommandImp* Command(DbCommand command, string text)
	{
		// The text is set through the wrapper, so the wrapped command only takes on this text once
		// this call has set it.
		var imp = Native.Imp<BelretecDbCommandImp>(Module1.MakeDbCommandImpPtr(Native.New<boost.DbCommandImpPtr>(8), command));
		Module1.SetCommandText(imp, Native.String(text));
		return imp;
	}

	// A parameter wrapper, named; the pointer handed back is the DbParameterPtr (the interface at +8).
	static boost.DbParameterPtr* Parameter(DbCommand command, string name, out BelretecDbParameterImp* imp)
	{
		// command.CreateParameter gives a parameter of the provider's own type, which the wrapper
		// then holds.
		boost.DbParameterImpPtr* pointer = Module1.MakeDbParameterImpPtr(Native.New<boost.DbParameterImpPtr>(8), command.CreateParameter());
		imp = Native.Imp<BelretecDbParameterImp>(pointer);
		Module1.SetParameterName(imp, Native.String(name));
		return Native.View<boost.DbParameterPtr>(pointer, 8);
	}

	/// <summary>
	/// The table name is concatenated into the SQL text, so only the fixed names of these tests
	/// pass through it.
	/// </summary>
	static long Count(SqliteConnection connection, string table)
	{
		using (var command = new SqliteCommand("SELECT COUNT(*) FROM " + table, connection)) return (long)command.ExecuteScalar();
	}

	[Fact]
	public void ParameterValuesSetThroughWrappersReadBackThroughTheReader()
	{
		using (SqliteConnection connection = Open("CREATE TABLE t (s TEXT, i INTEGER, d REAL, w DATETIME, m DECIMAL, g GUID, b BLOB, n TEXT)"))
		{
			DbCommand command = connection.CreateCommand();
			BelretecDbCommandImp* insert = Command(command, "INSERT INTO t VALUES (@s, @i, @d, @w, @m, @g, @b, @n)");
			var parameters = Native.Imp<BelretecDbParameterCollectionImp>(Module1.MakeDbParameterCollectionImpPtr(Native.New<boost.DbParameterCollectionImpPtr>(8), command.Parameters));
			BelretecDbParameterImp* p;
			Guid guid = Guid.NewGuid();
			// The date travels as an OLE Automation double, the form SetDateTimeValue and
			// GetDateTime use.
			double date = new DateTime(2024, 2, 29, 13, 30, 0).ToOADate(), real = 2.5;
			int number = 42;
			// Only the last three bytes of source are meant to reach the parameter, so they equal
			// bytes.
			byte[] bytes = { 1, 2, 3 }, source = { 0, 0, 1, 2, 3 };
			Module1.AddParameter(parameters, Parameter(command, "@s", out p));
			Module1.SetStringValue(p, Native.String("text"));
			Module1.AddParameter(parameters, Parameter(command, "@i", out p));
			Module1.SetInt32Value(p, &number);
			Module1.AddParameter(parameters, Parameter(command, "@d", out p));
			Module1.SetDoubleValue(p, &real);
			Module1.AddParameter(parameters, Parameter(command, "@w", out p));
			Module1.SetDateTimeValue(p, &date);
			Module1.AddParameter(parameters, Parameter(command, "@m", out p));
			Module1.SetDecimalValue(p, Native.Decimal(-12.34m));
			Module1.AddParameter(parameters, Parameter(command, "@g", out p));
			Module1.SetGuidValue(p, Native.Guid(guid));
			Module1.AddParameter(parameters, Parameter(command, "@b", out p));
			// Offset 2 and length 3 select {1, 2, 3} out of source.
			fixed (byte* from = source) Module1.SetBytesValue(p, from, 2, 3);
			byte* copy = stackalloc byte[4];
			// A null buffer with zero length asks only for the field's length, 3.
			Assert.Equal(3L, Module1.GetBytesValue(p, 0L, null, 0, 0));
			// Reading from field offset 1 into copy at index 1, with 4 bytes asked for, gives the
			// 2 bytes that remain, {2, 3}, at copy[1] and copy[2].
			Assert.Equal(2L, Module1.GetBytesValue(p, 1L, copy, 1, 4));
			Assert.Equal(3, copy[2]);
			Module1.AddParameter(parameters, Parameter(command, "@n", out p));
			Module1.SetDBNullValue(p);
			Assert.True(Module1.IsValueDBNull(p));
			// The eight parameters fill the eight placeholders, so one row is inserted.
			Assert.Equal(1, Module1.ExecuteNonQuery(insert));

			DbDataReader reader = new SqliteCommand("SELECT * FROM t", connection).ExecuteReader();
			var imp = Native.Imp<BelretecDbDataReaderImp>(Module1.MakeDbDataReaderImpPtr(Native.New<boost.DbDataReaderImpPtr>(8), reader));
			Assert.True(Module1.Read(imp));
			Assert.Equal(8, Module1.GetFieldCount(imp));
			// The ordinals follow the CREATE TABLE order: d is 2, w is 3, n is 7; i is looked up
			// by name to check GetOrdinal.
			int i = Module1.GetOrdinal(imp, Native.String("i")), d = 2, w = 3, n = 7;
			Assert.Equal(42, Module1.GetInt32(imp, &i));
			Assert.Equal(2.5, Module1.GetDouble(imp, &d));
			// The date is compared to six decimal places rather than exactly.
			Assert.Equal(date, Module1.GetDateTime(imp, &w), 6);
			Assert.True(Module1.IsDBNull(imp, &n));
			// The string, decimal, GUID and blob are read straight from the managed reader, so the
			// values set through the wrappers are checked at the database.
			Assert.Equal(new object[] { "text", -12.34m, guid, bytes }, new object[] { reader.GetString(0), reader.GetDecimal(4), reader.GetGuid(5), reader[6] });
			// The table holds one row, so a second Read reports the end.
			Assert.False(Module1.Read(imp));
			Module1.CloseReader(imp);
			Assert.True(Module1.ReaderIsClosed(imp));
		}
	}

	[Fact]
	public void AdapterFillAndUpdateThroughACommandBuilderChangeTheDatabase()
	{
		using (SqliteConnection connection = Open("CREATE TABLE p (id INTEGER PRIMARY KEY, name TEXT); INSERT INTO p VALUES (1, 'a'), (2, 'b')"))
		{
			boost.DbCommandImpPtr* select = Module1.MakeDbCommandImpPtr(Native.New<boost.DbCommandImpPtr>(8), connection.CreateCommand());
			Module1.SetCommandText(Native.Imp<BelretecDbCommandImp>(select), Native.String("SELECT id, name FROM p"));
			// The adapter starts with no commands; its select command is then set through the
			// wrapper.
			boost.DbDataAdapterImpPtr* adapter = Module1.MakeDbDataAdapterImpPtr(Native.New<boost.DbDataAdapterImpPtr>(8), new SqliteDataAdapter());
			var adapterImp = Native.Imp<BelretecDbDataAdapterImp>(adapter);
			Module1.SetSelectCommand(adapterImp, (boost.DbCommandPtr*)select);
			var builder = Native.Imp<BelretecDbCommandBuilderImp>(Module1.MakeDbCommandBuilderImpPtr(Native.New<boost.DbCommandBuilderImpPtr>(8), new SqliteCommandBuilder()));
			// The builder is attached to the adapter so that Update has an UPDATE statement for
			// the changed row.
			Module1.SetDataAdapter(builder, (boost.DbDataAdapterPtr*)adapter);

			var dataSet = new DataSet();
			boost.DataSetImpPtr* dataSetPointer = Module1.MakeDataSetImpPtr(Native.New<boost.DataSetImpPtr>(8), dataSet);
			// Fill returns the number of rows it loaded: the two inserted above.
			Assert.Equal(2, Module1.Fill(adapterImp, (boost.DataSetPtr*)dataSetPointer));
			var row = Native.Imp<BelretecDataRowImp>(Module1.MakeDataRowImpPtr(Native.New<boost.DataRowImpPtr>(8), dataSet.Tables[0].Rows[1]));
			Module1.SetItem(row, Native.String("name"), Native.Variant("changed"));
			// Only row 2 was changed, so Update writes one row.
			Assert.Equal(1, Module1.Update(adapterImp, (boost.DataSetPtr*)dataSetPointer));

			using (var check = new SqliteCommand("SELECT name FROM p WHERE id = 2", connection)) Assert.Equal("changed", check.ExecuteScalar());

			// A page of one record from the second on, into the tables of a vector.
			var table = new DataTable();
			boost.DataTableImpPtr* tablePointer = Module1.MakeDataTableImpPtr(Native.New<boost.DataTableImpPtr>(8), table);
			std.DataTablePtrVector* tables = Module1.ConstructDataTablePtrVector(Native.New<std.DataTablePtrVector>(16));
			Module1.PushBackDataTablePtr(tables, (boost.DataTablePtr*)tablePointer);
			// The local table pointer is released once pushed; the table is checked through its
			// managed variable.
			Module1.DestroyDataTableImpPtr(tablePointer);
			int start = 1, max = 1;
			// Start 1 and max 1 ask for the second record only, id 2, whose name the update above
			// changed.
			Assert.Equal(1, Module1.Fill(adapterImp, &start, &max, tables));
			Assert.Equal("changed", table.Rows[0]["name"]);
			Module1.DestroyDataTablePtrVector(tables);
		}
	}

	[Fact]
	public void RolledBackTransactionLeavesNoRowAndCommittedOneLeavesIt()
	{
		using (SqliteConnection connection = Open("CREATE TABLE x (v INTEGER)"))
		{
			// The rollback pass runs first, so the count is 0 after it and 1 after the commit
			// pass.
			foreach (bool commit in new[] { false, true })
			{
				DbCommand command = connection.CreateCommand();
				BelretecDbCommandImp* insert = Command(command, "INSERT INTO x VALUES (1)");
				boost.DbTransactionImpPtr* transaction = Module1.MakeDbTransactionImpPtr(Native.New<boost.DbTransactionImpPtr>(8), connection.BeginTransaction());
				// The transaction is set on the command through the wrapper before execution, so
				// the insert runs inside it.
				Module1.SetCommandTransaction(insert, (boost.DbTransactionPtr*)transaction);
				Module1.ExecuteNonQuery(insert);
				if (commit) Module1.Commit(Native.Imp<BelretecDbTransactionImp>(transaction));
				else Module1.Rollback(Native.Imp<BelretecDbTransactionImp>(transaction));
				Module1.DestroyDbTransactionImpPtr(transaction);
				Assert.Equal(commit ? 1L : 0L, Count(connection, "x"));
			}
		}
	}

	[Fact]
	public void ParameterCollectionKeepsCountsAndIndexes()
	{
		DbCommand command = new SqliteCommand();
		var parameters = Native.Imp<BelretecDbParameterCollectionImp>(Module1.MakeDbParameterCollectionImpPtr(Native.New<boost.DbParameterCollectionImpPtr>(8), command.Parameters));
		// Out of each Parameter call, only the DbParameterPtr is kept, since the collection takes
		// that view.
		boost.DbParameterPtr* a = Parameter(command, "@a", out _), b = Parameter(command, "@b", out _), c = Parameter(command, "@c", out _);
		Assert.Equal(0, Module1.AddParameter(parameters, a));
		Assert.Equal(1, Module1.AddParameter(parameters, b));
		int first = 0;
		// Inserting c at 0 shifts a and b along, giving c, a, b.
		Module1.InsertParameter(parameters, &first, c);
		Assert.Equal(3, Module1.GetParameterCount(parameters));
		Assert.Equal(0, Module1.IndexOfParameter(parameters, c));
		Assert.Equal(2, Module1.IndexOfParameter(parameters, Native.String("@b")));
		Assert.True(Module1.ContainsParameter(parameters, Native.String("@a")));

		// Removing a, then @c by name, leaves b alone at index 0.
		Module1.RemoveParameter(parameters, a);
		Module1.RemoveParameterAt(parameters, Native.String("@c"));
		Assert.Equal(1, Module1.GetParameterCount(parameters));
		Assert.Equal(0, Module1.IndexOfParameter(parameters, Native.String("@b")));
		Assert.False(Module1.ContainsParameter(parameters, Native.String("@a")));
	}

	[Fact]
	public void ConnectionOpensAndClosesAndTheProvidersMissingChangeDatabaseRaises()
	{
		var connection = new SqliteConnection();
		boost.DbConnectionImpPtr* pointer = Module1.MakeDbConnectionImpPtr(Native.New<boost.DbConnectionImpPtr>(8), connection);
		var imp = Native.Imp<BelretecDbConnectionImp>(pointer);
		string file = Native.TempFile(".db");
		Module1.SetConnectionString(imp, Native.String("Data Source=" + file));
		Module1.OpenConnection(imp);
		Assert.Equal(ConnectionState.Open, (ConnectionState)Module1.GetConnectionState(imp));
		// The provider raises NotImplementedException from ChangeDatabase, and the wrapper hands
		// the exception's type back through Native.Catch.
		Assert.Equal(typeof(NotImplementedException).FullName, Native.Catch(() => Module1.ChangeDatabase(imp, Native.String("other"))).Type);
		Module1.CloseConnection(imp);
		Assert.Equal(ConnectionState.Closed, connection.State);

		var factory = Native.Imp<BelretecDbProviderFactoryImp>(Module1.MakeDbProviderFactoryImpPtr(Native.New<boost.DbProviderFactoryImpPtr>(8), SqliteFactory.Instance));
		// SqliteFactory offers no data source enumerator, and the wrapper reports that as false.
		Assert.False(Module1.CanCreateDataSourceEnumerator(factory));
		Module1.DestroyDbConnectionImpPtr(pointer);
	}
}
