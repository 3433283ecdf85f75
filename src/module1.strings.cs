using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// The header of the one nil string, made in the arena on first use. Its count starts at 2 and
	/// every holder adds one, so it never reaches zero: it is never written to nor freed.
	/// </summary>
	private static int nilStringData;

	/// <summary>
	/// The string manager's GetNilString: the nil string's header, with one more reference.
	/// </summary>
	internal static unsafe ATL.CStringData* GetNilString()
	{
		if (nilStringData == 0)
		{
			// Header: @0 string manager, @4 length 0, @8 allocated length 0, @12 count 2, then the
			// terminating zero.
			int data = (int)@new(20u);
			*(int*)data = 0;
			*(int*)(data + 4) = 0;
			*(int*)(data + 8) = 0;
			*(int*)(data + 12) = 2;
			*(short*)(data + 16) = 0;
			if (Interlocked.CompareExchange(ref nilStringData, data, 0) != 0) free((void*)data);
		}
		InterlockedIncrement((int*)(nilStringData + 12));
		return (ATL.CStringData*)nilStringData;
	}

	/// <summary>
	/// A new header with room for nLength characters and the terminator: length 0, one reference.
	/// </summary>
	private static unsafe ATL.CStringData* AllocateStringData(int nLength)
	{
		ATL.CStringData* data = (ATL.CStringData*)@new((uint)(16 + (nLength + 1) * 2));
		if (data == null) ThrowOutOfMemory();
		*(int*)data = 0;
		*(int*)((nint)data + 4) = 0;
		*(int*)((nint)data + 8) = nLength;
		*(int*)((nint)data + 12) = 1;
		return data;
	}

	/// <summary>
	/// CStringData::Release: the last reference frees the header and its characters. The nil
	/// string's count never gets there.
	/// </summary>
	internal static unsafe void ReleaseStringData(ATL.CStringData* data)
	{
		if (InterlockedDecrement((int*)((nint)data + 12)) <= 0) free((void*)data);
	}

	/// <summary>
	/// CloneData: an unlocked buffer (count not negative) is shared by one more reference; a locked
	/// one is copied, terminator included, into a buffer of its own.
	/// </summary>
	internal static unsafe ATL.CStringData* CloneStringData(ATL.CStringData* data)
	{
		if (*(int*)((nint)data + 12) >= 0)
		{
			InterlockedIncrement((int*)((nint)data + 12));
			return data;
		}
		int length = *(int*)((nint)data + 4);
		ATL.CStringData* copy = AllocateStringData(length);
		*(int*)((nint)copy + 4) = length;
		CopyWideChars((char*)((nint)copy + 16), length + 1, (char*)((nint)data + 16), length + 1);
		return copy;
	}

	/// <summary>
	/// Fork: the string gets a buffer of its own with room for nLength characters, holding as much of
	/// the old text as fits, and gives up its reference to the old buffer.
	/// </summary>
	internal static unsafe void ForkStringBuffer(ATL.CSimpleString* self, int nLength)
	{
		ATL.CStringData* data = (ATL.CStringData*)(*(int*)self - 16);
		int length = *(int*)((nint)data + 4);
		ATL.CStringData* copy = AllocateStringData(nLength);
		int count = (length < nLength ? length : nLength) + 1;
		CopyWideChars((char*)((nint)copy + 16), count, (char*)((nint)data + 16), count);
		*(int*)((nint)copy + 4) = length;
		ReleaseStringData(data);
		*(int*)self = (int)((nint)copy + 16);
	}

	/// <summary>
	/// PrepareStringWrite reallocates only a buffer that nobody else holds, so moving its text into a
	/// larger buffer is a fork whose release frees the old one.
	/// </summary>
	internal static unsafe void ReallocateStringBuffer(ATL.CSimpleString* self, int nLength)
	{
		ForkStringBuffer(self, nLength);
	}

	/// <summary>
	/// SetLength: the new length must fit the allocation (E_INVALIDARG otherwise), and the text is
	/// terminated there.
	/// </summary>
	internal static unsafe void ReleaseStringBufferSetLength(ATL.CSimpleString* self, int nNewLength)
	{
		ATL.CStringData* data = (ATL.CStringData*)(*(int*)self - 16);
		if (nNewLength < 0 || nNewLength > *(int*)((nint)data + 8)) AtlThrowHResult(-2147024809);
		*(int*)((nint)data + 4) = nNewLength;
		*(short*)(*(int*)self + nNewLength * 2) = 0;
	}

	/// <summary>
	/// CSimpleString::SetString. Length 0 empties the string: an unlocked buffer goes back to the nil
	/// string, a locked one keeps its buffer at length 0. Otherwise pszSrc may point into this very
	/// buffer, which GetStringBuffer can move, so its offset is taken first and the text is moved
	/// from the new place.
	/// </summary>
	internal static unsafe void SetString(ATL.CSimpleString* self, char* pszSrc, int nLength)
	{
		ATL.CStringData* data = (ATL.CStringData*)(*(int*)self - 16);
		if (nLength == 0)
		{
			if (*(int*)((nint)data + 4) == 0) return;
			if (*(int*)((nint)data + 12) < 0)
			{
				ReleaseStringBufferSetLength(self, 0);
				return;
			}
			ReleaseStringData(data);
			*(int*)self = (int)((nint)GetNilString() + 16);
			return;
		}
		if (pszSrc == null) AtlThrowHResult(-2147024809);
		nuint offset = (nuint)((nint)pszSrc - *(int*)self >> 1);
		nuint length = (nuint)(*(int*)((nint)data + 4));
		char* buffer = GetStringBuffer(self, nLength);
		int allocated = *(int*)(*(int*)self - 8);
		if (offset <= length)
		{
			AtlCrtErrorCheck(memmove_s(buffer, (uint)(allocated * 2), (void*)((nint)buffer + (nint)offset * 2), (uint)(nLength * 2)));
		}
		else
		{
			CopyWideChars(buffer, allocated, pszSrc, nLength);
		}
		ReleaseStringBufferSetLength(self, nLength);
	}

	/// <summary>
	/// The text of a CString as a managed string: the length sits 12 bytes before the characters.
	/// </summary>
	internal static unsafe string ToManagedString(ATL.CString* str)
	{
		return MarshalWideChars((char*)(*(int*)str), (uint)(*(int*)(*(int*)str - 12)));
	}

	/// <summary>
	/// A CString made from a managed string, as the native program makes one from its text; a null
	/// string makes the empty CString.
	/// </summary>
	internal static unsafe ATL.CString* ConstructString(ATL.CString* self, string text)
	{
		fixed (char* chars = text)
		{
			return ConstructString(self, chars);
		}
	}
}
