/*
 * Declares the COM interop layer for an import library: wrapper classes for its coclasses, its
 * data-sink interfaces, a field type enum, and the glue that turns COM connection-point events
 * into .NET delegate calls. For each event interface, a caller adds a handler through the event
 * provider. The provider finds the connection point on the container object when it first needs
 * one, creates a sink helper, registers it with Advise and keeps the returned cookie. When the
 * component raises Progress, the sink helper calls the stored delegate with the double it
 * received. Removing a handler unregisters its sink by cookie, and removing the last one releases
 * the connection point, so the next add connects again.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GalvoMex
{
    /// <summary>
    /// COM calls this object through the implemented event interface, not through a class
    /// interface, because ClassInterfaceType.None generates none.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IImportEngineEvents_SinkHelper : _IImportEngineEvents
    {
        /// <summary>
        /// Set by the provider only after Advise returns; events arriving before that find it null
        /// and are skipped.
        /// </summary>
        public _IImportEngineEvents_ProgressEventEventHandler m_ProgressEventDelegate;
        /// <summary>
        /// Advise writes the connection cookie straight into this field; Unadvise needs the same
        /// value to disconnect this sink.
        /// </summary>
        public int m_dwCookie;

        public void ProgressEvent([MarshalAs(UnmanagedType.R8), In] double A_1)
        {
            // The delegate is copied to a local first so a concurrent change to the field cannot
            // null it between the test and the call.
            _IImportEngineEvents_ProgressEventEventHandler progressEventDelegate = this.m_ProgressEventDelegate;
            if (progressEventDelegate != null)
            {
                progressEventDelegate(A_1);
            }
        }

        internal _IImportEngineEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ProgressEventDelegate = null;
        }
    }
    internal sealed partial class _IImportEngineEvents_EventProvider : _IImportEngineEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor; the cast there throws InvalidCastException if the object
        /// does not implement the container interface.
        /// </summary>
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler. It is null before the first add and again after
        /// the last handler is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection is live; add_ProgressEvent checks this to decide whether Init
        /// must run.
        /// </summary>
        private UCOMIConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            // FindConnectionPoint finds the matching connection point by the IID of the component's
            // outgoing event interface.
            var RIID = typeof(_IImportEngineEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref RIID, out this.m_ConnectionPoint);
            // The list is created together with the connection point, so both fields are null or
            // non-null at the same time.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_ProgressEvent(_IImportEngineEvents_ProgressEventEventHandler A_1)
        {
            // Locking on the provider serializes add and remove, which both read and change the
            // list and the connection point.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                var sinkHelper = new _IImportEngineEvents_SinkHelper();
                // If Advise throws, the sink never reaches the list, so the list holds only sinks
                // that have a cookie.
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                // The delegate is attached after Advise; until then an incoming event finds no
                // delegate and does nothing.
                sinkHelper.m_ProgressEventDelegate = A_1;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_ProgressEvent(_IImportEngineEvents_ProgressEventEventHandler A_1)
        {
            lock (this)
            {
                // A list that is null or empty gives a count of 0, so removing with no handlers
                // added does nothing.
                int count = this.m_aEventSinkHelpers == null ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        var sinkHelper = (_IImportEngineEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        // The first sink whose delegate equals the argument is matched. If the
                        // same handler was added twice, each remove detaches one of its sinks. A
                        // handler that was never added runs the loop to its end with no change.
                        if ((sinkHelper.m_ProgressEventDelegate != null) && sinkHelper.m_ProgressEventDelegate.Equals(A_1))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // count was taken before RemoveAt. With two sinks A and B, removing A
                            // sees count 2 and stops here. Removing B later sees count 1 and falls
                            // through to release the connection point.
                            if (count > 1)
                            {
                                break;
                            }
                            // After the last sink is gone, the connection point reference is
                            // released and both fields are reset, so a later add runs Init again.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
        }

        public _IImportEngineEvents_EventProvider(object A_1)
        {
            // The argument must be the COM object that raises the events; it is cast once here and
            // used by Init for every reconnect.
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) A_1;
        }

        public void Dispose()
        {
            // C# code cannot call Finalize directly, so it is looked up on object and invoked on
            // this instance through reflection. SuppressFinalize then stops the garbage collector
            // from running it again.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// Mirrors the import-engine sink helper for the IDataSourceEvents interface: COM calls
    /// Progress, and the stored delegate, if set, gets the value.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IDataSourceEvents_SinkHelper : IDataSourceEvents
    {

        public IDataSourceEvents_ProgressEventHandler m_ProgressDelegate;
        public int m_dwCookie;
        /// <summary>
        /// The incoming double arrives as an R8 input; an unset delegate means the event is
        /// ignored.
        /// </summary>
        public void Progress([MarshalAs(UnmanagedType.R8), In] double A_1)
        {
            IDataSourceEvents_ProgressEventHandler progressDelegate = this.m_ProgressDelegate;
            if (progressDelegate != null)
            {
                progressDelegate(A_1);
            }
        }

        internal IDataSourceEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ProgressDelegate = null;
        }
    }
    internal sealed partial class IDataSourceEvents_EventProvider : IDataSourceEvents_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One sink per added Progress handler. It is null before the first add and after the last
        /// removal, so remove_Progress counts it as 0 items then.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            // FindConnectionPoint finds the matching connection point by the IID of IDataSourceEvents.
            var RIID = typeof(IDataSourceEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref RIID, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Progress(IDataSourceEvents_ProgressEventHandler A_1)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                var sinkHelper = new IDataSourceEvents_SinkHelper();
                // The cookie from Advise is stored on the sink, and the delegate is set only after
                // the sink is registered.
                this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                sinkHelper.m_ProgressDelegate = A_1;
                this.m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_Progress(IDataSourceEvents_ProgressEventHandler A_1)
        {
            lock (this)
            {
                // Same removal rules as for the engine events: the first equal delegate is
                // detached, and the connection point is released once the last sink goes.
                int count = this.m_aEventSinkHelpers == null ? 0 : this.m_aEventSinkHelpers.Count;
                int index = 0;
                if (0 < count)
                {
                    do
                    {
                        var sinkHelper = (IDataSourceEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                        if ((sinkHelper.m_ProgressDelegate != null) && sinkHelper.m_ProgressDelegate.Equals(A_1))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count > 1)
                            {
                                break;
                            }
                            // Only reached when this sink was the sole one, so nothing else still
                            // needs the connection point.
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                        index++;
                    }
                    while (index < count);
                }
            }
        }

        public IDataSourceEvents_EventProvider(object A_1)
        {
            this.m_ConnectionPointContainer = (UCOMIConnectionPointContainer) A_1;
        }

        public void Dispose()
        {
            // Runs the instance's Finalize through reflection, then suppresses the garbage
            // collector's own call.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// ComSourceInterfaces names the outgoing event interface as a null-separated list ended by a
    /// double null; the Progress event below is raised through it.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("GalvoMex.IDataSourceEvents\0\0"), Guid("C8D84AE6-9EC2-4C69-8EEC-C6BCF9FB13D3"), ClassInterface(ClassInterfaceType.None)]
    public class CCSVDataSourceClass : IDataSource, CCSVDataSource, IDataSourceEvents_Event, IDataSourceError
    {
        /// <summary>
        /// Value is passed by reference as a VARIANT, and Name as a BSTR; each extern call here is
        /// routed by the runtime to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void SetParameter([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] ref object Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.BStr)] string FileName);
        /// <summary>
        /// The caller supplies an error collection along with the call and gets back a record
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRecords Read([In, MarshalAs(UnmanagedType.Interface)] CErrors Errors);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern IError SpecialiseError([In, MarshalAs(UnmanagedType.Interface)] IError error);
        /// <summary>
        /// Subscribing or unsubscribing here goes through the event interface named in
        /// ComSourceInterfaces.
        /// </summary>
        public virtual extern event IDataSourceEvents_ProgressEventHandler Progress;
    }

    [ComImport, Guid("5EA6C618-A38B-4C82-B7D4-616D64AFDACF"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CErrorsClass : IErrors, CErrors
    {
        /// <summary>
        /// Source is marshaled as an IDispatch pointer, and the code and help context travel as
        /// plain integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.IDispatch)] object Source, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int ErrorCode, [In] int HelpContext);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void AddError([In, MarshalAs(UnmanagedType.Interface)] IError error);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("A282EF21-7A42-4A3B-9317-EBC1490A25A7")]
    public class CFieldClass : IField, CField
    {
        /// <summary>
        /// get_Value and set_Value share DispId 4, so COM sees them as the get and put halves of
        /// one Value property; SpecialName marks them as accessors.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Value();
        /// <summary>
        /// The new value is passed by reference as a VARIANT, while SetSetting below takes its
        /// value as a plain VARIANT input.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(4)]
        public virtual extern void set_Value([In, MarshalAs(UnmanagedType.Struct)] ref object pVal);
        /// <summary>
        /// DefaultValue is a second get/put pair, under DispId 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(5)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_DefaultValue();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(5)]
        public virtual extern void set_DefaultValue([In, MarshalAs(UnmanagedType.Struct)] ref object pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetSetting([In, MarshalAs(UnmanagedType.BStr)] string setting);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void SetSetting([In, MarshalAs(UnmanagedType.BStr)] string setting, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        /// <summary>
        /// recurse is forwarded to the COM clone as a boolean and the copy comes back through the
        /// CField interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CField Clone([In] bool recurse);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void CopySettingsTo([In, MarshalAs(UnmanagedType.Interface)] CField destField);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("0DBE004B-D8C2-4647-8FC5-C09DAC1C1907"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CFieldErrorsClass : IFieldErrors, CFieldErrors
    {
        /// <summary>
        /// Unlike CErrorsClass.Add, the error source here is a field passed through its interface
        /// rather than an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] CField Source, [In, MarshalAs(UnmanagedType.BStr)] string Description, [In] int ErrorCode, [In] int HelpContext);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("0199677C-0359-4CCE-8ABC-E06A730D3055")]
    public class CFieldsClass : IFields, CFields
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] CField Field);
        /// <summary>
        /// The lookup key is passed as a BSTR and the match comes back as a CField interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CField Find([In, MarshalAs(UnmanagedType.BStr)] string ID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void CleanUp();
    }

    [ComImport, ComSourceInterfaces("GalvoMex._IImportEngineEvents\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("E4BF2D69-056E-4009-87F2-44CDE2F8AAD9")]
    public class CImportEngineClass : IImportEngine, CImportEngine, _IImportEngineEvents_Event
    {
        /// <summary>
        /// The three let_ methods with DispIds 1 to 3 are property setters, marked SpecialName,
        /// that give the engine its source, sink and source schema.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(1)]
        public virtual extern void let_DataSource([In, MarshalAs(UnmanagedType.Interface)] CCSVDataSource pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(2)]
        public virtual extern void let_DataSink([In, MarshalAs(UnmanagedType.Interface)] IDataSink pVal);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(3)]
        public virtual extern void let_SourceSchema([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMDocument2 pVal);
        /// <summary>
        /// Errors come back through the out parameter instead of a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Import([In, MarshalAs(UnmanagedType.BStr)] string Source, [MarshalAs(UnmanagedType.Interface)] out CErrors pErrors);
        /// <summary>
        /// Handlers attached here are delivered through the event interface named in
        /// ComSourceInterfaces above.
        /// </summary>
        public virtual extern event _IImportEngineEvents_ProgressEventEventHandler ProgressEvent;
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("C534EA78-0A5F-4BAC-BE59-9CC4E38BC298"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CRecordsClass : IRecords, CRecords
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] CRecord Record);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("DB95F017-3AF3-4F79-9B37-9FB9A5F150DC"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CTransformationClass : ITransformation2, CTransformation, ITransformation
    {
        /// <summary>
        /// These public externs serve ITransformation2 and CTransformation; the explicit
        /// ITransformation members below give the older interface its own bindings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMDocument2 Schema);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CRecords Transform([In, MarshalAs(UnmanagedType.Interface)] CRecords Source, [In, MarshalAs(UnmanagedType.Interface)] CErrors Errors);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CField TransformErrorField([In, MarshalAs(UnmanagedType.Interface)] CField sinkField);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ITransformation.Load([In, MarshalAs(UnmanagedType.Interface)] MSXML2.IXMLDOMDocument2 Schema);
        /// <summary>
        /// SinkFields is declared only as an explicit ITransformation member, so it can be reached
        /// only through an ITransformation reference.
        /// </summary>
        extern CFields ITransformation.SinkFields
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CRecords ITransformation.Transform([In, MarshalAs(UnmanagedType.Interface)] CRecords Source, [In, MarshalAs(UnmanagedType.Interface)] CErrors Errors);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern CField ITransformation.TransformErrorField([In, MarshalAs(UnmanagedType.Interface)] CField sinkField);
    }

    /// <summary>
    /// The explicit values fix the numbers a field type has when it crosses the COM boundary.
    /// </summary>
    [Guid("FBA023CE-3797-496B-8AB5-A4879BD009E2")]
    public enum FieldType
    {
        _sbd_ft_String = 0,
        _sbd_ft_Boolean = 1,
        _sbd_ft_Integer = 2,
        _sbd_ft_Decimal = 3,
        _sbd_ft_DateTime = 4,
        _sbd_ft_Fields = 5
    }

    /// <summary>
    /// FDual with FDispatchable lets callers bind either through the vtable or through IDispatch by
    /// the DispIds given.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("7B13E611-B4FE-454C-9CD5-8FD4CC35B0A9")]
    public interface IDataSink
    {
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        MSXML2.IXMLDOMDocument2 Schema { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Each record is written by itself, and any failure is returned as an IError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        IError Write([In, MarshalAs(UnmanagedType.Interface)] CRecord Record);
    }

    /// <summary>
    /// A derived COM interface in .NET must restate every inherited member with new, in the same
    /// order, so its vtable slots line up with the base.
    /// </summary>
    [ComImport, Guid("B6FA3C75-D9FF-446E-A7F0-6536653B6786"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IDataSink2 : IDataSink
    {
        [DispId(1)]
        new string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        new MSXML2.IXMLDOMDocument2 Schema { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        new IError Write([In, MarshalAs(UnmanagedType.Interface)] CRecord Record);
        /// <summary>
        /// The setter-only UnusedFields is the one member IDataSink2 adds to the inherited ones.
        /// </summary>
        [DispId(4)]
        CFields UnusedFields { [param: In, MarshalAs(UnmanagedType.Interface)] [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }
    }
}
