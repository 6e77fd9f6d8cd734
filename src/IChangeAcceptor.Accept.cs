public partial interface IChangeAcceptor
{
    /// <summary>Resets the changed state; <paramref name="notify"/> tells whether the reset is told to listeners.</summary>
    void AcceptChanges(bool notify);
}
