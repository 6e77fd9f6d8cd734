/// <summary>
/// The lock the exported charts are built and updated under.
/// </summary>
public static class ChartLockHelper
{
    internal static readonly Lock SyncRoot = new Lock();

    public static Lock.Scope EnterScope() => SyncRoot.EnterScope();
}
