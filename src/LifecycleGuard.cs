using System.Runtime.CompilerServices;

/// <summary>
/// Keeps, per object, which lifecycle states it is in (loading, connecting ...), so that its handlers can skip
/// work while it is in one of them. A state lasts while a scope entered for it is open.
/// </summary>
public static class LifecycleGuard
{
    private static readonly ConditionalWeakTable<object, int[]> states = new();

    private static readonly ConditionalWeakTable<object, StrongBox<ControlStateStore>> flags = new();

    private static int[] Counts(object owner) => states.GetValue(owner, static _ => new int[8]);

    /// <summary>Puts <paramref name="owner"/> into <paramref name="state"/> until the returned scope is exited.</summary>
    public static ValueRef Enter(object owner, ControlStateStore state, object reason)
        => new ValueRef(ref Counts(owner)[(int)state & 7], false);

    /// <summary>Whether <paramref name="owner"/> is in <paramref name="state"/>.</summary>
    public static bool Has(object owner, ControlStateStore state)
        => owner != null && (states.TryGetValue(owner, out int[] counts) && counts[(int)state & 7] > 0
            || flags.TryGetValue(owner, out StrongBox<ControlStateStore> set) && (set.Value & state) != 0);

    public static bool IsActive(object owner, ControlStateStore state) => Has(owner, state);

    /// <summary>Whether <paramref name="owner"/> (a <typeparamref name="T"/>) is still loading.</summary>
    public static bool IsLoading<T>(T owner) where T : class => Has(owner, ControlStateStore.Loading);

    /// <summary>Puts <paramref name="owner"/> into the loading state; the returned pair's Restore() gives it back the states it had.</summary>
    public static SlotPair<ControlStateStore> BeginLoading<T>(T owner, bool? option) where T : class
    {
        ref ControlStateStore slot = ref flags.GetValue(owner, static _ => new StrongBox<ControlStateStore>()).Value;
        return new SlotPair<ControlStateStore>(ref slot, slot | ControlStateStore.Loading);
    }
}
