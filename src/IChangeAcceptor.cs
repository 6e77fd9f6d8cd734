public partial interface IChangeAcceptor : System.ComponentModel.IChangeTracking {
    /// <summary>
    /// Routes the parameterless IChangeTracking call to the AcceptChanges overload, passing false.
    /// </summary>
    void System.ComponentModel.IChangeTracking.AcceptChanges() {
        AcceptChanges(false);
    }
}
