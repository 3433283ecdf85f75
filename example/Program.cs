/*
 * Runs three steps in order against native-style wrappers: it renames a DataSet read from XML and
 * writes it out, stores and reads back a row in an SQLite database, and converts an HTML page to a
 * PDF beside it. Native memory comes from Module1.@new, and each step releases what it made in a
 * finally block. A native exception arrives as an SEHException whose Data entry holds its address;
 * Main prints its message and type, then destroys and deletes it. Exit codes are 0 on success, 1
 * on any error and 2 for wrong arguments.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Runtime.InteropServices;
using Mono.Data.Sqlite;

// The native host's part, done in C#: it calls the library's functions with arena memory, CStrings
// and the smart pointers the wrappers hand back, as the C++ program does.
// Usage: Example <data set xml> <renamed xml to write> <sqlite database> <html page>
static unsafe class Program
{
	static int Main(string[] args)
	{
		c.LocalAssemblyReslover.AddResolver();
		// Exactly four arguments are needed; any other count prints the usage and returns 2 before
		// anything is allocated.
		if (args.Length != 4)
		{
			Console.Error.WriteLine("usage: Example <data set xml> <renamed xml to write> <sqlite database> <html page>");
			return 2;
		}
		try
		{
			// The steps run one after another, and the first failure skips the rest. For example,
			// an unreadable data set XML means the database is never opened.
			RenameDataSet(args[0], args[1]);
			StoreAndReadBack(args[2]);
			ConvertToPdf(args[3]);
			return 0;
		}
		catch (SEHException error) when (error.Data["BelretecMgdException"] is IntPtr native)
		{
			// The native exception: @0 its message, @4 its type name.
			Console.Error.WriteLine("error: " + Module1.CString2String((ATL.CString*)native) + " (" + Module1.CString2String((ATL.CString*)((byte*)native + 4)) + ")");
			// The destructor runs first, while the memory is still live; delete then frees the
			// block that throwMgdException allocated with @new.
			Module1.DestroyMgdException((BelretecMgdException*)native);
			Module1.delete((void*)native);
			return 1;
		}
		catch (Exception error)
		{
			Console.Error.WriteLine("error: " + error.Message + " (" + error.GetType().FullName + ")");
			return 1;
		}
	}

	/// <summary>
	/// Every byte is zeroed, so a new smart pointer starts empty and a new CString word starts at 0
	/// before its constructor runs.
	/// </summary>
	static T* New<T>(int size) where T : unmanaged
	{
		byte* p = (byte*)Module1.@new((uint)size);
		for (int i = 0; i < size; i++) p[i] = 0;
		return (T*)p;
	}

	/// <summary>
	/// Reads the first 4-byte word of a smart pointer, its object word, as a T pointer. Addresses
	/// are held as 32-bit ints here, as in the casts throughout.
	/// </summary>
	static T* Imp<T>(void* pointer) where T : unmanaged => (T*)*(int*)pointer;

	// Calls use with a CString holding text, then destroys it.
	static void With(string text, Action<IntPtr> use)
	{
		// The 4-byte CString is built from text. A null text gives the empty CString.
		ATL.CString* s = Module1.ConstructString(New<ATL.CString>(4), text);
		try
		{
			use((IntPtr)s);
		}
		finally
		{
			// This runs even when use throws, for example when ReadDataSetXml fails, so the
			// CString's buffer reference is always given up.
			Module1.DestroyString(s);
			Module1.delete(s);
		}
	}

	static void RenameDataSet(string input, string output)
	{
		boost.DataSetImpPtr* pointer = Module1.MakeDataSetImpPtr(New<boost.DataSetImpPtr>(8), new DataSet());
		try
		{
			BelretecDataSetImp* dataSet = Imp<BelretecDataSetImp>(pointer);
			// Reading, renaming and writing must run in this order, so the written XML carries the
			// name Renamed.
			With(input, s => Module1.ReadDataSetXml(dataSet, (ATL.CString*)s));
			With("Renamed", s => Module1.SetDataSetName(dataSet, (ATL.CString*)s));
			With(output, s => Module1.WriteDataSetXml(dataSet, (ATL.CString*)s));
			Console.WriteLine(input + " -> " + output + ": data set renamed to Renamed");
		}
		finally
		{
			Module1.DestroyDataSetImpPtr(pointer);
		}
	}

	static void StoreAndReadBack(string database)
	{
		// The connection wrapper is held through a pointer block, not make_shared. The null
		// pointers below let the finally skip wrappers that were never made.
		boost.DbConnectionImpPtr* connection = Module1.MakeDbConnectionImpPtr(New<boost.DbConnectionImpPtr>(8), new SqliteConnection());
		boost.DbCommandImpPtr* command = null;
		boost.DbParameterImpPtr* parameter = null;
		boost.DbParameterCollectionImpPtr* parameters = null;
		boost.DbDataReaderImpPtr* reader = null;
		try
		{
			BelretecDbConnectionImp* cn = Imp<BelretecDbConnectionImp>(connection);
			With("Data Source=" + database, s => Module1.SetConnectionString(cn, (ATL.CString*)s));
			Module1.OpenConnection(cn);
			// The same DbCommand feeds the command wrapper and, later, CreateParameter and
			// Parameters, so all of them act on one command.
			DbCommand dbCommand = Module1.ToDbConnection((boost.DbConnectionPtr*)connection).CreateCommand();
			command = Module1.MakeDbCommandImpPtr(New<boost.DbCommandImpPtr>(8), dbCommand);
			BelretecDbCommandImp* cmd = Imp<BelretecDbCommandImp>(command);
			// Because of IF NOT EXISTS, a rerun keeps the table, and the read-back also prints
			// rows from earlier runs.
			With("CREATE TABLE IF NOT EXISTS readings (taken DATETIME, value REAL)", s => Module1.SetCommandText(cmd, (ATL.CString*)s));
			Module1.ExecuteNonQuery(cmd);

			// The row's time comes through a parameter wrapper, as an OLE Automation date.
			With("INSERT INTO readings VALUES (@taken, 21.5)", s => Module1.SetCommandText(cmd, (ATL.CString*)s));
			parameter = Module1.MakeDbParameterImpPtr(New<boost.DbParameterImpPtr>(8), dbCommand.CreateParameter());
			BelretecDbParameterImp* taken = Imp<BelretecDbParameterImp>(parameter);
			With("@taken", s => Module1.SetParameterName(taken, (ATL.CString*)s));
			// An OLE Automation date counts days as the whole part and the time of day as the
			// fraction, so 0.5 is noon.
			double now = DateTime.Now.ToOADate();
			Module1.SetDateTimeValue(taken, &now);
			// The collection takes the DbParameterPtr: the interface 8 bytes into the wrapper.
			long view = 0;
			*(int*)&view = (int)taken + 8;
			// The collection wraps dbCommand.Parameters, so AddParameter binds @taken to the
			// INSERT run next.
			parameters = Module1.MakeDbParameterCollectionImpPtr(New<boost.DbParameterCollectionImpPtr>(8), dbCommand.Parameters);
			Module1.AddParameter(Imp<BelretecDbParameterCollectionImp>(parameters), (boost.DbParameterPtr*)&view);
			Module1.ExecuteNonQuery(cmd);

			// The reader comes from a separate SqliteCommand on the same connection. Only the
			// reader is wrapped.
			reader = Module1.MakeDbDataReaderImpPtr(New<boost.DbDataReaderImpPtr>(8), new SqliteCommand("SELECT rowid, taken, value FROM readings", (SqliteConnection)dbCommand.Connection).ExecuteReader());
			BelretecDbDataReaderImp* rows = Imp<BelretecDbDataReaderImp>(reader);
			// These are the column ordinals of the SELECT list: rowid, taken, value. They are
			// passed by address.
			int id = 0, time = 1, value = 2;
			while (Module1.Read(rows))
			{
				Console.WriteLine("row " + Module1.GetInt64(rows, &id) + ": " + DateTime.FromOADate(Module1.GetDateTime(rows, &time)).ToString("yyyy-MM-dd HH:mm:ss") + "  " + Module1.GetDouble(rows, &value));
			}
			Module1.CloseReader(rows);
		}
		finally
		{
			// Wrappers are destroyed in reverse order of creation, connection last. If
			// OpenConnection throws, only the connection is destroyed.
			if (reader != null) Module1.DestroyDbDataReaderImpPtr(reader);
			if (parameters != null) Module1.DestroyDbParameterCollectionImpPtr(parameters);
			if (parameter != null) Module1.DestroyDbParameterImpPtr(parameter);
			if (command != null) Module1.DestroyDbCommandImpPtr(command);
			Module1.DestroyDbConnectionImpPtr(connection);
		}
	}

	static void ConvertToPdf(string page)
	{
		// A page such as report.html gives report.pdf in the same folder.
		string pdf = Path.ChangeExtension(page, ".pdf");
		var utils = New<DotNetUtils.BelretecHtmlToPdfUtils>(sizeof(DotNetUtils.BelretecHtmlToPdfUtils));
		DotNetUtils.ConstructHtmlToPdfUtils(utils);
		try
		{
			DotNetUtils.InitConverter(utils);
			// Both strings are pinned for the call. Only the source is made absolute; the target
			// keeps the form it was given in.
			fixed (char* from = Path.GetFullPath(page), to = pdf) DotNetUtils.ConvertUrlToPdf(utils, from, to);
			Console.WriteLine(page + " -> " + pdf);
		}
		finally
		{
			// The handle is freed and deleted while utils is still live, because utils holds it.
			DotNetUtils.FreeConverterHandle(utils->m_hHtmlToPdf);
			Module1.delete(utils->m_hHtmlToPdf);
			Module1.delete(utils);
		}
	}
}
