public abstract partial class SubjectBase<T>
{
    /// <summary>The creation options (upper bits) and the state (lowest three bits).</summary>
    private SubjectCreationOptions options;

    protected T currentValue;

    /// <summary>The first subscription of the ring, null while nobody is subscribed.</summary>
    private Subscription<T>? subscriptions;
}
