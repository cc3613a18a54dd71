/*
 * Checks the stub component's classes one by one: the engine importing a CSV file into a sink, the
 * data source splitting lines, and the field, field collection and transformation objects keeping
 * and passing on what they are given. Each test registers the classes first and builds its input
 * files with Csv.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalvoMex;
using GalvoMex.Stubs;
using Xunit;
using Record = GalvoMex.Stubs.Record;

public sealed class JobTests
{
    /// <summary>
    /// Keeps the values of each record written and returns Failure for the second write only, so an
    /// import of three records gives exactly one error.
    /// </summary>
    internal sealed class Sink : IDataSink
    {
        public readonly List<string[]> Written = new List<string[]>();
        public readonly IError Failure = new Error(null, "refused", 1, 0);

        public string Name { get { return "test"; } }
        public MSXML2.IXMLDOMDocument2 Schema { get { return null; } }

        public IError Write(CRecord Record)
        {
            this.Written.Add(((Record) Record).Values);
            return this.Written.Count == 2 ? this.Failure : null;
        }
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so every test registers the classes before
    /// creating any coclass.
    /// </summary>
    public JobTests()
    {
        ComRuntime.Register();
    }

    internal static string Csv(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void ImportWritesEveryRecordToTheSinkWithProgress()
    {
        var engine = new CImportEngineClass();
        var sink = new Sink();
        var progress = new List<double>();
        engine.let_DataSource(new CCSVDataSourceClass());
        engine.let_DataSink(sink);
        ComRuntime.Events<_IImportEngineEvents_Event>(engine).ProgressEvent += progress.Add;
        CErrors errors;
        engine.Import(Csv("a,1\nb,2\nc,3\n"), out errors);
        Assert.Equal(new[] { "a,1", "b,2", "c,3" }, sink.Written.Select(values => string.Join(",", values)));
        Assert.Equal(new[] { 1 / 3.0, 2 / 3.0, 1 }, progress);
        // Only the second write failed, so errors holds that one IError, the very object the sink
        // returned.
        Assert.Same(sink.Failure, Assert.Single(((Errors) errors).Items));
    }

    [Fact]
    public void ReadSplitsNonEmptyLinesOnTheDelimiterAndLoadFailsOnAMissingFile()
    {
        var source = new CCSVDataSourceClass();
        object delimiter = ";";
        source.SetParameter("Delimiter", ref delimiter);
        // The blank line is dropped and "1,5" stays whole, since only ";" splits: two records.
        source.Load(Csv("a;1,5\n\nb;2\n"));
        var records = ((Records) source.Read(new CErrorsClass())).Items.Cast<Record>();
        Assert.Equal(new[] { new[] { "a", "1,5" }, new[] { "b", "2" } }, records.Select(record => record.Values));
        // A fresh Guid names a file that does not exist, so Load throws.
        Assert.Throws<FileNotFoundException>(() => source.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())));
    }

    [Fact]
    public void FieldKeepsValuesAndSettingsAndPassesThemOn()
    {
        var field = new CFieldClass();
        object value = 5, defaultValue = "none";
        field.set_Value(ref value);
        field.set_DefaultValue(ref defaultValue);
        field.SetSetting("ID", "a");
        Assert.Null(field.GetSetting("unset"));
        var clone = field.Clone(false);
        Assert.Equal(new object[] { 5, "none", "a" }, new[] { clone.get_Value(), clone.get_DefaultValue(), clone.GetSetting("ID") });
        var other = new CFieldClass();
        field.CopySettingsTo(other);
        // CopySettingsTo copies settings only, so other keeps a null value but gets ID "a".
        Assert.Equal(new object[] { null, "a" }, new[] { other.get_Value(), other.GetSetting("ID") });
    }

    private static CField Field(string id, object value)
    {
        var field = new CFieldClass();
        field.SetSetting("ID", id);
        field.set_Value(ref value);
        return field;
    }

    [Fact]
    public void FieldsFindTheFirstFieldWithTheIdUntilCleanedUp()
    {
        var fields = new CFieldsClass();
        fields.Add(Field("a", 1));
        fields.Add(Field("b", 2));
        fields.Add(Field("b", 3));
        // Two fields have ID "b"; Find returns the first, whose value is 2.
        Assert.Equal(2, fields.Find("b").get_Value());
        Assert.Null(fields.Find("c"));
        fields.CleanUp();
        Assert.Null(fields.Find("a"));
    }

    [Fact]
    public void TransformationKeepsTheRecordsAndTheSinkFields()
    {
        var transformation = new CTransformationClass();
        var source = new CRecordsClass();
        var records = new CRecord[] { new Record(new[] { "a" }), new Record(new[] { "b" }) };
        source.Add(records[0]);
        source.Add(records[1]);
        // Transform returns the same record objects in the same order.
        Assert.Equal(records, ((Records) transformation.Transform(source, new CErrorsClass())).Items);
        var fields = new CFieldsClass();
        fields.Add(Field("a", 1));
        // CTransformation has no SinkFields, so the object is used through ITransformation.
        ITransformation sinkFields = transformation;
        sinkFields.SinkFields = fields;
        Assert.Equal(1, sinkFields.SinkFields.Find("a").get_Value());
        // TransformErrorField returns the field it is given, so its ID stays "a".
        Assert.Equal("a", transformation.TransformErrorField(Field("a", 1)).GetSetting("ID"));
    }
}
