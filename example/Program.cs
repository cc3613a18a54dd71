using System;
using GalvoMex;
using GalvoMex.Stubs;

// Imports the CSV file named on the command line into a sink that prints each record it is given,
// and prints the progress of the import as it comes.
internal static class Program
{
    private sealed class PrintingSink : IDataSink
    {
        public int Written;

        public string Name { get { return "console"; } }
        public MSXML2.IXMLDOMDocument2 Schema { get { return null; } }

        public IError Write(CRecord Record)
        {
            this.Written++;
            Console.WriteLine("written: " + string.Join(",", ((Record) Record).Values));
            return null;
        }
    }

    private static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.WriteLine("usage: mono example/bin/Debug/net48/Example.exe FILE.csv");
            return 1;
        }
        ComRuntime.Register();
        var engine = new CImportEngineClass();
        var sink = new PrintingSink();
        engine.let_DataSource(new CCSVDataSourceClass());
        engine.let_DataSink(sink);
        ComRuntime.Events<_IImportEngineEvents_Event>(engine).ProgressEvent += progress => Console.WriteLine("progress: " + progress);
        CErrors errors;
        engine.Import(args[0], out errors);
        Console.WriteLine("records written: " + sink.Written);
        return 0;
    }
}
