internal partial class Module1
{
	/// <summary>
	/// The word at +0 of a control block names its C++ type in place of its vtable. Its one dispatch,
	/// DispatchSharedCount, picks how the block disposes of its object and how it is destroyed.
	/// </summary>
	internal enum SharedCountType
	{
		GcHandleBaseObject = 1,
		DataParameterImp,
		DataRowImp,
		DataSetImp,
		DataSourceEnumeratorImp,
		DataTableImp,
		DbCommandBuilderImp,
		DbCommandImp,
		DbDataAdapterImp,
		DbDataReaderImp,
		DbParameterCollectionImp,
		DbParameterImp,
		DbTransactionImp,
		EnumeratorImp,
		MgdObjectImp,
		SqlCeParameterImp,
		DbConnection,
		DbProviderFactory,
		SqlCeEngine,
	}

	/// <summary>
	/// The copy constructor of a shared_count: dst, not live yet, takes src's control block and adds
	/// a use to it (the use count sits at +4 of the block). An empty src leaves dst empty.
	/// </summary>
	internal static unsafe void CopySharedCount(boost.detail.shared_count* dst, boost.detail.shared_count* src)
	{
		int count = *(int*)src;
		*(int*)dst = count;
		if (count != 0) InterlockedIncrement((int*)(count + 4));
	}

	/// <summary>
	/// Drops one use of a control block: @0 its type, @4 the use count, @8 the weak count, @12 the
	/// owned pointer. The last use disposes of the object, then drops the weak count that all the
	/// uses hold together; when that reaches zero too, the block is destroyed and freed.
	/// </summary>
	internal static unsafe void ReleaseSharedCount(uint count)
	{
		if (InterlockedDecrement((int*)(count + 4u)) == 0)
		{
			DispatchSharedCount(count, false);
			if (InterlockedDecrement((int*)(count + 8u)) == 0)
			{
				DispatchSharedCount(count, true);
				free((void*)count);
			}
		}
	}

