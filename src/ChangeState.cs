using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Represents a changeable boolean.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct ChangeState : IChangeFlag, IToggleable, IEquatableValue<bool>, IEquatable<ChangeState>, IEquatable<bool>, IChangeTracking
{
    /// <summary>
    /// Primary backing field, stores the current value
    /// </summary>
    [FieldOffset(0)]
    private bool current;

    /// <summary>
    /// Secondary backing field, stores the original/tracking value.
    /// </summary>
    [FieldOffset(1)]
    private bool original;

    public bool Toggle
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => current = original = HasChange;
    }

    /// <summary>
    /// Represents the boolean value of this struct.
    /// </summary>
    public bool HasChange
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => current ^ original;
    }

    /// <summary>
    /// Gets whether this <see cref="ChangeState"/> instance has changed since
    /// the last time <see cref="Reset"/> was called.
    /// </summary>
    public bool IsChanged
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get => HasChange;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChanged()
        => current = !original;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void Reset()
        => current = original = false;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void AcceptChanges()
        => Reset();

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(bool other)
        => HasChange == other;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Equals(ChangeState other)
        => HasChange == other.HasChange;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override bool Equals(object? other)
    {
        return other switch
        {
            ChangeState state => HasChange == state.HasChange,
            bool value => HasChange == value,
            _ => false
        };
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public override int GetHashCode()
        => Unsafe.BitCast<bool, byte>(HasChange);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsSame(ChangeState left, ChangeState right)
        => left.HasChange == right.HasChange;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static bool IsDifferent(ChangeState left, ChangeState right)
        => left.HasChange != right.HasChange;
}
