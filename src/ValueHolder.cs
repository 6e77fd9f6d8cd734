/*
 * ValueHolder returns its constructor value by default, alongside the inherited state.
 * EnumValueHolder adds an enum Mode that also serves as its displayable underlying value.
 */
using System;

public class ValueHolder<T0>(T0 value, object? state = null) : StateHolder(state), IEquatableValue<T0>
{
    public virtual T0 Value => value;

    public static T0 GetValue(ValueHolder<T0> holder) => holder.Value;
}

public class EnumValueHolder<T0, T1>(T0 mode, T1 value, object? state = null) : ValueHolder<T1>(value, state), IDisplayable2<T0> where T0 : struct, Enum
{
    public T0 Mode { get; private set; } = mode;

    T0 IDisplayable2<T0>.UnderlyingValue => Mode;
}
