internal partial class Module1
{
	/// <summary>
	/// The GcHandleBase constructor: a new GcHandleBaseObject (@0 unused, @4 an AutoGcRoot of target),
	/// made by make_shared and held by the smart pointer at +4.
	/// </summary>
	internal static unsafe BelretecGcHandleBase* ConstructGcHandleBase(BelretecGcHandleBase* self, object target)
	{
		// The temporary owner is an 8-byte smart pointer laid out as a long. Its object word at +0
		// stays 0, and AllocateSharedObject stores the new block in its count word at +4.
		long owner = 0;
		// A size of 8 covers the unused word and the AutoGcRoot, so the allocation is 20 + 8 = 28
		// bytes and obj is the block's address plus 20.
		int obj = AllocateSharedObject(SharedCountType.GcHandleBaseObject, 8u, (boost.detail.shared_count*)((nint)(&owner) + 4));
		// The root at obj+4 is deleter+8 inside the block, which is where
		// ReleaseGcHandleBaseObjectDeleter looks for it.
		ConstructAutoGcRoot((msclr.AutoGcRoot*)(obj + 4), target);
		*(byte*)(obj - 4) = 1;
		// The flag at obj-4 is now set, so the deleter destroys the root when this block's last
		// use goes. self+4 is built from the owner's block and points at obj.
		ConstructGcHandleBaseObjectPtr((boost.GcHandleBaseObjectPtr*)((nint)self + 4), (boost.GcHandleBaseObjectPtr*)&owner, (BelretecGcHandleBaseObject*)obj);
		// The temporary is destroyed only after self+4 has been built from its block.
		DestroyGcHandleBaseObjectPtr((boost.GcHandleBaseObjectPtr*)&owner);
		return self;
	}

	/// <summary>
	/// What boost::make_shared does for every type: a control block of the given type with one use
	/// and one weak count, its deleter at +16 (the initialized flag, still clear, then the object),
	/// and room for the object. The owner's count takes the block; the object's address is returned.
	/// </summary>
	private static unsafe int AllocateSharedObject(SharedCountType type, uint size, boost.detail.shared_count* owner)
	{
		// @12 the owned pointer stays 0: make_shared's block owns through its deleter instead.
		int block = ConstructSharedCount((int)@new(20u + size), type, 0);
		*(int*)(block + 16) = 0;
		*(int*)owner = block;
		// Adding 20 to the block skips the 16-byte header and the 4-byte flag. A 20-byte wrapper
		// therefore takes a 40-byte allocation, and a 28-byte one takes 48.
		return block + 20;
	}

	/// <summary>
	/// A control block's header: @0 its type, @4 one use, @8 one weak count, @12 the owned pointer.
	/// </summary>
	private static unsafe int ConstructSharedCount(int block, SharedCountType type, int pointer)
	{
		*(int*)block = (int)type;
		*(int*)(block + 4) = 1;
		*(int*)(block + 8) = 1;
		*(int*)(block + 12) = pointer;
		// Both counts start at 1. The use belongs to the first owner. The weak count is the one
		// all uses hold together, and ReleaseSharedCount drops it only after the last use has
		// disposed of the object.
		return block;
	}

	/// <summary>
	/// The wrapper's constructor: @0 its native vtable and @4 its handle's (neither is read here),
	/// the handle's GcHandleBase at +8 rooting target. The parameter wrappers (28 bytes) add the
	/// parameter view's GcHandleBase at +16, which shares the first one's GcHandleBaseObject.
	/// </summary>
	private static unsafe int ConstructImp(int imp, uint size, object target)
	{
		*(int*)imp = 0;
		*(int*)(imp + 4) = 0;
		// The GcHandleBase at +8 takes 12 bytes: a word, then its 8-byte smart pointer at +12.
		// That brings the wrapper to the 20 bytes used for most types.
		ConstructGcHandleBase((BelretecGcHandleBase*)(imp + 8), target);
		// Only the 28-byte parameter wrappers have the second GcHandleBase at +16. Its smart
		// pointer at +20 is assigned from the one at +12, so both bases reach one
		// GcHandleBaseObject and one root of target.
		if (size == 28u) AssignGcHandleBaseObjectPtr((boost.GcHandleBaseObjectPtr*)(imp + 20), (boost.GcHandleBaseObjectPtr*)(imp + 12));
		return imp;
	}

