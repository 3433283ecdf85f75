using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

// CString string resources from a module's string table.
public unsafe class ResourceTests
{
	const ushort English = 0x409;

	// A PE image as the loader maps it, whose only resource is string block 1 (ids 0 to 15) in one
	// language: root at 0x200, then the type, name and language directories, the data entry and,
	// at 0x300, the block.
	static HINSTANCE__* Image(ushort language, params string[] strings)
	{
		var block = new List<byte>();
		for (int i = 0; i < 16; i++)
		{
			string text = i < strings.Length ? strings[i] : "";
			block.AddRange(BitConverter.GetBytes((ushort)text.Length));
			block.AddRange(Encoding.Unicode.GetBytes(text));
		}
		byte* image = Native.New<byte>(0x300 + block.Count);
		image[0] = (byte)'M';
		image[1] = (byte)'Z';
		*(int*)(image + 0x3C) = 0x40;
		*(int*)(image + 0x40) = 0x4550;
		*(ushort*)(image + 0x54) = 224;
		*(ushort*)(image + 0x58) = 0x10B;
		*(int*)(image + 0xC8) = 0x200;
		*(int*)(image + 0xCC) = 0x100 + block.Count;
		foreach (var (at, id, target) in new[] { (0x200, 6, unchecked((int)0x80000018)), (0x218, 1, unchecked((int)0x80000030)), (0x230, language, 0x48) })
		{
			*(ushort*)(image + at + 14) = 1;
			*(int*)(image + at + 16) = id;
			*(int*)(image + at + 20) = target;
		}
		*(int*)(image + 0x248) = 0x300;
		*(int*)(image + 0x24C) = block.Count;
		for (int i = 0; i < block.Count; i++) image[0x300 + i] = block[i];
		return (HINSTANCE__*)image;
	}

	[Fact]
	public void StringsLoadFromTheInstancesTable()
	{
		HINSTANCE__* instance = Image(English, "", "Hello from the table", "", "", "", "Fifth");
		ATL.CString* text = Native.String("before");
		Assert.Equal(1, Module1.LoadStringResource(text, instance, 1u));
		Assert.Equal("Hello from the table", Native.Text(text));
		Assert.Equal(1, Module1.LoadStringResource(text, instance, 5u));
		Assert.Equal("Fifth", Native.Text(text));

		// An empty entry, and an id in a block the table lacks, leave the string as it was.
		Assert.Equal(0, Module1.LoadStringResource(text, instance, 2u));
		Assert.Equal(0, Module1.LoadStringResource(text, instance, 16u));
		Assert.Equal("Fifth", Native.Text(text));
		Native.Free(text);
	}

	[Fact]
	public void LanguageFormFindsTheSameEntryInItsLanguageOnly()
	{
		HINSTANCE__* instance = Image(English, "", "Hello");
		ATL.ATLSTRINGRESOURCEIMAGE* entry = Module1.FindStringResourceImage(instance, 1u, English);
		Assert.Equal((nint)Module1.FindStringResourceImage(instance, 1u), (nint)entry);
		Assert.Equal("Hello", new string((char*)((byte*)entry + 2), 0, *(ushort*)entry));
		Assert.True(Module1.FindStringResourceImage(instance, 1u, 0x407) == null);
	}

	[Fact]
	public void ResourceIdsAboveSixteenBitsAreRefused()
	{
		ATL.CString* text = Native.String("kept");
		Assert.False(Module1.LoadStringFromResourceId(text, (void*)0x10000));
		Assert.Equal("kept", Native.Text(text));
		Native.Free(text);
	}

	[Fact]
	public void IdAloneSearchesTheLibrarysOwnImage()
	{
		// The library's image, mapped section by section, holds its version resource where the
		// loader would put it, and no string table.
		HINSTANCE__* library = Module1.GetModuleInstance(null, 0);
		Assert.True(Module1.GetModuleInstance(null, 1) == null);
		HRSRC__* version = Module1.FindResourceW(library, (char*)1, (char*)16);
		byte* data = (byte*)Module1.LockResource(Module1.LoadResource(library, version));
		Assert.Equal("VS_VERSION_INFO", new string((char*)(data + 6), 0, 15));
		Assert.True(Module1.SizeofResource(library, version) > 100u);

		ATL.CString* text = Native.String("kept");
		Assert.Equal(0, Module1.LoadStringResource(text, 1u));
		Assert.True(Module1.LoadStringFromResourceId(text, (void*)1));
		Assert.Equal("kept", Native.Text(text));
		Native.Free(text);

		// Constructed from a resource ID, the string loads that resource (none here) and does not
		// read the ID as text.
		text = Module1.ConstructString(Native.New<ATL.CString>(4), (char*)1);
		Assert.Equal("", Native.Text(text));
		Native.Free(text);
	}
}
