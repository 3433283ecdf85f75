/*
 * Checks that the native pointer wrappers around managed objects share ownership and end the
 * managed object's life at the last release. A DataSet is disposed and a connection closed only
 * when the final pointer to them is destroyed, and the test reads the shared use count out of the
 * pointer's memory between calls. The same wrapper reached through two offsets leads to one
 * parameter, empty pointers give null, and swapping exchanges what two pointers hold.
 */
using System.Data;
using Mono.Data.Sqlite;
using Xunit;

// Native wrappers of managed objects and their lifetime.
public unsafe class LifetimeTests
{
	[Fact]
	public void WrappedDataSetIsDisposedAtTheLastRelease()
	{
		var dataSet = new DataSet();
		bool disposed = false;
		dataSet.Disposed += (sender, e) => disposed = true;
		boost.DataSetImpPtr* pointer = Module1.MakeDataSetImpPtr(Native.New<boost.DataSetImpPtr>(8), dataSet);
		// The alias is built from the first pointer and its object, so both hold one DataSet.
		boost.DataSetImpPtr* alias = Module1.ConstructDataSetImpPtr(Native.New<boost.DataSetImpPtr>(8), pointer, Native.Imp<BelretecDataSetImp>(pointer));
		Assert.Same(dataSet, Module1.ToDataSet((boost.DataSetPtr*)alias));

		// Destroying one of the two pointers leaves the DataSet alive; only the alias's release
		// disposes it.
		Module1.DestroyDataSetImpPtr(pointer);
		Assert.False(disposed);
		Module1.DestroyDataSetImpPtr(alias);
		Assert.True(disposed);
	}

	[Fact]
	public void AssignedRowPointersShareOneCount()
	{
		var table = new DataTable();
		DataRow row = table.NewRow();
		boost.DataRowImpPtr* pointer = Module1.MakeDataRowImpPtr(Native.New<boost.DataRowImpPtr>(8), row);
		boost.DataRowPtr* other = (boost.DataRowPtr*)Module1.MakeDataRowImpPtr(Native.New<boost.DataRowImpPtr>(8), table.NewRow());
		// The pointer's second 4-byte word is read as the address of its shared count block; the
		// use count lies 4 bytes into that block.
		int block = *(int*)((byte*)pointer + 4);
		Module1.AssignDataRowPtr(other, (boost.DataRowPtr*)pointer);
		// After the assignment both pointers hold the row, so the count is 2; the row made for
		// other no longer belongs to it.
		Assert.Equal(2, *(int*)(block + 4));
		Assert.Same(row, Module1.ToDataRow(other));
		Module1.DestroyDataRowPtr(other);
		Assert.Equal(1, *(int*)(block + 4));
		Module1.DestroyDataRowImpPtr(pointer);
	}

	[Fact]
	public void ConnectionOwnedByAPointerBlockClosesAtTheLastRelease()
	{
		var connection = new SqliteConnection("Data Source=" + Native.TempFile(".db"));
		boost.DbConnectionImpPtr* pointer = Module1.MakeDbConnectionImpPtr(Native.New<boost.DbConnectionImpPtr>(8), connection);
		Module1.OpenConnection(Native.Imp<BelretecDbConnectionImp>(pointer));
		Assert.Equal(ConnectionState.Open, connection.State);
		// Destroying the only pointer to the connection closes it.
		Module1.DestroyDbConnectionImpPtr(pointer);
		Assert.Equal(ConnectionState.Closed, connection.State);
	}

	[Fact]
	public void ParameterWrapperReachesOneParameterThroughBothViews()
	{
		var parameter = new SqliteParameter { DbType = DbType.Int64, Size = 7 };
		boost.DbParameterImpPtr* pointer = Module1.MakeDbParameterImpPtr(Native.New<boost.DbParameterImpPtr>(8), parameter);
		BelretecDbParameterImp* imp = Native.Imp<BelretecDbParameterImp>(pointer);
		Assert.Equal(DbType.Int64, (DbType)Module1.GetDbType(imp));
		// Offset 8 in the wrapper is a second view that reaches the same parameter, so Size 7
		// comes through it too.
		Assert.Equal(7, Module1.GetSize((BelretecDbParameterImp*)((byte*)imp + 8)));
		Module1.DestroyDbParameterImpPtr(pointer);
	}

	[Fact]
	public void EmptyPointersGiveNullAndSwapExchangesWrappers()
	{
		// A DataRowPtr that holds nothing hands back null and not an exception.
		Assert.Null(Module1.ToDataRow(Native.New<boost.DataRowPtr>(8)));

		var first = new SqliteConnection();
		var second = new SqliteConnection();
		boost.DbConnectionPtr* a = (boost.DbConnectionPtr*)Module1.MakeDbConnectionImpPtr(Native.New<boost.DbConnectionImpPtr>(8), first);
		boost.DbConnectionPtr* b = (boost.DbConnectionPtr*)Module1.MakeDbConnectionImpPtr(Native.New<boost.DbConnectionImpPtr>(8), second);
		// Each pointer then holds the other's connection; both are then destroyed.
		Module1.SwapDbConnectionPtr(a, b);
		Assert.Same(second, Module1.ToDbConnection(a));
		Assert.Same(first, Module1.ToDbConnection(b));
		Module1.DestroyDbConnectionPtr(a);
		Module1.DestroyDbConnectionPtr(b);
	}
}
