using System;

/// <summary>
/// Значение, которое пересчитывается фабрикой по истечении заданного времени жизни.
/// </summary>
public struct ExpiringCache<T> : IFromTuple<T, ExpiringCache<T>>, IEquatableValue<T>, ICacheable, IRefreshable, IInteractive
{
    /// <summary>
    /// The struct is mutable. A copy keeps its own tick and value, so reading through a copy never
    /// refreshes the original.
    /// </summary>
    private readonly Func<T> _factory;
    public readonly TimeSpan Lifetime;
    /// <summary>
    /// Zero marks the value as stale. The next read then always calls the factory, assuming the
    /// slot check treats zero as expired.
    /// </summary>
    private long _lastTick;
    private T _value;

    /// <summary>
    /// Создаёт кэш. По умолчанию время жизни — один час.
    /// </summary>
    /// <param name="factory">Функция, вычисляющая значение.</param>
    /// <param name="lifetime">Время жизни значения.</param>
    /// <param name="eager">Вычислить значение сразу.</param>
    public ExpiringCache(Func<T> factory, TimeSpan? lifetime = null, bool eager = false)
    {
        _value = default;
        _lastTick = 0L;
        _factory = factory;
        // The default lifetime is 3600 seconds, so the value is recomputed at most once an hour.
        Lifetime = lifetime ?? new TimeSpan(0, 0, 3600);
        // An eager call fills the value but leaves the tick at zero, so the first read still calls
        // the factory again.
        if (eager)
            _value = factory();
    }

    /// <summary>
    /// Текущее значение; пересчитывается, если время жизни истекло.
    /// </summary>
    public T Value
    {
        get
        {
            // This read mutates the struct, so it must happen on a variable rather than a readonly
            // field or a copy.
            if (CoreUtilities.TryTakeTimeSlot(Lifetime, ref _lastTick))
                _value = _factory();
            return _value;
        }
    }

    /// <summary>
    /// Сбрасывает кэш и возвращает заново вычисленное значение.
    /// </summary>
    public T GetValue()
    {
        // Resetting the tick first forces the read below to call the factory.
        Invalidate();
        return Value;
    }

    /// <summary>
    /// Помечает значение как устаревшее.
    /// </summary>
    public void Invalidate()
    {
        _lastTick = 0L;
    }

    void IRefreshable.Refresh()
    {
        GetValue();
    }

    bool IInteractive.IsEnabled => true;

    bool IInteractive.IsVisible => true;

    /// <summary>
    /// The cache arrives by value, so a refresh here updates only the copy and is lost after the
    /// call.
    /// </summary>
    public static T ReadValue(ExpiringCache<T> cache)
    {
        return cache.Value;
    }
}

/// <summary>
/// Результат функции, который пересчитывается не чаще одного раза за время жизни.
/// </summary>
public struct MemoizedFunction<TArg, TResult> : ICacheable
{
    private readonly Func<TArg, TResult> _function;
    public readonly TimeSpan Lifetime;
    private long _lastTick;
    private TResult _value;

    public MemoizedFunction(Func<TArg, TResult> function, TimeSpan? lifetime = null)
    {
        _value = default;
        _lastTick = 0L;
        _function = function;
        Lifetime = lifetime ?? new TimeSpan(0, 0, 3600);
    }

    public TResult Get(TArg argument)
    {
        // Only the first argument in each time slot is passed to the function.
        if (CoreUtilities.TryTakeTimeSlot(Lifetime, ref _lastTick))
            _value = _function(argument);
        return _value;
    }
}
