/// <summary>
/// A self-referencing generic contract: implementers expose two items and a static CreatePair that
/// builds TSelf from them.
/// </summary>
public interface IPairFactory<TSelf, T1, T2> where TSelf : IPairFactory<TSelf, T1, T2>
{
    T1 SerializableItem1 { get; }

    T2 SerializableItem2 { get; }

    static abstract TSelf CreatePair(T1 item1, T2 item2);
}
