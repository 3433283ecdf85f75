using System;
using Xunit;

// CStrings and vectors as the native program uses them.
public unsafe class StringVectorTests
{
	[Fact]
	public void CStringCopiesShareUntilWrittenAndGrowThroughGetBuffer()
	{
		ATL.CString* original = Native.String("abc");
		ATL.CString* copy = Module1.CopyString(Native.New<ATL.CString>(4), original);
		Assert.Equal("abc", Native.Text(copy));
		Assert.Equal(*(int*)original, *(int*)copy);

		// Writing to the copy past its allocated length forks it; the original keeps its text.
		char* buffer = Module1.GetStringBuffer((ATL.CSimpleString*)copy, 40);
		Assert.NotEqual(*(int*)original, *(int*)copy);
		Assert.True(*(int*)(*(int*)copy - 8) >= 40);
		for (int i = 0; i < 40; i++) buffer[i] = (char)('a' + i % 26);
		Module1.ReleaseStringBufferSetLength((ATL.CSimpleString*)copy, 40);
		Assert.Equal("abcdefghijklmnopqrstuvwxyzabcdefghijklmn", Native.Text(copy));
		Assert.Equal("abc", Native.Text(original));

		// The only holder grows in place of a fork, keeping its text.
		Module1.GetStringBuffer((ATL.CSimpleString*)original, 100);
		Assert.Equal("abc", Native.Text(original));

		// An empty text takes the string back to the one nil string.
		Module1.AssignString((ATL.CSimpleString*)original, (char*)null);
		ATL.CString* empty = Native.String("");
		Assert.Equal("", Native.Text(original));
		Assert.Equal(*(int*)empty, *(int*)original);
		Native.Free(empty);
		Native.Free(original);
		Native.Free(copy);
	}

	[Fact]
	public void CStringAssignsFromItsOwnBufferAndRefusesBadLengths()
	{
		ATL.CString* s = Native.String("hello world");
		Module1.AssignString((ATL.CSimpleString*)s, (char*)(*(int*)s + 12));
		Assert.Equal("world", Native.Text(s));

		Assert.Throws<ArgumentException>(() => Module1.GetStringBuffer((ATL.CSimpleString*)s, -1));
		Assert.Throws<ArgumentException>(() => Module1.ReleaseStringBufferSetLength((ATL.CSimpleString*)s, 1000));
		Native.Free(s);
	}

	[Fact]
	public void VariantVectorKeepsEveryElementThroughGrowthAndSelfPushBack()
	{
		std.VariantVector* vector = Native.New<std.VariantVector>(16);
		for (int i = 0; i < 19; i++)
		{
			_variant_t* item = Native.Variant("item" + i);
			Module1.PushBackVariant(vector, item);
			Module1.VariantClear((tagVARIANT*)item);
		}
		int first = *(int*)vector;
		Assert.Equal(19, *(int*)((byte*)vector + 8) - first >> 4);

		// The vector is full: pushing back its own first element moves it before it is copied.
		Module1.PushBackVariant(vector, (_variant_t*)first);
		first = *(int*)vector;
		Assert.Equal(20, *(int*)((byte*)vector + 4) - first >> 4);
		Assert.Equal(28, *(int*)((byte*)vector + 8) - first >> 4);
		for (int i = 0; i < 19; i++) Assert.Equal("item" + i, Native.Value((void*)(first + 16 * i)));
		Assert.Equal("item0", Native.Value((void*)(first + 16 * 19)));
		Module1.DestroyVariantVector(vector);
		Assert.Equal(0, *(int*)vector);
	}
}
