using Xunit;

public class MessageBusTests
{
    private sealed class View
    {
        public ValueChangedArgs<int> Last;
        public int Count;
    }

    private static void Subscribe(btg bus, View view)
        => bus.__ne03ae458fcebd80979684b4f<View, ValueChangedArgs<int>, Unit>(view, default, static (v, change) => { v.Last = change; v.Count++; });

    [Fact]
    public void PublishedPropertyChangeReachesSubscribersOfItsBaseMessage()
    {
        var bus = new btg();
        var view = new View();
        Subscribe(bus, view);

        var change = new bqz<int, string>("series", "Step", 2, 1);
        Assert.Same(change, bus.__n61b50c309a7eeea20a2ba886<bqz<int, string>, Unit>(change, default));
        Assert.Same(change, view.Last);
        Assert.Equal("series", view.Last.Source);
        Assert.Equal(2, view.Last.Value);

        // A change of another value type is not for this subscriber.
        bus.__nd1c7ba05cf7652f1b6c52bd4(new ValueChangedArgs<long>("series", 3));
        Assert.Equal(1, view.Count);
    }

    [Fact]
    public void SendDeliversOnlyAMessageOfTheAskedType()
    {
        var bus = new btg();
        var view = new View();
        Subscribe(bus, view);

        Assert.False(bus.__nb25051e45ed59c0d21e7ab3f<ValueChangedArgs<int>, Unit>("not a change", default));
        Assert.True(bus.__nb25051e45ed59c0d21e7ab3f<ValueChangedArgs<int>, Unit>(new ValueChangedArgs<int>("series", 1), default));
        Assert.Equal(1, view.Count);
    }
}
