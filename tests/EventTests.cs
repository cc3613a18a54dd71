/*
 * Runs the same three event cases on both event providers: a theory argument picks the import
 * engine or the CSV data source, Subscribe wires add, remove and raise delegates to that object,
 * and raising imports or reads a three-line file, so each added handler hears 1/3, 2/3 and 1 per
 * raise.
 */
using System;
using System.Collections.Generic;
using GalvoMex;
using GalvoMex.Stubs;
using Xunit;

/// <summary>
/// The cases that both event providers share, each run on the import engine's ProgressEvent and on
/// the CSV data source's Progress.
/// </summary>
public sealed class EventTests
{
    private readonly string file = JobTests.Csv("a\nb\nc\n");
    private Action<Action<double>> add;
    private Action<Action<double>> remove;
    private Action raise;
    private IDisposable provider;

    /// <summary>
    /// true selects the import engine, false the CSV data source.
    /// </summary>
    public static TheoryData<bool> Providers { get { return new TheoryData<bool> { true, false }; } }

    /// <summary>
    /// Builds a new delegate of the event's type from the Action's target and method on each call;
    /// delegates compare equal by target and method, so a later removal still matches, and null
    /// stays null.
    /// </summary>
    private static T Handler<T>(Action<double> handler) where T : class
    {
        return handler == null ? null : (T) (object) Delegate.CreateDelegate(typeof(T), handler.Target, handler.Method);
    }

    private void Subscribe(bool engine)
    {
        ComRuntime.Register();
        if (engine)
        {
            var importEngine = new CImportEngineClass();
            importEngine.let_DataSource(new CCSVDataSourceClass());
            importEngine.let_DataSink(new JobTests.Sink());
            var events = ComRuntime.Events<_IImportEngineEvents_Event>(importEngine);
            this.add = handler => events.ProgressEvent += Handler<_IImportEngineEvents_ProgressEventEventHandler>(handler);
            this.remove = handler => events.ProgressEvent -= Handler<_IImportEngineEvents_ProgressEventEventHandler>(handler);
            this.raise = () => { CErrors errors; importEngine.Import(this.file, out errors); };
            // The provider object from ComRuntime.Events is kept so the dispose case can dispose
            // it through IDisposable.
            this.provider = (IDisposable) events;
        }
        else
        {
            var source = new CCSVDataSourceClass();
            var events = ComRuntime.Events<IDataSourceEvents_Event>(source);
            this.add = handler => events.Progress += Handler<IDataSourceEvents_ProgressEventHandler>(handler);
            this.remove = handler => events.Progress -= Handler<IDataSourceEvents_ProgressEventHandler>(handler);
            this.raise = () => { source.Load(this.file); source.Read(new CErrorsClass()); };
            this.provider = (IDisposable) events;
        }
    }

    [Theory, MemberData(nameof(Providers))]
    public void RemovingOneHandlerLeavesTheOthersAndTheLastCanBeRemovedTwiceAndAddedAgain(bool engine)
    {
        this.Subscribe(engine);
        var first = new List<double>();
        var second = new List<double>();
        this.add(first.Add);
        this.add(second.Add);
        this.raise();
        Assert.Equal(new[] { 1 / 3.0, 2 / 3.0, 1 }, first);
        this.remove(first.Add);
        this.raise();
        // After first is removed, the second raise adds three more values to second only: counts 3
        // and 6.
        Assert.Equal(new[] { 3, 6 }, new[] { first.Count, second.Count });
        this.remove(second.Add);
        // Removing a handler that is no longer added is expected not to throw.
        this.remove(second.Add);
        this.add(second.Add);
        this.raise();
        Assert.Equal(new[] { 3, 9 }, new[] { first.Count, second.Count });
    }

    [Theory, MemberData(nameof(Providers))]
    public void AHandlerAddedTwiceNeedsTwoRemovalsAndANullHandlerIsSkipped(bool engine)
    {
        this.Subscribe(engine);
        var received = new List<double>();
        this.add(null);
        this.add(received.Add);
        this.add(received.Add);
        this.raise();
        this.remove(received.Add);
        this.raise();
        this.remove(received.Add);
        this.raise();
        // Two copies hear the first raise (6 values), one the second (3) and none the third, 9 in
        // all, with the null handler adding nothing.
        Assert.Equal(9, received.Count);
    }

    [Theory, MemberData(nameof(Providers))]
    public void NoHandlerReceivesAnythingAfterDispose(bool engine)
    {
        this.Subscribe(engine);
        var received = new List<double>();
        this.add(received.Add);
        this.provider.Dispose();
        this.raise();
        Assert.Empty(received);
    }
}
