// Stand-in for Windows' COM runtime: the registry's class entries, through which `new` on a coclass
// reaches the component stand-in, and the binding of a coclass's events to its event provider.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GalvoMex.Stubs
{
    public static class ComRuntime
    {
        private delegate int ClassFactory(ref Guid clsid, out IntPtr unknown);

        [DllImport("ole32.dll")]
        private static extern void RegisterClassFactory(ClassFactory classFactory);

        [DllImport("ole32.dll")]
        internal static extern IntPtr WrapConnectionPoint(IntPtr connectionPoint);

        private static readonly ClassFactory factory = CreateInstance;

        private static readonly Dictionary<Guid, Func<object>> classes = new Dictionary<Guid, Func<object>>
        {
            { typeof(CCSVDataSourceClass).GUID, () => new CsvDataSource() },
            { typeof(CErrorsClass).GUID, () => new Errors() },
            { typeof(CFieldClass).GUID, () => new Field() },
            { typeof(CFieldErrorsClass).GUID, () => new FieldErrors() },
            { typeof(CFieldsClass).GUID, () => new Fields() },
            { typeof(CImportEngineClass).GUID, () => new ImportEngine() },
            { typeof(CRecordsClass).GUID, () => new Records() },
            { typeof(CTransformationClass).GUID, () => new Transformation() },
        };

        /// <summary>
        /// Registers the component's classes, as installing it does on Windows.
        /// </summary>
        public static void Register()
        {
            RegisterClassFactory(factory);
        }

        private static int CreateInstance(ref Guid clsid, out IntPtr unknown)
        {
            Func<object> create;
            unknown = classes.TryGetValue(clsid, out create) ? Marshal.GetIUnknownForObject(create()) : IntPtr.Zero;
            return unknown == IntPtr.Zero ? unchecked((int) 0x80040154) : 0;
        }

        /// <summary>
        /// Gives the events of a coclass instance through the provider that its _Event interface
        /// names, as the runtime does when a handler is added to a COM object's event.
        /// </summary>
        public static T Events<T>(object comObject) where T : class
        {
            var attribute = (ComEventInterfaceAttribute) typeof(T).GetCustomAttributes(typeof(ComEventInterfaceAttribute), false)[0];
            return (T) Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { comObject }, null);
        }
    }
}