	/// <summary>
	/// Dispose (destroy false) or destroy, by the block's type. A make_shared block keeps its deleter
	/// at +16; a pointer block deletes the wrapper it owns at +12 and has nothing more to destroy.
	/// </summary>
	private static unsafe void DispatchSharedCount(uint count, bool destroy)
	{
		void* deleter = (void*)(count + 16u);
		switch ((SharedCountType)(*(int*)count))
		{
			case SharedCountType.GcHandleBaseObject:
				if (destroy) DestroyGcHandleBaseObjectBlock((boost.detail.GcHandleBaseObjectBlock*)count);
				else ReleaseGcHandleBaseObjectDeleter((boost.detail.GcHandleBaseObjectDeleter*)deleter);
				break;
			case SharedCountType.DataParameterImp:
				if (destroy) DestroyDataParameterImpBlock((boost.detail.DataParameterImpBlock*)count);
				else ReleaseDataParameterImpDeleter((boost.detail.DataParameterImpDeleter*)deleter);
				break;
			case SharedCountType.DataRowImp:
				if (destroy) DestroyDataRowImpBlock((boost.detail.DataRowImpBlock*)count);
				else ReleaseDataRowImpDeleter((boost.detail.DataRowImpDeleter*)deleter);
				break;
			case SharedCountType.DataSetImp:
				if (destroy) DestroyDataSetImpBlock((boost.detail.DataSetImpBlock*)count);
				else ReleaseDataSetImpDeleter((boost.detail.DataSetImpDeleter*)deleter);
				break;
			case SharedCountType.DataSourceEnumeratorImp:
				if (destroy) DestroyDataSourceEnumeratorImpBlock((boost.detail.DataSourceEnumeratorImpBlock*)count);
				else ReleaseDataSourceEnumeratorImpDeleter((boost.detail.DataSourceEnumeratorImpDeleter*)deleter);
				break;
			case SharedCountType.DataTableImp:
				if (destroy) DestroyDataTableImpBlock((boost.detail.DataTableImpBlock*)count);
				else ReleaseDataTableImpDeleter((boost.detail.DataTableImpDeleter*)deleter);
				break;
			case SharedCountType.DbCommandBuilderImp:
				if (destroy) DestroyDbCommandBuilderImpBlock((boost.detail.DbCommandBuilderImpBlock*)count);
				else ReleaseDbCommandBuilderImpDeleter((boost.detail.DbCommandBuilderImpDeleter*)deleter);
				break;
			case SharedCountType.DbCommandImp:
				if (destroy) DestroyDbCommandImpBlock((boost.detail.DbCommandImpBlock*)count);
				else ReleaseDbCommandImpDeleter((boost.detail.DbCommandImpDeleter*)deleter);
				break;
			case SharedCountType.DbDataAdapterImp:
				if (destroy) DestroyDbDataAdapterImpBlock((boost.detail.DbDataAdapterImpBlock*)count);
				else ReleaseDbDataAdapterImpDeleter((boost.detail.DbDataAdapterImpDeleter*)deleter);
				break;
			case SharedCountType.DbDataReaderImp:
				if (destroy) DestroyDbDataReaderImpBlock((boost.detail.DbDataReaderImpBlock*)count);
				else ReleaseDbDataReaderImpDeleter((boost.detail.DbDataReaderImpDeleter*)deleter);
				break;
			case SharedCountType.DbParameterCollectionImp:
				if (destroy) DestroyDbParameterCollectionImpBlock((boost.detail.DbParameterCollectionImpBlock*)count);
				else ReleaseDbParameterCollectionImpDeleter((boost.detail.DbParameterCollectionImpDeleter*)deleter);
				break;
			case SharedCountType.DbParameterImp:
				if (destroy) DestroyDbParameterImpBlock((boost.detail.DbParameterImpBlock*)count);
				else ReleaseDbParameterImpDeleter((boost.detail.DbParameterImpDeleter*)deleter);
				break;
			case SharedCountType.DbTransactionImp:
				if (destroy) DestroyDbTransactionImpBlock((boost.detail.DbTransactionImpBlock*)count);
				else ReleaseDbTransactionImpDeleter((boost.detail.DbTransactionImpDeleter*)deleter);
				break;
			case SharedCountType.EnumeratorImp:
				if (destroy) DestroyEnumeratorImpBlock((boost.detail.EnumeratorImpBlock*)count);
				else ReleaseEnumeratorImpDeleter((boost.detail.EnumeratorImpDeleter*)deleter);
				break;
			case SharedCountType.MgdObjectImp:
				if (destroy) DestroyMgdObjectImpBlock((boost.detail.MgdObjectImpBlock*)count);
				else ReleaseMgdObjectImpDeleter((boost.detail.MgdObjectImpDeleter*)deleter);
				break;
			case SharedCountType.SqlCeParameterImp:
				if (destroy) DestroySqlCeParameterImpBlock((boost.detail.SqlCeParameterImpBlock*)count);
				else ReleaseSqlCeParameterImpDeleter((boost.detail.SqlCeParameterImpDeleter*)deleter);
				break;
			case SharedCountType.DbConnection:
				if (!destroy) DisposeDbConnectionDeleter((boost.detail.DbConnectionDeleter*)count);
				break;
			case SharedCountType.DbProviderFactory:
				if (!destroy) DisposeDbProviderFactoryDeleter((boost.detail.DbProviderFactoryDeleter*)count);
				break;
			case SharedCountType.SqlCeEngine:
				if (!destroy) DisposeSqlCeEngineDeleter((boost.detail.SqlCeEngineDeleter*)count);
				break;
		}
	}

