/*
 * Declares the COM interfaces through which .NET code calls the GalvoMex component, giving each
 * member's dispatch ID and the marshaling of each argument: strings go as BSTRs, object values as
 * VARIANTs and component objects as interface pointers. Every C-prefixed interface but CRecord
 * repeats the GUID of the dual interface it extends and names a class by CoClass, so C# can create
 * it with new. The import engine is handed its data source, data sink and source schema by let_
 * methods and returns errors from Import through an out CErrors. Two outgoing dispatch interfaces
 * report progress as a double, each paired with a delegate and an _Event interface naming its
 * provider.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GalvoMex
{
    /// <summary>
    /// Being dual, the interface can be called through its vtable or through IDispatch by the
    /// DispIds given; CCSVDataSource declares the same GUID, so both names ask the object for one
    /// interface.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("380DE6D6-6453-4B3B-84C1-AE0146FE99A1")]
    public interface IDataSource
    {
        /// <summary>
        /// Value travels by reference as a VARIANT (UnmanagedType.Struct), so a caller passes a
        /// local object variable, as in SetParameter("Delimiter", ref delimiter).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] ref object Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// The caller hands Read the CErrors collection, and the records come back as a CRecords
        /// interface pointer rather than as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CRecords Read([In, MarshalAs(UnmanagedType.Interface)] CErrors Errors);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("B33BBC27-1C9F-4E05-B085-156E4D2F1939")]
    public interface IDataSourceError
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IError SpecialiseError([In, MarshalAs(UnmanagedType.Interface)] IError error);
    }

    /// <summary>
    /// Adds the data source's Progress event to IDataSource; through the CoClass attribute, new
    /// CCSVDataSource() in C# creates CCSVDataSourceClass.
    /// </summary>
    [ComImport, Guid("380DE6D6-6453-4B3B-84C1-AE0146FE99A1"), CoClass(typeof(CCSVDataSourceClass))]
    public interface CCSVDataSource : IDataSource, IDataSourceEvents_Event
    {
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("C04FB832-AFF6-43C3-A521-00B83346AD55")]
    public interface IErrors
    {
        /// <summary>
        /// Source goes as an IDispatch pointer, so it can be any automation object or null, while
        /// the other three arguments describe the error itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Add([In, MarshalAs(UnmanagedType.IDispatch)] object Source, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int ErrorCode, [In] int HelpContext);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void AddError([In, MarshalAs(UnmanagedType.Interface)] IError error);
    }

    [ComImport, Guid("C04FB832-AFF6-43C3-A521-00B83346AD55"), CoClass(typeof(CErrorsClass))]
    public interface CErrors : IErrors
    {
    }

    /// <summary>
    /// With no members declared, .NET code can hold and pass an IError through this interface but
    /// reads nothing from it.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("705767B7-A283-43B7-A0D2-4E894620384D")]
    public interface IError
    {
    }

    /// <summary>
    /// CFieldClass writes the Value and DefaultValue accessors as methods, and a method can't
    /// implement an interface property, so the interface declares the same methods.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("DC758E36-B66A-4980-A8E8-09304A57BA06")]
    public interface IField
    {
        /// <summary>
        /// The get and set accessors share DispId 4, as a property's get and put do under
        /// IDispatch, and SpecialName marks them as accessor methods; DefaultValue follows the same
        /// pattern under DispId 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Value();
        /// <summary>
        /// The new value is a VARIANT passed by reference, so callers hand over a local object
        /// variable, as in set_Value(ref value).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(4)]
        void set_Value([In, MarshalAs(UnmanagedType.Struct)] ref object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_DefaultValue();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(5)]
        void set_DefaultValue([In, MarshalAs(UnmanagedType.Struct)] ref object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSetting([In, MarshalAs(UnmanagedType.BStr)] string setting);
        /// <summary>
        /// Unlike set_Value, newVal goes by value, so a literal such as "a" can be passed directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void SetSetting([In, MarshalAs(UnmanagedType.BStr)] string setting, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        /// <summary>
        /// With no MarshalAs, recurse goes over as a VARIANT_BOOL, the default for bool on a COM
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CField Clone([In] bool recurse);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void CopySettingsTo([In, MarshalAs(UnmanagedType.Interface)] CField destField);
    }

    [ComImport, Guid("DC758E36-B66A-4980-A8E8-09304A57BA06"), CoClass(typeof(CFieldClass))]
    public interface CField : IField
    {
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("A7484EB7-857E-427A-A905-A28DF7A1E3AF")]
    public interface IFieldErrors
    {
        /// <summary>
        /// Like IErrors.Add, except that Source is typed as a CField interface rather than any
        /// IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] CField Source, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int ErrorCode, [In] int HelpContext);
    }

    [ComImport, Guid("A7484EB7-857E-427A-A905-A28DF7A1E3AF"), CoClass(typeof(CFieldErrorsClass))]
    public interface CFieldErrors : IFieldErrors
    {
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("666B9E9B-1AB6-44EC-A657-82F4C8EF8DC7")]
    public interface IFields
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] CField Field);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CField Find([In, MarshalAs(UnmanagedType.BStr)] string ID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void CleanUp();
    }

    [ComImport, Guid("666B9E9B-1AB6-44EC-A657-82F4C8EF8DC7"), CoClass(typeof(CFieldsClass))]
    public interface CFields : IFields
    {
    }

    /// <summary>
    /// The let_ accessors are methods here too, in the form CImportEngineClass declares them.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D140D76C-2F3D-42A9-A176-3778C10C138B")]
    public interface IImportEngine
    {
        /// <summary>
        /// DataSource is typed as the CCSVDataSource coclass interface rather than IDataSource, so
        /// only an object implementing CCSVDataSource can be handed over.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(1)]
        void let_DataSource([In, MarshalAs(UnmanagedType.Interface)] CCSVDataSource pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(2)]
        void let_DataSink([In, MarshalAs(UnmanagedType.Interface)] IDataSink pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(3)]
        void let_SourceSchema([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMDocument2 pVal);
        /// <summary>
        /// pErrors is an out parameter, so the engine supplies the collection and the caller gets
        /// it only when Import returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Import([In, MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.Interface)] out CErrors pErrors);
    }

    /// <summary>
    /// Adds the engine's ProgressEvent to IImportEngine; new CImportEngine() creates
    /// CImportEngineClass through the CoClass attribute.
    /// </summary>
    [ComImport, Guid("D140D76C-2F3D-42A9-A176-3778C10C138B"), CoClass(typeof(CImportEngineClass))]
    public interface CImportEngine : IImportEngine, _IImportEngineEvents_Event
    {
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("663DE354-803A-4B0B-B35D-7D75DBED6EDD")]
    public interface IRecords
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] CRecord Record);
    }

    [ComImport, Guid("663DE354-803A-4B0B-B35D-7D75DBED6EDD"), CoClass(typeof(CRecordsClass))]
    public interface CRecords : IRecords
    {
    }

    /// <summary>
    /// A dual interface with no members and no CoClass, so C# code can pass records on but cannot
    /// create one through this interface.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D9D4A1E6-C12A-4E5E-9D42-7E71DC0B847E")]
    public interface CRecord
    {
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("03BA8356-0286-4941-9C88-3376AC123778")]
    public interface ITransformation
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Load([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMDocument2 Schema);
        /// <summary>
        /// A real property, unlike the accessors of IField and IImportEngine; both accessors repeat
        /// DispId 2 and pass the CFields as an interface pointer.
        /// </summary>
        [DispId(2)]
        CFields SinkFields { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [param: In, MarshalAs(UnmanagedType.Interface)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CRecords Transform([In, MarshalAs(UnmanagedType.Interface)] CRecords Source, [In, MarshalAs(UnmanagedType.Interface)] CErrors Errors);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CField TransformErrorField([In, MarshalAs(UnmanagedType.Interface)] CField sinkField);
    }

    /// <summary>
    /// Keeps ITransformation's DispIds 1, 3 and 4 but has nothing at 2; since CTransformation
    /// extends this interface, SinkFields is reached only by casting to ITransformation.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("E5E5EC97-5690-4FB3-A935-F80AA25DA690")]
    public interface ITransformation2
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Load([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMDocument2 Schema);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CRecords Transform([In, MarshalAs(UnmanagedType.Interface)] CRecords Source, [In, MarshalAs(UnmanagedType.Interface)] CErrors Errors);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CField TransformErrorField([In, MarshalAs(UnmanagedType.Interface)] CField sinkField);
    }

    [ComImport, Guid("E5E5EC97-5690-4FB3-A935-F80AA25DA690"), CoClass(typeof(CTransformationClass))]
    public interface CTransformation : ITransformation2
    {
    }

    /// <summary>
    /// The outgoing event interfaces. The providers' Init finds their connection points by these IIDs.
    /// </summary>
    [ComImport, Guid("BC0DE1ED-6104-4AFB-9110-DEFF48A2AFE3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IImportEngineEvents
    {
        /// <summary>
        /// A_1 goes as an 8-byte double (R8); because the interface is IDispatch-only, the
        /// component raises the event by calling Invoke with DispId 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void ProgressEvent([MarshalAs(UnmanagedType.R8), In] double A_1);
    }

    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM; its signature matches ProgressEvent so a
    /// handler receives the same double.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IImportEngineEvents_ProgressEventEventHandler([MarshalAs(UnmanagedType.R8), In] double A_1);

    /// <summary>
    /// ComEventInterface names the outgoing interface and the provider class behind this event;
    /// ComRuntime.Events reads this attribute to build the provider.
    /// </summary>
    [ComEventInterface(typeof(_IImportEngineEvents), typeof(_IImportEngineEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IImportEngineEvents_Event
    {
        event _IImportEngineEvents_ProgressEventEventHandler ProgressEvent;
    }

    /// <summary>
    /// The data source's outgoing interface, shaped like _IImportEngineEvents but with its own IID
    /// and a method named Progress.
    /// </summary>
    [ComImport, Guid("1F23C63F-1F39-4DAF-BDAB-6C84FCD3321B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IDataSourceEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Progress([MarshalAs(UnmanagedType.R8), In] double A_1);
    }

    [ComVisible(false)]
    public delegate void IDataSourceEvents_ProgressEventHandler([MarshalAs(UnmanagedType.R8), In] double A_1);

    [ComEventInterface(typeof(IDataSourceEvents), typeof(IDataSourceEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IDataSourceEvents_Event
    {
        event IDataSourceEvents_ProgressEventHandler Progress;
    }
}