	/// <summary>
	/// boost::make_shared of a wrapper: the block, the wrapper built in it, the flag set. The owner
	/// (object word 0, as in boost) takes the block's count.
	/// </summary>
	private static unsafe int MakeSharedImp(SharedCountType type, uint size, long* owner, object target)
	{
		// The wrapper is built in place at the object address, after the owner already holds the
		// block.
		int imp = ConstructImp(AllocateSharedObject(type, size, (boost.detail.shared_count*)((nint)owner + 4)), size, target);
		*(byte*)(imp - 4) = 1;
		// The flag at imp-4 is set only after ConstructImp returns. If construction throws, the
		// flag stays clear and the block's dispose skips the wrapper's destructor.
		return imp;
	}

	/// <summary>
	/// shared_ptr(new XImp(target)): the wrapper in memory of its own, owned by a pointer block of the
	/// given type (@12 the wrapper), whose dispose deletes it. self gets the wrapper and the block.
	/// </summary>
	private static unsafe void* MakeOwnedImp(SharedCountType type, void* self, object target)
	{
		// The 20-byte wrapper gets memory of its own instead of a place inside the block, so
		// deleting it on dispose and freeing the block on destroy are separate steps.
		int imp = ConstructImp((int)@new(20u), 20u, target);
		*(int*)self = imp;
		*(int*)((nint)self + 4) = ConstructSharedCount((int)@new(16u), type, imp);
		// The 16-byte block is only the header, with no flag or deleter area. Its @12 word holds
		// imp so dispose can find the wrapper, and self's words are the object, then the count.
		return self;
	}

	/// <summary>
	/// Each make_shared factory below follows this shape: make the block into a stack owner, build
	/// self from the owner and the wrapper, then destroy the owner.
	/// </summary>
	internal static unsafe boost.DataParameterImpPtr* MakeDataParameterImpPtr(boost.DataParameterImpPtr* self, System.Data.IDataParameter parameter)
	{
		// Zeroing the whole long keeps the object word at 0, as make_shared leaves it. The count
		// word is overwritten by AllocateSharedObject.
		long owner = 0;
		// An IDataParameter gets the plain 20-byte wrapper, with one GcHandleBase, unlike the
		// 28-byte DbParameter and SqlCeParameter wrappers.
		BelretecIDataParameterImp* imp = (BelretecIDataParameterImp*)MakeSharedImp(SharedCountType.DataParameterImp, 20u, &owner, parameter);
		// self's object word becomes imp, the address the To methods read back as the wrapper.
		ConstructDataParameterImpPtr(self, (boost.DataParameterImpPtr*)&owner, imp);
		// The owner is destroyed last, after self has been built from its block.
		DestroyDataParameterImpPtr((boost.DataParameterImpPtr*)&owner);
		return self;
	}

	/// <summary>
	/// The block is tagged DataRowImp, and DispatchSharedCount uses that tag to pick
	/// ReleaseDataRowImpDeleter and DestroyDataRowImpBlock.
	/// </summary>
	internal static unsafe boost.DataRowImpPtr* MakeDataRowImpPtr(boost.DataRowImpPtr* self, System.Data.DataRow row)
	{
		long owner = 0;
		BelretecDataRowImp* imp = (BelretecDataRowImp*)MakeSharedImp(SharedCountType.DataRowImp, 20u, &owner, row);
		ConstructDataRowImpPtr(self, (boost.DataRowImpPtr*)&owner, imp);
		DestroyDataRowImpPtr((boost.DataRowImpPtr*)&owner);
		return self;
	}

	/// <summary>
	/// The wrapper roots dataSet through its GcHandleBase, so a DataSet created inline by the
	/// caller, as in RenameDataSet, stays reachable while the pointer holds the block.
	/// </summary>
	internal static unsafe boost.DataSetImpPtr* MakeDataSetImpPtr(boost.DataSetImpPtr* self, System.Data.DataSet dataSet)
	{
		long owner = 0;
		BelretecDataSetImp* imp = (BelretecDataSetImp*)MakeSharedImp(SharedCountType.DataSetImp, 20u, &owner, dataSet);
		ConstructDataSetImpPtr(self, (boost.DataSetImpPtr*)&owner, imp);
		DestroyDataSetImpPtr((boost.DataSetImpPtr*)&owner);
		return self;
	}