	/// <summary>
	/// make_shared's deleter: @0 the initialized flag, @4 the object itself. The object's destructor
	/// runs once and the flag is cleared, so the block's own destruction finds nothing left to do.
	/// Here the object is a GcHandleBaseObject (@4 its AutoGcRoot): its target is disposed when it is
	/// IDisposable, and the GC handle is freed.
	/// </summary>
	internal static unsafe void ReleaseGcHandleBaseObjectDeleter(boost.detail.GcHandleBaseObjectDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			msclr.AutoGcRoot* root = (msclr.AutoGcRoot*)((nint)self + 8);
			ResetAutoGcRoot(root, null);
			DestroyGcRoot((GcRoot*)root);
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDataParameterImpDeleter(boost.detail.DataParameterImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDataParameterImp((BelretecIDataParameterImp*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDataRowImpDeleter(boost.detail.DataRowImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDataRowHandleOwner((DataRowHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDataSetImpDeleter(boost.detail.DataSetImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDataSetHandleOwner((DataSetHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDataSourceEnumeratorImpDeleter(boost.detail.DataSourceEnumeratorImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDataSourceEnumeratorHandleOwner((DataSourceEnumeratorHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDataTableImpDeleter(boost.detail.DataTableImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDataTableHandleOwner((DataTableHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDbCommandBuilderImpDeleter(boost.detail.DbCommandBuilderImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDbCommandBuilderHandleOwner((DbCommandBuilderHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDbCommandImpDeleter(boost.detail.DbCommandImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDbCommandHandleOwner((DbCommandHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDbConnectionImpDeleter(boost.detail.DbConnectionImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDbConnectionHandleOwner((DbConnectionHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDbDataAdapterImpDeleter(boost.detail.DbDataAdapterImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDbDataAdapterHandleOwner((DbDataAdapterHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDbDataReaderImpDeleter(boost.detail.DbDataReaderImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDbDataReaderHandleOwner((DbDataReaderHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDbParameterCollectionImpDeleter(boost.detail.DbParameterCollectionImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDbParameterCollectionHandleOwner((DbParameterCollectionHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDbParameterImpDeleter(boost.detail.DbParameterImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDbParameterImp((BelretecDbParameterImp*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDbProviderFactoryImpDeleter(boost.detail.DbProviderFactoryImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDbProviderFactoryHandleOwner((DbProviderFactoryHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseDbTransactionImpDeleter(boost.detail.DbTransactionImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyDbTransactionHandleOwner((DbTransactionHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseEnumeratorImpDeleter(boost.detail.EnumeratorImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyEnumeratorHandleOwner((EnumeratorHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseMgdObjectImpDeleter(boost.detail.MgdObjectImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroyMgdObjectHandleOwner((MgdObjectHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseSqlCeEngineImpDeleter(boost.detail.SqlCeEngineImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroySqlCeEngineHandleOwner((SqlCeEngineHandleOwner*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void ReleaseSqlCeParameterImpDeleter(boost.detail.SqlCeParameterImpDeleter* self)
	{
		if (*(byte*)self != 0)
		{
			DestroySqlCeParameterImp((BelretecSqlCeParameterImp*)((nint)self + 4));
			*(byte*)self = 0;
		}
	}

	internal static unsafe void DeleteDbConnection(int pointer)
	{
		// checked_delete of the wrapper a pointer block owns: its destructor, then its memory.
		if (pointer != 0)
		{
			DestroyDbConnectionHandleOwner((DbConnectionHandleOwner*)pointer);
			delete((void*)pointer);
		}
	}

	internal static unsafe void DeleteDbProviderFactory(int pointer)
	{
		// checked_delete of the wrapper a pointer block owns: its destructor, then its memory.
		if (pointer != 0)
		{
			DestroyDbProviderFactoryHandleOwner((DbProviderFactoryHandleOwner*)pointer);
			delete((void*)pointer);
		}
	}

	internal static unsafe void DeleteSqlCeEngine(int pointer)
	{
		// checked_delete of the wrapper a pointer block owns: its destructor, then its memory.
		if (pointer != 0)
		{
			DestroySqlCeEngineHandleOwner((SqlCeEngineHandleOwner*)pointer);
			delete((void*)pointer);
		}
	}

	internal static unsafe void DestroyDataParameterImp(BelretecIDataParameterImp* self)
	{
		// The IDataParameter wrapper's destructor: its handle's GcHandleBase at +8.
		DestroyDataParameterHandleOwner((DataParameterHandleOwner*)self);
	}

	/// <summary>
	/// A GcHandleBase holds its GcHandleBaseObject through the smart pointer at +4.
	/// </summary>
	internal static unsafe void DestroyGcHandleBase(BelretecGcHandleBase* self)
	{
		DestroyGcHandleBaseObjectPtr((boost.GcHandleBaseObjectPtr*)((nint)self + 4));
	}

	internal static unsafe boost.DataRowPtr* CopyDataRowPtr(boost.DataRowPtr* self, boost.DataRowPtr* other)
	{
		// Copy construction: the object word, then the count through CopySharedCount.
		*(int*)self = *(int*)other;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)other + 4));
		return self;
	}

	internal static unsafe boost.DataTablePtr* CopyDataTablePtr(boost.DataTablePtr* self, boost.DataTablePtr* other)
	{
		// Copy construction: the object word, then the count through CopySharedCount.
		*(int*)self = *(int*)other;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)other + 4));
		return self;
	}

	internal static unsafe boost.DataParameterPtr* CopyDataParameterPtr(boost.DataParameterPtr* self, boost.DataParameterPtr* other)
	{
		// Copy construction: the object word, then the count through CopySharedCount.
		*(int*)self = *(int*)other;
		CopySharedCount((boost.detail.shared_count*)((nint)self + 4), (boost.detail.shared_count*)((nint)other + 4));
		return self;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe boost.DataRowPtr* AssignDataRowPtr(boost.DataRowPtr* self, boost.DataRowPtr* other)
	{
		// Copy and swap: the copy takes a use of other's count, then carries self's old one away.
		long copy;
		CopyDataRowPtr((boost.DataRowPtr*)&copy, other);
		SwapDataRowPtr(self, (boost.DataRowPtr*)&copy);
		DestroyDataRowPtr((boost.DataRowPtr*)&copy);
		return self;
	}
}
