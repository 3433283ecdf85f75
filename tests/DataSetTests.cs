/*
 * Wraps managed DataSet, DataTable and DataRow objects in native pointer objects through Module1,
 * drives them only through those wrappers, then checks the managed objects directly. Each wrapper
 * is made from a pointer by Native.Imp and released with the matching Destroy call once the test
 * has used it. The Table helper builds keyed tables, which the merge test needs so that rows with
 * the same Id combine. Values cross the boundary as variants: some are built by Native.Variant,
 * others written byte by byte in the layout the native side reads.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

// DataSet, DataTable and DataRow from the native side.
public unsafe class DataSetTests
{
	/// <summary>
	/// Builds columns Id, Name and Price with Id as the primary key, adding one row per id; id 3
	/// gives the row (3, "n3", 1.5).
	/// </summary>
	static DataTable Table(string name, params int[] ids)
	{
		var table = new DataTable(name);
		table.Columns.Add("Id", typeof(int));
		table.Columns.Add("Name", typeof(string));
		table.Columns.Add("Price", typeof(double));
		// Without this key, merging rows with the same Id would append duplicates instead of
		// combining them.
		table.PrimaryKey = new[] { table.Columns[0] };
		foreach (int id in ids) table.Rows.Add(id, "n" + id, id / 2.0);
		return table;
	}

	[Fact]
	public void DataSetReadFromXmlIsWrittenUnderItsNewName()
	{
		string input = Native.TempFile(".xml"), output = Native.TempFile(".xml");
		// Customer and Order become two tables of the DataSet, and Shop becomes its name.
		File.WriteAllText(input, "<Shop><Customer><Name>Ann</Name></Customer><Customer><Name>Bob</Name></Customer><Order><Total>5.5</Total></Order></Shop>");
		var dataSet = new DataSet();
		boost.DataSetImpPtr* pointer = Module1.MakeDataSetImpPtr(Native.New<boost.DataSetImpPtr>(8), dataSet);
		BelretecDataSetImp* imp = Native.Imp<BelretecDataSetImp>(pointer);
		Module1.ReadDataSetXml(imp, Native.String(input));
		// The name is changed between reading and writing, so the new name can only come from this
		// call.
		Module1.SetDataSetName(imp, Native.String("Store"));
		Module1.WriteDataSetXml(imp, Native.String(output));
		Module1.DestroyDataSetImpPtr(pointer);

		var written = new DataSet();
		written.ReadXml(output);
		Assert.Equal("Store", written.DataSetName);
		Assert.Equal(new object[] { "Ann", "Bob" }, new[] { written.Tables["Customer"].Rows[0][0], written.Tables["Customer"].Rows[1][0] });
		Assert.Equal("5.5", written.Tables["Order"].Rows[0][0]);
	}

	[Fact]
	public void RowItemsComeFromVariantsByIndexAndByName()
	{
		DataTable table = Table("T");
		DataRow row = table.NewRow();
		boost.DataRowImpPtr* pointer = Module1.MakeDataRowImpPtr(Native.New<boost.DataRowImpPtr>(8), row);
		BelretecDataRowImp* imp = Native.Imp<BelretecDataRowImp>(pointer);
		std.VariantVector* values = Native.New<std.VariantVector>(16);
		// The variants are pushed in column order: Id, Name, Price.
		foreach (object value in new object[] { 4, "four", 2.5 }) Module1.PushBackVariant(values, Native.Variant(value));
		Module1.SetItemArray(imp, values);
		Assert.Equal(new object[] { 4, "four", 2.5 }, row.ItemArray);

		Module1.SetItem(imp, Native.String("Name"), Native.Variant("vier"));
		int index = 2;
		// Index 2 is Price, and a DBNull variant clears it, which IsRowFieldNull then reports by
		// index.
		Module1.SetItem(imp, &index, Native.Variant(DBNull.Value));
		Assert.Equal("vier", row["Name"]);
		Assert.True(Module1.IsRowFieldNull(imp, &index));
		Assert.False(Module1.IsRowFieldNull(imp, Native.String("Id")));

		// The error that comes back carries the managed exception's type name and message, and the
		// message names the unknown column.
		var error = Native.Catch(() => Module1.SetItem(imp, Native.String("Missing"), Native.Variant(1)));
		Assert.Equal(typeof(ArgumentException).FullName, error.Type);
		Assert.Contains("Missing", error.Message);

		// An empty vector hands the row no array at all.
		Module1.DestroyVariantVector(values);
		// Only the failure matters here, so what Native.Catch returns is not checked.
		Native.Catch(() => Module1.SetItemArray(imp, values));
		Module1.DestroyDataRowImpPtr(pointer);
	}

	// A VARIANT as the native program writes it: vt at +0, the value at +8.
	static _variant_t* Variant(ushort type, long value)
	{
		// The 16 bytes hold the type word at the start and an 8-byte value at offset 8; the bytes
		// in between are left as they are.
		_variant_t* v = Native.New<_variant_t>(16);
		*(ushort*)v = type;
		*(long*)((byte*)v + 8) = value;
		return v;
	}

	[Fact]
	public void DateNullDecimalAndCurrencyVariantsLandAsManagedValues()
	{
		var table = new DataTable("T");
		table.Columns.Add("Born", typeof(DateTime));
		table.Columns.Add("Rate", typeof(double));
		table.Columns.Add("Total", typeof(decimal));
		table.Columns.Add("Price", typeof(decimal));
		// The row starts with values of the column types, so each SetItem below replaces a value.
		DataRow row = table.Rows.Add(new DateTime(2000, 1, 1), 1.5, 1m, 1m);
		BelretecDataRowImp* imp = Native.Imp<BelretecDataRowImp>(Module1.MakeDataRowImpPtr(Native.New<boost.DataRowImpPtr>(8), row));
		// Type 7 carries an OLE Automation date as a double counting days from 30 December 1899;
		// 32950.0 is 18 March 1990, the value checked next.
		Module1.SetItem(imp, Native.String("Born"), Variant(7, BitConverter.DoubleToInt64Bits(32950.0)));
		Assert.Equal(new DateTime(1990, 3, 18), row["Born"]);

		// A DECIMAL's first two bytes are the same bytes a VARIANT uses for its type, so writing
		// 14 there turns the decimal into a variant carrying -1.50.
		_variant_t* total = (_variant_t*)Native.Decimal(-1.50m);
		*(ushort*)total = 14;
		std.VariantVector* values = Native.New<std.VariantVector>(16);
		// The half day in 32950.5 becomes the 12:00 time of the expected date.
		Module1.PushBackVariant(values, Variant(7, BitConverter.DoubleToInt64Bits(32950.5)));
		// Type 1 with no value lands as DBNull.
		Module1.PushBackVariant(values, Variant(1, 0));
		Module1.PushBackVariant(values, total);
		// ToOACurrency scales by 10,000, so 12.34 travels as the integer 123400 and comes back as
		// 12.34m.
		Module1.PushBackVariant(values, Variant(6, decimal.ToOACurrency(12.34m)));
		Module1.SetItemArray(imp, values);
		Assert.Equal(new object[] { new DateTime(1990, 3, 18, 12, 0, 0), DBNull.Value, -1.50m, 12.34m }, row.ItemArray);
		Module1.DestroyVariantVector(values);
	}

	[Fact]
	public void TablesAndRowsMergeThroughTheirPointers()
	{
		DataTable target = Table("T", 1, 2);
		boost.DataTableImpPtr* targetPointer = Module1.MakeDataTableImpPtr(Native.New<boost.DataTableImpPtr>(8), target);
		boost.DataTableImpPtr* sourcePointer = Module1.MakeDataTableImpPtr(Native.New<boost.DataTableImpPtr>(8), Table("T", 3));
		// The source's DataTableImpPtr is passed where a DataTablePtr is expected; row 3 joins
		// rows 1 and 2.
		Module1.MergeTable(Native.Imp<BelretecDataTableImp>(targetPointer), (boost.DataTablePtr*)sourcePointer);
		Assert.Equal(3, target.Rows.Count);

		var dataSet = new DataSet();
		dataSet.Tables.Add(Table("T", 1));
		boost.DataSetImpPtr* dataSetPointer = Module1.MakeDataSetImpPtr(Native.New<boost.DataSetImpPtr>(8), dataSet);
		std.DataRowPtrVector* rows = Module1.ConstructDataRowPtrVector(Native.New<std.DataRowPtrVector>(16));
		foreach (DataRow row in target.Rows)
		{
			boost.DataRowImpPtr* rowPointer = Module1.MakeDataRowImpPtr(Native.New<boost.DataRowImpPtr>(8), row);
			Module1.PushBackDataRowPtr(rows, (boost.DataRowPtr*)rowPointer);
			// Each row's own pointer is released right after it is pushed, while the vector is
			// used afterwards.
			Module1.DestroyDataRowImpPtr(rowPointer);
		}
		Module1.MergeDataSet(Native.Imp<BelretecDataSetImp>(dataSetPointer), rows);
		// Row 1 is already in the DataSet's table and shares its key with the incoming row 1, so
		// the merge gives 1, 2, 3 and not four rows.
		Assert.Equal(new object[] { 1, 2, 3 }, new[] { dataSet.Tables[0].Rows[0][0], dataSet.Tables[0].Rows[1][0], dataSet.Tables[0].Rows[2][0] });
		Module1.DestroyDataRowPtrVector(rows);
		Module1.DestroyDataSetImpPtr(dataSetPointer);
		Module1.DestroyDataTableImpPtr(sourcePointer);
		Module1.DestroyDataTableImpPtr(targetPointer);
	}

	[Fact]
	public void RowErrorsAreSetAndCleared()
	{
		DataRow row = Table("T", 1).Rows[0];
		boost.DataRowImpPtr* pointer = Module1.MakeDataRowImpPtr(Native.New<boost.DataRowImpPtr>(8), row);
		BelretecDataRowImp* imp = Native.Imp<BelretecDataRowImp>(pointer);
		int column = 1;
		// The error goes on column 1, Name, and is read back from the managed row at the same
		// index.
		Module1.SetRowColumnError(imp, &column, Native.String("too long"));
		Assert.True(Module1.RowHasErrors(imp));
		Assert.Equal("too long", row.GetColumnError(1));
		Module1.ClearRowErrors(imp);
		Assert.False(Module1.RowHasErrors(imp));
		Module1.DestroyDataRowImpPtr(pointer);
	}
}
