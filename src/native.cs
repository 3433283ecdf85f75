// The native half's types, as the managed code sees them: opaque structs reached only through
// pointers, and enums that are only cast.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost
{
	/// <summary>
	/// Gives managed names to native C++ types so that pointers to them can be written in managed
	/// code. Each struct carries NativeCppClassAttribute, which marks it as an unmanaged type. None
	/// of them declares a field, so managed code can neither read nor build one and can only pass
	/// pointers to it along. The enums declare no members and get their values by cast. Nothing
	/// here holds state or runs, so no order of calls applies, but renaming a type or moving it to
	/// another namespace makes it a different managed type, and any code that names it must change
	/// with it.
	/// </summary>
	[NativeCppClass] internal struct ObjectPtr { }
	/// <summary>
	/// A C# struct with no fields still has a managed size of one byte. So sizeof, and pointer
	/// arithmetic on these types, step by one byte and not by the native size. That is why they
	/// stay behind pointers and are never copied or indexed.
	/// </summary>
	[NativeCppClass] internal struct DataRowPtr { }
	[NativeCppClass] internal struct DataSetPtr { }
	[NativeCppClass] internal struct DataTablePtr { }
	[NativeCppClass] internal struct DbCommandPtr { }
	[NativeCppClass] internal struct DbCommandBuilderPtr { }
	[NativeCppClass] internal struct DbConnectionPtr { }
	[NativeCppClass] internal struct DbDataAdapterPtr { }
	[NativeCppClass] internal struct DbDataReaderPtr { }
	[NativeCppClass] internal struct DataSourceEnumeratorPtr { }
	[NativeCppClass] internal struct DbParameterPtr { }
	[NativeCppClass] internal struct DbParameterCollectionPtr { }
	[NativeCppClass] internal struct DbProviderFactoryPtr { }
	[NativeCppClass] internal struct DbTransactionPtr { }
	[NativeCppClass] internal struct DataParameterPtr { }
	[NativeCppClass] internal struct EnumeratorPtr { }
	[NativeCppClass] internal struct SqlCeEnginePtr { }
	[NativeCppClass] internal struct SqlCeParameterPtr { }
	[NativeCppClass] internal struct DataParameterImpPtr { }
	[NativeCppClass] internal struct DataRowImpPtr { }
	[NativeCppClass] internal struct DataSetImpPtr { }
	[NativeCppClass] internal struct DataSourceEnumeratorImpPtr { }
	[NativeCppClass] internal struct DataTableImpPtr { }
	[NativeCppClass] internal struct DbCommandBuilderImpPtr { }
	[NativeCppClass] internal struct DbCommandImpPtr { }
	[NativeCppClass] internal struct DbConnectionImpPtr { }
	[NativeCppClass] internal struct DbDataAdapterImpPtr { }
	[NativeCppClass] internal struct DbDataReaderImpPtr { }
	[NativeCppClass] internal struct DbParameterCollectionImpPtr { }
	[NativeCppClass] internal struct DbParameterImpPtr { }
	[NativeCppClass] internal struct DbProviderFactoryImpPtr { }
	[NativeCppClass] internal struct DbTransactionImpPtr { }
	[NativeCppClass] internal struct EnumeratorImpPtr { }
	[NativeCppClass] internal struct MgdObjectImpPtr { }
	[NativeCppClass] internal struct SqlCeEngineImpPtr { }
	[NativeCppClass] internal struct SqlCeParameterImpPtr { }
	[NativeCppClass] internal struct GcHandleBaseObjectPtr { }
}