	/// <summary>
	/// The block takes the DataSourceEnumeratorImp tag, not EnumeratorImp, which
	/// MakeEnumeratorImpPtr uses for plain IEnumerator targets.
	/// </summary>
	internal static unsafe boost.DataSourceEnumeratorImpPtr* MakeDataSourceEnumeratorImpPtr(boost.DataSourceEnumeratorImpPtr* self, System.Data.Common.DbDataSourceEnumerator enumerator)
	{
		long owner = 0;
		BelretecDbDataSourceEnumeratorImp* imp = (BelretecDbDataSourceEnumeratorImp*)MakeSharedImp(SharedCountType.DataSourceEnumeratorImp, 20u, &owner, enumerator);
		ConstructDataSourceEnumeratorImpPtr(self, (boost.DataSourceEnumeratorImpPtr*)&owner, imp);
		DestroyDataSourceEnumeratorImpPtr((boost.DataSourceEnumeratorImpPtr*)&owner);
		return self;
	}

	internal static unsafe boost.DataTableImpPtr* MakeDataTableImpPtr(boost.DataTableImpPtr* self, System.Data.DataTable table)
	{
		long owner = 0;
		BelretecDataTableImp* imp = (BelretecDataTableImp*)MakeSharedImp(SharedCountType.DataTableImp, 20u, &owner, table);
		ConstructDataTableImpPtr(self, (boost.DataTableImpPtr*)&owner, imp);
		DestroyDataTableImpPtr((boost.DataTableImpPtr*)&owner);
		return self;
	}

	internal static unsafe boost.DbCommandBuilderImpPtr* MakeDbCommandBuilderImpPtr(boost.DbCommandBuilderImpPtr* self, System.Data.Common.DbCommandBuilder builder)
	{
		long owner = 0;
		BelretecDbCommandBuilderImp* imp = (BelretecDbCommandBuilderImp*)MakeSharedImp(SharedCountType.DbCommandBuilderImp, 20u, &owner, builder);
		ConstructDbCommandBuilderImpPtr(self, (boost.DbCommandBuilderImpPtr*)&owner, imp);
		DestroyDbCommandBuilderImpPtr((boost.DbCommandBuilderImpPtr*)&owner);
		return self;
	}

	/// <summary>
	/// StoreAndReadBack passes a command created from its connection, and its wrapper is released
	/// before the connection's.
	/// </summary>
	internal static unsafe boost.DbCommandImpPtr* MakeDbCommandImpPtr(boost.DbCommandImpPtr* self, System.Data.Common.DbCommand command)
	{
		long owner = 0;
		BelretecDbCommandImp* imp = (BelretecDbCommandImp*)MakeSharedImp(SharedCountType.DbCommandImp, 20u, &owner, command);
		ConstructDbCommandImpPtr(self, (boost.DbCommandImpPtr*)&owner, imp);
		DestroyDbCommandImpPtr((boost.DbCommandImpPtr*)&owner);
		return self;
	}

	internal static unsafe boost.DbDataAdapterImpPtr* MakeDbDataAdapterImpPtr(boost.DbDataAdapterImpPtr* self, System.Data.Common.DbDataAdapter adapter)
	{
		long owner = 0;
		BelretecDbDataAdapterImp* imp = (BelretecDbDataAdapterImp*)MakeSharedImp(SharedCountType.DbDataAdapterImp, 20u, &owner, adapter);
		ConstructDbDataAdapterImpPtr(self, (boost.DbDataAdapterImpPtr*)&owner, imp);
		DestroyDbDataAdapterImpPtr((boost.DbDataAdapterImpPtr*)&owner);
		return self;
	}

