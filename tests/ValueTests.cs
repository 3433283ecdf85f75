/*
 * Exercises the native wrappers for boxed managed values, enumerators and VARIANT vectors. Boxed
 * wraps an object in a smart pointer and returns its wrapper, so each setter called on the wrapper
 * can be checked by turning the pointer back into an object with ToObject. Errors are checked as
 * Catch reads the native exception, or as the managed exception a refused VARIANT copy raises.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

// Boxed values, enumerators and errors as the native side sees them.
public unsafe class ValueTests
{
	/// <summary>
	/// The same arena smart pointer serves as an ObjectPtr for ToObject and DestroyObjectPtr, and
	/// its first word gives the wrapper the setters take.
	/// </summary>
	static BelretecMgdObjectImp* Boxed(object value, out boost.ObjectPtr* pointer)
	{
		pointer = (boost.ObjectPtr*)Module1.MakeMgdObjectImpPtr(Native.New<boost.MgdObjectImpPtr>(8), value);
		return Native.Imp<BelretecMgdObjectImp>(pointer);
	}

	[Fact]
	public void MgdObjectKeepsDecimalGuidAndBytes()
	{
		BelretecMgdObjectImp* value = Boxed(null, out boost.ObjectPtr* pointer);
		Module1.MgdObjectSetDecimal(value, Native.Decimal(-1.50m));
		// -1.50m keeps its scale of 2, so "-1.50" shows that both the sign byte and the scale byte
		// written by Native.Decimal survive.
		Assert.Equal("-1.50", Module1.ToObject(pointer).ToString());

		Guid guid = Guid.NewGuid();
		Module1.MgdObjectSetGuid(value, Native.Guid(guid));
		Assert.Equal(guid, Module1.ToObject(pointer));

		byte[] bytes = { 0, 9, 8, 7, 6 };
		// Copies four bytes starting at index 1: 9, 8, 7, 6.
		fixed (byte* source = bytes) Module1.MgdObjectSetBytes(value, source, 1, 4);
		byte* buffer = stackalloc byte[4];
		// A null buffer returns the stored length, 4.
		Assert.Equal(4L, Module1.MgdObjectGetBytes(value, 0L, null, 0, 0));
		// Reading from field offset 2 asks for 3 bytes, but only 7 and 6 remain, so the call
		// returns 2.
		Assert.Equal(2L, Module1.MgdObjectGetBytes(value, 2L, buffer, 0, 3));
		Assert.Equal(new byte[] { 7, 6 }, new[] { buffer[0], buffer[1] });

		// ulong.MaxValue has its top bit set, so a value read back as signed would not match.
		ulong large = ulong.MaxValue;
		Module1.MgdObjectSetUInt64(value, &large);
		Assert.Equal(large, Module1.MgdObjectGetUInt64(value));
		Module1.MgdObjectSetVariant(value, Native.Variant("from a variant"));
		Assert.Equal("from a variant", Module1.ToObject(pointer));
		Module1.DestroyObjectPtr(pointer);
	}

	[Fact]
	public void GetterOfTheWrongTypeRaisesTheNativeException()
	{
		BelretecMgdObjectImp* value = Boxed("text", out boost.ObjectPtr* pointer);
		// Asking a boxed string for an Int32 gives the native exception with the managed
		// InvalidCastException's type name, its HResult and a non-empty message.
		var error = Native.Catch(() => Module1.MgdObjectGetInt32(value));
		Assert.Equal(typeof(InvalidCastException).FullName, error.Type);
		Assert.Equal(new InvalidCastException().HResult, error.HResult);
		Assert.False(string.IsNullOrEmpty(error.Message));
		Module1.DestroyObjectPtr(pointer);
	}

	[Fact]
	public void EnumeratorMovesThroughItsItemsAndAgainAfterReset()
	{
		var items = new[] { 1, 2, 3 };
		boost.EnumeratorImpPtr* pointer = Module1.MakeEnumeratorImpPtr(Native.New<boost.EnumeratorImpPtr>(8), items.GetEnumerator());
		BelretecIEnumeratorImp* enumerator = Native.Imp<BelretecIEnumeratorImp>(pointer);
		// Three MoveNext calls succeed over three items, the fourth fails, and Reset starts the
		// enumerator over.
		for (int i = 0; i < 3; i++) Assert.True(Module1.MoveNext(enumerator));
		Assert.False(Module1.MoveNext(enumerator));
		Module1.ResetEnumerator(enumerator);
		Assert.True(Module1.MoveNext(enumerator));
		Module1.DestroyEnumeratorImpPtr(pointer);
	}

	[Fact]
	public void VariantThatVariantCopyRefusesRaisesItsHResult()
	{
		std.VariantVector* vector = Native.New<std.VariantVector>(16);
		_variant_t* unknown = Native.New<_variant_t>(16);
		*(short*)unknown = 0x0FFF;
		var error = Assert.ThrowsAny<Exception>(() => Module1.PushBackVariant(vector, unknown));
		Assert.Equal(unchecked((int)0x80020008), error.HResult);
		Assert.Equal(0, *(int*)((byte*)vector + 4) - *(int*)vector);
		Module1.DestroyVariantVector(vector);
	}
}
