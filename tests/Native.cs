using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

// The native host's side of the calls: memory from the library's arena, CStrings, VARIANTs, smart
// pointers, and the native exception that crosses back.
static unsafe class Native
{
	public static T* New<T>(int size) where T : unmanaged
	{
		byte* p = (byte*)Module1.@new((uint)size);
		for (int i = 0; i < size; i++) p[i] = 0;
		return (T*)p;
	}

	// The object word of a smart pointer: the wrapper.
	public static T* Imp<T>(void* pointer) where T : unmanaged => (T*)*(int*)pointer;

	// A smart pointer to the interface at offset bytes into the wrapper, sharing pointer's count.
	public static T* View<T>(void* pointer, int offset) where T : unmanaged
	{
		T* view = New<T>(8);
		*(int*)view = *(int*)pointer + offset;
		Module1.CopySharedCount((boost.detail.shared_count*)((byte*)view + 4), (boost.detail.shared_count*)((byte*)pointer + 4));
		return view;
	}

	public static ATL.CString* String(string text) => Module1.ConstructString(New<ATL.CString>(4), text);

	public static string Text(ATL.CString* s) => Module1.CString2String(s);

	public static string Text(void* s) => Module1.CString2String((ATL.CString*)s);

	public static void Free(ATL.CString* s)
	{
		Module1.DestroyString(s);
		Module1.delete(s);
	}

	// Mono writes a VARIANT of 24 bytes on a 64-bit machine; the library reads 16-byte ones.
	public static _variant_t* Variant(object value)
	{
		_variant_t* v = New<_variant_t>(24);
		Marshal.GetNativeVariantForObject(value, (IntPtr)v);
		return v;
	}

	public static object Value(void* variant) => Marshal.GetObjectForNativeVariant((IntPtr)variant);

	public static tagDEC* Decimal(decimal value)
	{
		int[] bits = decimal.GetBits(value);
		byte* dec = (byte*)New<tagDEC>(16);
		dec[2] = (byte)(bits[3] >> 16);
		dec[3] = (byte)(bits[3] < 0 ? 128 : 0);
		*(int*)(dec + 4) = bits[2];
		*(int*)(dec + 8) = bits[0];
		*(int*)(dec + 12) = bits[1];
		return (tagDEC*)dec;
	}

	public static _GUID* Guid(Guid value)
	{
		_GUID* g = New<_GUID>(16);
		Marshal.Copy(value.ToByteArray(), 0, (IntPtr)g, 16);
		return g;
	}

	// The native exception a call raises: its fields, read as the native catcher reads them, after
	// which the catcher destroys and deletes it.
	public static (string Message, string Type, int HResult, int NativeError) Catch(Action call, bool sqlCe = false)
	{
		SEHException error = Assert.Throws<SEHException>(call);
		byte* native = (byte*)(IntPtr)error.Data["BelretecMgdException"];
		var fields = (Text(native), Text(native + 4), *(int*)(native + 16), sqlCe ? *(int*)(native + 20) : 0);
		Assert.Equal(Text(native + 8), error.InnerException.Source ?? "");
		if (sqlCe) Module1.DestroyMgdSqlCeException((BelretecMgdSqlCeException*)native);
		else Module1.DestroyMgdException((BelretecMgdException*)native);
		Module1.delete(native);
		return fields;
	}

	public static string TempFile(string extension)
	{
		return Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + extension);
	}
}
