/*
 * Checks the default message bus and what sessions publish on it. A subscriber to a base message
 * type also gets derived messages with the same value type, but not messages with another value
 * type. Send delivers only an instance of the asked type. A session's range, step and viewport
 * setters, and its history's steps and clear, publish messages that handlers registered through
 * BusExtensions.Dispatch receive. The Window helper keeps only messages whose source is its own
 * session or history, and GC.KeepAlive keeps each window reachable until the test's last assert.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class MessageBusTests
{
    /// <summary>
    /// Holds the last change delivered and how many changes have arrived, so a test can tell a
    /// missed delivery from a repeated one.
    /// </summary>
    private sealed class View
    {
        public ValueChangedArgs<int> Last;
        public int Count;
    }

    /// <summary>
    /// The lambda is static and takes the view as its state argument, so it captures nothing.
    /// </summary>
    private static void Subscribe(DefaultMessageBus bus, View view)
        => bus.SubscribeCore<View, ValueChangedArgs<int>, Unit>(view, default, static (v, change) => { v.Last = change; v.Count++; });

    [Fact]
    public void PublishedPropertyChangeReachesSubscribersOfItsBaseMessage()
    {
        var bus = new DefaultMessageBus();
        var view = new View();
        Subscribe(bus, view);

        // The subscriber takes ValueChangedArgs<int>, so this message reaches it only as a derived
        // type with the same int value.
        var change = new PropertyChangeMessage<int, string>("series", "Step", 2, 1);
        // RequestCore hands back the very message it was given.
        Assert.Same(change, bus.RequestCore<PropertyChangeMessage<int, string>, Unit>(change, default));
        Assert.Same(change, view.Last);
        Assert.Equal("series", view.Last.Source);
        Assert.Equal(2, view.Last.Value);

        // A change of another value type is not for this subscriber.
        bus.PublishCore(new ValueChangedArgs<long>("series", 3));
        // The long-valued change was not delivered, so the count stays at the one earlier
        // delivery.
        Assert.Equal(1, view.Count);
    }

    [Fact]
    public void SendDeliversOnlyAMessageOfTheAskedType()
    {
        var bus = new DefaultMessageBus();
        var view = new View();
        Subscribe(bus, view);

        // A string is not a ValueChangedArgs<int>, so nothing is sent and false comes back; the
        // typed message is delivered, which makes the count 1.
        Assert.False(bus.SendCore<ValueChangedArgs<int>, Unit>("not a change", default));
        Assert.True(bus.SendCore<ValueChangedArgs<int>, Unit>(new ValueChangedArgs<int>("series", 1), default));
        Assert.Equal(1, view.Count);
    }

    // Collects what the bus delivers about one session or history, as the main window's handlers get it.
    private sealed class Window(object source)
    {
        /// <summary>
        /// Messages are appended in the order of delivery, which the tests index by.
        /// </summary>
        public readonly List<object> Changes = [];

        public void Take(object owner, object change)
        {
            // Comparing two object references with == checks identity, so only messages from this
            // exact session or history are kept.
            if (owner == source)
                Changes.Add(change);
        }
    }

    /// <summary>
    /// A session with no entries, a thirty-day range and a one-day step, enough to drive its
    /// setters.
    /// </summary>
    private static SeriesCollection NewSession()
        => new(Array.Empty<DiaryEntry>(), Array.Empty<Cycle2>(), Array.Empty<Activity>(), new DateTimeRange(new DateTime(2026, 1, 1), TimeSpan.FromDays(30)), TimeSpan.FromDays(1), ItemKind.Chart, new TrendViewSettings());

    // A session's range, step and viewport setters publish on the default bus the messages MainForm subscribes to.
    [Fact]
    public void SessionChangesReachTheMainWindowsMessages()
    {
        var session = NewSession();
        var window = new Window(session);
        // One handler per message type: range changes, step changes and viewport changes.
        BusExtensions.Dispatch(window, new ChangeHandler<Window, ChangeMessage<DateTimeRange, SeriesCollection>>(static (w, m) => w.Take(m.Source, m)));
        BusExtensions.Dispatch(window, new ChangeHandler<Window, ChangeMessage<TimeSpan, SeriesCollection>>(static (w, m) => w.Take(m.Source, m)));
        BusExtensions.Dispatch(window, new ChangeHandler<Window, ChangeMessage<TimeViewport, SeriesCollection>>(static (w, m) => w.Take(m.Source, m)));

        var february = new DateTimeRange(new DateTime(2026, 2, 1), TimeSpan.FromDays(30));
        session.Range = february;
        session.ZoomSpan = TimeSpan.FromHours(12);
        session.Viewport = new TimeViewport(new DateTimeRange(new DateTime(2026, 3, 1), TimeSpan.FromDays(10)), TimeSpan.FromHours(6));

        // Five messages arrive in all. The range and step changes are the first two, and two
        // further messages come between the step change and the viewport change, which is the
        // fifth.
        Assert.Equal(february, Assert.IsType<PropertyChangeMessage<DateTimeRange, SeriesCollection>>(window.Changes[0]).Value);
        Assert.Equal(TimeSpan.FromHours(12), Assert.IsType<PropertyChangeMessage<TimeSpan, SeriesCollection>>(window.Changes[1]).Value);
        Assert.Equal(TimeSpan.FromHours(6), Assert.IsType<PropertyChangeMessage<TimeViewport, SeriesCollection>>(window.Changes[4]).Value.Step);
        Assert.Equal(5, window.Changes.Count);
        GC.KeepAlive(window);
    }

    // A step of a session's history reaches the handler type of MainForm.OnNavigationChanged; Back (the mouse's X1 button) steps back; a clear is announced as a record.
    [Fact]
    public void HistoryStepsReachTheNavigationHandler()
    {
        ItemQueue history = NewSession().History;
        var window = new Window(history);
        BusExtensions.Dispatch(window, new ChangeHandler<Window, ChangeArgs<ReminderItem>>(static (w, m) => w.Take(m.Collection, m)));
        // One item is added so that there is a place to step back to.
        history.Add(new ReminderItem(new DateTimeRange(new DateTime(2026, 2, 1), TimeSpan.FromDays(30)), TimeSpan.FromDays(1), ItemKind.Chart, ProcessPhase.DateChange));

        // Stepping back one place from the added item gives the first item. Adding the item
        // published nothing this handler keeps, so the step's Moved message is the only one, with
        // the position at the start.
        Assert.Same(history.First, history.Step(KeyGlyph.Back, 1));
        var move = Assert.IsType<ChangeArgs<ReminderItem>>(Assert.Single(window.Changes));
        Assert.Equal(NavigationItemKind.Moved, move.Mode);
        Assert.Equal(Pip.Start, move.Queue.Position);

        // Going to index 1, the last item, puts the position at the end.
        history.GoTo(1);
        Assert.Equal(Pip.End, ((ChangeArgs<ReminderItem>)window.Changes[1]).Queue.Position);

        // A clear is announced as Recorded with no position, and it is the last message delivered.
        history.Clear();
        var clear = Assert.IsType<ChangeArgs<ReminderItem>>(window.Changes[^1]);
        Assert.Equal(NavigationItemKind.Recorded, clear.Mode);
        Assert.Null(clear.Queue.Position);
        GC.KeepAlive(window);
    }
}