	/// <summary>
	/// The reader handed in is already executing, so Read on the wrapper steps through rows of that
	/// result.
	/// </summary>
	internal static unsafe boost.DbDataReaderImpPtr* MakeDbDataReaderImpPtr(boost.DbDataReaderImpPtr* self, System.Data.Common.DbDataReader reader)
	{
		long owner = 0;
		BelretecDbDataReaderImp* imp = (BelretecDbDataReaderImp*)MakeSharedImp(SharedCountType.DbDataReaderImp, 20u, &owner, reader);
		ConstructDbDataReaderImpPtr(self, (boost.DbDataReaderImpPtr*)&owner, imp);
		DestroyDbDataReaderImpPtr((boost.DbDataReaderImpPtr*)&owner);
		return self;
	}

	internal static unsafe boost.DbParameterCollectionImpPtr* MakeDbParameterCollectionImpPtr(boost.DbParameterCollectionImpPtr* self, System.Data.Common.DbParameterCollection parameters)
	{
		long owner = 0;
		BelretecDbParameterCollectionImp* imp = (BelretecDbParameterCollectionImp*)MakeSharedImp(SharedCountType.DbParameterCollectionImp, 20u, &owner, parameters);
		ConstructDbParameterCollectionImpPtr(self, (boost.DbParameterCollectionImpPtr*)&owner, imp);
		DestroyDbParameterCollectionImpPtr((boost.DbParameterCollectionImpPtr*)&owner);
		return self;
	}

	/// <summary>
	/// This is a 28-byte wrapper in a 48-byte block. Both of its GcHandleBases root the one
	/// parameter through a shared GcHandleBaseObject.
	/// </summary>
	internal static unsafe boost.DbParameterImpPtr* MakeDbParameterImpPtr(boost.DbParameterImpPtr* self, System.Data.Common.DbParameter parameter)
	{
		long owner = 0;
		BelretecDbParameterImp* imp = (BelretecDbParameterImp*)MakeSharedImp(SharedCountType.DbParameterImp, 28u, &owner, parameter);
		ConstructDbParameterImpPtr(self, (boost.DbParameterImpPtr*)&owner, imp);
		DestroyDbParameterImpPtr((boost.DbParameterImpPtr*)&owner);
		return self;
	}

	internal static unsafe boost.DbTransactionImpPtr* MakeDbTransactionImpPtr(boost.DbTransactionImpPtr* self, System.Data.Common.DbTransaction transaction)
	{
		long owner = 0;
		BelretecDbTransactionImp* imp = (BelretecDbTransactionImp*)MakeSharedImp(SharedCountType.DbTransactionImp, 20u, &owner, transaction);
		ConstructDbTransactionImpPtr(self, (boost.DbTransactionImpPtr*)&owner, imp);
		DestroyDbTransactionImpPtr((boost.DbTransactionImpPtr*)&owner);
		return self;
	}

	internal static unsafe boost.EnumeratorImpPtr* MakeEnumeratorImpPtr(boost.EnumeratorImpPtr* self, System.Collections.IEnumerator enumerator)
	{
		long owner = 0;
		BelretecIEnumeratorImp* imp = (BelretecIEnumeratorImp*)MakeSharedImp(SharedCountType.EnumeratorImp, 20u, &owner, enumerator);
		ConstructEnumeratorImpPtr(self, (boost.EnumeratorImpPtr*)&owner, imp);
		DestroyEnumeratorImpPtr((boost.EnumeratorImpPtr*)&owner);
		return self;
	}

	internal static unsafe boost.MgdObjectImpPtr* MakeMgdObjectImpPtr(boost.MgdObjectImpPtr* self, object value)
	{
		long owner = 0;
		BelretecMgdObjectImp* imp = (BelretecMgdObjectImp*)MakeSharedImp(SharedCountType.MgdObjectImp, 20u, &owner, value);
		ConstructMgdObjectImpPtr(self, (boost.MgdObjectImpPtr*)&owner, imp);
		DestroyMgdObjectImpPtr((boost.MgdObjectImpPtr*)&owner);
		return self;
	}