namespace boost.detail
{
	/// <summary>
	/// Most of these pair up by prefix as a Block and a Deleter, and the last three Deleters stand
	/// alone. Being empty, a pointer to one of them and a pointer to any other struct in this file
	/// differ only in type name. Converting between them needs an explicit cast, and that cast
	/// checks nothing.
	/// </summary>
	[NativeCppClass] internal struct shared_count { }
	[NativeCppClass] internal struct sp_counted_base { }
	[NativeCppClass] internal struct DataParameterImpBlock { }
	[NativeCppClass] internal struct DataParameterImpDeleter { }
	[NativeCppClass] internal struct DataRowImpBlock { }
	[NativeCppClass] internal struct DataRowImpDeleter { }
	[NativeCppClass] internal struct DataSetImpBlock { }
	[NativeCppClass] internal struct DataSetImpDeleter { }
	[NativeCppClass] internal struct DataSourceEnumeratorImpBlock { }
	[NativeCppClass] internal struct DataSourceEnumeratorImpDeleter { }
	[NativeCppClass] internal struct DataTableImpBlock { }
	[NativeCppClass] internal struct DataTableImpDeleter { }
	[NativeCppClass] internal struct DbCommandBuilderImpBlock { }
	[NativeCppClass] internal struct DbCommandBuilderImpDeleter { }
	[NativeCppClass] internal struct DbCommandImpBlock { }
	[NativeCppClass] internal struct DbCommandImpDeleter { }
	[NativeCppClass] internal struct DbConnectionImpBlock { }
	[NativeCppClass] internal struct DbConnectionImpDeleter { }
	[NativeCppClass] internal struct DbDataAdapterImpBlock { }
	[NativeCppClass] internal struct DbDataAdapterImpDeleter { }
	[NativeCppClass] internal struct DbDataReaderImpBlock { }
	[NativeCppClass] internal struct DbDataReaderImpDeleter { }
	[NativeCppClass] internal struct DbParameterCollectionImpBlock { }
	[NativeCppClass] internal struct DbParameterCollectionImpDeleter { }
	[NativeCppClass] internal struct DbParameterImpBlock { }
	[NativeCppClass] internal struct DbParameterImpDeleter { }
	[NativeCppClass] internal struct DbProviderFactoryImpBlock { }
	[NativeCppClass] internal struct DbProviderFactoryImpDeleter { }
	[NativeCppClass] internal struct DbTransactionImpBlock { }
	[NativeCppClass] internal struct DbTransactionImpDeleter { }
	[NativeCppClass] internal struct EnumeratorImpBlock { }
	[NativeCppClass] internal struct EnumeratorImpDeleter { }
	[NativeCppClass] internal struct GcHandleBaseObjectBlock { }
	[NativeCppClass] internal struct GcHandleBaseObjectDeleter { }
	[NativeCppClass] internal struct MgdObjectImpBlock { }
	[NativeCppClass] internal struct MgdObjectImpDeleter { }
	[NativeCppClass] internal struct SqlCeEngineImpBlock { }
	[NativeCppClass] internal struct SqlCeEngineImpDeleter { }
	[NativeCppClass] internal struct SqlCeParameterImpBlock { }
	[NativeCppClass] internal struct SqlCeParameterImpDeleter { }
	[NativeCppClass] internal struct DbConnectionDeleter { }
	[NativeCppClass] internal struct DbProviderFactoryDeleter { }
	[NativeCppClass] internal struct SqlCeEngineDeleter { }
}

