using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Raises ex as the native BelretecMgdException, or for a SqlCeException as the native
	/// BelretecMgdSqlCeException, and never returns. The native object is built in the arena and
	/// crosses the managed frames the way a C++ exception does: an SEHException whose
	/// Data["BelretecMgdException"] holds its address and whose InnerException is ex. The catcher
	/// reads it, destroys it and deletes it.
	/// </summary>
	internal static unsafe void throwMgdException(Exception ex)
	{
		// Four CStrings, read only by the constructors, which copy them: message, type name, source
		// and stack trace.
		int* words = stackalloc int[4];
		ATL.CString* strings = (ATL.CString*)words;
		ConstructString(strings, ex.Message);
		ConstructString((ATL.CString*)((nint)strings + 4), ex.GetType().FullName);
		ConstructString((ATL.CString*)((nint)strings + 8), ex.Source);
		ConstructString((ATL.CString*)((nint)strings + 12), ex.StackTrace);
		int hresult = ex.HResult;
		void* native;
		if (ex is System.Data.SqlServerCe.SqlCeException sqlCe)
		{
			int nativeError = sqlCe.NativeError;
			native = @new(24u);
			ConstructMgdSqlCeException((BelretecMgdSqlCeException*)native, &nativeError, strings, (ATL.CString*)((nint)strings + 4), (ATL.CString*)((nint)strings + 8), (ATL.CString*)((nint)strings + 12), &hresult);
		}
		else
		{
			native = @new(20u);
			ConstructMgdException((BelretecMgdException*)native, strings, (ATL.CString*)((nint)strings + 4), (ATL.CString*)((nint)strings + 8), (ATL.CString*)((nint)strings + 12), &hresult);
		}
		for (int i = 0; i < 4; i++) DestroyString((ATL.CString*)((nint)strings + i * 4));
		SEHException error = new SEHException(ex.Message, ex);
		error.Data["BelretecMgdException"] = (IntPtr)native;
		throw error;
	}

	/// <summary>
	/// AtlThrow of a failed HRESULT: the exception the HRESULT stands for.
	/// </summary>
	internal static void AtlThrowHResult(int hr)
	{
		throw Marshal.GetExceptionForHR(hr);
	}
}
