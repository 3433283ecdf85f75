internal partial class Module1
{
	/// <summary>
	/// _Reserve: room for count more elements. When the spare capacity is short, the elements move
	/// to new storage of GrowXVectorTo(size + count) elements; the old ones are destroyed and their
	/// storage freed. Vector layout: first @0, last @4, end @8, allocator @12.
	/// </summary>
	internal static unsafe void ReserveVariants(std.VariantVector* self, uint count)
	{
		// The vector holds 16-byte elements, so each pointer difference is shifted right by 4 to
		// count elements: with first 0x1000, last 0x1030 and end 0x1040 there are 3 elements and 1
		// spare slot, so a count of 2 asks GrowVariantVectorTo for room for 5.
		int first = *(int*)self;
		int last = *(int*)((nint)self + 4);
		int end = *(int*)((nint)self + 8);
		// When the spare slots already cover count, including a count of 0, the vector is left
		// untouched and no storage moves.
		if ((uint)(end - last >> 4) < count)
		{
			uint size = (uint)(last - first >> 4);
			uint capacity = GrowVariantVectorTo(self, size + count);
			_variant_t* storage = (_variant_t*)@new(capacity * 16u);
			// The elements are moved into the new storage before the old range is destroyed, so
			// each value has a live home at every step; swapping these two calls would destroy the
			// values before they are moved.
			UninitializedMoveVariants(self, (_variant_t*)first, (_variant_t*)last, storage);
			DestroyVariantRangeInVector(self, (_variant_t*)first, (_variant_t*)last);
			// The old block is returned with its full capacity, end minus first, not with the
			// element count, since that is how much was allocated.
			DeallocateVariants((std.VariantAllocator*)((nint)self + 12), (_variant_t*)first, (uint)(end - first >> 4));
			*(int*)self = (int)storage;
			*(int*)((nint)self + 4) = (int)storage + (int)(size * 16u);
			*(int*)((nint)self + 8) = (int)storage + (int)(capacity * 16u);
		}
	}

	/// <summary>
	/// Same steps as ReserveVariants for 8-byte elements, the object word and the count word of a
	/// DataRowPtr, so differences are shifted right by 3: first 0x2000, last 0x2010 and end 0x2018
	/// give size 2 and 1 spare slot.
	/// </summary>
	internal static unsafe void ReserveDataRowPtrs(std.DataRowPtrVector* self, uint count)
	{
		int first = *(int*)self;
		int last = *(int*)((nint)self + 4);
		int end = *(int*)((nint)self + 8);
		if ((uint)(end - last >> 3) < count)
		{
			uint size = (uint)(last - first >> 3);
			uint capacity = GrowDataRowPtrVectorTo(self, size + count);
			boost.DataRowPtr* storage = (boost.DataRowPtr*)@new(capacity * 8u);
			UninitializedMoveDataRowPtrs(self, (boost.DataRowPtr*)first, (boost.DataRowPtr*)last, storage);
			// The old slots are destroyed only after their contents sit in the new storage, then
			// freed with their full capacity.
			DestroyDataRowPtrRangeInVector(self, (boost.DataRowPtr*)first, (boost.DataRowPtr*)last);
			DeallocateDataRowPtrs((std.DataRowPtrAllocator*)((nint)self + 12), (boost.DataRowPtr*)first, (uint)(end - first >> 3));
			*(int*)self = (int)storage;
			*(int*)((nint)self + 4) = (int)storage + (int)(size * 8u);
			*(int*)((nint)self + 8) = (int)storage + (int)(capacity * 8u);
		}
	}

	internal static unsafe void ReserveDataTablePtrs(std.DataTablePtrVector* self, uint count)
	{
		int first = *(int*)self;
		int last = *(int*)((nint)self + 4);
		int end = *(int*)((nint)self + 8);
		// Spare capacity is compared in element units, so a count that fits the remaining 8-byte
		// slots needs no new storage.
		if ((uint)(end - last >> 3) < count)
		{
			uint size = (uint)(last - first >> 3);
			uint capacity = GrowDataTablePtrVectorTo(self, size + count);
			boost.DataTablePtr* storage = (boost.DataTablePtr*)@new(capacity * 8u);
			UninitializedMoveDataTablePtrs(self, (boost.DataTablePtr*)first, (boost.DataTablePtr*)last, storage);
			DestroyDataTablePtrRangeInVector(self, (boost.DataTablePtr*)first, (boost.DataTablePtr*)last);
			DeallocateDataTablePtrs((std.DataTablePtrAllocator*)((nint)self + 12), (boost.DataTablePtr*)first, (uint)(end - first >> 3));
			*(int*)self = (int)storage;
			*(int*)((nint)self + 4) = (int)storage + (int)(size * 8u);
			*(int*)((nint)self + 8) = (int)storage + (int)(capacity * 8u);
		}
	}

	internal static unsafe void ReserveDataParameterPtrs(std.DataParameterPtrVector* self, uint count)
	{
		int first = *(int*)self;
		int last = *(int*)((nint)self + 4);
		int end = *(int*)((nint)self + 8);
		// Same reserve path as the other pointer vectors; after it, last sits size elements and
		// end capacity elements past the new first.
		if ((uint)(end - last >> 3) < count)
		{
			uint size = (uint)(last - first >> 3);
			uint capacity = GrowDataParameterPtrVectorTo(self, size + count);
			boost.DataParameterPtr* storage = (boost.DataParameterPtr*)@new(capacity * 8u);
			UninitializedMoveDataParameterPtrs(self, (boost.DataParameterPtr*)first, (boost.DataParameterPtr*)last, storage);
			DestroyDataParameterPtrRangeInVector(self, (boost.DataParameterPtr*)first, (boost.DataParameterPtr*)last);
			DeallocateDataParameterPtrs((std.DataParameterPtrAllocator*)((nint)self + 12), (boost.DataParameterPtr*)first, (uint)(end - first >> 3));
			*(int*)self = (int)storage;
			*(int*)((nint)self + 4) = (int)storage + (int)(size * 8u);
			*(int*)((nint)self + 8) = (int)storage + (int)(capacity * 8u);
		}
	}

	/// <summary>
	/// _Uninit_copy: each element of [_First, _Last) is copy-constructed in the raw storage at _Dest,
	/// and the end of the copies is returned.
	/// </summary>
	internal static unsafe _variant_t* UninitializedCopyVariants(_variant_t* _First, _variant_t* _Last, _variant_t* _Dest, std.VariantAllocator* _Al, int _Unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		// The guard keeps the do-while body from running on an empty range, which returns _Dest as
		// given.
		if (_First != _Last)
		{
			do
			{
				// Each element is copy-constructed through the allocator into raw memory, so the
				// destination needs no prior construction.
				ConstructVariantAt(_Al, _Dest, _First);
				_Dest = (_variant_t*)((nint)_Dest + 16);
				_First = (_variant_t*)((nint)_First + 16);
			} while (_First != _Last);
		}
		// The returned end of the copies is where the caller's last pointer should point.
		return _Dest;
	}

	internal static unsafe boost.DataRowPtr* UninitializedCopyDataRowPtrs(boost.DataRowPtr* _First, boost.DataRowPtr* _Last, boost.DataRowPtr* _Dest, std.DataRowPtrAllocator* _Al, int _Unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			do
			{
				// Both cursors advance by 8 bytes, one pointer element, per copy.
				ConstructDataRowPtrAt(_Al, _Dest, _First);
				_Dest = (boost.DataRowPtr*)((nint)_Dest + 8);
				_First = (boost.DataRowPtr*)((nint)_First + 8);
			} while (_First != _Last);
		}
		return _Dest;
	}

	internal static unsafe boost.DataTablePtr* UninitializedCopyDataTablePtrs(boost.DataTablePtr* _First, boost.DataTablePtr* _Last, boost.DataTablePtr* _Dest, std.DataTablePtrAllocator* _Al, int _Unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			do
			{
				ConstructDataTablePtrAt(_Al, _Dest, _First);
				_Dest = (boost.DataTablePtr*)((nint)_Dest + 8);
				_First = (boost.DataTablePtr*)((nint)_First + 8);
			} while (_First != _Last);
		}
		return _Dest;
	}

	internal static unsafe boost.DataParameterPtr* UninitializedCopyDataParameterPtrs(boost.DataParameterPtr* _First, boost.DataParameterPtr* _Last, boost.DataParameterPtr* _Dest, std.DataParameterPtrAllocator* _Al, int _Unused, std._Nonscalar_ptr_iterator_tag tag)
	{
		if (_First != _Last)
		{
			do
			{
				ConstructDataParameterPtrAt(_Al, _Dest, _First);
				_Dest = (boost.DataParameterPtr*)((nint)_Dest + 8);
				_First = (boost.DataParameterPtr*)((nint)_First + 8);
			} while (_First != _Last);
		}
		return _Dest;
	}

	internal static unsafe ATL.CString* UninitializedCopyStrings(std.StringIterator _First, std.StringIterator _Last, ATL.CString* _Dest, std.StringAllocator* _Al, std._Nonscalar_ptr_iterator_tag tag)
	{
		// A string iterator is the element's address; CString elements are one 4-byte word.
		while (StringIteratorNotEqual(&_First, &_Last))
		{
			// The iterator's single word is the address of the source CString, so it is passed
			// straight to ConstructStringAt.
			ConstructStringAt(_Dest, (ATL.CString*)(*(int*)&_First));
			_Dest = (ATL.CString*)((nint)_Dest + 4);
			*(int*)&_First = *(int*)&_First + 4;
		}
		// For equal iterators nothing is built and _Dest comes back unchanged.
		return _Dest;
	}
}