namespace std
{
	[NativeCppClass] internal struct VariantVector { }
	[NativeCppClass] internal struct VariantAllocator { }
	[NativeCppClass] internal struct DataRowPtrVector { }
	[NativeCppClass] internal struct DataRowPtrAllocator { }
	[NativeCppClass] internal struct DataTablePtrVector { }
	[NativeCppClass] internal struct DataTablePtrAllocator { }
	[NativeCppClass] internal struct DataParameterPtrVector { }
	[NativeCppClass] internal struct DataParameterPtrAllocator { }
	[NativeCppClass] internal struct StringVector { }
	[NativeCppClass] internal struct StringAllocator { }
	/// <summary>
	/// This is the only struct in the file given a size. StructLayout fixes it at 4 bytes, so
	/// sizeof, pointer steps and by-value copies use 4 bytes for it, while every other struct here
	/// counts as one byte.
	/// </summary>
	[NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct StringIterator { }
	[NativeCppClass] internal struct _Container_base0 { }
	[NativeCppClass] internal struct _Nonscalar_ptr_iterator_tag { }
	[NativeCppClass] internal struct exception { }
}

namespace ATL
{
	[NativeCppClass] internal struct CString { }
	[NativeCppClass] internal struct CSimpleString { }
	[NativeCppClass] internal struct CStringData { }
	[NativeCppClass] internal struct ATLSTRINGRESOURCEIMAGE { }
	[NativeCppClass] internal struct CAtlBaseModule { }
}

namespace BelretecSystem
{
	/// <summary>
	/// BelretecSystem.Object is a separate type from System.Object. Code that imports both
	/// namespaces must qualify Object, or the name is ambiguous.
	/// </summary>
	[NativeCppClass] internal struct Object { }
}

namespace BelretecSystem.Data
{
	/// <summary>
	/// Several names here, such as DataRow, CommandType, DbType and IsolationLevel, are also names
	/// of System.Data types. With both namespaces imported they must be qualified, and a value of
	/// one can't stand for the other.
	/// </summary>
	[NativeCppClass] internal struct DataRow { }
	/// <summary>
	/// An enum with no members still has int as its underlying type and keeps any integer cast into
	/// it unchanged. ToString gives the bare number, and Enum.IsDefined is false for every value,
	/// so managed code can neither name nor validate these values.
	/// </summary>
	internal enum CatalogLocation { }
	internal enum CommandType { }
	internal enum ConflictOption { }
	internal enum ConnectionState { }
	internal enum DataRowState { }
	internal enum DataRowVersion { }
	internal enum DbType { }
	internal enum IsolationLevel { }
	internal enum MissingSchemaAction { }
	internal enum ParameterDirection { }
	internal enum SchemaSerializationMode { }
	internal enum SerializationFormat { }
	internal enum SqlDbType { }
	internal enum XmlReadMode { }
	internal enum XmlWriteMode { }
}

namespace BelretecSystem.Data.Common
{
	/// <summary>
	/// These share their names with classes in System.Data.Common but are unrelated empty structs.
	/// A pointer to one is not a reference to the managed class and can't be converted to one.
	/// </summary>
	[NativeCppClass] internal struct DbCommand { }
	[NativeCppClass] internal struct DbConnection { }
	[NativeCppClass] internal struct DbParameter { }
	[NativeCppClass] internal struct DbParameterCollection { }
	[NativeCppClass] internal struct DbProviderFactory { }
}

namespace BelretecSystem.Data.SqlServerCe
{
	[NativeCppClass] internal struct SqlCeEngine { }
	[NativeCppClass] internal struct SqlCeParameter { }
	/// <summary>
	/// These follow the same rule as the enums above: int-backed, without names, and holding
	/// whatever number is cast in.
	/// </summary>
	internal enum RepairOption { }
	internal enum VerifyOption { }
}

namespace msclr
{
	/// <summary>
	/// AutoGcRoot is empty here as well, so whatever it keeps can't be reached through this type
	/// from managed code.
	/// </summary>
	[NativeCppClass] internal struct AutoGcRoot { }
}

namespace msclr.interop.details
{
	/// <summary>
	/// CharBuffer is likewise empty, so its contents can't be read through this struct.
	/// </summary>
	[NativeCppClass] internal struct CharBuffer { }
}

/// <summary>
/// These and the structs that follow sit in the global namespace, so code uses them without a
/// prefix. Any other global type of the same name in the assembly would clash with them.
/// </summary>
[NativeCppClass] internal struct BelretecDataRowImp { }
[NativeCppClass] internal struct BelretecDataSetImp { }
[NativeCppClass] internal struct BelretecDataTableImp { }
[NativeCppClass] internal struct BelretecDbCommandBuilderImp { }
[NativeCppClass] internal struct BelretecDbCommandImp { }
[NativeCppClass] internal struct BelretecDbConnectionImp { }
[NativeCppClass] internal struct BelretecDbDataAdapterImp { }
[NativeCppClass] internal struct BelretecDbDataReaderImp { }
[NativeCppClass] internal struct BelretecDbDataSourceEnumeratorImp { }
[NativeCppClass] internal struct BelretecDbParameterCollectionImp { }
[NativeCppClass] internal struct BelretecDbParameterImp { }
[NativeCppClass] internal struct BelretecDbProviderFactoryImp { }
[NativeCppClass] internal struct BelretecDbTransactionImp { }
[NativeCppClass] internal struct BelretecIDataParameterImp { }
[NativeCppClass] internal struct BelretecIEnumeratorImp { }
[NativeCppClass] internal struct BelretecMgdObjectImp { }
[NativeCppClass] internal struct BelretecSqlCeEngineImp { }
[NativeCppClass] internal struct BelretecSqlCeParameterImp { }
[NativeCppClass] internal struct BelretecGcHandleBase { }
[NativeCppClass] internal struct BelretecGcHandleBaseObject { }
[NativeCppClass] internal struct BelretecMgdException { }
[NativeCppClass] internal struct BelretecMgdSqlCeException { }
/// <summary>
/// Handle and HandleOwner come in pairs sharing one prefix. Like the rest they are empty, so which
/// one a pointer refers to is kept only by its declared type.
/// </summary>
[NativeCppClass] internal struct DataParameterHandle { }
[NativeCppClass] internal struct DataParameterHandleOwner { }
[NativeCppClass] internal struct DataRowHandle { }
[NativeCppClass] internal struct DataRowHandleOwner { }
[NativeCppClass] internal struct DataSetHandle { }
[NativeCppClass] internal struct DataSetHandleOwner { }
[NativeCppClass] internal struct DataSourceEnumeratorHandle { }
[NativeCppClass] internal struct DataSourceEnumeratorHandleOwner { }
[NativeCppClass] internal struct DataTableHandle { }
[NativeCppClass] internal struct DataTableHandleOwner { }
[NativeCppClass] internal struct DbCommandBuilderHandle { }
[NativeCppClass] internal struct DbCommandBuilderHandleOwner { }
[NativeCppClass] internal struct DbCommandHandle { }
[NativeCppClass] internal struct DbCommandHandleOwner { }
[NativeCppClass] internal struct DbConnectionHandle { }
[NativeCppClass] internal struct DbConnectionHandleOwner { }
[NativeCppClass] internal struct DbDataAdapterHandle { }
[NativeCppClass] internal struct DbDataAdapterHandleOwner { }
[NativeCppClass] internal struct DbDataReaderHandle { }
[NativeCppClass] internal struct DbDataReaderHandleOwner { }
[NativeCppClass] internal struct DbParameterCollectionHandle { }
[NativeCppClass] internal struct DbParameterCollectionHandleOwner { }
[NativeCppClass] internal struct DbParameterHandle { }
[NativeCppClass] internal struct DbParameterHandleOwner { }
[NativeCppClass] internal struct DbProviderFactoryHandle { }
[NativeCppClass] internal struct DbProviderFactoryHandleOwner { }
[NativeCppClass] internal struct DbTransactionHandle { }
[NativeCppClass] internal struct DbTransactionHandleOwner { }
[NativeCppClass] internal struct EnumeratorHandle { }
[NativeCppClass] internal struct EnumeratorHandleOwner { }
[NativeCppClass] internal struct MgdObjectHandle { }
[NativeCppClass] internal struct MgdObjectHandleOwner { }
[NativeCppClass] internal struct SqlCeEngineHandle { }
[NativeCppClass] internal struct SqlCeEngineHandleOwner { }
[NativeCppClass] internal struct SqlCeParameterHandle { }
[NativeCppClass] internal struct SqlCeParameterHandleOwner { }
/// <summary>
/// Only the DbParameter and SqlCeParameter prefixes also get a HandleRoot struct.
/// </summary>
[NativeCppClass] internal struct DbParameterHandleRoot { }
[NativeCppClass] internal struct SqlCeParameterHandleRoot { }
[NativeCppClass] internal struct GcRoot { }
/// <summary>
/// _variant_t, tagVARIANT, tagDEC and _GUID are declared without fields. A variant, decimal or GUID
/// value can't be read through these types in managed code, only passed by pointer.
/// </summary>
[NativeCppClass] internal struct _variant_t { }
[NativeCppClass] internal struct tagVARIANT { }
[NativeCppClass] internal struct tagDEC { }
[NativeCppClass] internal struct _GUID { }
[NativeCppClass] internal struct HINSTANCE__ { }
[NativeCppClass] internal struct HRSRC__ { }
/// <summary>
/// The critical section is opaque too: a pointer to it can be passed on, but its lock state can't
/// be seen or changed through this type.
/// </summary>
[NativeCppClass] internal struct _RTL_CRITICAL_SECTION { }
[NativeCppClass] internal struct type_info { }
