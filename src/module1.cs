using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>
	/// Imports the C++ scalar operator new by its decorated export name. p0 is the size in bytes,
	/// and the result is raw storage with no constructor run, so callers must construct objects in
	/// it themselves.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint p0);

	/// <summary>
	/// Array operator delete. It must receive only a block that came from the matching array
	/// allocation, which is why DestroyCharBuffer uses it rather than the scalar delete below.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "??_V@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* p0);

	/// <summary>
	/// Scalar operator delete. The vector tidy and deallocate helpers use it to free a whole
	/// element block after every element in it has been destroyed.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "??3@YAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Bounds-checked move that tolerates overlapping ranges. Arguments are destination,
	/// destination size in bytes, source and byte count, and the result is an errno-style code that
	/// is 0 on success.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "memmove_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

	/// <summary>
	/// Atomically adds one to the int at p0 and returns the new value, so two threads that
	/// increment together each see a distinct result.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "InterlockedIncrement", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InterlockedIncrement(int* p0);

	/// <summary>
	/// Bounds-checked copy with the same argument order as memmove_s: destination, destination
	/// capacity in bytes, source, byte count. The ranges must not overlap.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "memcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int memcpy_s(void* p0, uint p1, void* p2, uint p3);

	/// <summary>
	/// Atomic counterpart of InterlockedIncrement. The returned value is the count after the
	/// decrement, so a caller can test it for zero to detect the last release.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "InterlockedDecrement", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InterlockedDecrement(int* p0);

	/// <summary>
	/// Fills a native exception record in place from its five parts. Each string goes through
	/// CopyString, so the record holds its own string references, and DestroyMgdException must
	/// release them later. The HRESULT is copied by value from the pointed-to int. Returns self so
	/// that construction can be chained.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe BelretecMgdException* ConstructMgdException(BelretecMgdException* self, ATL.CString* message, ATL.CString* typeName, ATL.CString* source, ATL.CString* stackTrace, int* hresult)
	{
		// @0 the message, @4 the type name, @8 the source, @12 the stack trace (CString copies), @16
		// the HRESULT.
		CopyString((ATL.CString*)self, message);
		CopyString((ATL.CString*)((nint)self + 4), typeName);
		CopyString((ATL.CString*)((nint)self + 8), source);
		CopyString((ATL.CString*)((nint)self + 12), stackTrace);
		*(int*)((nint)self + 16) = *hresult;
		return self;
	}

	/// <summary>
	/// Releases the four string slots at offsets 0, 4, 8 and 12. The loop stops before 16 because
	/// that slot is the plain HRESULT int, which owns nothing.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe void DestroyMgdException(BelretecMgdException* self)
	{
		for (int i = 0; i < 16; i += 4) DestroyString((ATL.CString*)((nint)self + i));
	}

	/// <summary>
	/// The argument order differs from the base constructor: nativeError comes first in the
	/// parameter list but is stored last, after the five base fields.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe BelretecMgdSqlCeException* ConstructMgdSqlCeException(BelretecMgdSqlCeException* self, int* nativeError, ATL.CString* message, ATL.CString* typeName, ATL.CString* source, ATL.CString* stackTrace, int* hresult)
	{
		// A BelretecMgdException first, then @20 the native error.
		ConstructMgdException((BelretecMgdException*)self, message, typeName, source, stackTrace, hresult);
		*(int*)((nint)self + 20) = *nativeError;
		return self;
	}

	/// <summary>
	/// The native error at +20 is a plain int with nothing to free, so tearing down the derived
	/// record is only the base teardown of the four strings.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe void DestroyMgdSqlCeException(BelretecMgdSqlCeException* self)
	{
		DestroyMgdException((BelretecMgdException*)self);
	}

	/// <summary>
	/// Frees whatever the variant owns, such as a BSTR or an interface reference, and leaves it
	/// VT_EMPTY. It returns an HRESULT that callers in this class do not inspect.
	/// </summary>
	[DllImport("oleaut32.dll", EntryPoint = "VariantClear", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int VariantClear(tagVARIANT* p0);

	/// <summary>
	/// Marks the variant VT_EMPTY without reading or freeing its previous contents. That makes it
	/// the right first step on uninitialized memory.
	/// </summary>
	[DllImport("oleaut32.dll", EntryPoint = "VariantInit", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VariantInit(tagVARIANT* p0);

	/// <summary>
	/// Converts a failing HRESULT into the matching managed exception and throws it. Callers treat
	/// it as a call that does not return normally.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static void _com_issue_error(int hr)
	{
		throw Marshal.GetExceptionForHR(hr);
	}

	/// <summary>
	/// Clears the destination and then deep-copies the source into it: strings are duplicated and
	/// interface references are added. The destination must already hold a valid variant, which is
	/// why CopyVariant calls VariantInit first.
	/// </summary>
	[DllImport("oleaut32.dll", EntryPoint = "VariantCopy", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	/// <summary>
	/// std::exception copy constructor, called with the thiscall convention. p0 is the object to
	/// fill and p1 is the source exception.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "??0exception@std@@QAE@ABV01@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ConstructException(std.exception* p0, std.exception* p1);

	/// <summary>
	/// std::exception constructor that takes a reference to a narrow C-string pointer as its
	/// message, hence the double pointer.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "??0exception@std@@QAE@ABQBD@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte** p1);

	/// <summary>
	/// std::exception destructor, called with the thiscall convention on the object at p0. The
	/// memory itself is not freed.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "??1exception@std@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DestroyException(std.exception* p0);

	/// <summary>
	/// Raises std::length_error carrying the narrow message p0. Control does not come back to the
	/// caller.
	/// </summary>
	[DllImport("msvcp100.dll", EntryPoint = "?_Xlength_error@std@@YAXPBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ThrowLengthError(sbyte* p0);

	/// <summary>
	/// Called on a vector's first word before its elements are destroyed, so that iterators tied to
	/// the container are detached before the storage goes away.
	/// </summary>
	[DllImport("msvcp100.dll", EntryPoint = "?_Orphan_all@_Container_base0@std@@QAEXXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OrphanAll(std._Container_base0* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe boost.ObjectPtr* ConstructObjectPtr(boost.ObjectPtr* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* NewArray(uint p0);

	/// <summary>
	/// Win32 UTF-16 to multibyte conversion. The arguments are code page, flags, source, source
	/// length in characters (-1 for a terminated string), destination, destination size in bytes,
	/// default character, and a flag that reports whether the default character was used.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "WideCharToMultiByte", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	/// <summary>
	/// Reads this assembly's file into memory and hands it to MapImage. The mapping is cached in
	/// moduleImage and returned as a module handle, which the string-resource lookups below pass to
	/// FindResourceW and FindResourceExW.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* self, int index)
	{
		// Resource instance index: the first is this library's own image, mapped on first use;
		// there are no others.
		if (index != 0) return null;
		// Each racing thread reads and maps the file on its own. CompareExchange publishes a
		// result only while moduleImage is still 0, so the first mapping stored is the one every
		// caller later sees.
		if (moduleImage == 0) System.Threading.Interlocked.CompareExchange(ref moduleImage, MapImage(System.IO.File.ReadAllBytes(typeof(Module1).Assembly.Location)), 0);
		// The shared field is read after the exchange rather than a local result, so a thread
		// whose mapping was not stored still returns the image that won.
		return (HINSTANCE__*)moduleImage;
	}

	/// <summary>
	/// Looks up a resource by module, type, name and language, in that order. It returns null when
	/// no resource matches.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "FindResourceExW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HRSRC__* FindResourceExW(HINSTANCE__* p0, char* p1, char* p2, ushort p3);

	/// <summary>
	/// Copies UTF-16 units with both sizes given in characters. The result is 0 on success or an
	/// errno-style code, which CopyWideChars routes through AtlCrtErrorCheck.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "wmemcpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wmemcpy_s(char* p0, uint p1, char* p2, uint p3);

	[DllImport("kernel32.dll", EntryPoint = "FindResourceW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

	/// <summary>
	/// Returns a handle to the found resource's data. LockResource then turns that handle into a
	/// readable pointer.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "LoadResource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

	/// <summary>
	/// Gives the address of the first byte of a loaded resource. The data lives in the module image
	/// and is only read, never freed.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "LockResource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LockResource(void* p0);

	/// <summary>
	/// Size of the resource in bytes, or 0 if the lookup handle is not valid for this module.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "SizeofResource", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

	/// <summary>
	/// Releases the system resources of a critical section that is no longer in use. No thread may
	/// be waiting on it at that point.
	/// </summary>
	[DllImport("kernel32.dll", EntryPoint = "DeleteCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// CRT free. Blocks passed here must come from the CRT's malloc family, not from operator new.
	/// </summary>
	[DllImport("msvcr100.dll", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void free(void* p0);

	/// <summary>
	/// Every wrapper in this class assumes a 32-bit process. Each native pointer is read and
	/// written as a 4-byte int, and each smart pointer is 8 bytes: the object pointer at offset 0
	/// and the control-block pointer at offset 4. Any change of pointer size moves every offset and
	/// stride used below.
	/// </summary>
	internal static unsafe void DestroyDataRowPtr(boost.DataRowPtr* self)
	{
		// A zero control-block pointer means the smart pointer is empty, so there is no count to
		// release. Only a non-empty pointer gives up its one reference here.
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Same release rule as DestroyDataRowPtr. Only the control-block word at +4 is read, and the
	/// object pointer at +0 is left as it is.
	/// </summary>
	internal static unsafe void DestroyDataRowImpPtr(boost.DataRowImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Forwards to ReleaseDataRowImpDeleter, the same routine that DestroyDataRowImpBlock calls on
	/// the deleter 16 bytes into a control block, so both paths share one teardown.
	/// </summary>
	internal static unsafe void DestroyDataRowImpDeleter(boost.detail.DataRowImpDeleter* self)
	{
		ReleaseDataRowImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction: the new pointer points at p but copies r's shared count. Whatever p
	/// is, its lifetime is tied to r's owner.
	/// </summary>
	internal static unsafe boost.DataRowImpPtr* ConstructDataRowImpPtr(boost.DataRowImpPtr* self, boost.DataRowImpPtr* r, BelretecDataRowImp* p)
	{
		*(int*)self = (int)p;
		// The shared count sits at +4 in both pointers; CopySharedCount copies it and adds a use.
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDataRowImpBlock(boost.detail.DataRowImpBlock* self)
	{
		// The deleter lives 16 bytes into the control block, and destroying the block releases it.
		ReleaseDataRowImpDeleter((boost.detail.DataRowImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// Placement delete is empty, because placement construction allocated nothing.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// shared_count is the bare control-block pointer, so it is read at offset 0 here, not +4.
	/// </summary>
	internal static unsafe void DestroySharedCount(boost.detail.shared_count* self)
	{
		uint count = (uint)(*(int*)self);
		// The count is released once per destroy, and the stored word is not cleared afterwards.
		// The same shared_count must therefore be destroyed only once.
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Releases one reference held by a data-set pointer. An empty pointer, with 0 at +4, does
	/// nothing.
	/// </summary>
	internal static unsafe void DestroyDataSetPtr(boost.DataSetPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Same pattern for a data-table pointer. The release goes through ReleaseSharedCount with the
	/// raw control-block address.
	/// </summary>
	internal static unsafe void DestroyDataTablePtr(boost.DataTablePtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// A non-null pszSrc whose upper 16 bits are zero is a string resource ID and loads that string.
	/// Otherwise the source length is measured by StringLength, so a null pszSrc assigns an empty
	/// string.
	/// </summary>
	internal static unsafe ATL.CString* ConstructString(ATL.CString* self, char* pszSrc)
	{
		// ATL attaches the nil string first, so the assignment starts from an empty string.
		*(int*)self = (int)((nint)GetNilString() + 16);
		// LoadStringFromResourceId returns false for a null pointer or a real address, and only
		// then is pszSrc read as zero-terminated text. A resource-ID value is never dereferenced.
		if (!LoadStringFromResourceId(self, pszSrc)) AssignString((ATL.CSimpleString*)self, pszSrc);
		return self;
	}

	internal static unsafe BelretecSystem.Data.Common.DbCommand* DbCommandPtrGet(boost.DbCommandPtr* self)
	{
		// Reads the object pointer at offset 0 without touching the count.
		return (BelretecSystem.Data.Common.DbCommand*)(*(int*)self);
	}

	/// <summary>
	/// Returns the raw object pointer. The caller gets no reference of its own, so the pointer
	/// stays valid only while this smart pointer keeps its count.
	/// </summary>
	internal static unsafe BelretecSystem.Data.Common.DbProviderFactory* DbProviderFactoryPtrGet(boost.DbProviderFactoryPtr* self)
	{
		return (BelretecSystem.Data.Common.DbProviderFactory*)(*(int*)self);
	}

	/// <summary>
	/// Same read as the Get accessor. An empty smart pointer yields null rather than failing, so
	/// callers must check before using the result.
	/// </summary>
	internal static unsafe BelretecSystem.Data.Common.DbProviderFactory* DbProviderFactoryPtrArrow(boost.DbProviderFactoryPtr* self)
	{
		return (BelretecSystem.Data.Common.DbProviderFactory*)(*(int*)self);
	}

	/// <summary>
	/// Measures pszSrc before the copy, so a null source reaches SetString with length 0 and leaves
	/// an empty string.
	/// </summary>
	internal static unsafe ATL.CSimpleString* AssignString(ATL.CSimpleString* self, char* pszSrc)
	{
		SetString(self, pszSrc, StringLength(pszSrc));
		return self;
	}

	internal static unsafe int StringLength(char* psz)
	{
		// Null counts as length 0. The result is in characters, not bytes: "abc" spans 6 bytes and
		// gives 3.
		if (psz == null) return 0;
		char* end = psz;
		// An empty string skips the loop entirely, leaving end equal to psz and a length of 0.
		if (*(short*)psz != 0)
		{
			do
			{
				// Steps one UTF-16 unit at a time, so a surrogate pair counts as two characters.
				end = (char*)((nint)end + 2);
			} while (*(short*)end != 0);
		}
		return (int)((nint)end - (nint)psz >> 1);
	}

	internal static unsafe void DisposeDbProviderFactoryDeleter(boost.detail.DbProviderFactoryDeleter* self)
	{
		// The managed factory pointer is stored 12 bytes into the deleter, and disposing hands it
		// to DeleteDbProviderFactory.
		DeleteDbProviderFactory(*(int*)((nint)self + 12));
	}

	internal static unsafe void* DbProviderFactoryDeleterGetDeleter(boost.detail.DbProviderFactoryDeleter* self, type_info* type)
	{
		// This always returns null, so a deleter lookup on this control block finds nothing.
		return null;
	}

	/// <summary>
	/// Makes the buffer private and large enough for nLength characters before text is written into
	/// it. GetStringBuffer calls it when the buffer is shared or too small.
	/// </summary>
	internal static unsafe void PrepareStringWrite(ATL.CSimpleString* self, int nLength)
	{
		// The CString character pointer sits 16 bytes past its header. The header holds the
		// current length at +4, the allocated size at +8 and the reference count at +12.
		ATL.CStringData* data = (ATL.CStringData*)(*(int*)self - 16);
		int length = *(int*)((nint)data + 4);
		// The target never drops below the current length, so the characters already held survive
		// the fork or reallocation.
		if (length > nLength) nLength = length;
		// A buffer with more than one reference is never written in place. It is forked first so
		// the other holders keep their own text.
		if (*(int*)((nint)data + 12) > 1)
		{
			// ForkStringBuffer receives the already raised length, so the private copy has room
			// for both the existing text and the new request.
			ForkStringBuffer(self, nLength);
		}
		else
		{
			// Sole owner: the buffer can be reallocated without any other holder seeing the
			// change.
			int allocated = *(int*)((nint)data + 8);
			// A buffer that is already large enough is left untouched. Nothing here ever shrinks
			// an allocation.
			if (allocated < nLength)
			{
				int newLength = allocated;
				// Growth is 50 percent while the allocation is at most 1073741824 characters, and
				// a flat 1048576 above that, so very large buffers do not jump by hundreds of
				// millions of characters at once. Example: allocated 100 and requested 120 gives
				// 150. Requested 200 gives 200, because a larger request always wins.
				if (newLength > 1073741824)
				{
					newLength = newLength + 1048576;
				}
				else
				{
					newLength = newLength / 2 + newLength;
				}
				if (newLength < nLength) newLength = nLength;
				// The new size is in characters, the same unit as nLength and the allocated field
				// at +8.
				ReallocateStringBuffer(self, newLength);
			}
		}
	}

	/// <summary>
	/// Returns a writable pointer with room for at least nLength characters. The caller writes the
	/// text and then fixes the length, as LoadStringResource does with
	/// ReleaseStringBufferSetLength.
	/// </summary>
	internal static unsafe char* GetStringBuffer(ATL.CSimpleString* self, int nLength)
	{
		// A negative length is refused with the same HRESULT that AtlCrtErrorCheck uses for codes
		// 22 and 34.
		if (nLength < 0) AtlThrowHResult(-2147024809);
		ATL.CStringData* data = (ATL.CStringData*)(*(int*)self - 16);
		// OR-ing the two ints gives a negative result when either one is negative. A reference
		// count above 1 makes 1 - refs negative, because the buffer is shared. An allocation below
		// nLength makes the second term negative. Example: refs 1, allocated 10, nLength 12 gives
		// 0 | -2 = -2, so the buffer is prepared. Refs 1, allocated 20 gives 0 | 8 = 8, so the
		// existing buffer is returned unchanged.
		if ((1 - *(int*)((nint)data + 12) | *(int*)((nint)data + 8) - nLength) < 0)
		{
			PrepareStringWrite(self, nLength);
		}
		// The pointer is read again from self after preparation, because forking or reallocating
		// replaces the character pointer that self holds.
		return (char*)(*(int*)self);
	}

	/// <summary>
	/// Releases the reference held by a wrapped managed-object pointer when the control block at +4
	/// is nonzero.
	/// </summary>
	internal static unsafe void DestroyObjectPtr(boost.ObjectPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static void ThrowOutOfMemory()
	{
		AtlThrowHResult(-2147024882);
	}

	[SpecialName]
	internal static unsafe ATL.CSimpleString* CopySimpleString(ATL.CSimpleString* self, ATL.CSimpleString* strSrc)
	{
		// The source's header, 16 bytes before its characters, is passed to CloneStringData. The
		// new pointer is set 16 bytes past the returned header, where its characters begin.
		ATL.CStringData* data = (ATL.CStringData*)(*(int*)strSrc - 16);
		*(int*)self = (int)((nint)CloneStringData(data) + 16);
		return self;
	}

	/// <summary>
	/// A CString has the same single-pointer layout as its simple-string base, so copying one is a
	/// plain forward through a pointer cast.
	/// </summary>
	[SpecialName]
	internal static unsafe ATL.CString* CopyString(ATL.CString* self, ATL.CString* strSrc)
	{
		CopySimpleString((ATL.CSimpleString*)self, (ATL.CSimpleString*)strSrc);
		return self;
	}

	internal static unsafe void DestroySimpleString(ATL.CSimpleString* self)
	{
		// The header sits 16 bytes before the character pointer, and that header is what gets
		// released.
		ReleaseStringData((ATL.CStringData*)(*(int*)self - 16));
	}

	/// <summary>
	/// Same operation as DestroySimpleString. Both release the header 16 bytes before the text and
	/// leave the stored pointer unchanged.
	/// </summary>
	internal static unsafe void DestroyString(ATL.CString* self)
	{
		ReleaseStringData((ATL.CStringData*)(*(int*)self - 16));
	}

	/// <summary>
	/// Releases a connection pointer's reference. The connection itself is disposed only by the
	/// deleter when its last reference goes.
	/// </summary>
	internal static unsafe void DestroyDbConnectionPtr(boost.DbConnectionPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Same count release for a provider-factory pointer. Disposal of the factory goes through
	/// DisposeDbProviderFactoryDeleter.
	/// </summary>
	internal static unsafe void DestroyDbProviderFactoryPtr(boost.DbProviderFactoryPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void SwapDbConnectionPtr(boost.DbConnectionPtr* self, boost.DbConnectionPtr* other)
	{
		// Both words are swapped, the object pointer and the control-block pointer. No reference
		// count changes.
		BelretecSystem.Data.Common.DbConnection* pointer = (BelretecSystem.Data.Common.DbConnection*)(*(int*)self);
		*(int*)self = *(int*)other;
		*(int*)other = (int)pointer;
		// The control-block words are exchanged through a temporary, just as the object pointers
		// were above, so each side ends up with the other's complete smart pointer.
		boost.detail.sp_counted_base* count = (boost.detail.sp_counted_base*)(*(int*)((nint)other + 4));
		*(int*)((nint)other + 4) = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = (int)count;
	}

	internal static unsafe void DisposeDbConnectionDeleter(boost.detail.DbConnectionDeleter* self)
	{
		// The connection pointer is stored 12 bytes into the deleter, and disposing hands it to
		// DeleteDbConnection.
		DeleteDbConnection(*(int*)((nint)self + 12));
	}

	/// <summary>
	/// Like the other deleter lookups here, this answers null for every requested type, so a typed
	/// deleter query on a connection block finds nothing.
	/// </summary>
	internal static unsafe void* DbConnectionDeleterGetDeleter(boost.detail.DbConnectionDeleter* self, type_info* type)
	{
		return null;
	}

	/// <summary>
	/// Releases one reference held by a data-adapter pointer. An empty pointer is skipped.
	/// </summary>
	internal static unsafe void DestroyDbDataAdapterPtr(boost.DbDataAdapterPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDbDataAdapterImpPtr(boost.DbDataAdapterImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Forwards to ReleaseDbDataAdapterImpDeleter, the routine the control-block destroy below also
	/// reaches 16 bytes into the block.
	/// </summary>
	internal static unsafe void DestroyDbDataAdapterImpDeleter(boost.detail.DbDataAdapterImpDeleter* self)
	{
		ReleaseDbDataAdapterImpDeleter(self);
	}

	/// <summary>
	/// Same aliasing construction as the data-row pointer: the count is shared with r, so p stays
	/// alive only as long as r's owner does.
	/// </summary>
	internal static unsafe boost.DbDataAdapterImpPtr* ConstructDbDataAdapterImpPtr(boost.DbDataAdapterImpPtr* self, boost.DbDataAdapterImpPtr* r, BelretecDbDataAdapterImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDbDataAdapterImpBlock(boost.detail.DbDataAdapterImpBlock* self)
	{
		ReleaseDbDataAdapterImpDeleter((boost.detail.DbDataAdapterImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// Forwards to ReleaseDbDataReaderImpDeleter, which the block destroy below also calls on the
	/// deleter at +16.
	/// </summary>
	internal static unsafe void DestroyDbDataReaderImpDeleter(boost.detail.DbDataReaderImpDeleter* self)
	{
		ReleaseDbDataReaderImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for a reader implementation. self points at p and shares r's count, so
	/// releasing either pointer lowers the same count.
	/// </summary>
	internal static unsafe boost.DbDataReaderImpPtr* ConstructDbDataReaderImpPtr(boost.DbDataReaderImpPtr* self, boost.DbDataReaderImpPtr* r, BelretecDbDataReaderImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDbDataReaderImpBlock(boost.detail.DbDataReaderImpBlock* self)
	{
		ReleaseDbDataReaderImpDeleter((boost.detail.DbDataReaderImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// Releases a data-source enumerator pointer's reference. A zero control block means the
	/// pointer is empty.
	/// </summary>
	internal static unsafe void DestroyDataSourceEnumeratorPtr(boost.DataSourceEnumeratorPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDataSourceEnumeratorImpPtr(boost.DataSourceEnumeratorImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDataSourceEnumeratorImpDeleter(boost.detail.DataSourceEnumeratorImpDeleter* self)
	{
		ReleaseDataSourceEnumeratorImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for an enumerator implementation, built the same way as the other
	/// implementation pointers.
	/// </summary>
	internal static unsafe boost.DataSourceEnumeratorImpPtr* ConstructDataSourceEnumeratorImpPtr(boost.DataSourceEnumeratorImpPtr* self, boost.DataSourceEnumeratorImpPtr* r, BelretecDbDataSourceEnumeratorImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDataSourceEnumeratorImpBlock(boost.detail.DataSourceEnumeratorImpBlock* self)
	{
		ReleaseDataSourceEnumeratorImpDeleter((boost.detail.DataSourceEnumeratorImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// Raw read of the parameter object pointer. No count changes, so the result must not outlive
	/// the smart pointer.
	/// </summary>
	internal static unsafe BelretecSystem.Data.Common.DbParameter* DbParameterPtrGet(boost.DbParameterPtr* self)
	{
		return (BelretecSystem.Data.Common.DbParameter*)(*(int*)self);
	}

	internal static unsafe void DestroyDbParameterImpDeleter(boost.detail.DbParameterImpDeleter* self)
	{
		ReleaseDbParameterImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for a parameter implementation: p is stored, and r's count is copied
	/// with one added use.
	/// </summary>
	internal static unsafe boost.DbParameterImpPtr* ConstructDbParameterImpPtr(boost.DbParameterImpPtr* self, boost.DbParameterImpPtr* r, BelretecDbParameterImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDbParameterImpBlock(boost.detail.DbParameterImpBlock* self)
	{
		ReleaseDbParameterImpDeleter((boost.detail.DbParameterImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// Raw read of the collection object pointer, with no reference taken.
	/// </summary>
	internal static unsafe BelretecSystem.Data.Common.DbParameterCollection* DbParameterCollectionPtrGet(boost.DbParameterCollectionPtr* self)
	{
		return (BelretecSystem.Data.Common.DbParameterCollection*)(*(int*)self);
	}

	internal static unsafe void DestroyDbParameterCollectionImpDeleter(boost.detail.DbParameterCollectionImpDeleter* self)
	{
		ReleaseDbParameterCollectionImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for a parameter-collection implementation.
	/// </summary>
	internal static unsafe boost.DbParameterCollectionImpPtr* ConstructDbParameterCollectionImpPtr(boost.DbParameterCollectionImpPtr* self, boost.DbParameterCollectionImpPtr* r, BelretecDbParameterCollectionImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDbParameterCollectionImpBlock(boost.detail.DbParameterCollectionImpBlock* self)
	{
		ReleaseDbParameterCollectionImpDeleter((boost.detail.DbParameterCollectionImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// Releases a provider-factory implementation pointer. Only a nonzero control block is
	/// released.
	/// </summary>
	internal static unsafe void DestroyDbProviderFactoryImpPtr(boost.DbProviderFactoryImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDbProviderFactoryImpDeleter(boost.detail.DbProviderFactoryImpDeleter* self)
	{
		ReleaseDbProviderFactoryImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for a provider-factory implementation.
	/// </summary>
	internal static unsafe boost.DbProviderFactoryImpPtr* ConstructDbProviderFactoryImpPtr(boost.DbProviderFactoryImpPtr* self, boost.DbProviderFactoryImpPtr* r, BelretecDbProviderFactoryImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDbProviderFactoryImpBlock(boost.detail.DbProviderFactoryImpBlock* self)
	{
		ReleaseDbProviderFactoryImpDeleter((boost.detail.DbProviderFactoryImpDeleter*)((nint)self + 16));
	}

	internal static unsafe void DestroyDbTransactionImpDeleter(boost.detail.DbTransactionImpDeleter* self)
	{
		ReleaseDbTransactionImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for a transaction implementation: p is stored, and r's count is
	/// copied.
	/// </summary>
	internal static unsafe boost.DbTransactionImpPtr* ConstructDbTransactionImpPtr(boost.DbTransactionImpPtr* self, boost.DbTransactionImpPtr* r, BelretecDbTransactionImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDbTransactionImpBlock(boost.detail.DbTransactionImpBlock* self)
	{
		ReleaseDbTransactionImpDeleter((boost.detail.DbTransactionImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// Releases a data-parameter pointer's one reference. DestroyDataParameterPtrs calls this for
	/// each element of a parameter vector.
	/// </summary>
	internal static unsafe void DestroyDataParameterPtr(boost.DataParameterPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDataParameterImpPtr(boost.DataParameterImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDataParameterImpDeleter(boost.detail.DataParameterImpDeleter* self)
	{
		ReleaseDataParameterImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for a data-parameter implementation. The stored object is p, and
	/// ownership follows r's count.
	/// </summary>
	internal static unsafe boost.DataParameterImpPtr* ConstructDataParameterImpPtr(boost.DataParameterImpPtr* self, boost.DataParameterImpPtr* r, BelretecIDataParameterImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDataParameterImpBlock(boost.detail.DataParameterImpBlock* self)
	{
		ReleaseDataParameterImpDeleter((boost.detail.DataParameterImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// Releases an enumerator pointer's reference when its control block at +4 is nonzero.
	/// </summary>
	internal static unsafe void DestroyEnumeratorPtr(boost.EnumeratorPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyEnumeratorImpPtr(boost.EnumeratorImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyEnumeratorImpDeleter(boost.detail.EnumeratorImpDeleter* self)
	{
		ReleaseEnumeratorImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for an enumerator implementation pointer.
	/// </summary>
	internal static unsafe boost.EnumeratorImpPtr* ConstructEnumeratorImpPtr(boost.EnumeratorImpPtr* self, boost.EnumeratorImpPtr* r, BelretecIEnumeratorImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyEnumeratorImpBlock(boost.detail.EnumeratorImpBlock* self)
	{
		ReleaseEnumeratorImpDeleter((boost.detail.EnumeratorImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// Raw read of the wrapped managed-object pointer. No reference is taken.
	/// </summary>
	internal static unsafe BelretecSystem.Object* ObjectPtrGet(boost.ObjectPtr* self)
	{
		return (BelretecSystem.Object*)(*(int*)self);
	}

	internal static unsafe void DestroyMgdObjectImpBlock(boost.detail.MgdObjectImpBlock* self)
	{
		ReleaseMgdObjectImpDeleter((boost.detail.MgdObjectImpDeleter*)((nint)self + 16));
	}

	internal static unsafe void DestroyMgdObjectImpDeleter(boost.detail.MgdObjectImpDeleter* self)
	{
		ReleaseMgdObjectImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for a managed-object implementation, done the same way as the other
	/// implementation pointers.
	/// </summary>
	internal static unsafe boost.MgdObjectImpPtr* ConstructMgdObjectImpPtr(boost.MgdObjectImpPtr* self, boost.MgdObjectImpPtr* r, BelretecMgdObjectImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyMgdObjectImpPtr(boost.MgdObjectImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Releases the variant's contents in place. The 16 bytes themselves belong to whoever holds
	/// the variant.
	/// </summary>
	internal static unsafe void DestroyVariant(_variant_t* self)
	{
		// VariantClear releases whatever the variant owns. Its HRESULT is not checked here.
		VariantClear((tagVARIANT*)self);
	}

	/// <summary>
	/// Releases an engine pointer's reference. The engine is disposed through
	/// DisposeSqlCeEngineDeleter once no references remain.
	/// </summary>
	internal static unsafe void DestroySqlCeEnginePtr(boost.SqlCeEnginePtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void SwapSqlCeEnginePtr(boost.SqlCeEnginePtr* self, boost.SqlCeEnginePtr* other)
	{
		// Both words are swapped, and neither side's reference count is touched.
		BelretecSystem.Data.SqlServerCe.SqlCeEngine* pointer = (BelretecSystem.Data.SqlServerCe.SqlCeEngine*)(*(int*)self);
		*(int*)self = *(int*)other;
		*(int*)other = (int)pointer;
		// The control-block exchange mirrors the object-pointer exchange above, so each pointer
		// keeps its object paired with the right count.
		boost.detail.sp_counted_base* count = (boost.detail.sp_counted_base*)(*(int*)((nint)other + 4));
		*(int*)((nint)other + 4) = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = (int)count;
	}

	internal static unsafe void DisposeSqlCeEngineDeleter(boost.detail.SqlCeEngineDeleter* self)
	{
		// The engine pointer is stored 12 bytes into the deleter, and disposing hands it to
		// DeleteSqlCeEngine.
		DeleteSqlCeEngine(*(int*)((nint)self + 12));
	}

	/// <summary>
	/// Answers null for every requested type, like the other deleter lookups in this class.
	/// </summary>
	internal static unsafe void* SqlCeEngineDeleterGetDeleter(boost.detail.SqlCeEngineDeleter* self, type_info* type)
	{
		return null;
	}

	/// <summary>
	/// The GC handle base sits 8 bytes into each owner object and 4 bytes into each handle object.
	/// The Destroy...HandleOwner and Destroy...Handle pairs below use those two offsets.
	/// </summary>
	internal static unsafe void DestroyDataRowHandleOwner(DataRowHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDataRowHandle(DataRowHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// Converts the whole native variant vector into one object array and assigns it to the row's
	/// ItemArray in a single assignment.
	/// </summary>
	internal static unsafe void SetItemArray(BelretecDataRowImp* self, std.VariantVector* vec)
	{
		try
		{
			// Stays null for an empty vector, so ItemArray receives null rather than an empty
			// array.
			object[] values = null;
			// Variants are 16 bytes each, so the byte span shifted right by 4 is the count.
			int count = *(int*)((nint)vec + 4) - *(int*)vec >> 4;
			if (count > 0)
			{
				values = new object[count];
				for (int i = 0; i < count; i++)
				{
					// Element i sits at first + i * 16. Example: i 3 reads the variant 48 bytes
					// in.
					_variant_t* item = (_variant_t*)(i * 16 + *(int*)vec);
					values[i] = VARIANT2Object(item);
				}
			}
			// The row handle sits 4 bytes into the row implementation. Every row wrapper below
			// reaches the managed DataRow through that same offset.
			GetDataRow((DataRowHandle*)((nint)self + 4)).ItemArray = values;
		}
		catch (Exception ex)
		{
			// Every managed exception goes to throwMgdException, so native callers receive a
			// native exception. Every guarded wrapper below follows the same pattern.
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The CString is converted to a managed string before RowError is set. A conversion failure is
	/// converted by the same catch as a setter failure.
	/// </summary>
	internal static unsafe void SetRowError(BelretecDataRowImp* self, ATL.CString* error)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).RowError = CString2String(error);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe BelretecSystem.Data.DataRowState GetRowState(BelretecDataRowImp* self)
	{
		try
		{
			// The managed DataRowState is cast straight to the native enum, so the two enums'
			// numeric values must agree.
			return (BelretecSystem.Data.DataRowState)GetDataRow((DataRowHandle*)((nint)self + 4)).RowState;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		// C# needs a value on every path. This default is returned only if throwMgdException
		// returns.
		return default(BelretecSystem.Data.DataRowState);
	}

	/// <summary>
	/// The return is marshalled as one byte to match a native bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RowHasErrors(BelretecDataRowImp* self)
	{
		try
		{
			return GetDataRow((DataRowHandle*)((nint)self + 4)).HasErrors;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		// Returned only if throwMgdException returns. Failures are otherwise reported by
		// exception, not by this false.
		return false;
	}

	/// <summary>
	/// The column index is read through the pointer and passed unchanged. An index outside the
	/// row's columns throws, and that exception is converted below.
	/// </summary>
	internal static unsafe void SetItem(BelretecDataRowImp* self, int* nColumnIndex, _variant_t* value)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4))[*nColumnIndex] = VARIANT2Object(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The column is looked up by its converted name. An unknown name throws and is converted
	/// below.
	/// </summary>
	internal static unsafe void SetItem(BelretecDataRowImp* self, ATL.CString* strColumnName, _variant_t* value)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4))[CString2String(strColumnName)] = VARIANT2Object(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Commits the row's pending values as its current version through the managed AcceptChanges.
	/// </summary>
	internal static unsafe void AcceptRowChanges(BelretecDataRowImp* self)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).AcceptChanges();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Begin, End and Cancel edit map one to one to the managed calls. The edit state lives in the
	/// managed row, so nothing native tracks it.
	/// </summary>
	internal static unsafe void BeginRowEdit(BelretecDataRowImp* self)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).BeginEdit();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void CancelRowEdit(BelretecDataRowImp* self)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).CancelEdit();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void ClearRowErrors(BelretecDataRowImp* self)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).ClearErrors();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Delete marks the row or removes it, depending on the managed row state. The native row
	/// implementation and its handle stay alive either way.
	/// </summary>
	internal static unsafe void DeleteRow(BelretecDataRowImp* self)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).Delete();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void EndRowEdit(BelretecDataRowImp* self)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).EndEdit();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RowHasVersion(BelretecDataRowImp* self, BelretecSystem.Data.DataRowVersion* version)
	{
		try
		{
			// The native enum is read as a 4-byte int and cast, so its numeric values must match
			// System.Data.DataRowVersion. The other enum arguments follow the same rule.
			return GetDataRow((DataRowHandle*)((nint)self + 4)).HasVersion((System.Data.DataRowVersion)(*(int*)version));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// Tests the column by index. The pointer is read once, and an out-of-range index throws and is
	/// converted.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRowFieldNull(BelretecDataRowImp* self, int* columnIndex)
	{
		try
		{
			return GetDataRow((DataRowHandle*)((nint)self + 4)).IsNull(*columnIndex);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRowFieldNull(BelretecDataRowImp* self, ATL.CString* columnName)
	{
		try
		{
			return GetDataRow((DataRowHandle*)((nint)self + 4)).IsNull(CString2String(columnName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// Rolls the row back to its original values through the managed RejectChanges.
	/// </summary>
	internal static unsafe void RejectRowChanges(BelretecDataRowImp* self)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).RejectChanges();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetRowAdded(BelretecDataRowImp* self)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).SetAdded();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Attaches an error text to one column, chosen by index. The overload below chooses the column
	/// by name.
	/// </summary>
	internal static unsafe void SetRowColumnError(BelretecDataRowImp* self, int* columnIndex, ATL.CString* strError)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).SetColumnError(*columnIndex, CString2String(strError));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetRowColumnError(BelretecDataRowImp* self, ATL.CString* columnName, ATL.CString* strError)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).SetColumnError(CString2String(columnName), CString2String(strError));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetRowModified(BelretecDataRowImp* self)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).SetModified();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The parent smart pointer is converted with ToDataRow before SetParentRow is called, so both
	/// rows are managed objects at that point.
	/// </summary>
	internal static unsafe void SetRowParentRow(BelretecDataRowImp* self, boost.DataRowPtr* parentRow)
	{
		try
		{
			GetDataRow((DataRowHandle*)((nint)self + 4)).SetParentRow(ToDataRow(parentRow));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Vector layout: first element at +0, last (one past the final element) at +4, end of capacity
	/// at +8, and the allocator at +12. When last equals end the vector is full, so one slot is
	/// reserved before anything is constructed.
	/// </summary>
	internal static unsafe void PushBackVariant(std.VariantVector* self, _variant_t* _Val)
	{
		// _Val may point into this vector's own storage. Its index is taken before reserving,
		// because growing can reallocate and leave _Val dangling. The element is then re-addressed
		// from the new first pointer. Example: pushing back element 2 of a full vector copies from
		// first + 32 after the reallocation.
		if (VariantVectorInside(self, _Val))
		{
			// Variant elements are 16 bytes, so the byte distance shifted right by 4 is the index.
			uint index = (uint)((nint)_Val - *(int*)self >> 4);
			// last equal to end means there is no spare slot, so room for exactly one more element
			// is requested before anything is constructed.
			if (*(int*)((nint)self + 4) == *(int*)((nint)self + 8)) ReserveVariants(self, 1u);
			// The new element is copy-constructed in the slot at last. Last only advances after
			// that succeeds, so a failed copy leaves the size unchanged.
			AllocatorConstructVariant((std.VariantAllocator*)((nint)self + 12), (_variant_t*)(*(int*)((nint)self + 4)), (_variant_t*)((int)(index * 16u) + *(int*)self));
			*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 16;
		}
		else
		{
			if (*(int*)((nint)self + 4) == *(int*)((nint)self + 8)) ReserveVariants(self, 1u);
			AllocatorConstructVariant((std.VariantAllocator*)((nint)self + 12), (_variant_t*)(*(int*)((nint)self + 4)), _Val);
			*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 16;
		}
	}

	/// <summary>
	/// Destruction is the tidy step alone, so the three words are zero afterwards.
	/// </summary>
	internal static unsafe void DestroyVariantVector(std.VariantVector* self)
	{
		TidyVariantVector(self);
	}

	/// <summary>
	/// Three zero words are the empty vector: no storage, size 0, capacity 0.
	/// </summary>
	internal static unsafe std.DataRowPtrVector* ConstructDataRowPtrVector(std.DataRowPtrVector* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Same self-reference handling as PushBackVariant, using 8-byte smart-pointer elements.
	/// </summary>
	internal static unsafe void PushBackDataRowPtr(std.DataRowPtrVector* self, boost.DataRowPtr* _Val)
	{
		if (DataRowPtrVectorInside(self, _Val))
		{
			// DataRowPtr elements are 8 bytes, hence the shift by 3 to get the index.
			uint index = (uint)((nint)_Val - *(int*)self >> 3);
			if (*(int*)((nint)self + 4) == *(int*)((nint)self + 8)) ReserveDataRowPtrs(self, 1u);
			AllocatorConstructDataRowPtr((std.DataRowPtrAllocator*)((nint)self + 12), (boost.DataRowPtr*)(*(int*)((nint)self + 4)), (boost.DataRowPtr*)((int)(index * 8u) + *(int*)self));
			*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 8;
		}
		else
		{
			if (*(int*)((nint)self + 4) == *(int*)((nint)self + 8)) ReserveDataRowPtrs(self, 1u);
			AllocatorConstructDataRowPtr((std.DataRowPtrAllocator*)((nint)self + 12), (boost.DataRowPtr*)(*(int*)((nint)self + 4)), _Val);
			*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 8;
		}
	}

	internal static unsafe void DestroyDataRowPtrVector(std.DataRowPtrVector* self)
	{
		TidyDataRowPtrVector(self);
	}

	/// <summary>
	/// Releases a data-table implementation pointer's one reference.
	/// </summary>
	internal static unsafe void DestroyDataTableImpPtr(boost.DataTableImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Clears a sub-range with the vector's allocator at +12. Adjusting last and freeing the
	/// storage are left to the caller.
	/// </summary>
	internal static unsafe void DestroyVariantRangeInVector(std.VariantVector* self, _variant_t* _First, _variant_t* _Last)
	{
		DestroyVariants(_First, _Last, (std.VariantAllocator*)((nint)self + 12));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool VariantVectorInside(std.VariantVector* self, _variant_t* _Ptr)
	{
		// Inside means first <= _Ptr < last. The spare capacity between last and end holds no
		// constructed elements, so a pointer into it counts as outside.
		return (nuint)_Ptr < (uint)(*(int*)((nint)self + 4)) && (uint)(*(int*)self) <= (nuint)_Ptr;
	}

	internal static unsafe void TidyVariantVector(std.VariantVector* self)
	{
		// A null first pointer means nothing was ever allocated. The destroy and free steps are
		// skipped, but all three pointers are still zeroed, which is the empty state.
		if (*(int*)self != 0)
		{
			// Outstanding iterators are orphaned before the elements they refer to are destroyed
			// and the block is freed.
			OrphanAll((std._Container_base0*)self);
			DestroyVariants((_variant_t*)(*(int*)self), (_variant_t*)(*(int*)((nint)self + 4)), (std.VariantAllocator*)((nint)self + 12));
			// The block is freed only after every element in [first, last) has been destroyed,
			// because destroying reads the elements in place.
			delete((void*)(*(int*)self));
		}
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
	}

	/// <summary>
	/// The element count is not needed, because delete frees the whole block.
	/// </summary>
	internal static unsafe void DeallocateVariants(std.VariantAllocator* self, _variant_t* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyDataRowPtrRangeInVector(std.DataRowPtrVector* self, boost.DataRowPtr* _First, boost.DataRowPtr* _Last)
	{
		DestroyDataRowPtrs(_First, _Last, (std.DataRowPtrAllocator*)((nint)self + 12));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DataRowPtrVectorInside(std.DataRowPtrVector* self, boost.DataRowPtr* _Ptr)
	{
		return (nuint)_Ptr < (uint)(*(int*)((nint)self + 4)) && (uint)(*(int*)self) <= (nuint)_Ptr;
	}

	/// <summary>
	/// Same sequence as TidyVariantVector. Destroying each DataRowPtr element releases one shared
	/// reference.
	/// </summary>
	internal static unsafe void TidyDataRowPtrVector(std.DataRowPtrVector* self)
	{
		if (*(int*)self != 0)
		{
			OrphanAll((std._Container_base0*)self);
			DestroyDataRowPtrs((boost.DataRowPtr*)(*(int*)self), (boost.DataRowPtr*)(*(int*)((nint)self + 4)), (std.DataRowPtrAllocator*)((nint)self + 12));
			delete((void*)(*(int*)self));
		}
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
	}

	internal static unsafe void DeallocateDataRowPtrs(std.DataRowPtrAllocator* self, boost.DataRowPtr* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe uint GrowVariantVectorTo(std.VariantVector* self, uint _Count)
	{
		// Capacity comes from end minus first, the words at +8 and +0, not from the size, so spare
		// slots count too. Example: 160 bytes give 10.
		uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 4);
		uint half = capacity >> 1;
		// Capacity grows by half. 268435455 is the largest count of 16-byte elements a 32-bit
		// address space can index (2^32 / 16 - 1). If adding half would pass that limit, the
		// result is 0 and the requested _Count is used instead. Example: capacity 10 grows to 15,
		// and capacity 10 with _Count 20 grows to 20.
		uint newCapacity = 268435455u - half < capacity ? 0u : half + capacity;
		return newCapacity < _Count ? _Count : newCapacity;
	}

	internal static unsafe uint GrowDataRowPtrVectorTo(std.DataRowPtrVector* self, uint _Count)
	{
		// Same capacity reading with an 8-byte element size: 80 bytes give 10.
		uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);
		uint half = capacity >> 1;
		// Same rule for 8-byte elements, whose limit is 2^32 / 8 - 1. Capacity 0 stays 0, so the
		// first reserve gets exactly _Count.
		uint newCapacity = 536870911u - half < capacity ? 0u : half + capacity;
		return newCapacity < _Count ? _Count : newCapacity;
	}

	/// <summary>
	/// Thin forwarder to AllocatorConstructVariant, which copy-constructs through CopyVariant.
	/// </summary>
	internal static unsafe void ConstructVariantAt(std.VariantAllocator* _Alval, _variant_t* _Pdest, _variant_t* _Src)
	{
		AllocatorConstructVariant(_Alval, _Pdest, _Src);
	}

	/// <summary>
	/// Passes the vector's allocator at +12 to the copy helper and returns that helper's result.
	/// </summary>
	internal static unsafe _variant_t* UninitializedMoveVariants(std.VariantVector* self, _variant_t* _First, _variant_t* _Last, _variant_t* _Ptr)
	{
		return UninitializedCopyVariantsWithAllocator(_First, _Last, _Ptr, (std.VariantAllocator*)((nint)self + 12));
	}

	internal static unsafe void ConstructDataRowPtrAt(std.DataRowPtrAllocator* _Alval, boost.DataRowPtr* _Pdest, boost.DataRowPtr* _Src)
	{
		AllocatorConstructDataRowPtr(_Alval, _Pdest, _Src);
	}

	internal static unsafe boost.DataRowPtr* UninitializedMoveDataRowPtrs(std.DataRowPtrVector* self, boost.DataRowPtr* _First, boost.DataRowPtr* _Last, boost.DataRowPtr* _Ptr)
	{
		return UninitializedCopyDataRowPtrsWithAllocator(_First, _Last, _Ptr, (std.DataRowPtrAllocator*)((nint)self + 12));
	}

	internal static unsafe void DestroyVariants(_variant_t* _First, _variant_t* _Last, std.VariantAllocator* _Al)
	{
		_variant_t* current = _First;
		// An empty range skips the do-while, which would otherwise clear the element at _Last
		// before testing.
		if (_First != _Last)
		{
			do
			{
				// Each 16-byte element is cleared in place with VariantClear. The storage itself
				// is freed separately by the caller.
				VariantClear((tagVARIANT*)current);
				current = (_variant_t*)((nint)current + 16);
			} while (current != _Last);
		}
	}

	/// <summary>
	/// Dispatches to the tagged overload. Its loop assigns element by element, one AssignDataRowPtr
	/// per slot.
	/// </summary>
	internal static unsafe boost.DataRowPtr* CopyDataRowPtrs(boost.DataRowPtr* _First, boost.DataRowPtr* _Last, boost.DataRowPtr* _Dest)
	{
		return CopyDataRowPtrs(_First, _Last, _Dest, default(std._Nonscalar_ptr_iterator_tag));
	}

	internal static unsafe void DestroyDataRowPtrs(boost.DataRowPtr* _First, boost.DataRowPtr* _Last, std.DataRowPtrAllocator* _Al)
	{
		boost.DataRowPtr* current = _First;
		// The same empty-range guard keeps the do-while from releasing the element at _Last.
		if (_First != _Last)
		{
			do
			{
				// Each 8-byte element is released in place, and the storage is freed by the
				// caller.
				DestroyDataRowPtr(current);
				current = (boost.DataRowPtr*)((nint)current + 8);
			} while (current != _Last);
		}
	}

	internal static unsafe void AllocatorConstructVariant(std.VariantAllocator* self, _variant_t* _Ptr, _variant_t* _Val)
	{
		// The flag records whether the copy finished, so the finally block can tell a normal exit
		// from an exception in flight without catching it.
		bool constructed = false;
		try
		{
			// A null destination skips the copy but still counts as constructed.
			if (_Ptr != null) CopyVariant(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			// This placement delete does nothing, so the failure path never frees _Ptr. The
			// storage stays with the vector.
			if (!constructed) delete(_Ptr, _Ptr);
		}
	}

	internal static unsafe void AllocatorConstructDataRowPtr(std.DataRowPtrAllocator* self, boost.DataRowPtr* _Ptr, boost.DataRowPtr* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null) CopyDataRowPtr(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			if (!constructed) delete(_Ptr, _Ptr);
		}
	}

	/// <summary>
	/// Forwards to ReleaseDataTableImpDeleter, which DestroyDataTableImpBlock also calls on the
	/// deleter 16 bytes into its block.
	/// </summary>
	internal static unsafe void DestroyDataTableImpDeleter(boost.detail.DataTableImpDeleter* self)
	{
		ReleaseDataTableImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for a table implementation: p is stored, and r's count is shared.
	/// </summary>
	internal static unsafe boost.DataTableImpPtr* ConstructDataTableImpPtr(boost.DataTableImpPtr* self, boost.DataTableImpPtr* r, BelretecDataTableImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe _variant_t* UninitializedCopyVariantsWithAllocator(_variant_t* _First, _variant_t* _Last, _variant_t* _Dest, std.VariantAllocator* _Al)
	{
		return UninitializedCopyVariants(_First, _Last, _Dest, _Al, 0, default(std._Nonscalar_ptr_iterator_tag));
	}

	internal static unsafe boost.DataRowPtr* UninitializedCopyDataRowPtrsWithAllocator(boost.DataRowPtr* _First, boost.DataRowPtr* _Last, boost.DataRowPtr* _Dest, std.DataRowPtrAllocator* _Al)
	{
		return UninitializedCopyDataRowPtrs(_First, _Last, _Dest, _Al, 0, default(std._Nonscalar_ptr_iterator_tag));
	}

	internal static unsafe boost.DataRowPtr* CopyDataRowPtrs(boost.DataRowPtr* _First, boost.DataRowPtr* _Last, boost.DataRowPtr* _Dest, std._Nonscalar_ptr_iterator_tag tag)
	{
		// An empty range skips the loop and returns _Dest unchanged.
		if (_First != _Last)
		{
			do
			{
				// Assignment, not construction: the destination slots must already hold live
				// pointers.
				AssignDataRowPtr(_Dest, _First);
				_Dest = (boost.DataRowPtr*)((nint)_Dest + 8);
				_First = (boost.DataRowPtr*)((nint)_First + 8);
			} while (_First != _Last);
		}
		// Returns one past the last written slot. Example: copying 3 pointers to d returns d plus
		// 24 bytes.
		return _Dest;
	}

	internal static unsafe void SwapDataRowPtr(boost.DataRowPtr* self, boost.DataRowPtr* other)
	{
		// Both words are swapped, and neither side's reference count is touched.
		BelretecSystem.Data.DataRow* pointer = (BelretecSystem.Data.DataRow*)(*(int*)self);
		*(int*)self = *(int*)other;
		*(int*)other = (int)pointer;
		boost.detail.sp_counted_base* count = (boost.detail.sp_counted_base*)(*(int*)((nint)other + 4));
		*(int*)((nint)other + 4) = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = (int)count;
	}

	/// <summary>
	/// The table deleter sits 16 bytes into its control block, the same offset every ...ImpBlock
	/// destroy here uses.
	/// </summary>
	internal static unsafe void DestroyDataTableImpBlock(boost.detail.DataTableImpBlock* self)
	{
		ReleaseDataTableImpDeleter((boost.detail.DataTableImpDeleter*)((nint)self + 16));
	}

	[SpecialName]
	internal static unsafe _variant_t* CopyVariant(_variant_t* self, _variant_t* varSrc)
	{
		// VariantInit must come first, because VariantCopy clears its destination before copying.
		// Uninitialized bytes in the slot would otherwise be treated as a variant to free.
		VariantInit((tagVARIANT*)self);
		int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
		// A failing HRESULT is raised through _com_issue_error, so callers get an exception
		// instead of an error code.
		if (hr < 0) _com_issue_error(hr);
		// Returns self so that construction can be chained. A failure never reaches this line,
		// because _com_issue_error throws.
		return self;
	}

	internal static unsafe object GetGcHandleTarget(BelretecGcHandleBase* self)
	{
		// The handle base holds, at +4, a pointer to an object whose GC root starts 4 bytes into
		// it.
		return GetGcRootTarget((GcRoot*)(*(int*)((nint)self + 4) + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AutoGcRootIsValid(msclr.AutoGcRoot* self)
	{
		// Valid means the handle's target is not null. A root with a zero handle throws here
		// rather than returning false.
		return GetGcRootTarget((GcRoot*)self) != null;
	}

	[SecuritySafeCritical]
	internal static unsafe object GetGcRootTarget(GcRoot* self)
	{
		// The root stores a GCHandle as a 32-bit int. Turning a zero value back into a GCHandle
		// throws InvalidOperationException, so a root is unusable after DestroyGcRoot.
		return ((GCHandle)new IntPtr(*(int*)self)).Target;
	}

	/// <summary>
	/// Replaces the target of the existing handle in place. The stored 32-bit handle value stays
	/// the same.
	/// </summary>
	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe GcRoot* SetGcRootTarget(GcRoot* self, object t)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		// The handle stays allocated. The previous target becomes collectable if nothing else
		// still refers to it.
		handle.Target = t;
		return self;
	}

	internal static unsafe void ResetAutoGcRoot(msclr.AutoGcRoot* self, object _new_ptr)
	{
		// Resetting to the same object does nothing, so a target is never disposed while it
		// remains the target.
		if (GetGcRootTarget((GcRoot*)self) != _new_ptr)
		{
			// A null old target fails this test, so there is nothing to dispose.
			if (AutoGcRootIsValid(self))
			{
				// The root owns its target: an old target that implements IDisposable is disposed
				// before the new one is stored.
				IDisposable disposable = GetGcRootTarget((GcRoot*)self) as IDisposable;
				if (disposable != null) disposable.Dispose();
			}
			// The new object is stored only after the old one is disposed. If Dispose throws, the
			// root keeps the old target.
			SetGcRootTarget((GcRoot*)self, _new_ptr);
		}
	}

	/// <summary>
	/// Frees the GC handle base 8 bytes into a data-set owner, the offset every ...HandleOwner
	/// destroy in this class uses.
	/// </summary>
	internal static unsafe void DestroyDataSetHandleOwner(DataSetHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDataSetHandle(DataSetHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe BelretecSystem.Data.SerializationFormat GetRemotingFormat(BelretecDataSetImp* self)
	{
		try
		{
			// The managed enum is cast to the native enum, so the numeric values of the two must
			// match.
			return (BelretecSystem.Data.SerializationFormat)GetDataSet((DataSetHandle*)((nint)self + 4)).RemotingFormat;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.SerializationFormat);
	}

	/// <summary>
	/// The native enum is read as a 4-byte int and cast with no range check, so an unknown value
	/// reaches the managed setter, which decides whether to accept it.
	/// </summary>
	internal static unsafe void SetRemotingFormat(BelretecDataSetImp* self, BelretecSystem.Data.SerializationFormat* value)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).RemotingFormat = (System.Data.SerializationFormat)(*(int*)value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Same enum cast in the other direction, managed to native, with the same requirement that the
	/// values match.
	/// </summary>
	internal static unsafe BelretecSystem.Data.SchemaSerializationMode GetSchemaSerializationMode(BelretecDataSetImp* self)
	{
		try
		{
			return (BelretecSystem.Data.SchemaSerializationMode)GetDataSet((DataSetHandle*)((nint)self + 4)).SchemaSerializationMode;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.SchemaSerializationMode);
	}

	/// <summary>
	/// Writes the mode through the same int-to-enum cast as the remoting setter.
	/// </summary>
	internal static unsafe void SetSchemaSerializationMode(BelretecDataSetImp* self, BelretecSystem.Data.SchemaSerializationMode* value)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).SchemaSerializationMode = (System.Data.SchemaSerializationMode)(*(int*)value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetCaseSensitive(BelretecDataSetImp* self)
	{
		try
		{
			return GetDataSet((DataSetHandle*)((nint)self + 4)).CaseSensitive;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe void SetCaseSensitive(BelretecDataSetImp* self, bool* value)
	{
		try
		{
			// A C++ bool is one byte, so only that byte is read, and any nonzero byte means true.
			GetDataSet((DataSetHandle*)((nint)self + 4)).CaseSensitive = *(byte*)value != 0;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetEnforceConstraints(BelretecDataSetImp* self)
	{
		try
		{
			return GetDataSet((DataSetHandle*)((nint)self + 4)).EnforceConstraints;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// One byte is read, and any nonzero value turns constraint checking on.
	/// </summary>
	internal static unsafe void SetEnforceConstraints(BelretecDataSetImp* self, bool* value)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).EnforceConstraints = *(byte*)value != 0;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Each string setter converts its CString with CString2String just before assignment, so the
	/// managed property receives a fresh managed string.
	/// </summary>
	internal static unsafe void SetDataSetName(BelretecDataSetImp* self, ATL.CString* value)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).DataSetName = CString2String(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetNamespace(BelretecDataSetImp* self, ATL.CString* value)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).Namespace = CString2String(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetPrefix(BelretecDataSetImp* self, ATL.CString* value)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).Prefix = CString2String(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DataSetHasErrors(BelretecDataSetImp* self)
	{
		try
		{
			return GetDataSet((DataSetHandle*)((nint)self + 4)).HasErrors;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DataSetIsInitialized(BelretecDataSetImp* self)
	{
		try
		{
			return GetDataSet((DataSetHandle*)((nint)self + 4)).IsInitialized;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe void SetLocale(BelretecDataSetImp* self, boost.ObjectPtr* value)
	{
		try
		{
			// The wrapped object must be a CultureInfo. Any other type throws
			// InvalidCastException, which is converted below.
			GetDataSet((DataSetHandle*)((nint)self + 4)).Locale = (System.Globalization.CultureInfo)ToObject(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetSite(BelretecDataSetImp* self, boost.ObjectPtr* value)
	{
		try
		{
			// The wrapped object must implement ISite, or the cast throws and the exception is
			// converted below.
			GetDataSet((DataSetHandle*)((nint)self + 4)).Site = (System.ComponentModel.ISite)ToObject(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Commits every pending change in the set at once through the managed AcceptChanges.
	/// </summary>
	internal static unsafe void AcceptDataSetChanges(BelretecDataSetImp* self)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).AcceptChanges();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// BeginDataSetInit and EndDataSetInit bracket initialization. Pairing the two calls is left to
	/// the native caller.
	/// </summary>
	internal static unsafe void BeginDataSetInit(BelretecDataSetImp* self)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).BeginInit();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void EndDataSetInit(BelretecDataSetImp* self)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).EndInit();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Removes all rows from every table but keeps the schema, unlike ResetDataSet below.
	/// </summary>
	internal static unsafe void ClearDataSet(BelretecDataSetImp* self)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).Clear();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DataSetHasChanges(BelretecDataSetImp* self)
	{
		try
		{
			return GetDataSet((DataSetHandle*)((nint)self + 4)).HasChanges();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// The native row-state flags are cast from a 4-byte int, so combined flag values pass through
	/// unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DataSetHasChanges(BelretecDataSetImp* self, BelretecSystem.Data.DataRowState* rowStates)
	{
		try
		{
			return GetDataSet((DataSetHandle*)((nint)self + 4)).HasChanges((System.Data.DataRowState)(*(int*)rowStates));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	private static System.Xml.XmlReader CreateXmlReader(string fileName)
	{
		System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
		// DTDs are skipped and no resolver is set, so reading one of these files never loads
		// external entities or schemas. The write paths pass the file name straight to
		// System.Data.
		settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
		settings.XmlResolver = null;
		// XmlReader.Create opens the file itself. The caller owns the returned reader, and every
		// caller in this class disposes it with using.
		return System.Xml.XmlReader.Create(fileName, settings);
	}

	internal static unsafe void ReadDataSetXmlSchema(BelretecDataSetImp* self, ATL.CString* fileName)
	{
		try
		{
			// The reader is disposed on every path, including when ReadXmlSchema throws, before
			// the exception is converted.
			using (System.Xml.XmlReader reader = CreateXmlReader(CString2String(fileName)))
			{
				GetDataSet((DataSetHandle*)((nint)self + 4)).ReadXmlSchema(reader);
			}
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void WriteDataSetXmlSchema(BelretecDataSetImp* self, ATL.CString* fileName)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).WriteXmlSchema(CString2String(fileName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The result is the read mode the managed call actually used, cast to the native enum.
	/// </summary>
	internal static unsafe BelretecSystem.Data.XmlReadMode ReadDataSetXml(BelretecDataSetImp* self, ATL.CString* fileName)
	{
		try
		{
			using (System.Xml.XmlReader reader = CreateXmlReader(CString2String(fileName)))
			{
				// Returning from inside the using still disposes the reader before the value
				// reaches the caller.
				return (BelretecSystem.Data.XmlReadMode)GetDataSet((DataSetHandle*)((nint)self + 4)).ReadXml(reader);
			}
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.XmlReadMode);
	}

	/// <summary>
	/// The requested mode is cast from a 4-byte int, and the returned mode reports what the read
	/// used, which need not be the requested one.
	/// </summary>
	internal static unsafe BelretecSystem.Data.XmlReadMode ReadDataSetXml(BelretecDataSetImp* self, ATL.CString* fileName, BelretecSystem.Data.XmlReadMode* mode)
	{
		try
		{
			using (System.Xml.XmlReader reader = CreateXmlReader(CString2String(fileName)))
			{
				return (BelretecSystem.Data.XmlReadMode)GetDataSet((DataSetHandle*)((nint)self + 4)).ReadXml(reader, (System.Data.XmlReadMode)(*(int*)mode));
			}
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.XmlReadMode);
	}

	internal static unsafe void WriteDataSetXml(BelretecDataSetImp* self, ATL.CString* fileName)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).WriteXml(CString2String(fileName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The write mode is cast from a 4-byte int and passed with the file name.
	/// </summary>
	internal static unsafe void WriteDataSetXml(BelretecDataSetImp* self, ATL.CString* fileName, BelretecSystem.Data.XmlWriteMode* mode)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).WriteXml(CString2String(fileName), (System.Data.XmlWriteMode)(*(int*)mode));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Each Merge overload maps to the managed Merge with the same arguments. The native smart
	/// pointers are first converted with ToDataSet, ToDataTable or ToDataRow.
	/// </summary>
	internal static unsafe void MergeDataSet(BelretecDataSetImp* self, boost.DataSetPtr* dataSet)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).Merge(ToDataSet(dataSet));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MergeDataSet(BelretecDataSetImp* self, boost.DataSetPtr* dataSet, bool* preserveChanges)
	{
		try
		{
			// preserveChanges is one byte, and any nonzero value keeps this set's pending changes
			// during the merge.
			GetDataSet((DataSetHandle*)((nint)self + 4)).Merge(ToDataSet(dataSet), *(byte*)preserveChanges != 0);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MergeDataSet(BelretecDataSetImp* self, boost.DataSetPtr* dataSet, bool* preserveChanges, BelretecSystem.Data.MissingSchemaAction* missingSchemaAction)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).Merge(ToDataSet(dataSet), *(byte*)preserveChanges != 0, (System.Data.MissingSchemaAction)(*(int*)missingSchemaAction));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MergeDataSet(BelretecDataSetImp* self, boost.DataTablePtr* table)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).Merge(ToDataTable(table));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MergeDataSet(BelretecDataSetImp* self, boost.DataTablePtr* table, bool* preserveChanges, BelretecSystem.Data.MissingSchemaAction* missingSchemaAction)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).Merge(ToDataTable(table), *(byte*)preserveChanges != 0, (System.Data.MissingSchemaAction)(*(int*)missingSchemaAction));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MergeDataSet(BelretecDataSetImp* self, std.DataRowPtrVector* rows)
	{
		try
		{
			// Row pointers are 8 bytes, so the byte span shifted by 3 gives the count. An empty
			// vector yields an empty array, not null.
			System.Data.DataRow[] dataRows = new System.Data.DataRow[*(int*)((nint)rows + 4) - *(int*)rows >> 3];
			for (int i = 0; i < *(int*)((nint)rows + 4) - *(int*)rows >> 3; i++)
			{
				// Element i sits at first + i * 8. Example: i 2 reads 16 bytes in.
				boost.DataRowPtr* row = (boost.DataRowPtr*)(i * 8 + *(int*)rows);
				dataRows[i] = ToDataRow(row);
			}
			GetDataSet((DataSetHandle*)((nint)self + 4)).Merge(dataRows);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MergeDataSet(BelretecDataSetImp* self, std.DataRowPtrVector* rows, bool* preserveChanges, BelretecSystem.Data.MissingSchemaAction* missingSchemaAction)
	{
		try
		{
			// Same 8-byte stride. The count is recomputed on each loop test, so the vector must
			// not change during the copy.
			System.Data.DataRow[] dataRows = new System.Data.DataRow[*(int*)((nint)rows + 4) - *(int*)rows >> 3];
			for (int i = 0; i < *(int*)((nint)rows + 4) - *(int*)rows >> 3; i++)
			{
				boost.DataRowPtr* row = (boost.DataRowPtr*)(i * 8 + *(int*)rows);
				dataRows[i] = ToDataRow(row);
			}
			GetDataSet((DataSetHandle*)((nint)self + 4)).Merge(dataRows, *(byte*)preserveChanges != 0, (System.Data.MissingSchemaAction)(*(int*)missingSchemaAction));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void RejectDataSetChanges(BelretecDataSetImp* self)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).RejectChanges();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Reset discards tables and relations as well as rows, so the set returns to its initial empty
	/// state.
	/// </summary>
	internal static unsafe void ResetDataSet(BelretecDataSetImp* self)
	{
		try
		{
			GetDataSet((DataSetHandle*)((nint)self + 4)).Reset();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroyDbDataReaderPtr(boost.DbDataReaderPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDataSetImpPtr(boost.DataSetImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDbDataReaderImpPtr(boost.DbDataReaderImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe ATL.CString* UninitializedMoveStrings(std.StringVector* self, std.StringIterator _First, std.StringIterator _Last, ATL.CString* _Ptr)
	{
		// The allocator sits at +12 in every vector.
		return UninitializedCopyStringsWithAllocator(_First, _Last, _Ptr, (std.StringAllocator*)((nint)self + 12));
	}

	/// <summary>
	/// Forwards to ReleaseDataSetImpDeleter, which the block destroy below also calls on the
	/// deleter at +16.
	/// </summary>
	internal static unsafe void DestroyDataSetImpDeleter(boost.detail.DataSetImpDeleter* self)
	{
		ReleaseDataSetImpDeleter(self);
	}

	internal static unsafe ATL.CString* UninitializedCopyStringsWithAllocator(std.StringIterator _First, std.StringIterator _Last, ATL.CString* _Dest, std.StringAllocator* _Al)
	{
		return UninitializedCopyStrings(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
	}

	/// <summary>
	/// Aliasing construction: points at p while copying r's shared count.
	/// </summary>
	internal static unsafe boost.DataSetImpPtr* ConstructDataSetImpPtr(boost.DataSetImpPtr* self, boost.DataSetImpPtr* r, BelretecDataSetImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	/// <summary>
	/// The data-set deleter sits 16 bytes into its control block.
	/// </summary>
	internal static unsafe void DestroyDataSetImpBlock(boost.detail.DataSetImpBlock* self)
	{
		ReleaseDataSetImpDeleter((boost.detail.DataSetImpDeleter*)((nint)self + 16));
	}

	/// <summary>
	/// A null destination skips the copy. The empty placement delete means failure never frees
	/// _Ptr.
	/// </summary>
	internal static unsafe void ConstructStringAt(ATL.CString* _Ptr, ATL.CString* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null) CopyString(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			if (!constructed) delete(_Ptr, _Ptr);
		}
	}

	/// <summary>
	/// Releases each CString in [first, last) in place. The block itself is freed by the caller.
	/// </summary>
	internal static unsafe void DestroyStrings(ATL.CString* _First, ATL.CString* _Last, std.StringAllocator* _Al)
	{
		ATL.CString* current = _First;
		// The empty-range guard keeps the do-while from releasing the string at _Last.
		if (_First != _Last)
		{
			do
			{
				DestroyString(current);
				// CString elements are a single 4-byte pointer.
				current = (ATL.CString*)((nint)current + 4);
			} while (current != _Last);
		}
	}

	/// <summary>
	/// Same empty-state rule as the other vectors: the three words are zeroed whether or not
	/// storage existed.
	/// </summary>
	internal static unsafe void TidyStringVector(std.StringVector* self)
	{
		if (*(int*)self != 0)
		{
			OrphanAll((std._Container_base0*)self);
			DestroyStrings((ATL.CString*)(*(int*)self), (ATL.CString*)(*(int*)((nint)self + 4)), (std.StringAllocator*)((nint)self + 12));
			delete((void*)(*(int*)self));
		}
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
	}

	/// <summary>
	/// Destruction is the tidy step alone, leaving the three words zero.
	/// </summary>
	internal static unsafe void DestroyStringVector(std.StringVector* self)
	{
		TidyStringVector(self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringIteratorNotEqual(std.StringIterator* self, std.StringIterator* _Right)
	{
		// String iterators compare by element address only.
		return *(int*)self != *(int*)_Right;
	}

	internal static unsafe void DestroyDataTableHandleOwner(DataTableHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDataTableHandle(DataTableHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// Table wrappers reach the managed DataTable through the handle 4 bytes into the table
	/// implementation, the offset the row and data-set wrappers also use.
	/// </summary>
	internal static unsafe void AcceptTableChanges(BelretecDataTableImp* self)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).AcceptChanges();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void BeginTableInit(BelretecDataTableImp* self)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).BeginInit();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// BeginLoadData and EndLoadData are separate calls, so the native caller must pair them.
	/// Nothing here restores the table if EndLoadData is never reached.
	/// </summary>
	internal static unsafe void BeginLoadData(BelretecDataTableImp* self)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).BeginLoadData();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void ClearTable(BelretecDataTableImp* self)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).Clear();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void EndTableInit(BelretecDataTableImp* self)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).EndInit();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void EndLoadData(BelretecDataTableImp* self)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).EndLoadData();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// ImportRow copies the row's values and state into this table. AddRow below adds the row
	/// object itself.
	/// </summary>
	internal static unsafe void ImportRow(BelretecDataTableImp* self, boost.DataRowPtr* row)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).ImportRow(ToDataRow(row));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Rows.Add takes the row object itself, so the row must not already belong to a table.
	/// Otherwise the managed call throws, and the exception is converted here.
	/// </summary>
	internal static unsafe void AddRow(BelretecDataTableImp* self, boost.DataRowPtr* row)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).Rows.Add(ToDataRow(row));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MergeTable(BelretecDataTableImp* self, boost.DataTablePtr* table)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).Merge(ToDataTable(table));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MergeTable(BelretecDataTableImp* self, boost.DataTablePtr* table, bool* bPreserveChanges)
	{
		try
		{
			// The byte is read as a bool, and nonzero keeps this table's pending changes when the
			// rows conflict.
			GetDataTable((DataTableHandle*)((nint)self + 4)).Merge(ToDataTable(table), *(byte*)bPreserveChanges != 0);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MergeTable(BelretecDataTableImp* self, boost.DataTablePtr* table, bool* bPreserveChanges, BelretecSystem.Data.MissingSchemaAction* missingSchemaAction)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).Merge(ToDataTable(table), *(byte*)bPreserveChanges != 0, (System.Data.MissingSchemaAction)(*(int*)missingSchemaAction));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Reads through the restricted reader from CreateXmlReader, so DTDs are ignored and nothing
	/// external is resolved.
	/// </summary>
	internal static unsafe BelretecSystem.Data.XmlReadMode ReadTableXml(BelretecDataTableImp* self, ATL.CString* strFileName)
	{
		try
		{
			using (System.Xml.XmlReader reader = CreateXmlReader(CString2String(strFileName)))
			{
				return (BelretecSystem.Data.XmlReadMode)GetDataTable((DataTableHandle*)((nint)self + 4)).ReadXml(reader);
			}
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.XmlReadMode);
	}

	internal static unsafe void ReadTableXmlSchema(BelretecDataTableImp* self, ATL.CString* strFileName)
	{
		try
		{
			using (System.Xml.XmlReader reader = CreateXmlReader(CString2String(strFileName)))
			{
				GetDataTable((DataTableHandle*)((nint)self + 4)).ReadXmlSchema(reader);
			}
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void RejectTableChanges(BelretecDataTableImp* self)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).RejectChanges();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Reset returns the table to its original empty state, dropping schema as well as rows.
	/// </summary>
	internal static unsafe void ResetTable(BelretecDataTableImp* self)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).Reset();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void WriteTableXml(BelretecDataTableImp* self, ATL.CString* strFileName)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).WriteXml(CString2String(strFileName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// bWriteHierarchy is one byte. Nonzero also writes the child tables related to this one.
	/// </summary>
	internal static unsafe void WriteTableXml(BelretecDataTableImp* self, ATL.CString* strFileName, bool* bWriteHierarchy)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).WriteXml(CString2String(strFileName), *(byte*)bWriteHierarchy != 0);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void WriteTableXml(BelretecDataTableImp* self, ATL.CString* strFileName, BelretecSystem.Data.XmlWriteMode* mode)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).WriteXml(CString2String(strFileName), (System.Data.XmlWriteMode)(*(int*)mode));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void WriteTableXml(BelretecDataTableImp* self, ATL.CString* strFileName, BelretecSystem.Data.XmlWriteMode* mode, bool* bWriteHierarchy)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).WriteXml(CString2String(strFileName), (System.Data.XmlWriteMode)(*(int*)mode), *(byte*)bWriteHierarchy != 0);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The schema goes to a file named by the converted CString, created or overwritten by
	/// System.Data.
	/// </summary>
	internal static unsafe void WriteTableXmlSchema(BelretecDataTableImp* self, ATL.CString* strFileName)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).WriteXmlSchema(CString2String(strFileName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void WriteTableXmlSchema(BelretecDataTableImp* self, ATL.CString* strFileName, bool* bWriteHierarchy)
	{
		try
		{
			GetDataTable((DataTableHandle*)((nint)self + 4)).WriteXmlSchema(CString2String(strFileName), *(byte*)bWriteHierarchy != 0);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Frees the GC handle base 8 bytes into a command-builder owner.
	/// </summary>
	internal static unsafe void DestroyDbCommandBuilderHandleOwner(DbCommandBuilderHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDbCommandBuilderHandle(DbCommandBuilderHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe BelretecSystem.Data.ConflictOption GetConflictOption(BelretecDbCommandBuilderImp* self)
	{
		try
		{
			return (BelretecSystem.Data.ConflictOption)GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).ConflictOption;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.ConflictOption);
	}

	/// <summary>
	/// The conflict option is cast from a 4-byte int, so native and managed numbering must match.
	/// </summary>
	internal static unsafe void SetConflictOption(BelretecDbCommandBuilderImp* self, BelretecSystem.Data.ConflictOption* val)
	{
		try
		{
			GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).ConflictOption = (System.Data.ConflictOption)(*(int*)val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe BelretecSystem.Data.CatalogLocation GetCatalogLocation(BelretecDbCommandBuilderImp* self)
	{
		try
		{
			return (BelretecSystem.Data.CatalogLocation)GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).CatalogLocation;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.CatalogLocation);
	}

	/// <summary>
	/// The native value is cast to System.Data.Common.CatalogLocation before it is assigned.
	/// </summary>
	internal static unsafe void SetCatalogLocation(BelretecDbCommandBuilderImp* self, BelretecSystem.Data.CatalogLocation* val)
	{
		try
		{
			GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).CatalogLocation = (System.Data.Common.CatalogLocation)(*(int*)val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetCatalogSeparator(BelretecDbCommandBuilderImp* self, ATL.CString* val)
	{
		try
		{
			GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).CatalogSeparator = CString2String(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The adapter smart pointer is converted with ToDbDataAdapter, and the builder then generates
	/// commands for that adapter.
	/// </summary>
	internal static unsafe void SetDataAdapter(BelretecDbCommandBuilderImp* self, boost.DbDataAdapterPtr* val)
	{
		try
		{
			GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).DataAdapter = ToDbDataAdapter(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetQuotePrefix(BelretecDbCommandBuilderImp* self, ATL.CString* val)
	{
		try
		{
			GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).QuotePrefix = CString2String(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetQuoteSuffix(BelretecDbCommandBuilderImp* self, ATL.CString* val)
	{
		try
		{
			GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).QuoteSuffix = CString2String(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetSchemaSeparator(BelretecDbCommandBuilderImp* self, ATL.CString* val)
	{
		try
		{
			GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).SchemaSeparator = CString2String(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetSetAllValues(BelretecDbCommandBuilderImp* self)
	{
		try
		{
			return GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).SetAllValues;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// One byte is read, and any nonzero value makes the generated update set every column.
	/// </summary>
	internal static unsafe void SetSetAllValues(BelretecDbCommandBuilderImp* self, bool* val)
	{
		try
		{
			GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).SetAllValues = *(byte*)val != 0;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroyDbCommandPtr(boost.DbCommandPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Drops the builder's cached schema, so commands are regenerated the next time they are
	/// needed.
	/// </summary>
	internal static unsafe void RefreshSchema(BelretecDbCommandBuilderImp* self)
	{
		try
		{
			GetDbCommandBuilder((DbCommandBuilderHandle*)((nint)self + 4)).RefreshSchema();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroyDbCommandImpPtr(boost.DbCommandImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Forwards to ReleaseDbCommandImpDeleter, which DestroyDbCommandImpBlock also calls on the
	/// deleter 16 bytes into its block.
	/// </summary>
	internal static unsafe void DestroyDbCommandImpDeleter(boost.detail.DbCommandImpDeleter* self)
	{
		ReleaseDbCommandImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction: points at p while copying r's shared count.
	/// </summary>
	internal static unsafe boost.DbCommandImpPtr* ConstructDbCommandImpPtr(boost.DbCommandImpPtr* self, boost.DbCommandImpPtr* r, BelretecDbCommandImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDbCommandImpBlock(boost.detail.DbCommandImpBlock* self)
	{
		ReleaseDbCommandImpDeleter((boost.detail.DbCommandImpDeleter*)((nint)self + 16));
	}

	internal static unsafe void DestroyDbCommandHandleOwner(DbCommandHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDbCommandHandle(DbCommandHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// Command wrappers reach the managed DbCommand through the handle 4 bytes into the command
	/// implementation.
	/// </summary>
	internal static unsafe BelretecSystem.Data.CommandType GetCommandType(BelretecDbCommandImp* self)
	{
		try
		{
			return (BelretecSystem.Data.CommandType)GetDbCommand((DbCommandHandle*)((nint)self + 4)).CommandType;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.CommandType);
	}

	internal static unsafe void SetCommandType(BelretecDbCommandImp* self, BelretecSystem.Data.CommandType* type)
	{
		try
		{
			GetDbCommand((DbCommandHandle*)((nint)self + 4)).CommandType = (System.Data.CommandType)(*(int*)type);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetCommandText(BelretecDbCommandImp* self, ATL.CString* strText)
	{
		try
		{
			GetDbCommand((DbCommandHandle*)((nint)self + 4)).CommandText = CString2String(strText);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe int GetCommandTimeout(BelretecDbCommandImp* self)
	{
		try
		{
			return GetDbCommand((DbCommandHandle*)((nint)self + 4)).CommandTimeout;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// The timeout is in seconds and is passed to the managed setter unchanged.
	/// </summary>
	internal static unsafe void SetCommandTimeout(BelretecDbCommandImp* self, int* timeout)
	{
		try
		{
			GetDbCommand((DbCommandHandle*)((nint)self + 4)).CommandTimeout = *timeout;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The connection smart pointer is converted with ToDbConnection, and the managed command then
	/// uses that connection.
	/// </summary>
	internal static unsafe void SetCommandConnection(BelretecDbCommandImp* self, boost.DbConnectionPtr* cn)
	{
		try
		{
			GetDbCommand((DbCommandHandle*)((nint)self + 4)).Connection = ToDbConnection(cn);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetDesignTimeVisible(BelretecDbCommandImp* self)
	{
		try
		{
			return GetDbCommand((DbCommandHandle*)((nint)self + 4)).DesignTimeVisible;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe void SetDesignTimeVisible(BelretecDbCommandImp* self, bool* visible)
	{
		try
		{
			GetDbCommand((DbCommandHandle*)((nint)self + 4)).DesignTimeVisible = *(byte*)visible != 0;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroyDbParameterCollectionPtr(boost.DbParameterCollectionPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDbTransactionPtr(boost.DbTransactionPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Binds the command to the managed transaction converted from the native smart pointer.
	/// </summary>
	internal static unsafe void SetCommandTransaction(BelretecDbCommandImp* self, boost.DbTransactionPtr* transaction)
	{
		try
		{
			GetDbCommand((DbCommandHandle*)((nint)self + 4)).Transaction = ToDbTransaction(transaction);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Cancel asks the provider to stop the running command. It does not change the command's text
	/// or parameters.
	/// </summary>
	internal static unsafe void CancelCommand(BelretecDbCommandImp* self)
	{
		try
		{
			GetDbCommand((DbCommandHandle*)((nint)self + 4)).Cancel();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroyDbParameterPtr(boost.DbParameterPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Returns the managed affected-row count unchanged.
	/// </summary>
	internal static unsafe int ExecuteNonQuery(BelretecDbCommandImp* self)
	{
		try
		{
			return GetDbCommand((DbCommandHandle*)((nint)self + 4)).ExecuteNonQuery();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// Prepare asks the provider to compile the command. It requires a command text and a
	/// connection.
	/// </summary>
	internal static unsafe void PrepareCommand(BelretecDbCommandImp* self)
	{
		try
		{
			GetDbCommand((DbCommandHandle*)((nint)self + 4)).Prepare();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroySqlCeParameterPtr(boost.SqlCeParameterPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Releases a connection implementation pointer's reference when its control block is nonzero.
	/// </summary>
	internal static unsafe void DestroyDbConnectionImpPtr(boost.DbConnectionImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDbParameterCollectionImpPtr(boost.DbParameterCollectionImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDbTransactionImpPtr(boost.DbTransactionImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDbParameterImpPtr(boost.DbParameterImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroySqlCeParameterImpPtr(boost.SqlCeParameterImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	/// <summary>
	/// Raw read of the SqlCe parameter object pointer. No count changes.
	/// </summary>
	internal static unsafe BelretecSystem.Data.SqlServerCe.SqlCeParameter* SqlCeParameterPtrGet(boost.SqlCeParameterPtr* self)
	{
		return (BelretecSystem.Data.SqlServerCe.SqlCeParameter*)(*(int*)self);
	}

	internal static unsafe void DestroyDbConnectionImpDeleter(boost.detail.DbConnectionImpDeleter* self)
	{
		ReleaseDbConnectionImpDeleter(self);
	}

	internal static unsafe void DestroySqlCeParameterImpDeleter(boost.detail.SqlCeParameterImpDeleter* self)
	{
		ReleaseSqlCeParameterImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction: points at p while copying r's shared count.
	/// </summary>
	internal static unsafe boost.DbConnectionImpPtr* ConstructDbConnectionImpPtr(boost.DbConnectionImpPtr* self, boost.DbConnectionImpPtr* r, BelretecDbConnectionImp* p)
	{
		*(int*)self = (int)p;
		// Aliasing copy: self points at p and shares r's count.
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe boost.SqlCeParameterImpPtr* ConstructSqlCeParameterImpPtr(boost.SqlCeParameterImpPtr* self, boost.SqlCeParameterImpPtr* r, BelretecSqlCeParameterImp* p)
	{
		*(int*)self = (int)p;
		// Aliasing construction for a SqlCe parameter implementation.
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	/// <summary>
	/// The connection deleter sits 16 bytes into its control block.
	/// </summary>
	internal static unsafe void DestroyDbConnectionImpBlock(boost.detail.DbConnectionImpBlock* self)
	{
		ReleaseDbConnectionImpDeleter((boost.detail.DbConnectionImpDeleter*)((nint)self + 16));
	}

	internal static unsafe void DestroySqlCeParameterImpBlock(boost.detail.SqlCeParameterImpBlock* self)
	{
		ReleaseSqlCeParameterImpDeleter((boost.detail.SqlCeParameterImpDeleter*)((nint)self + 16));
	}

	internal static unsafe void DestroyDbConnectionHandleOwner(DbConnectionHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDbConnectionHandle(DbConnectionHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// Connection wrappers reach the managed DbConnection through the handle 4 bytes into the
	/// connection implementation.
	/// </summary>
	internal static unsafe void SetConnectionString(BelretecDbConnectionImp* self, ATL.CString* str)
	{
		try
		{
			GetDbConnection((DbConnectionHandle*)((nint)self + 4)).ConnectionString = CString2String(str);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe int GetConnectionTimeout(BelretecDbConnectionImp* self)
	{
		try
		{
			return GetDbConnection((DbConnectionHandle*)((nint)self + 4)).ConnectionTimeout;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe BelretecSystem.Data.ConnectionState GetConnectionState(BelretecDbConnectionImp* self)
	{
		try
		{
			return (BelretecSystem.Data.ConnectionState)GetDbConnection((DbConnectionHandle*)((nint)self + 4)).State;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.ConnectionState);
	}

	/// <summary>
	/// Opens the managed connection with its current connection string, so SetConnectionString must
	/// come first.
	/// </summary>
	internal static unsafe void OpenConnection(BelretecDbConnectionImp* self)
	{
		try
		{
			GetDbConnection((DbConnectionHandle*)((nint)self + 4)).Open();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void CloseConnection(BelretecDbConnectionImp* self)
	{
		try
		{
			GetDbConnection((DbConnectionHandle*)((nint)self + 4)).Close();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The converted name is passed to the managed ChangeDatabase. The connection must be open for
	/// that call to succeed.
	/// </summary>
	internal static unsafe void ChangeDatabase(BelretecDbConnectionImp* self, ATL.CString* strDbName)
	{
		try
		{
			GetDbConnection((DbConnectionHandle*)((nint)self + 4)).ChangeDatabase(CString2String(strDbName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroyDbDataAdapterHandleOwner(DbDataAdapterHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDbDataAdapterHandle(DbDataAdapterHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// Adapter command setters convert the native command pointer with ToDbCommand before assigning
	/// it.
	/// </summary>
	internal static unsafe void SetDeleteCommand(BelretecDbDataAdapterImp* self, boost.DbCommandPtr* val)
	{
		try
		{
			GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).DeleteCommand = ToDbCommand(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetInsertCommand(BelretecDbDataAdapterImp* self, boost.DbCommandPtr* val)
	{
		try
		{
			GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).InsertCommand = ToDbCommand(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetSelectCommand(BelretecDbDataAdapterImp* self, boost.DbCommandPtr* val)
	{
		try
		{
			GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).SelectCommand = ToDbCommand(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe int GetUpdateBatchSize(BelretecDbDataAdapterImp* self)
	{
		try
		{
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).UpdateBatchSize;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// The batch size is read from the pointer and assigned unchanged.
	/// </summary>
	internal static unsafe void SetUpdateBatchSize(BelretecDbDataAdapterImp* self, int* val)
	{
		try
		{
			GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).UpdateBatchSize = *val;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetUpdateCommand(BelretecDbDataAdapterImp* self, boost.DbCommandPtr* val)
	{
		try
		{
			GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).UpdateCommand = ToDbCommand(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe int Fill(BelretecDbDataAdapterImp* self, boost.DataSetPtr* dataSet, ATL.CString* srcTable)
	{
		try
		{
			// srcTable is converted from the CString and names the table mapping used by Fill.
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).Fill(ToDataSet(dataSet), CString2String(srcTable));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe int Fill(BelretecDbDataAdapterImp* self, boost.DataSetPtr* dataSet, int* startRecord, int* maxRecords, ATL.CString* srcTable)
	{
		try
		{
			// startRecord and maxRecords are passed unchanged, and the adapter validates their
			// range.
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).Fill(ToDataSet(dataSet), *startRecord, *maxRecords, CString2String(srcTable));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe int Fill(BelretecDbDataAdapterImp* self, boost.DataTablePtr* dataTable)
	{
		try
		{
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).Fill(ToDataTable(dataTable));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// The count is computed once here, so the loop bound does not change while the tables are
	/// being converted.
	/// </summary>
	internal static unsafe int Fill(BelretecDbDataAdapterImp* self, int* startRecord, int* maxRecords, std.DataTablePtrVector* dataTables)
	{
		try
		{
			// Table pointers are 8 bytes, hence the shift by 3. An empty vector passes an empty
			// array to Fill.
			int count = *(int*)((nint)dataTables + 4) - *(int*)dataTables >> 3;
			System.Data.DataTable[] tables = new System.Data.DataTable[count];
			for (int i = 0; i < count; i++)
			{
				// Element i sits at first + i * 8. Example: i 4 reads 32 bytes in.
				boost.DataTablePtr* table = (boost.DataTablePtr*)(i * 8 + *(int*)dataTables);
				tables[i] = ToDataTable(table);
			}
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).Fill(*startRecord, *maxRecords, tables);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// Sends the set's pending changes through the adapter's commands and returns the managed count
	/// of rows updated.
	/// </summary>
	internal static unsafe int Update(BelretecDbDataAdapterImp* self, boost.DataSetPtr* dataSet)
	{
		try
		{
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).Update(ToDataSet(dataSet));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe int Update(BelretecDbDataAdapterImp* self, std.DataRowPtrVector* dataRows)
	{
		try
		{
			// Row pointers are 8 bytes. An empty vector passes an empty array to Update.
			int count = *(int*)((nint)dataRows + 4) - *(int*)dataRows >> 3;
			System.Data.DataRow[] rows = new System.Data.DataRow[count];
			for (int i = 0; i < count; i++)
			{
				// Element i sits at first + i * 8, the same stride the count uses.
				boost.DataRowPtr* row = (boost.DataRowPtr*)(i * 8 + *(int*)dataRows);
				rows[i] = ToDataRow(row);
			}
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).Update(rows);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe int Update(BelretecDbDataAdapterImp* self, boost.DataTablePtr* dataTable)
	{
		try
		{
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).Update(ToDataTable(dataTable));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// srcTable names the table mapping used by Update.
	/// </summary>
	internal static unsafe int Update(BelretecDbDataAdapterImp* self, boost.DataSetPtr* dataSet, ATL.CString* srcTable)
	{
		try
		{
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).Update(ToDataSet(dataSet), CString2String(srcTable));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// Fills the converted set with the adapter's default table naming and returns the managed row
	/// count.
	/// </summary>
	internal static unsafe int Fill(BelretecDbDataAdapterImp* self, boost.DataSetPtr* dataSet)
	{
		try
		{
			return GetDbDataAdapter((DbDataAdapterHandle*)((nint)self + 4)).Fill(ToDataSet(dataSet));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// Three zero words are the empty vector: no storage, size 0, capacity 0.
	/// </summary>
	internal static unsafe std.DataTablePtrVector* ConstructDataTablePtrVector(std.DataTablePtrVector* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		return self;
	}

	internal static unsafe void PushBackDataTablePtr(std.DataTablePtrVector* self, boost.DataTablePtr* _Val)
	{
		// Same self-reference handling as PushBackVariant: the index is taken before reserving,
		// and the source is re-addressed afterwards.
		if (DataTablePtrVectorInside(self, _Val))
		{
			// DataTablePtr elements are 8 bytes, hence the shift by 3 to get the index.
			uint index = (uint)((nint)_Val - *(int*)self >> 3);
			if (*(int*)((nint)self + 4) == *(int*)((nint)self + 8)) ReserveDataTablePtrs(self, 1u);
			AllocatorConstructDataTablePtr((std.DataTablePtrAllocator*)((nint)self + 12), (boost.DataTablePtr*)(*(int*)((nint)self + 4)), (boost.DataTablePtr*)((int)(index * 8u) + *(int*)self));
			*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 8;
		}
		else
		{
			if (*(int*)((nint)self + 4) == *(int*)((nint)self + 8)) ReserveDataTablePtrs(self, 1u);
			AllocatorConstructDataTablePtr((std.DataTablePtrAllocator*)((nint)self + 12), (boost.DataTablePtr*)(*(int*)((nint)self + 4)), _Val);
			*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 8;
		}
	}

	/// <summary>
	/// Destruction is the tidy step alone.
	/// </summary>
	internal static unsafe void DestroyDataTablePtrVector(std.DataTablePtrVector* self)
	{
		TidyDataTablePtrVector(self);
	}

	internal static unsafe void PushBackDataParameterPtr(std.DataParameterPtrVector* self, boost.DataParameterPtr* _Val)
	{
		// Same self-reference handling as PushBackVariant: the index is taken before reserving,
		// and the source is re-addressed afterwards.
		if (DataParameterPtrVectorInside(self, _Val))
		{
			// DataParameterPtr elements are 8 bytes, so the byte distance shifted right by 3 is
			// the index.
			uint index = (uint)((nint)_Val - *(int*)self >> 3);
			if (*(int*)((nint)self + 4) == *(int*)((nint)self + 8)) ReserveDataParameterPtrs(self, 1u);
			AllocatorConstructDataParameterPtr((std.DataParameterPtrAllocator*)((nint)self + 12), (boost.DataParameterPtr*)(*(int*)((nint)self + 4)), (boost.DataParameterPtr*)((int)(index * 8u) + *(int*)self));
			*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 8;
		}
		else
		{
			if (*(int*)((nint)self + 4) == *(int*)((nint)self + 8)) ReserveDataParameterPtrs(self, 1u);
			AllocatorConstructDataParameterPtr((std.DataParameterPtrAllocator*)((nint)self + 12), (boost.DataParameterPtr*)(*(int*)((nint)self + 4)), _Val);
			*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 8;
		}
	}

	internal static unsafe void DestroyDataParameterPtrVector(std.DataParameterPtrVector* self)
	{
		TidyDataParameterPtrVector(self);
	}

	/// <summary>
	/// Releases a sub-range with the allocator at +12, leaving last and the storage to the caller.
	/// </summary>
	internal static unsafe void DestroyDataTablePtrRangeInVector(std.DataTablePtrVector* self, boost.DataTablePtr* _First, boost.DataTablePtr* _Last)
	{
		DestroyDataTablePtrs(_First, _Last, (std.DataTablePtrAllocator*)((nint)self + 12));
	}

	/// <summary>
	/// Inside means first &lt;= _Ptr &lt; last, the same test the variant vector uses.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DataTablePtrVectorInside(std.DataTablePtrVector* self, boost.DataTablePtr* _Ptr)
	{
		return (nuint)_Ptr < (uint)(*(int*)((nint)self + 4)) && (uint)(*(int*)self) <= (nuint)_Ptr;
	}

	/// <summary>
	/// Same teardown order as TidyVariantVector: orphan the iterators, destroy the elements, then
	/// free.
	/// </summary>
	internal static unsafe void TidyDataTablePtrVector(std.DataTablePtrVector* self)
	{
		if (*(int*)self != 0)
		{
			OrphanAll((std._Container_base0*)self);
			DestroyDataTablePtrs((boost.DataTablePtr*)(*(int*)self), (boost.DataTablePtr*)(*(int*)((nint)self + 4)), (std.DataTablePtrAllocator*)((nint)self + 12));
			delete((void*)(*(int*)self));
		}
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
	}

	/// <summary>
	/// The count argument is not needed, because delete frees the whole block.
	/// </summary>
	internal static unsafe void DeallocateDataTablePtrs(std.DataTablePtrAllocator* self, boost.DataTablePtr* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe void DestroyDataParameterPtrRangeInVector(std.DataParameterPtrVector* self, boost.DataParameterPtr* _First, boost.DataParameterPtr* _Last)
	{
		DestroyDataParameterPtrs(_First, _Last, (std.DataParameterPtrAllocator*)((nint)self + 12));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DataParameterPtrVectorInside(std.DataParameterPtrVector* self, boost.DataParameterPtr* _Ptr)
	{
		return (nuint)_Ptr < (uint)(*(int*)((nint)self + 4)) && (uint)(*(int*)self) <= (nuint)_Ptr;
	}

	/// <summary>
	/// Same teardown order as TidyVariantVector: orphan the iterators, destroy the elements, then
	/// free.
	/// </summary>
	internal static unsafe void TidyDataParameterPtrVector(std.DataParameterPtrVector* self)
	{
		if (*(int*)self != 0)
		{
			OrphanAll((std._Container_base0*)self);
			DestroyDataParameterPtrs((boost.DataParameterPtr*)(*(int*)self), (boost.DataParameterPtr*)(*(int*)((nint)self + 4)), (std.DataParameterPtrAllocator*)((nint)self + 12));
			delete((void*)(*(int*)self));
		}
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
	}

	internal static unsafe void DeallocateDataParameterPtrs(std.DataParameterPtrAllocator* self, boost.DataParameterPtr* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe uint GrowDataTablePtrVectorTo(std.DataTablePtrVector* self, uint _Count)
	{
		// Capacity is end minus first at +8 and +0, divided by 8.
		uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);
		uint half = capacity >> 1;
		// Same growth rule for 8-byte elements: capacity 10 becomes 15 unless _Count asks for
		// more.
		uint newCapacity = 536870911u - half < capacity ? 0u : half + capacity;
		return newCapacity < _Count ? _Count : newCapacity;
	}

	internal static unsafe uint GrowDataParameterPtrVectorTo(std.DataParameterPtrVector* self, uint _Count)
	{
		uint capacity = (uint)(*(int*)((nint)self + 8) - *(int*)self >> 3);
		uint half = capacity >> 1;
		// Same growth rule for 8-byte elements: capacity 10 becomes 15 unless _Count asks for
		// more.
		uint newCapacity = 536870911u - half < capacity ? 0u : half + capacity;
		return newCapacity < _Count ? _Count : newCapacity;
	}

	/// <summary>
	/// Forwards to AllocatorConstructDataTablePtr, whose null destination skips the copy.
	/// </summary>
	internal static unsafe void ConstructDataTablePtrAt(std.DataTablePtrAllocator* _Alval, boost.DataTablePtr* _Pdest, boost.DataTablePtr* _Src)
	{
		AllocatorConstructDataTablePtr(_Alval, _Pdest, _Src);
	}

	internal static unsafe boost.DataTablePtr* UninitializedMoveDataTablePtrs(std.DataTablePtrVector* self, boost.DataTablePtr* _First, boost.DataTablePtr* _Last, boost.DataTablePtr* _Ptr)
	{
		return UninitializedCopyDataTablePtrsWithAllocator(_First, _Last, _Ptr, (std.DataTablePtrAllocator*)((nint)self + 12));
	}

	internal static unsafe void ConstructDataParameterPtrAt(std.DataParameterPtrAllocator* _Alval, boost.DataParameterPtr* _Pdest, boost.DataParameterPtr* _Src)
	{
		AllocatorConstructDataParameterPtr(_Alval, _Pdest, _Src);
	}

	internal static unsafe boost.DataParameterPtr* UninitializedMoveDataParameterPtrs(std.DataParameterPtrVector* self, boost.DataParameterPtr* _First, boost.DataParameterPtr* _Last, boost.DataParameterPtr* _Ptr)
	{
		return UninitializedCopyDataParameterPtrsWithAllocator(_First, _Last, _Ptr, (std.DataParameterPtrAllocator*)((nint)self + 12));
	}

	internal static unsafe void DestroyDataTablePtrs(boost.DataTablePtr* _First, boost.DataTablePtr* _Last, std.DataTablePtrAllocator* _Al)
	{
		boost.DataTablePtr* current = _First;
		if (_First != _Last)
		{
			do
			{
				// Each 8-byte element is released in place, and the storage is freed by the
				// caller.
				DestroyDataTablePtr(current);
				current = (boost.DataTablePtr*)((nint)current + 8);
			} while (current != _Last);
		}
	}

	/// <summary>
	/// Each element is released in place with DestroyDataParameterPtr. The block is freed by the
	/// caller.
	/// </summary>
	internal static unsafe void DestroyDataParameterPtrs(boost.DataParameterPtr* _First, boost.DataParameterPtr* _Last, std.DataParameterPtrAllocator* _Al)
	{
		boost.DataParameterPtr* current = _First;
		// The empty-range guard keeps the do-while from touching _Last.
		if (_First != _Last)
		{
			do
			{
				DestroyDataParameterPtr(current);
				current = (boost.DataParameterPtr*)((nint)current + 8);
			} while (current != _Last);
		}
	}

	/// <summary>
	/// A null destination skips the copy. The finally only runs the empty placement delete.
	/// </summary>
	internal static unsafe void AllocatorConstructDataTablePtr(std.DataTablePtrAllocator* self, boost.DataTablePtr* _Ptr, boost.DataTablePtr* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null) CopyDataTablePtr(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			if (!constructed) delete(_Ptr, _Ptr);
		}
	}

	/// <summary>
	/// Same shape as AllocatorConstructDataTablePtr, with CopyDataParameterPtr as the copy step.
	/// </summary>
	internal static unsafe void AllocatorConstructDataParameterPtr(std.DataParameterPtrAllocator* self, boost.DataParameterPtr* _Ptr, boost.DataParameterPtr* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null) CopyDataParameterPtr(_Ptr, _Val);
			constructed = true;
		}
		finally
		{
			if (!constructed) delete(_Ptr, _Ptr);
		}
	}

	internal static unsafe boost.DataTablePtr* UninitializedCopyDataTablePtrsWithAllocator(boost.DataTablePtr* _First, boost.DataTablePtr* _Last, boost.DataTablePtr* _Dest, std.DataTablePtrAllocator* _Al)
	{
		return UninitializedCopyDataTablePtrs(_First, _Last, _Dest, _Al, 0, default(std._Nonscalar_ptr_iterator_tag));
	}

	internal static unsafe boost.DataParameterPtr* UninitializedCopyDataParameterPtrsWithAllocator(boost.DataParameterPtr* _First, boost.DataParameterPtr* _Last, boost.DataParameterPtr* _Dest, std.DataParameterPtrAllocator* _Al)
	{
		return UninitializedCopyDataParameterPtrs(_First, _Last, _Dest, _Al, 0, default(std._Nonscalar_ptr_iterator_tag));
	}

	/// <summary>
	/// Frees the GC handle base 8 bytes into a reader owner.
	/// </summary>
	internal static unsafe void DestroyDbDataReaderHandleOwner(DbDataReaderHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDbDataReaderHandle(DbDataReaderHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// Reader wrappers reach the managed DbDataReader through the handle 4 bytes into the reader
	/// implementation.
	/// </summary>
	internal static unsafe int GetFieldCount(BelretecDbDataReaderImp* self)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).FieldCount;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReaderHasRows(BelretecDbDataReaderImp* self)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).HasRows;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReaderIsClosed(BelretecDbDataReaderImp* self)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).IsClosed;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe int GetRecordsAffected(BelretecDbDataReaderImp* self)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).RecordsAffected;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe int GetVisibleFieldCount(BelretecDbDataReaderImp* self)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).VisibleFieldCount;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// Closes the managed reader. The native reader implementation and its handle stay alive until
	/// destroyed.
	/// </summary>
	internal static unsafe void CloseReader(BelretecDbDataReaderImp* self)
	{
		try
		{
			GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).Close();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Typed getters read the current row at the given ordinal. A wrong type or a DBNull value
	/// throws, and the exception is converted.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetBoolean(BelretecDbDataReaderImp* self, int* ordinal)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).GetBoolean(*ordinal);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe byte GetByte(BelretecDbDataReaderImp* self, int* ordinal)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).GetByte(*ordinal);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe double GetDateTime(BelretecDbDataReaderImp* self, int* ordinal)
	{
		try
		{
			// Returned as an OLE Automation date double, the form a native DATE uses.
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).GetDateTime(*ordinal).ToOADate();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0d;
	}

	internal static unsafe double GetDouble(BelretecDbDataReaderImp* self, int* ordinal)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).GetDouble(*ordinal);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0d;
	}

	internal static unsafe float GetFloat(BelretecDbDataReaderImp* self, int* ordinal)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).GetFloat(*ordinal);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0f;
	}

	internal static unsafe short GetInt16(BelretecDbDataReaderImp* self, int* ordinal)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).GetInt16(*ordinal);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe int GetInt32(BelretecDbDataReaderImp* self, int* ordinal)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).GetInt32(*ordinal);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe long GetInt64(BelretecDbDataReaderImp* self, int* ordinal)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).GetInt64(*ordinal);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0L;
	}

	/// <summary>
	/// A name not in the result set throws in the managed call, and the exception is converted.
	/// </summary>
	internal static unsafe int GetOrdinal(BelretecDbDataReaderImp* self, ATL.CString* sName)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).GetOrdinal(CString2String(sName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDBNull(BelretecDbDataReaderImp* self, int* ordinal)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).IsDBNull(*ordinal);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// Moves to the next result set and reports whether there is one.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NextResult(BelretecDbDataReaderImp* self)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).NextResult();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// Moves to the next row, returning false once the rows are exhausted.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool Read(BelretecDbDataReaderImp* self)
	{
		try
		{
			return GetDbDataReader((DbDataReaderHandle*)((nint)self + 4)).Read();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe void DestroyDataSourceEnumeratorHandleOwner(DataSourceEnumeratorHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDataSourceEnumeratorHandle(DataSourceEnumeratorHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe void DestroyDbParameterCollectionHandleOwner(DbParameterCollectionHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDbParameterCollectionHandle(DbParameterCollectionHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// Collection wrappers reach the managed DbParameterCollection through the handle 4 bytes into
	/// its implementation.
	/// </summary>
	internal static unsafe int GetParameterCount(BelretecDbParameterCollectionImp* self)
	{
		try
		{
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).Count;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParametersIsFixedSize(BelretecDbParameterCollectionImp* self)
	{
		try
		{
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).IsFixedSize;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParametersIsReadOnly(BelretecDbParameterCollectionImp* self)
	{
		try
		{
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).IsReadOnly;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ParametersIsSynchronized(BelretecDbParameterCollectionImp* self)
	{
		try
		{
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).IsSynchronized;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe int AddParameter(BelretecDbParameterCollectionImp* self, boost.DbParameterPtr* param)
	{
		try
		{
			// A null smart pointer becomes a null parameter and is passed to Add as is.
			System.Data.Common.DbParameter parameter = ToDbParameter(param);
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).Add(parameter);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe void ClearParameters(BelretecDbParameterCollectionImp* self)
	{
		try
		{
			GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).Clear();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The variant is converted to an object first, so the managed collection's own matching rule
	/// decides.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ContainsParameter(BelretecDbParameterCollectionImp* self, _variant_t* vtValue)
	{
		try
		{
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).Contains(VARIANT2Object(vtValue));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ContainsParameter(BelretecDbParameterCollectionImp* self, ATL.CString* sName)
	{
		try
		{
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).Contains(CString2String(sName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// Returns the managed index, which is -1 when the parameter is not in the collection.
	/// </summary>
	internal static unsafe int IndexOfParameter(BelretecDbParameterCollectionImp* self, boost.DbParameterPtr* param)
	{
		try
		{
			System.Data.Common.DbParameter parameter = ToDbParameter(param);
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).IndexOf(parameter);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe int IndexOfParameter(BelretecDbParameterCollectionImp* self, ATL.CString* sName)
	{
		try
		{
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).IndexOf(CString2String(sName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// The index is read through the pointer and passed unchanged to Insert.
	/// </summary>
	internal static unsafe void InsertParameter(BelretecDbParameterCollectionImp* self, int* nIndex, boost.DbParameterPtr* param)
	{
		try
		{
			System.Data.Common.DbParameter parameter = ToDbParameter(param);
			GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).Insert(*nIndex, parameter);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void RemoveParameter(BelretecDbParameterCollectionImp* self, boost.DbParameterPtr* param)
	{
		try
		{
			System.Data.Common.DbParameter parameter = ToDbParameter(param);
			GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).Remove(parameter);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The index is read and passed unchanged. An out-of-range index throws and is converted.
	/// </summary>
	internal static unsafe void RemoveParameterAt(BelretecDbParameterCollectionImp* self, int* nIndex)
	{
		try
		{
			GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).RemoveAt(*nIndex);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void RemoveParameterAt(BelretecDbParameterCollectionImp* self, ATL.CString* sName)
	{
		try
		{
			// Removes by name through RemoveAt(string).
			GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).RemoveAt(CString2String(sName));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe int AddParameter(BelretecDbParameterCollectionImp* self, boost.SqlCeParameterPtr* param)
	{
		try
		{
			// A null smart pointer becomes a null parameter here too.
			System.Data.SqlServerCe.SqlCeParameter parameter = ToSqlCeParameter(param);
			return GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).Add(parameter);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe void RemoveParameter(BelretecDbParameterCollectionImp* self, boost.SqlCeParameterPtr* param)
	{
		try
		{
			System.Data.SqlServerCe.SqlCeParameter parameter = ToSqlCeParameter(param);
			GetDbParameterCollection((DbParameterCollectionHandle*)((nint)self + 4)).Remove(parameter);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe System.Data.Common.DbParameter ToDbParameter(boost.DbParameterPtr* pointer)
	{
		// A null smart pointer gives a null parameter. Otherwise the stored pointer is 8 bytes
		// into the implementation object, so 8 is subtracted to reach the object that
		// GetDbParameter reads.
		int raw = *(int*)pointer;
		// Example: a stored value of 4104 moves back to 4096.
		BelretecDbParameterImp* imp = raw != 0 ? (BelretecDbParameterImp*)(raw - 8) : null;
		return imp != null ? GetDbParameter((DbParameterHandle*)imp) : null;
	}

	internal static unsafe System.Data.SqlServerCe.SqlCeParameter ToSqlCeParameter(boost.SqlCeParameterPtr* pointer)
	{
		// Same adjustment as ToDbParameter: null stays null, and otherwise the pointer moves back
		// 8 bytes.
		int raw = *(int*)pointer;
		BelretecSqlCeParameterImp* imp = raw != 0 ? (BelretecSqlCeParameterImp*)(raw - 8) : null;
		return imp != null ? GetSqlCeParameter((SqlCeParameterHandle*)imp) : null;
	}

	internal static unsafe BelretecSystem.Data.DbType GetDbType(BelretecDbParameterImp* self)
	{
		// These forwarders reinterpret the same address as the data-parameter implementation, so
		// that part must start at offset 0.
		return DataParameterGetDbType((BelretecIDataParameterImp*)self);
	}

	/// <summary>
	/// Forwards to the data-parameter setter, which reads the enum as a 4-byte int.
	/// </summary>
	internal static unsafe void SetDbType(BelretecDbParameterImp* self, BelretecSystem.Data.DbType* type)
	{
		DataParameterSetDbType((BelretecIDataParameterImp*)self, type);
	}

	internal static unsafe BelretecSystem.Data.ParameterDirection GetDirection(BelretecDbParameterImp* self)
	{
		return DataParameterGetDirection((BelretecIDataParameterImp*)self);
	}

	internal static unsafe void SetDirection(BelretecDbParameterImp* self, BelretecSystem.Data.ParameterDirection* dir)
	{
		DataParameterSetDirection((BelretecIDataParameterImp*)self, dir);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetIsNullable(BelretecDbParameterImp* self)
	{
		return DataParameterGetIsNullable((BelretecIDataParameterImp*)self);
	}

	internal static unsafe void SetParameterName(BelretecDbParameterImp* self, ATL.CString* sName)
	{
		DataParameterSetName((BelretecIDataParameterImp*)self, sName);
	}

	/// <summary>
	/// Forwards the source column name to the data-parameter setter.
	/// </summary>
	internal static unsafe void SetSourceColumn(BelretecDbParameterImp* self, ATL.CString* sSource)
	{
		DataParameterSetSourceColumn((BelretecIDataParameterImp*)self, sSource);
	}

	internal static unsafe BelretecSystem.Data.DataRowVersion GetSourceVersion(BelretecDbParameterImp* self)
	{
		return DataParameterGetSourceVersion((BelretecIDataParameterImp*)self);
	}

	internal static unsafe void SetSourceVersion(BelretecDbParameterImp* self, BelretecSystem.Data.DataRowVersion* ver)
	{
		DataParameterSetSourceVersion((BelretecIDataParameterImp*)self, ver);
	}

	/// <summary>
	/// The variant is converted and assigned by DataParameterSetValue.
	/// </summary>
	internal static unsafe void SetValue(BelretecDbParameterImp* self, _variant_t* val)
	{
		DataParameterSetValue((BelretecIDataParameterImp*)self, val);
	}

	internal static unsafe void DestroyDbParameterHandleBase(DbParameterHandle* self)
	{
		// Only the data-parameter part is destroyed here, and the GC handle base is left alone.
		DestroyDataParameterImp((BelretecIDataParameterImp*)self);
	}

	internal static unsafe void DestroyDbParameterImp(BelretecDbParameterImp* self)
	{
		// The data-parameter base is destroyed first, then the GC handle base held 16 bytes in.
		DestroyDbParameterHandleBase((DbParameterHandle*)self);
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 16));
	}

	internal static unsafe void DestroyDbParameterHandle(DbParameterHandle* self)
	{
		// The data-parameter part is destroyed first, then the GC handle base held 16 bytes in.
		DestroyDataParameterImp((BelretecIDataParameterImp*)self);
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 16));
	}

	/// <summary>
	/// Frees the GC handle base 8 bytes into a parameter owner.
	/// </summary>
	internal static unsafe void DestroyDbParameterHandleOwner(DbParameterHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	/// <summary>
	/// Frees the GC handle base 4 bytes into a parameter root, the offset every ...Handle destroy
	/// outside the parameter types uses.
	/// </summary>
	internal static unsafe void DestroyDbParameterHandleRoot(DbParameterHandleRoot* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe void SetIsNullable(BelretecDbParameterImp* self, bool* bNullable)
	{
		try
		{
			// Uses the pointer 8 bytes before self, unlike the Value accessors below, which use
			// self directly.
			GetDbParameter((DbParameterHandle*)((nint)self - 8)).IsNullable = *(byte*)bNullable != 0;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Reads Size through the handle 8 bytes before self, the same offset SetIsNullable uses.
	/// </summary>
	internal static unsafe int GetSize(BelretecDbParameterImp* self)
	{
		try
		{
			return GetDbParameter((DbParameterHandle*)((nint)self - 8)).Size;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe void SetSize(BelretecDbParameterImp* self, int* size)
	{
		try
		{
			GetDbParameter((DbParameterHandle*)((nint)self - 8)).Size = *size;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetSourceColumnNullMapping(BelretecDbParameterImp* self)
	{
		try
		{
			return GetDbParameter((DbParameterHandle*)((nint)self - 8)).SourceColumnNullMapping;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe void SetSourceColumnNullMapping(BelretecDbParameterImp* self, bool* bMapping)
	{
		try
		{
			GetDbParameter((DbParameterHandle*)((nint)self - 8)).SourceColumnNullMapping = *(byte*)bMapping != 0;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Clears an explicitly set DbType so that the provider infers it again from Value.
	/// </summary>
	internal static unsafe void ResetDbType(BelretecDbParameterImp* self)
	{
		try
		{
			GetDbParameter((DbParameterHandle*)((nint)self - 8)).ResetDbType();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GetBooleanValue(BelretecDbParameterImp* self)
	{
		// There is no catch here. The unboxing cast requires Value to be exactly a boxed bool, so
		// any other type, DBNull included, throws InvalidCastException directly to the caller. The
		// other typed getters below follow the same rule.
		return (bool)GetDbParameter((DbParameterHandle*)self).Value;
	}

	internal static unsafe byte GetByteValue(BelretecDbParameterImp* self)
	{
		return (byte)GetDbParameter((DbParameterHandle*)self).Value;
	}

	internal static unsafe double GetDoubleValue(BelretecDbParameterImp* self)
	{
		return (double)GetDbParameter((DbParameterHandle*)self).Value;
	}

	internal static unsafe float GetFloatValue(BelretecDbParameterImp* self)
	{
		return (float)GetDbParameter((DbParameterHandle*)self).Value;
	}

	internal static unsafe short GetInt16Value(BelretecDbParameterImp* self)
	{
		return (short)GetDbParameter((DbParameterHandle*)self).Value;
	}

	internal static unsafe int GetInt32Value(BelretecDbParameterImp* self)
	{
		return (int)GetDbParameter((DbParameterHandle*)self).Value;
	}

	internal static unsafe long GetInt64Value(BelretecDbParameterImp* self)
	{
		return (long)GetDbParameter((DbParameterHandle*)self).Value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsValueDBNull(BelretecDbParameterImp* self)
	{
		// DBNull.Value is a singleton, so this is true only when Value holds DBNull itself. A null
		// reference gives false.
		return DBNull.Value.Equals(GetDbParameter((DbParameterHandle*)self).Value);
	}

	/// <summary>
	/// With a null buffer, this returns the total length of the value. Otherwise it copies
	/// min(remaining, length) bytes, starting at fieldOffset, to buffer + bufferoffset and returns
	/// the number copied. Example: for a 100-byte value, fieldOffset 90 and length 32 copy 10 bytes
	/// and return 10.
	/// </summary>
	internal static unsafe long GetBytesValue(BelretecDbParameterImp* self, long fieldOffset, byte* buffer, int bufferoffset, int length)
	{
		long result = 0L;
		try
		{
			// Value must hold a byte array. Any other type, DBNull included, throws
			// InvalidCastException, which the catch converts.
			result = ((byte[])GetDbParameter((DbParameterHandle*)self).Value).GetLength(0);
			if (buffer != null)
			{
				// A fieldOffset past the end makes this negative, and Marshal.Copy then rejects
				// the count.
				long remaining = result - fieldOffset;
				// When fewer than length bytes remain, only those are copied. A request that ends
				// inside the value copies exactly length bytes.
				long count = remaining < length ? remaining : length;
				// Marshal.Copy takes int offsets and counts, so both values are narrowed to int
				// here.
				Marshal.Copy((byte[])GetDbParameter((DbParameterHandle*)self).Value, (int)fieldOffset, (IntPtr)(buffer + bufferoffset), (int)count);
				// From here on, result counts copied bytes instead of the total length.
				result = count;
			}
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return result;
	}

	internal static unsafe void SetBooleanValue(BelretecDbParameterImp* self, bool* val)
	{
		// These setters have no catch, so any exception from the handle or the Value setter
		// reaches the native caller as a managed exception.
		GetDbParameter((DbParameterHandle*)self).Value = *(byte*)val != 0;
	}

	internal static unsafe void SetByteValue(BelretecDbParameterImp* self, byte* val)
	{
		GetDbParameter((DbParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SetDateTimeValue(BelretecDbParameterImp* self, double* val)
	{
		// FromOADate throws for doubles outside its accepted range, and there is no catch here to
		// convert that.
		DateTime value = DateTime.FromOADate(*val);
		GetDbParameter((DbParameterHandle*)self).Value = value;
	}

	/// <summary>
	/// DECIMAL2Decimal rebuilds the value from the native words before it is stored as a managed
	/// decimal.
	/// </summary>
	internal static unsafe void SetDecimalValue(BelretecDbParameterImp* self, tagDEC* val)
	{
		decimal value = DECIMAL2Decimal(val);
		GetDbParameter((DbParameterHandle*)self).Value = value;
	}

	internal static unsafe void SetDoubleValue(BelretecDbParameterImp* self, double* val)
	{
		GetDbParameter((DbParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SetFloatValue(BelretecDbParameterImp* self, float* val)
	{
		GetDbParameter((DbParameterHandle*)self).Value = *val;
	}

	/// <summary>
	/// GUID2Guid rebuilds the Guid field by field before it is stored.
	/// </summary>
	internal static unsafe void SetGuidValue(BelretecDbParameterImp* self, _GUID* val)
	{
		Guid value = GUID2Guid(val);
		GetDbParameter((DbParameterHandle*)self).Value = value;
	}

	internal static unsafe void SetInt16Value(BelretecDbParameterImp* self, short* val)
	{
		GetDbParameter((DbParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SetInt32Value(BelretecDbParameterImp* self, int* val)
	{
		GetDbParameter((DbParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SetInt64Value(BelretecDbParameterImp* self, long* val)
	{
		GetDbParameter((DbParameterHandle*)self).Value = *val;
	}

	/// <summary>
	/// The CString becomes a managed string that replaces the previous Value.
	/// </summary>
	internal static unsafe void SetStringValue(BelretecDbParameterImp* self, ATL.CString* val)
	{
		GetDbParameter((DbParameterHandle*)self).Value = CString2String(val);
	}

	internal static unsafe void SetDBNullValue(BelretecDbParameterImp* self)
	{
		GetDbParameter((DbParameterHandle*)self).Value = DBNull.Value;
	}

	internal static unsafe void SetBytesValue(BelretecDbParameterImp* self, byte* source, int startIndex, int length)
	{
		try
		{
			// The new array is exactly length bytes, and Marshal.Copy then fills it from source, startIndex
			// bytes in.
			GetDbParameter((DbParameterHandle*)self).Value = new byte[length];
			// The array is read back through Value after the assignment, so the copy fills the
			// object the parameter now holds.
			Marshal.Copy((IntPtr)(source + startIndex), (byte[])GetDbParameter((DbParameterHandle*)self).Value, 0, length);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The wrapped managed object is assigned as it is, with no conversion of its type.
	/// </summary>
	internal static unsafe void SetObjectValue(BelretecDbParameterImp* self, boost.ObjectPtr* val)
	{
		try
		{
			GetDbParameter((DbParameterHandle*)self).Value = ToObject(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe int GetPrecision(BelretecDbParameterImp* self)
	{
		// There is no catch here, so a failure reaches the caller as a managed exception.
		return ((System.Data.IDbDataParameter)GetDbParameter((DbParameterHandle*)((nint)self - 8))).Precision;
	}

	/// <summary>
	/// Only the low byte is kept, with no range check: 300 becomes 44 and -1 becomes 255.
	/// </summary>
	internal static unsafe void SetPrecision(BelretecDbParameterImp* self, int* value)
	{
		((System.Data.IDbDataParameter)GetDbParameter((DbParameterHandle*)((nint)self - 8))).Precision = (byte)(*value);
	}

	/// <summary>
	/// Scale is read as a managed byte and widened to int, so the result lies in 0 to 255.
	/// </summary>
	internal static unsafe int GetScale(BelretecDbParameterImp* self)
	{
		return ((System.Data.IDbDataParameter)GetDbParameter((DbParameterHandle*)((nint)self - 8))).Scale;
	}

	/// <summary>
	/// Only the low byte is kept: 300 becomes 44 and -1 becomes 255.
	/// </summary>
	internal static unsafe void SetScale(BelretecDbParameterImp* self, int* value)
	{
		((System.Data.IDbDataParameter)GetDbParameter((DbParameterHandle*)((nint)self - 8))).Scale = (byte)(*value);
	}

	internal static unsafe BelretecSystem.Data.SqlDbType GetSqlDbType(BelretecDbParameterImp* self)
	{
		try
		{
			// The parameter must be a SqlCeParameter. Another provider's parameter throws
			// InvalidCastException, which is converted below.
			return (BelretecSystem.Data.SqlDbType)((System.Data.SqlServerCe.SqlCeParameter)GetDbParameter((DbParameterHandle*)self)).SqlDbType;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.SqlDbType);
	}

	/// <summary>
	/// Same contract as GetBytesValue: a null buffer returns the total length, and otherwise
	/// min(remaining, length) bytes are copied and counted.
	/// </summary>
	internal static unsafe long GetSqlCeBytesValue(BelretecDbParameterImp* self, long fieldOffset, byte* buffer, int bufferoffset, int length)
	{
		long result = 0L;
		try
		{
			result = ((byte[])GetDbParameter((DbParameterHandle*)self).Value).GetLength(0);
			if (buffer != null)
			{
				long remaining = result - fieldOffset;
				long count = remaining < length ? remaining : length;
				Marshal.Copy((byte[])GetDbParameter((DbParameterHandle*)self).Value, (int)fieldOffset, (IntPtr)(buffer + bufferoffset), (int)count);
				result = count;
			}
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return result;
	}

	/// <summary>
	/// The cast to SqlCeParameter sits inside the try, so a parameter from another provider is
	/// reported through throwMgdException.
	/// </summary>
	internal static unsafe void SetSqlDbType(BelretecDbParameterImp* self, BelretecSystem.Data.SqlDbType* value)
	{
		try
		{
			((System.Data.SqlServerCe.SqlCeParameter)GetDbParameter((DbParameterHandle*)self)).SqlDbType = (System.Data.SqlDbType)(*(int*)value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SetSqlCeBytesValue(BelretecDbParameterImp* self, byte* source, int startIndex, int length)
	{
		try
		{
			GetDbParameter((DbParameterHandle*)self).Value = new byte[length];
			// Copies length bytes from source + startIndex into the new array held by Value.
			Marshal.Copy((IntPtr)(source + startIndex), (byte[])GetDbParameter((DbParameterHandle*)self).Value, 0, length);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroyDbProviderFactoryHandleOwner(DbProviderFactoryHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDbProviderFactoryHandle(DbProviderFactoryHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// Reports whether the managed factory can create a data-source enumerator.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanCreateDataSourceEnumerator(BelretecDbProviderFactoryImp* self)
	{
		try
		{
			return GetDbProviderFactory((DbProviderFactoryHandle*)((nint)self + 4)).CanCreateDataSourceEnumerator;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe void DestroyDbCommandBuilderPtr(boost.DbCommandBuilderPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDbCommandBuilderImpPtr(boost.DbCommandBuilderImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroyDbCommandBuilderImpDeleter(boost.detail.DbCommandBuilderImpDeleter* self)
	{
		ReleaseDbCommandBuilderImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction for a command-builder implementation.
	/// </summary>
	internal static unsafe boost.DbCommandBuilderImpPtr* ConstructDbCommandBuilderImpPtr(boost.DbCommandBuilderImpPtr* self, boost.DbCommandBuilderImpPtr* r, BelretecDbCommandBuilderImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyDbCommandBuilderImpBlock(boost.detail.DbCommandBuilderImpBlock* self)
	{
		ReleaseDbCommandBuilderImpDeleter((boost.detail.DbCommandBuilderImpDeleter*)((nint)self + 16));
	}

	internal static unsafe void DestroyDbTransactionHandleOwner(DbTransactionHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDbTransactionHandle(DbTransactionHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// The managed isolation level is cast to the native enum, so the two numberings must agree.
	/// </summary>
	internal static unsafe BelretecSystem.Data.IsolationLevel GetIsolationLevel(BelretecDbTransactionImp* self)
	{
		try
		{
			return (BelretecSystem.Data.IsolationLevel)GetDbTransaction((DbTransactionHandle*)((nint)self + 4)).IsolationLevel;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.IsolationLevel);
	}

	/// <summary>
	/// Commit and Rollback each end the managed transaction. The native transaction implementation
	/// stays alive until destroyed.
	/// </summary>
	internal static unsafe void Commit(BelretecDbTransactionImp* self)
	{
		try
		{
			GetDbTransaction((DbTransactionHandle*)((nint)self + 4)).Commit();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void Rollback(BelretecDbTransactionImp* self)
	{
		try
		{
			GetDbTransaction((DbTransactionHandle*)((nint)self + 4)).Rollback();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroyDataParameterHandleOwner(DataParameterHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyDataParameterHandle(DataParameterHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// The data-parameter handle sits 4 bytes into the data-parameter implementation. The Db and
	/// SqlCe forwarders pass their own address here, so the same +4 applies to them.
	/// </summary>
	internal static unsafe BelretecSystem.Data.DbType DataParameterGetDbType(BelretecIDataParameterImp* self)
	{
		try
		{
			return (BelretecSystem.Data.DbType)GetDataParameter((DataParameterHandle*)((nint)self + 4)).DbType;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.DbType);
	}

	internal static unsafe void DataParameterSetDbType(BelretecIDataParameterImp* self, BelretecSystem.Data.DbType* value)
	{
		try
		{
			GetDataParameter((DataParameterHandle*)((nint)self + 4)).DbType = (System.Data.DbType)(*(int*)value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe BelretecSystem.Data.ParameterDirection DataParameterGetDirection(BelretecIDataParameterImp* self)
	{
		try
		{
			return (BelretecSystem.Data.ParameterDirection)GetDataParameter((DataParameterHandle*)((nint)self + 4)).Direction;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.ParameterDirection);
	}

	internal static unsafe void DataParameterSetDirection(BelretecIDataParameterImp* self, BelretecSystem.Data.ParameterDirection* value)
	{
		try
		{
			GetDataParameter((DataParameterHandle*)((nint)self + 4)).Direction = (System.Data.ParameterDirection)(*(int*)value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DataParameterGetIsNullable(BelretecIDataParameterImp* self)
	{
		try
		{
			return GetDataParameter((DataParameterHandle*)((nint)self + 4)).IsNullable;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// Sets the managed ParameterName from the converted CString.
	/// </summary>
	internal static unsafe void DataParameterSetName(BelretecIDataParameterImp* self, ATL.CString* value)
	{
		try
		{
			GetDataParameter((DataParameterHandle*)((nint)self + 4)).ParameterName = CString2String(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DataParameterSetSourceColumn(BelretecIDataParameterImp* self, ATL.CString* value)
	{
		try
		{
			GetDataParameter((DataParameterHandle*)((nint)self + 4)).SourceColumn = CString2String(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe BelretecSystem.Data.DataRowVersion DataParameterGetSourceVersion(BelretecIDataParameterImp* self)
	{
		try
		{
			return (BelretecSystem.Data.DataRowVersion)GetDataParameter((DataParameterHandle*)((nint)self + 4)).SourceVersion;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.DataRowVersion);
	}

	internal static unsafe void DataParameterSetSourceVersion(BelretecIDataParameterImp* self, BelretecSystem.Data.DataRowVersion* value)
	{
		try
		{
			GetDataParameter((DataParameterHandle*)((nint)self + 4)).SourceVersion = (System.Data.DataRowVersion)(*(int*)value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The native variant is converted with VARIANT2Object before it is assigned to Value.
	/// </summary>
	internal static unsafe void DataParameterSetValue(BelretecIDataParameterImp* self, _variant_t* value)
	{
		try
		{
			GetDataParameter((DataParameterHandle*)((nint)self + 4)).Value = VARIANT2Object(value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Frees the GC handle base 8 bytes into an enumerator owner.
	/// </summary>
	internal static unsafe void DestroyEnumeratorHandleOwner(EnumeratorHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyEnumeratorHandle(EnumeratorHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MoveNext(BelretecIEnumeratorImp* self)
	{
		try
		{
			// Enumerator state lives in the managed enumerator, so MoveNext and Reset act on it
			// directly.
			return GetEnumerator((EnumeratorHandle*)((nint)self + 4)).MoveNext();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe void ResetEnumerator(BelretecIEnumeratorImp* self)
	{
		try
		{
			GetEnumerator((EnumeratorHandle*)((nint)self + 4)).Reset();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void DestroyMgdObjectHandleOwner(MgdObjectHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroyMgdObjectHandle(MgdObjectHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// The wrapped object must be a boxed bool. Unlike the parameter getters, an unboxing failure
	/// here is converted by the catch.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MgdObjectGetBoolean(BelretecMgdObjectImp* self)
	{
		try
		{
			return (bool)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe byte MgdObjectGetByte(BelretecMgdObjectImp* self)
	{
		try
		{
			return (byte)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	/// <summary>
	/// Same contract as GetBytesValue, applied to the wrapped object, which must be a byte array.
	/// </summary>
	internal static unsafe long MgdObjectGetBytes(BelretecMgdObjectImp* self, long fieldOffset, byte* buffer, int bufferoffset, int length)
	{
		long result = 0L;
		try
		{
			// The wrapped object must be a byte array, or the cast throws and the exception is
			// converted below.
			result = ((byte[])GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4))).GetLength(0);
			if (buffer != null)
			{
				long remaining = result - fieldOffset;
				long count = remaining < length ? remaining : length;
				Marshal.Copy((byte[])GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4)), (int)fieldOffset, (IntPtr)(buffer + bufferoffset), (int)count);
				result = count;
			}
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return result;
	}

	internal static unsafe double MgdObjectGetDouble(BelretecMgdObjectImp* self)
	{
		try
		{
			return (double)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0d;
	}

	internal static unsafe float MgdObjectGetFloat(BelretecMgdObjectImp* self)
	{
		try
		{
			return (float)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0f;
	}

	internal static unsafe short MgdObjectGetInt16(BelretecMgdObjectImp* self)
	{
		try
		{
			return (short)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe int MgdObjectGetInt32(BelretecMgdObjectImp* self)
	{
		try
		{
			return (int)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe long MgdObjectGetInt64(BelretecMgdObjectImp* self)
	{
		try
		{
			return (long)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0L;
	}

	/// <summary>
	/// Unboxing needs the exact type, so a boxed int holding 5 still fails for a ushort request.
	/// </summary>
	internal static unsafe ushort MgdObjectGetUInt16(BelretecMgdObjectImp* self)
	{
		try
		{
			return (ushort)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe uint MgdObjectGetUInt32(BelretecMgdObjectImp* self)
	{
		try
		{
			return (uint)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0u;
	}

	internal static unsafe ulong MgdObjectGetUInt64(BelretecMgdObjectImp* self)
	{
		try
		{
			return (ulong)GetMgdObjectValue((MgdObjectHandle*)((nint)self + 4));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0ul;
	}

	/// <summary>
	/// Each setter replaces the wrapped object's value and type with the boxed native value.
	/// </summary>
	internal static unsafe void MgdObjectSetBoolean(BelretecMgdObjectImp* self, bool* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *(byte*)val != 0);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetByte(BelretecMgdObjectImp* self, byte* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetBytes(BelretecMgdObjectImp* self, byte* source, int startIndex, int length)
	{
		try
		{
			MgdObjectHandle* handle = (MgdObjectHandle*)((nint)self + 4);
			// The old value is replaced by a fresh array of length bytes before copying, and the
			// array is fetched back through the same handle.
			SetMgdObjectValue(handle, new byte[length]);
			// Copies length bytes from source + startIndex into the array just stored.
			Marshal.Copy((IntPtr)(source + startIndex), (byte[])GetMgdObjectValue(handle), 0, length);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetDecimal(BelretecMgdObjectImp* self, tagDEC* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), DECIMAL2Decimal(val));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetDouble(BelretecMgdObjectImp* self, double* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetFloat(BelretecMgdObjectImp* self, float* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// GUID2Guid rebuilds the value field by field before it replaces the wrapped object.
	/// </summary>
	internal static unsafe void MgdObjectSetGuid(BelretecMgdObjectImp* self, _GUID* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), GUID2Guid(val));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetInt16(BelretecMgdObjectImp* self, short* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetInt32(BelretecMgdObjectImp* self, int* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetInt64(BelretecMgdObjectImp* self, long* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetUInt16(BelretecMgdObjectImp* self, ushort* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetUInt32(BelretecMgdObjectImp* self, uint* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetUInt64(BelretecMgdObjectImp* self, ulong* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), *val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void MgdObjectSetString(BelretecMgdObjectImp* self, ATL.CString* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), CString2String(val));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// VARIANT2Object converts the variant, and the result replaces the wrapped object.
	/// </summary>
	internal static unsafe void MgdObjectSetVariant(BelretecMgdObjectImp* self, _variant_t* val)
	{
		try
		{
			SetMgdObjectValue((MgdObjectHandle*)((nint)self + 4), VARIANT2Object(val));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe string MarshalWideString(char** _from_object)
	{
		uint pointer = (uint)(*(int*)_from_object);
		// A null native pointer becomes a null string, not an empty one. Otherwise the text runs
		// to the first zero character.
		if (pointer == 0u) return null;
		// The string constructor scans for the first zero character, so the native text must be
		// terminated.
		return new string((char*)pointer);
	}

	internal static unsafe void DestroySqlCeEngineHandleOwner(SqlCeEngineHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroySqlCeEngineHandle(SqlCeEngineHandle* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// Engine wrappers reach the managed engine through the handle 4 bytes into the engine
	/// implementation.
	/// </summary>
	internal static unsafe void SetLocalConnectionString(BelretecSqlCeEngineImp* self, ATL.CString* strCn)
	{
		try
		{
			GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).LocalConnectionString = CString2String(strCn);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// CreateDatabase uses the engine's LocalConnectionString, so SetLocalConnectionString must
	/// come first.
	/// </summary>
	internal static unsafe void CreateDatabase(BelretecSqlCeEngineImp* self)
	{
		try
		{
			GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).CreateDatabase();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void Compact(BelretecSqlCeEngineImp* self, ATL.CString* strCn)
	{
		try
		{
			GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).Compact(CString2String(strCn));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void Compact(BelretecSqlCeEngineImp* self)
	{
		// The no-argument form passes a null connection string to Compact.
		try
		{
			GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).Compact((string)null);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// The repair option is read as a 4-byte int and cast to the managed enum.
	/// </summary>
	internal static unsafe void Repair(BelretecSqlCeEngineImp* self, ATL.CString* strCn, BelretecSystem.Data.SqlServerCe.RepairOption* opt)
	{
		try
		{
			GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).Repair(CString2String(strCn), (System.Data.SqlServerCe.RepairOption)(*(int*)opt));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void Repair(BelretecSqlCeEngineImp* self, BelretecSystem.Data.SqlServerCe.RepairOption* opt)
	{
		try
		{
			// The overload without a connection string passes null.
			GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).Repair((string)null, (System.Data.SqlServerCe.RepairOption)(*(int*)opt));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Reclaims unused space in the engine's local database in place.
	/// </summary>
	internal static unsafe void Shrink(BelretecSqlCeEngineImp* self)
	{
		try
		{
			GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).Shrink();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void Upgrade(BelretecSqlCeEngineImp* self)
	{
		try
		{
			// The no-argument form passes a null connection string to Upgrade.
			GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).Upgrade((string)null);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void Upgrade(BelretecSqlCeEngineImp* self, ATL.CString* str)
	{
		try
		{
			GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).Upgrade(CString2String(str));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool Verify(BelretecSqlCeEngineImp* self)
	{
		try
		{
			return GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).Verify();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	/// <summary>
	/// The verify option is cast from a 4-byte int before the managed Verify.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool Verify(BelretecSqlCeEngineImp* self, BelretecSystem.Data.SqlServerCe.VerifyOption* opt)
	{
		try
		{
			return GetSqlCeEngine((SqlCeEngineHandle*)((nint)self + 4)).Verify((System.Data.SqlServerCe.VerifyOption)(*(int*)opt));
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe void DestroyCharBuffer(msclr.interop.details.CharBuffer* self)
	{
		// Array delete pairs with the array allocation that made the buffer.
		DeleteArray((void*)(*(int*)self));
	}

	/// <summary>
	/// Releases an engine implementation pointer's reference.
	/// </summary>
	internal static unsafe void DestroySqlCeEngineImpPtr(boost.SqlCeEngineImpPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void DestroySqlCeEngineImpDeleter(boost.detail.SqlCeEngineImpDeleter* self)
	{
		ReleaseSqlCeEngineImpDeleter(self);
	}

	/// <summary>
	/// Aliasing construction: points at p while copying r's shared count.
	/// </summary>
	internal static unsafe boost.SqlCeEngineImpPtr* ConstructSqlCeEngineImpPtr(boost.SqlCeEngineImpPtr* self, boost.SqlCeEngineImpPtr* r, BelretecSqlCeEngineImp* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	/// <summary>
	/// The engine deleter sits 16 bytes into its control block.
	/// </summary>
	internal static unsafe void DestroySqlCeEngineImpBlock(boost.detail.SqlCeEngineImpBlock* self)
	{
		ReleaseSqlCeEngineImpDeleter((boost.detail.SqlCeEngineImpDeleter*)((nint)self + 16));
	}

	internal static unsafe string MarshalWideChars(char* _src, uint _count)
	{
		// The string constructor takes an int length, so counts above int.MaxValue are refused
		// before the cast would turn them negative.
		if (_count > int.MaxValue)
		{
			throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
		}
		// Exactly _count characters are taken, embedded zero characters included, unlike
		// MarshalWideString.
		return new string(_src, 0, (int)_count);
	}

	internal static unsafe string[] CStringArray2StringArray(std.StringVector* arr)
	{
		string[] result = null;
		int count = *(int*)((nint)arr + 4) - *(int*)arr >> 2;
		// An empty vector gives null, not a zero-length array. CString elements are 4 bytes, the
		// character pointer alone, hence the shift by 2.
		if (count > 0)
		{
			result = new string[count];
			for (int i = 0; i < count; i++)
			{
				// Element i sits at first + i * 4. Example: i 2 reads 8 bytes in.
				ATL.CString* item = (ATL.CString*)(i * 4 + *(int*)arr);
				result[i] = CString2String(item);
			}
		}
		return result;
	}

	internal static unsafe object VARIANT2Object(_variant_t* vt)
	{
		// The variant is read in place, and the caller keeps ownership of the native variant.
		// Mono gives null for VT_NULL, VT_CY, VT_DATE, VT_DECIMAL, VT_INT and VT_UINT, so these are
		// converted here as .NET Framework does. vt sits at +0 and the value at +8; a DECIMAL fills
		// the whole variant.
		switch ((VarEnum)(*(ushort*)vt))
		{
			// VT_NULL becomes DBNull.Value, the ADO.NET null, not a null reference.
			case VarEnum.VT_NULL:
				return DBNull.Value;
			// Currency is a 64-bit integer scaled by 10000. Example: 15000 becomes 1.5.
			case VarEnum.VT_CY:
				return decimal.FromOACurrency(*(long*)((nint)vt + 8));
			// The whole part of the double counts days and the fraction is the time of day.
			// Example: 0.5 adds twelve hours to its day.
			case VarEnum.VT_DATE:
				return DateTime.FromOADate(*(double*)((nint)vt + 8));
			case VarEnum.VT_DECIMAL:
				return DECIMAL2Decimal((tagDEC*)vt);
			// VT_INT is read as a signed 32-bit value and boxed as int.
			case VarEnum.VT_INT:
				return *(int*)((nint)vt + 8);
			// VT_UINT is read as an unsigned 32-bit value and boxed as uint.
			case VarEnum.VT_UINT:
				return *(uint*)((nint)vt + 8);
		}
		// Every other type goes through the runtime's own converter, which gives null for
		// VT_EMPTY.
		return Marshal.GetObjectForNativeVariant((IntPtr)vt);
	}

	internal static unsafe Guid GUID2Guid(_GUID* g)
	{
		// Fields are read in native GUID order: a 32-bit word, two 16-bit words, then eight single
		// bytes. The Guid is therefore rebuilt field by field, not from raw bytes.
		return new Guid((uint)(*(int*)g), *(ushort*)((nint)g + 4), *(ushort*)((nint)g + 6), *(byte*)((nint)g + 8), *(byte*)((nint)g + 9), *(byte*)((nint)g + 10), *(byte*)((nint)g + 11), *(byte*)((nint)g + 12), *(byte*)((nint)g + 13), *(byte*)((nint)g + 14), *(byte*)((nint)g + 15));
	}

	internal static unsafe decimal DECIMAL2Decimal(tagDEC* dec)
	{
		// decimal(int[]) expects the low, middle and high 32 bits followed by the flags. tagDEC
		// stores the high word at +4 and the low 64 bits at +8, so the words are reordered. The
		// flags carry the scale in bits 16 to 23 and the sign in bit 31. Example: -1.50 arrives as
		// low 150, scale 2 and sign byte 128, and becomes flags 0x80020000.
		int[] bits = new int[4];
		bits[0] = *(int*)((nint)dec + 8);
		bits[1] = *(int*)((nint)dec + 12);
		bits[2] = *(int*)((nint)dec + 4);
		int sign = 0;
		// Only a sign byte of exactly 128 counts as negative. Any other value gives a positive
		// decimal.
		if (*(byte*)((nint)dec + 3) == 128) sign = int.MinValue;
		// Example: scale 4 with a positive sign gives flags 0x00040000.
		bits[3] = *(byte*)((nint)dec + 2) << 16 | sign;
		return new decimal(bits);
	}

	/// <summary>
	/// Every CString argument in this class is converted through this one method.
	/// </summary>
	internal static unsafe string CString2String(ATL.CString* str)
	{
		return ToManagedString(str);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LoadStringFromResourceId(ATL.CString* self, void* pv)
	{
		bool loaded = false;
		// A non-null pointer whose upper 16 bits are all zero is taken as an integer resource ID,
		// not a string address, following the Win32 convention for resource names. Example: pv
		// 0x0000012C loads string 300. A pointer with any bit set above the low 16 returns false
		// and leaves self as it was.
		if (pv != null && ((nint)pv & -65536) == 0)
		{
			// The ID fits in 16 bits here, because the check above guarantees the upper bits are
			// zero.
			LoadStringResource(self, (uint)(ushort)(nint)pv);
			loaded = true;
		}
		return loaded;
	}

	/// <summary>
	/// Finds which module instance holds string nID, then loads the string from that module.
	/// Returns 1 once the string is loaded.
	/// </summary>
	internal static unsafe int LoadStringResource(ATL.CString* self, uint nID)
	{
		HINSTANCE__* instance = FindStringResourceInstance(nID, 0);
		// If no module holds the resource, the method returns 0 and leaves the string unchanged.
		if (instance == null) return 0;
		return LoadStringResource(self, instance, nID);
	}

	internal static unsafe int LoadStringResource(ATL.CString* self, HINSTANCE__* hInstance, uint nID)
	{
		ATL.ATLSTRINGRESOURCEIMAGE* image = FindStringResourceImage(hInstance, nID);
		// If the block or entry is absent, the method returns 0 and the string is not touched.
		if (image == null) return 0;
		// The image starts with a 16-bit character count, followed by that many UTF-16 characters.
		// Exactly that many are copied, and no terminator is looked for.
		int length = *(ushort*)image;
		CopyWideChars(GetStringBuffer((ATL.CSimpleString*)self, length), length, (char*)((nint)image + 2), length);
		// The length is set explicitly rather than measured, because the copied text brings no
		// terminating zero of its own.
		ReleaseStringBufferSetLength((ATL.CSimpleString*)self, length);
		return 1;
	}

	internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id, ushort wLanguage)
	{
		// String resources are stored in blocks of 16, and block numbers start at 1, so the block
		// name is (id >> 4) + 1. Example: id 37 lives in block 3. FindResourceExW takes the type
		// before the name, so the two small integers appear here in the opposite order from the
		// FindResourceW call in the overload without a language.
		HRSRC__* resource = FindResourceExW(hInstance, (char*)6, (char*)(ushort)((id >> 4) + 1u), wLanguage);
		// A missing block returns null before GetStringResourceImage looks inside the block for
		// the entry.
		if (resource == null) return null;
		return GetStringResourceImage(hInstance, resource, id);
	}

	internal static unsafe int WideStringLength(char* pszSrc)
	{
		// Unlike StringLength, there is no null check, so pszSrc must point at a terminated
		// string.
		char* end = pszSrc;
		if (*(short*)pszSrc != 0)
		{
			do
			{
				end = (char*)((nint)end + 2);
			} while (*(short*)end != 0);
		}
		return (int)((nint)end - (nint)pszSrc >> 1);
	}

	internal static int AtlCrtErrorCheck(int nError)
	{
		// Only 0 and 80 return without calling AtlThrowHResult. Code 12 uses the HRESULT that
		// ThrowOutOfMemory uses. Codes 22 and 34 use the HRESULT that GetStringBuffer uses for a
		// negative length. Any other code calls AtlThrowHResult with a third value.
		switch (nError)
		{
			case 0:
			case 80:
				return nError;
			case 12:
				AtlThrowHResult(-2147024882);
				return nError;
			case 22:
			case 34:
				break;
			default:
				AtlThrowHResult(-2147467259);
				break;
		}
		AtlThrowHResult(-2147024809);
		AtlThrowHResult(-2147024882);
		return nError;
	}

	internal static unsafe void CopyWideChars(char* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
	{
		// A source length of -1 means the source is measured, and the terminating zero is
		// included. Example: "abc" passed with -1 copies 4 characters.
		if (nSrcLength == -1) nSrcLength = WideStringLength(pszSrc) + 1;
		// wmemcpy_s takes sizes in characters, not bytes. Its error code is passed through
		// AtlCrtErrorCheck, so a failed copy becomes an AtlThrowHResult call rather than a silent
		// return value.
		AtlCrtErrorCheck(wmemcpy_s(pszDest, (uint)nDestLength, pszSrc, (uint)nSrcLength));
	}

	internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* FindStringResourceImage(HINSTANCE__* hInstance, uint id)
	{
		// Uses the same block rule as the language-specific overload: id 37 gives block 3.
		// FindResourceW takes the name before the type.
		HRSRC__* resource = FindResourceW(hInstance, (char*)(ushort)((id >> 4) + 1u), (char*)6);
		if (resource == null) return null;
		return GetStringResourceImage(hInstance, resource, id);
	}

	/// <summary>
	/// Releases the reference held by a handle base's object pointer when its control block is
	/// nonzero.
	/// </summary>
	internal static unsafe void DestroyGcHandleBaseObjectPtr(boost.GcHandleBaseObjectPtr* self)
	{
		uint count = (uint)(*(int*)((nint)self + 4));
		if (count != 0u) ReleaseSharedCount(count);
	}

	internal static unsafe void SwapGcHandleBase(BelretecGcHandleBase* self, BelretecGcHandleBase* other)
	{
		// The smart pointer inside a handle base sits at +4, so swapping two bases swaps only that
		// pointer.
		SwapGcHandleBaseObjectPtr((boost.GcHandleBaseObjectPtr*)((nint)self + 4), (boost.GcHandleBaseObjectPtr*)((nint)other + 4));
	}

	[SpecialName]
	internal static unsafe boost.GcHandleBaseObjectPtr* AssignGcHandleBaseObjectPtr(boost.GcHandleBaseObjectPtr* self, boost.GcHandleBaseObjectPtr* other)
	{
		*(int*)self = *(int*)other;
		// Copies the object pointer, then the count through CopySharedCount, which keeps both
		// words in step.
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)other + 4));
		return self;
	}

	internal static unsafe void SwapGcHandleBaseObjectPtr(boost.GcHandleBaseObjectPtr* self, boost.GcHandleBaseObjectPtr* other)
	{
		// Both words are swapped, and neither side's reference count is touched.
		BelretecGcHandleBaseObject* pointer = (BelretecGcHandleBaseObject*)(*(int*)self);
		*(int*)self = *(int*)other;
		*(int*)other = (int)pointer;
		boost.detail.sp_counted_base* count = (boost.detail.sp_counted_base*)(*(int*)((nint)other + 4));
		*(int*)((nint)other + 4) = *(int*)((nint)self + 4);
		*(int*)((nint)self + 4) = (int)count;
	}

	/// <summary>
	/// Forwards to ReleaseGcHandleBaseObjectDeleter, which the block destroy below also calls at
	/// +16.
	/// </summary>
	internal static unsafe void DestroyGcHandleBaseObjectDeleter(boost.detail.GcHandleBaseObjectDeleter* self)
	{
		ReleaseGcHandleBaseObjectDeleter(self);
	}

	/// <summary>
	/// Aliasing construction: points at p and copies r's count.
	/// </summary>
	internal static unsafe boost.GcHandleBaseObjectPtr* ConstructGcHandleBaseObjectPtr(boost.GcHandleBaseObjectPtr* self, boost.GcHandleBaseObjectPtr* r, BelretecGcHandleBaseObject* p)
	{
		*(int*)self = (int)p;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)r + 4));
		return self;
	}

	internal static unsafe void DestroyGcHandleBaseObjectBlock(boost.detail.GcHandleBaseObjectBlock* self)
	{
		// The deleter lives 16 bytes into the control block.
		ReleaseGcHandleBaseObjectDeleter((boost.detail.GcHandleBaseObjectDeleter*)((nint)self + 16));
	}

	internal static unsafe GcRoot* ConstructGcRoot(GcRoot* self, object t)
	{
		// Allocates a normal, unpinned handle. The object may still move, but it stays reachable
		// until DestroyGcRoot frees the handle.
		IntPtr handle = (IntPtr)GCHandle.Alloc(t);
		*(int*)self = (int)handle.ToPointer();
		return self;
	}

	internal static unsafe msclr.AutoGcRoot* ConstructAutoGcRoot(msclr.AutoGcRoot* self, object _ptr)
	{
		// The AutoGcRoot starts with a GcRoot, so constructing that part is all that is done here.
		ConstructGcRoot((GcRoot*)self, _ptr);
		return self;
	}

	[SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal static unsafe void DestroyGcRoot(GcRoot* self)
	{
		GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
		// The handle is freed and then the stored value is zeroed. A later read through this root
		// then fails on a zero handle instead of using a freed one.
		handle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Same forwarding as the Db parameter accessors: this address is treated as the data-parameter
	/// implementation, whose handle is reached at +4.
	/// </summary>
	internal static unsafe BelretecSystem.Data.DbType SqlCeGetDbType(BelretecSqlCeParameterImp* self)
	{
		return DataParameterGetDbType((BelretecIDataParameterImp*)self);
	}

	internal static unsafe void SqlCeSetDbType(BelretecSqlCeParameterImp* self, BelretecSystem.Data.DbType* type)
	{
		DataParameterSetDbType((BelretecIDataParameterImp*)self, type);
	}

	internal static unsafe BelretecSystem.Data.ParameterDirection SqlCeGetDirection(BelretecSqlCeParameterImp* self)
	{
		return DataParameterGetDirection((BelretecIDataParameterImp*)self);
	}

	internal static unsafe void SqlCeSetDirection(BelretecSqlCeParameterImp* self, BelretecSystem.Data.ParameterDirection* dir)
	{
		DataParameterSetDirection((BelretecIDataParameterImp*)self, dir);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SqlCeGetIsNullable(BelretecSqlCeParameterImp* self)
	{
		return DataParameterGetIsNullable((BelretecIDataParameterImp*)self);
	}

	internal static unsafe void SqlCeSetParameterName(BelretecSqlCeParameterImp* self, ATL.CString* sName)
	{
		DataParameterSetName((BelretecIDataParameterImp*)self, sName);
	}

	internal static unsafe void SqlCeSetSourceColumn(BelretecSqlCeParameterImp* self, ATL.CString* sSource)
	{
		DataParameterSetSourceColumn((BelretecIDataParameterImp*)self, sSource);
	}

	internal static unsafe BelretecSystem.Data.DataRowVersion SqlCeGetSourceVersion(BelretecSqlCeParameterImp* self)
	{
		return DataParameterGetSourceVersion((BelretecIDataParameterImp*)self);
	}

	internal static unsafe void SqlCeSetSourceVersion(BelretecSqlCeParameterImp* self, BelretecSystem.Data.DataRowVersion* ver)
	{
		DataParameterSetSourceVersion((BelretecIDataParameterImp*)self, ver);
	}

	internal static unsafe void SqlCeSetValue(BelretecSqlCeParameterImp* self, _variant_t* val)
	{
		DataParameterSetValue((BelretecIDataParameterImp*)self, val);
	}

	/// <summary>
	/// Only the data-parameter part is destroyed here, and the GC handle base is left alone.
	/// </summary>
	internal static unsafe void DestroySqlCeParameterHandleBase(SqlCeParameterHandle* self)
	{
		DestroyDataParameterImp((BelretecIDataParameterImp*)self);
	}

	internal static unsafe void DestroySqlCeParameterImp(BelretecSqlCeParameterImp* self)
	{
		// The base part is destroyed first, then the GC handle base held 16 bytes in.
		DestroySqlCeParameterHandleBase((SqlCeParameterHandle*)self);
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 16));
	}

	/// <summary>
	/// Unlike the handle-base destroy above, this one also frees the GC handle base 16 bytes in.
	/// </summary>
	internal static unsafe void DestroySqlCeParameterHandle(SqlCeParameterHandle* self)
	{
		DestroyDataParameterImp((BelretecIDataParameterImp*)self);
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 16));
	}

	/// <summary>
	/// Frees the GC handle base 8 bytes into a SqlCe parameter owner.
	/// </summary>
	internal static unsafe void DestroySqlCeParameterHandleOwner(SqlCeParameterHandleOwner* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 8));
	}

	internal static unsafe void DestroySqlCeParameterHandleRoot(SqlCeParameterHandleRoot* self)
	{
		DestroyGcHandleBase((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe void SqlCeSetIsNullable(BelretecSqlCeParameterImp* self, bool* bNullable)
	{
		try
		{
			// Uses the pointer 8 bytes before self to reach the SqlCe parameter handle.
			GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8)).IsNullable = *(byte*)bNullable != 0;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Reads Size through the handle 8 bytes before self.
	/// </summary>
	internal static unsafe int SqlCeGetSize(BelretecSqlCeParameterImp* self)
	{
		try
		{
			return GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8)).Size;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return 0;
	}

	internal static unsafe void SqlCeSetSize(BelretecSqlCeParameterImp* self, int* size)
	{
		try
		{
			GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8)).Size = *size;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SqlCeGetSourceColumnNullMapping(BelretecSqlCeParameterImp* self)
	{
		try
		{
			return GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8)).SourceColumnNullMapping;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return false;
	}

	internal static unsafe void SqlCeSetSourceColumnNullMapping(BelretecSqlCeParameterImp* self, bool* bMapping)
	{
		try
		{
			GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8)).SourceColumnNullMapping = *(byte*)bMapping != 0;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// Clears an explicitly set DbType so that the provider infers it again from Value.
	/// </summary>
	internal static unsafe void SqlCeResetDbType(BelretecSqlCeParameterImp* self)
	{
		try
		{
			GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8)).ResetDbType();
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SqlCeGetBooleanValue(BelretecSqlCeParameterImp* self)
	{
		// Unguarded unboxing: the value must already be a boxed bool, or InvalidCastException
		// reaches the caller unconverted.
		return (bool)GetSqlCeParameter((SqlCeParameterHandle*)self).Value;
	}

	internal static unsafe byte SqlCeGetByteValue(BelretecSqlCeParameterImp* self)
	{
		return (byte)GetSqlCeParameter((SqlCeParameterHandle*)self).Value;
	}

	internal static unsafe double SqlCeGetDoubleValue(BelretecSqlCeParameterImp* self)
	{
		return (double)GetSqlCeParameter((SqlCeParameterHandle*)self).Value;
	}

	internal static unsafe float SqlCeGetFloatValue(BelretecSqlCeParameterImp* self)
	{
		return (float)GetSqlCeParameter((SqlCeParameterHandle*)self).Value;
	}

	internal static unsafe short SqlCeGetInt16Value(BelretecSqlCeParameterImp* self)
	{
		return (short)GetSqlCeParameter((SqlCeParameterHandle*)self).Value;
	}

	internal static unsafe int SqlCeGetInt32Value(BelretecSqlCeParameterImp* self)
	{
		return (int)GetSqlCeParameter((SqlCeParameterHandle*)self).Value;
	}

	internal static unsafe long SqlCeGetInt64Value(BelretecSqlCeParameterImp* self)
	{
		return (long)GetSqlCeParameter((SqlCeParameterHandle*)self).Value;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SqlCeIsValueDBNull(BelretecSqlCeParameterImp* self)
	{
		return DBNull.Value.Equals(GetSqlCeParameter((SqlCeParameterHandle*)self).Value);
	}

	/// <summary>
	/// Same contract as GetBytesValue: a null buffer returns the total length, and otherwise
	/// min(remaining, length) bytes are copied and counted.
	/// </summary>
	internal static unsafe long SqlCeGetBytesValue(BelretecSqlCeParameterImp* self, long fieldOffset, byte* buffer, int bufferoffset, int length)
	{
		long result = 0L;
		try
		{
			// The value must be a byte array, or the cast throws and the exception is converted.
			result = ((byte[])GetSqlCeParameter((SqlCeParameterHandle*)self).Value).GetLength(0);
			if (buffer != null)
			{
				long remaining = result - fieldOffset;
				long count = remaining < length ? remaining : length;
				Marshal.Copy((byte[])GetSqlCeParameter((SqlCeParameterHandle*)self).Value, (int)fieldOffset, (IntPtr)(buffer + bufferoffset), (int)count);
				result = count;
			}
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return result;
	}

	internal static unsafe void SqlCeSetBooleanValue(BelretecSqlCeParameterImp* self, bool* val)
	{
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = *(byte*)val != 0;
	}

	internal static unsafe void SqlCeSetByteValue(BelretecSqlCeParameterImp* self, byte* val)
	{
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SqlCeSetDateTimeValue(BelretecSqlCeParameterImp* self, double* val)
	{
		// FromOADate throws for doubles outside its accepted range, and there is no catch here to
		// convert that.
		DateTime value = DateTime.FromOADate(*val);
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = value;
	}

	internal static unsafe void SqlCeSetDecimalValue(BelretecSqlCeParameterImp* self, tagDEC* val)
	{
		decimal value = DECIMAL2Decimal(val);
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = value;
	}

	internal static unsafe void SqlCeSetDoubleValue(BelretecSqlCeParameterImp* self, double* val)
	{
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SqlCeSetFloatValue(BelretecSqlCeParameterImp* self, float* val)
	{
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SqlCeSetGuidValue(BelretecSqlCeParameterImp* self, _GUID* val)
	{
		Guid value = GUID2Guid(val);
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = value;
	}

	internal static unsafe void SqlCeSetInt16Value(BelretecSqlCeParameterImp* self, short* val)
	{
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SqlCeSetInt32Value(BelretecSqlCeParameterImp* self, int* val)
	{
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SqlCeSetInt64Value(BelretecSqlCeParameterImp* self, long* val)
	{
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = *val;
	}

	internal static unsafe void SqlCeSetStringValue(BelretecSqlCeParameterImp* self, ATL.CString* val)
	{
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = CString2String(val);
	}

	internal static unsafe void SqlCeSetDBNullValue(BelretecSqlCeParameterImp* self)
	{
		GetSqlCeParameter((SqlCeParameterHandle*)self).Value = DBNull.Value;
	}

	/// <summary>
	/// Replaces Value with a fresh array of length bytes, then fills it from source + startIndex.
	/// </summary>
	internal static unsafe void SqlCeSetBytesValue(BelretecSqlCeParameterImp* self, byte* source, int startIndex, int length)
	{
		try
		{
			GetSqlCeParameter((SqlCeParameterHandle*)self).Value = new byte[length];
			Marshal.Copy((IntPtr)(source + startIndex), (byte[])GetSqlCeParameter((SqlCeParameterHandle*)self).Value, 0, length);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	internal static unsafe void SqlCeSetObjectValue(BelretecSqlCeParameterImp* self, boost.ObjectPtr* val)
	{
		try
		{
			GetSqlCeParameter((SqlCeParameterHandle*)self).Value = ToObject(val);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}

	/// <summary>
	/// No catch here, so a failure reaches the caller as a managed exception, the same as
	/// GetPrecision.
	/// </summary>
	internal static unsafe int SqlCeGetPrecision(BelretecSqlCeParameterImp* self)
	{
		return ((System.Data.IDbDataParameter)GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8))).Precision;
	}

	/// <summary>
	/// Only the low byte is kept: 300 becomes 44 and -1 becomes 255.
	/// </summary>
	internal static unsafe void SqlCeSetPrecision(BelretecSqlCeParameterImp* self, int* value)
	{
		((System.Data.IDbDataParameter)GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8))).Precision = (byte)(*value);
	}

	internal static unsafe int SqlCeGetScale(BelretecSqlCeParameterImp* self)
	{
		return ((System.Data.IDbDataParameter)GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8))).Scale;
	}

	/// <summary>
	/// Only the low byte is kept: 300 becomes 44 and -1 becomes 255.
	/// </summary>
	internal static unsafe void SqlCeSetScale(BelretecSqlCeParameterImp* self, int* value)
	{
		((System.Data.IDbDataParameter)GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8))).Scale = (byte)(*value);
	}

	/// <summary>
	/// Unlike GetSqlDbType for Db parameters, this reads through the pointer 8 bytes before self
	/// and needs no cast, because the handle already yields a SqlCeParameter.
	/// </summary>
	internal static unsafe BelretecSystem.Data.SqlDbType SqlCeGetSqlDbType(BelretecSqlCeParameterImp* self)
	{
		try
		{
			return (BelretecSystem.Data.SqlDbType)GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8)).SqlDbType;
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
		return default(BelretecSystem.Data.SqlDbType);
	}

	/// <summary>
	/// The type is read as a 4-byte int and assigned through the handle 8 bytes before self.
	/// </summary>
	internal static unsafe void SqlCeSetSqlDbType(BelretecSqlCeParameterImp* self, BelretecSystem.Data.SqlDbType* value)
	{
		try
		{
			GetSqlCeParameter((SqlCeParameterHandle*)((nint)self - 8)).SqlDbType = (System.Data.SqlDbType)(*(int*)value);
		}
		catch (Exception ex)
		{
			throwMgdException(ex);
		}
	}
}
