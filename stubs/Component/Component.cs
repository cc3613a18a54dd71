// Stand-in for the GalvoMex COM component, which can't be had here: one plain class for each coclass,
// created through ComRuntime, doing the component's work in the simplest way its callers need.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GalvoMex.Stubs
{
    public sealed class Error : IError
    {
        public readonly object Source;
        public readonly string Description;
        public readonly int ErrorCode;
        public readonly int HelpContext;

        public Error(object source, string description, int errorCode, int helpContext)
        {
            this.Source = source;
            this.Description = description;
            this.ErrorCode = errorCode;
            this.HelpContext = helpContext;
        }
    }

    public sealed class Errors : CErrors
    {
        public readonly List<IError> Items = new List<IError>();

        public void Add(object Source, string Description, int ErrorCode, int HelpContext)
        {
            this.Items.Add(new Error(Source, Description, ErrorCode, HelpContext));
        }

        public void AddError(IError error)
        {
            this.Items.Add(error);
        }
    }

    public sealed class FieldErrors : CFieldErrors
    {
        public readonly List<Error> Items = new List<Error>();

        public void Add(CField Source, string Description, int ErrorCode, int HelpContext)
        {
            this.Items.Add(new Error(Source, Description, ErrorCode, HelpContext));
        }
    }

    public sealed class Field : CField
    {
        private readonly Dictionary<string, object> settings = new Dictionary<string, object>();
        private object value;
        private object defaultValue;

        public object get_Value() { return this.value; }
        public void set_Value(ref object pVal) { this.value = pVal; }
        public object get_DefaultValue() { return this.defaultValue; }
        public void set_DefaultValue(ref object pVal) { this.defaultValue = pVal; }

        public object GetSetting(string setting)
        {
            object value;
            this.settings.TryGetValue(setting, out value);
            return value;
        }

        public void SetSetting(string setting, object newVal)
        {
            this.settings[setting] = newVal;
        }

        public CField Clone(bool recurse)
        {
            var clone = new Field { value = this.value, defaultValue = this.defaultValue };
            this.CopySettingsTo(clone);
            return clone;
        }

        public void CopySettingsTo(CField destField)
        {
            foreach (var setting in this.settings)
            {
                destField.SetSetting(setting.Key, setting.Value);
            }
        }
    }

    public sealed class Fields : CFields
    {
        public readonly List<CField> Items = new List<CField>();

        public void Add(CField Field) { this.Items.Add(Field); }
        public CField Find(string ID) { return this.Items.FirstOrDefault(field => Equals(field.GetSetting("ID"), ID)); }
        public void CleanUp() { this.Items.Clear(); }
    }

    public sealed class Record : CRecord
    {
        public readonly string[] Values;

        public Record(string[] values)
        {
            this.Values = values;
        }
    }

    public sealed class Records : CRecords
    {
        public readonly List<CRecord> Items = new List<CRecord>();

        public void Add(CRecord Record) { this.Items.Add(Record); }
    }

    public sealed class Transformation : CTransformation, ITransformation
    {
        internal MSXML2.IXMLDOMDocument2 Schema;

        public CFields SinkFields { get; set; }
        public void Load(MSXML2.IXMLDOMDocument2 Schema) { this.Schema = Schema; }
        public CField TransformErrorField(CField sinkField) { return sinkField; }

        public CRecords Transform(CRecords Source, CErrors Errors)
        {
            var records = new Records();
            records.Items.AddRange(((Records) Source).Items);
            return records;
        }
    }

    /// <summary>
    /// Keeps the sinks advised on one outgoing interface, by cookie from 1 up.
    /// </summary>
    public sealed class ConnectionPoint : UCOMIConnectionPoint
    {
        internal readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
        private int nextCookie = 1;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = this.nextCookie++;
            this.Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!this.Sinks.Remove(dwCookie))
            {
                throw new COMException("No such connection.", unchecked((int) 0x80040200));
            }
        }

        /// <summary>
        /// In this stub GetConnectionInterface, GetConnectionPointContainer and EnumConnections
        /// throw NotImplementedException, whereas a COM connection point gives back its outgoing
        /// IID, its container and an enumerator over its connections.
        /// </summary>
        public void GetConnectionInterface(out Guid pIID) { throw new NotImplementedException(); }
        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) { throw new NotImplementedException(); }
        public void EnumConnections(out UCOMIEnumConnections ppEnum) { throw new NotImplementedException(); }
    }

    /// <summary>
    /// A component class with one outgoing interface, whose connection point it hands out wrapped
    /// in a native COM object.
    /// </summary>
    public abstract class EventSource<TEvents> : UCOMIConnectionPointContainer
    {
        private readonly ConnectionPoint connectionPoint = new ConnectionPoint();

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            if (riid != typeof(TEvents).GUID)
            {
                throw new COMException("No such connection point.", unchecked((int) 0x80040200));
            }
            IntPtr wrapper = ComRuntime.WrapConnectionPoint(Marshal.GetComInterfaceForObject(this.connectionPoint, typeof(UCOMIConnectionPoint)));
            ppCP = (UCOMIConnectionPoint) Marshal.GetObjectForIUnknown(wrapper);
            // The provider's finalizer still calls this object, but Mono may finalize it first, as
            // Windows' runtime does not. The provider releases it itself.
            var proxy = System.Runtime.Remoting.RemotingServices.GetRealProxy(ppCP);
            GC.SuppressFinalize(proxy.GetType().GetField("com_object", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(proxy));
            Marshal.Release(wrapper);
        }

        /// <summary>
        /// EnumConnectionPoints throws in this stub, whereas a COM connection point container
        /// returns an enumerator over its connection points.
        /// </summary>
        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) { throw new NotImplementedException(); }

        protected IEnumerable<TEvents> Sinks()
        {
            return this.connectionPoint.Sinks.Values.Cast<TEvents>().ToArray();
        }
    }

    public sealed class CsvDataSource : EventSource<IDataSourceEvents>, CCSVDataSource, IDataSourceError
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private string[] lines;

        public void SetParameter(string Name, ref object Value) { this.parameters[Name] = Value; }
        public IError SpecialiseError(IError error) { return error; }

        public void Load(string FileName)
        {
            this.lines = File.ReadAllLines(FileName).Where(line => line.Length > 0).ToArray();
        }

        public CRecords Read(CErrors Errors)
        {
            object delimiter;
            var separator = new[] { this.parameters.TryGetValue("Delimiter", out delimiter) ? (string) delimiter : "," };
            var records = new Records();
            for (int i = 0; i < this.lines.Length; i++)
            {
                records.Add(new Record(this.lines[i].Split(separator, StringSplitOptions.None)));
                foreach (var sink in this.Sinks())
                {
                    sink.Progress((double) (i + 1) / this.lines.Length);
                }
            }
            return records;
        }

        // The component raises its events through the connection point only.
        event IDataSourceEvents_ProgressEventHandler IDataSourceEvents_Event.Progress
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }

    public sealed class ImportEngine : EventSource<_IImportEngineEvents>, CImportEngine
    {
        internal CCSVDataSource DataSource;
        internal IDataSink DataSink;
        internal MSXML2.IXMLDOMDocument2 SourceSchema;

        public void let_DataSource(CCSVDataSource pVal) { this.DataSource = pVal; }
        public void let_DataSink(IDataSink pVal) { this.DataSink = pVal; }
        public void let_SourceSchema(MSXML2.IXMLDOMDocument2 pVal) { this.SourceSchema = pVal; }

        public void Import(string Source, out CErrors pErrors)
        {
            var errors = new Errors();
            this.DataSource.Load(Source);
            var records = ((Records) this.DataSource.Read(errors)).Items;
            for (int i = 0; i < records.Count; i++)
            {
                IError error = this.DataSink.Write(records[i]);
                if (error != null)
                {
                    errors.AddError(error);
                }
                foreach (var sink in this.Sinks())
                {
                    sink.ProgressEvent((double) (i + 1) / records.Count);
                }
            }
            pErrors = errors;
        }

        event _IImportEngineEvents_ProgressEventEventHandler _IImportEngineEvents_Event.ProgressEvent
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }
    }
}
