using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// The address of this library's image in the arena, the module's first resource instance.
	/// </summary>
	private static int moduleImage;

	/// <summary>
	/// Maps a PE file as the Windows loader does: SizeOfImage bytes holding the headers, then each
	/// section at its virtual address. The image's address is its instance handle. PE offsets:
	/// e_lfanew @60; from the NT headers, the section count @6 and the optional header's size @20,
	/// SizeOfImage @80 and SizeOfHeaders @84; in a 40-byte section header, the virtual address @12,
	/// the raw size @16 and the raw offset @20.
	/// </summary>
	private static unsafe int MapImage(byte[] file)
	{
		int nt = BitConverter.ToInt32(file, 60);
		byte[] image = new byte[BitConverter.ToInt32(file, nt + 80)];
		Buffer.BlockCopy(file, 0, image, 0, BitConverter.ToInt32(file, nt + 84));
		int section = nt + 24 + BitConverter.ToUInt16(file, nt + 20);
		for (int i = 0; i < BitConverter.ToUInt16(file, nt + 6); i++, section += 40)
		{
			int address = BitConverter.ToInt32(file, section + 12);
			int size = Math.Min(BitConverter.ToInt32(file, section + 16), image.Length - address);
			Buffer.BlockCopy(file, BitConverter.ToInt32(file, section + 20), image, address, size);
		}
		void* mapped = @new((uint)image.Length);
		Marshal.Copy(image, 0, (IntPtr)mapped, image.Length);
		return (int)mapped;
	}

	/// <summary>
	/// AtlFindStringResourceInstance: the first of the module's resource instances whose string table
	/// has an entry for nID in the language, or null.
	/// </summary>
	internal static unsafe HINSTANCE__* FindStringResourceInstance(uint nID, ushort wLanguage)
	{
		HINSTANCE__* instance;
		for (int i = 0; (instance = GetModuleInstance(null, i)) != null; i++)
		{
			if (FindStringResourceImage(instance, nID, wLanguage) != null) return instance;
		}
		return null;
	}

	/// <summary>
	/// The entry for id in a string block: the block holds 16 entries, each a 16-bit length and that
	/// many characters, and id's low 4 bits pick the entry. A missing or empty entry gives null.
	/// </summary>
	internal static unsafe ATL.ATLSTRINGRESOURCEIMAGE* GetStringResourceImage(HINSTANCE__* hInstance, HRSRC__* hResource, uint id)
	{
		void* data = LoadResource(hInstance, hResource);
		if (data == null) return null;
		byte* image = (byte*)LockResource(data);
		if (image == null) return null;
		byte* end = image + SizeofResource(hInstance, hResource);
		for (uint index = id & 15u; index > 0u && image < end; index--)
		{
			image += 2 + *(ushort*)image * 2;
		}
		if (image >= end || *(ushort*)image == 0) return null;
		return (ATL.ATLSTRINGRESOURCEIMAGE*)image;
	}
}