	/// <summary>
	/// This wrapper has the same 28-byte layout as the DbParameter wrapper, which is why
	/// GetSqlCeParameter reads the base 16 bytes in.
	/// </summary>
	internal static unsafe boost.SqlCeParameterImpPtr* MakeSqlCeParameterImpPtr(boost.SqlCeParameterImpPtr* self, System.Data.SqlServerCe.SqlCeParameter parameter)
	{
		long owner = 0;
		BelretecSqlCeParameterImp* imp = (BelretecSqlCeParameterImp*)MakeSharedImp(SharedCountType.SqlCeParameterImp, 28u, &owner, parameter);
		ConstructSqlCeParameterImpPtr(self, (boost.SqlCeParameterImpPtr*)&owner, imp);
		DestroySqlCeParameterImpPtr((boost.SqlCeParameterImpPtr*)&owner);
		return self;
	}

	/// <summary>
	/// The pointer block's tag is DbConnection. DispatchSharedCount acts on it only on dispose,
	/// since a 16-byte block has no deleter to destroy.
	/// </summary>
	internal static unsafe boost.DbConnectionImpPtr* MakeDbConnectionImpPtr(boost.DbConnectionImpPtr* self, System.Data.Common.DbConnection connection)
	{
		return (boost.DbConnectionImpPtr*)MakeOwnedImp(SharedCountType.DbConnection, self, connection);
	}

	internal static unsafe boost.DbProviderFactoryImpPtr* MakeDbProviderFactoryImpPtr(boost.DbProviderFactoryImpPtr* self, System.Data.Common.DbProviderFactory factory)
	{
		// Like the connection, a provider factory is owned through a pointer block, not
		// make_shared.
		return (boost.DbProviderFactoryImpPtr*)MakeOwnedImp(SharedCountType.DbProviderFactory, self, factory);
	}

	internal static unsafe boost.SqlCeEngineImpPtr* MakeSqlCeEngineImpPtr(boost.SqlCeEngineImpPtr* self, System.Data.SqlServerCe.SqlCeEngine engine)
	{
		return (boost.SqlCeEngineImpPtr*)MakeOwnedImp(SharedCountType.SqlCeEngine, self, engine);
	}

	/// <summary>
	/// The managed object behind a handle is the target of the handle's GcHandleBase at +4.
	/// </summary>
	internal static unsafe System.Data.DataRow GetDataRow(DataRowHandle* self)
	{
		// With the handle at wrapper+4, handle+4 is wrapper+8, the GcHandleBase ConstructImp
		// built. The cast throws InvalidCastException when the target is of another type and lets
		// null through.
		return (System.Data.DataRow)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.DataSet GetDataSet(DataSetHandle* self)
	{
		return (System.Data.DataSet)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.DataTable GetDataTable(DataTableHandle* self)
	{
		return (System.Data.DataTable)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.Common.DbCommandBuilder GetDbCommandBuilder(DbCommandBuilderHandle* self)
	{
		return (System.Data.Common.DbCommandBuilder)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.Common.DbCommand GetDbCommand(DbCommandHandle* self)
	{
		return (System.Data.Common.DbCommand)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.Common.DbConnection GetDbConnection(DbConnectionHandle* self)
	{
		// StoreAndReadBack reaches its managed connection this way through ToDbConnection.
		return (System.Data.Common.DbConnection)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.Common.DbDataAdapter GetDbDataAdapter(DbDataAdapterHandle* self)
	{
		return (System.Data.Common.DbDataAdapter)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.Common.DbDataReader GetDbDataReader(DbDataReaderHandle* self)
	{
		return (System.Data.Common.DbDataReader)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.Common.DbParameterCollection GetDbParameterCollection(DbParameterCollectionHandle* self)
	{
		return (System.Data.Common.DbParameterCollection)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.Common.DbProviderFactory GetDbProviderFactory(DbProviderFactoryHandle* self)
	{
		return (System.Data.Common.DbProviderFactory)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.Common.DbTransaction GetDbTransaction(DbTransactionHandle* self)
	{
		return (System.Data.Common.DbTransaction)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.IDataParameter GetDataParameter(DataParameterHandle* self)
	{
		return (System.Data.IDataParameter)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Collections.IEnumerator GetEnumerator(EnumeratorHandle* self)
	{
		return (System.Collections.IEnumerator)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	internal static unsafe System.Data.SqlServerCe.SqlCeEngine GetSqlCeEngine(SqlCeEngineHandle* self)
	{
		return (System.Data.SqlServerCe.SqlCeEngine)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// The parameter wrappers reach their parameter through the parameter view's GcHandleBase, 16 bytes
	/// into the wrapper.
	/// </summary>
	internal static unsafe System.Data.Common.DbParameter GetDbParameter(DbParameterHandle* self)
	{
		// The offset is 16 bytes past self, not the 4 the other getters use. It reaches the second
		// GcHandleBase, which only 28-byte wrappers set up.
		return (System.Data.Common.DbParameter)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 16));
	}

	internal static unsafe System.Data.SqlServerCe.SqlCeParameter GetSqlCeParameter(SqlCeParameterHandle* self)
	{
		return (System.Data.SqlServerCe.SqlCeParameter)GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 16));
	}

	internal static unsafe object GetMgdObjectValue(MgdObjectHandle* self)
	{
		return GetGcHandleTarget((BelretecGcHandleBase*)((nint)self + 4));
	}

	/// <summary>
	/// The root lives inside the GcHandleBaseObject, which other GcHandleBases can share, so
	/// changing it here changes what every one of them reaches.
	/// </summary>
	internal static unsafe void SetMgdObjectValue(MgdObjectHandle* self, object value)
	{
		// The GcHandleBaseObject is at +8 of the handle (its base's pointer), its AutoGcRoot at +4.
		ResetAutoGcRoot((msclr.AutoGcRoot*)(*(int*)((nint)self + 8) + 4), value);
	}

	/// <summary>
	/// An empty smart pointer gives null. Otherwise its object word is the wrapper, whose handle sits
	/// at +4.
	/// </summary>
	internal static unsafe System.Data.DataRow ToDataRow(boost.DataRowPtr* pointer)
	{
		// The first 4 bytes are the object word, and 0 means an empty pointer.
		int imp = *(int*)pointer;
		// For example, a wrapper at 1000 gives a handle at 1004, whose GcHandleBase at 1008 is the
		// one ConstructImp built at +8.
		return imp != 0 ? GetDataRow((DataRowHandle*)(imp + 4)) : null;
	}

	internal static unsafe System.Data.DataSet ToDataSet(boost.DataSetPtr* pointer)
	{
		int imp = *(int*)pointer;
		return imp != 0 ? GetDataSet((DataSetHandle*)(imp + 4)) : null;
	}

	internal static unsafe System.Data.DataTable ToDataTable(boost.DataTablePtr* pointer)
	{
		int imp = *(int*)pointer;
		return imp != 0 ? GetDataTable((DataTableHandle*)(imp + 4)) : null;
	}

	internal static unsafe System.Data.Common.DbCommand ToDbCommand(boost.DbCommandPtr* pointer)
	{
		int imp = *(int*)pointer;
		return imp != 0 ? GetDbCommand((DbCommandHandle*)(imp + 4)) : null;
	}

	internal static unsafe System.Data.Common.DbConnection ToDbConnection(boost.DbConnectionPtr* pointer)
	{
		int imp = *(int*)pointer;
		// A pointer from MakeDbConnectionImpPtr also works here: MakeOwnedImp puts the wrapper in
		// the object word, and the wrapper has the same +4 handle layout.
		return imp != 0 ? GetDbConnection((DbConnectionHandle*)(imp + 4)) : null;
	}

	internal static unsafe System.Data.Common.DbDataAdapter ToDbDataAdapter(boost.DbDataAdapterPtr* pointer)
	{
		int imp = *(int*)pointer;
		return imp != 0 ? GetDbDataAdapter((DbDataAdapterHandle*)(imp + 4)) : null;
	}

	internal static unsafe System.Data.Common.DbTransaction ToDbTransaction(boost.DbTransactionPtr* pointer)
	{
		int imp = *(int*)pointer;
		return imp != 0 ? GetDbTransaction((DbTransactionHandle*)(imp + 4)) : null;
	}

	internal static unsafe object ToObject(boost.ObjectPtr* pointer)
	{
		// The object word is the MgdObject wrapper, and the value is its handle's target.
		int imp = *(int*)pointer;
		// An empty pointer gives null without touching any handle.
		return imp != 0 ? GetMgdObjectValue((MgdObjectHandle*)(imp + 4)) : null;
	}
}
