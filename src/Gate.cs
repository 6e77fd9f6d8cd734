/*
 * Represents a two-argument condition either as a stored GlyphKind or as a function that computes
 * one from the arguments. Constant gates keep a null evaluator, and function gates keep result at
 * GlyphKind.False. Evaluate uses the evaluator when one is present and reports true only for
 * GlyphKind.True. KnownResult exposes the constant only when no function is involved. Equality and
 * hashing compare both fields, so two function gates match only when their delegates are equal.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

/// <summary>
/// Two-argument condition that is either a fixed result or evaluated by a function.
/// </summary>
public struct Gate<TLeft, TRight> : IEquatable<Gate<TLeft, TRight>>
{
    /// <summary>
    /// Null for constant gates; when it is set, it alone decides Evaluate, and KnownResult becomes
    /// null.
    /// </summary>
    private readonly Func<TLeft, TRight, GlyphKind>? evaluator;
    /// <summary>
    /// Read only while evaluator is null; function-backed constructors leave it at GlyphKind.False,
    /// so equality between function gates depends on the delegate alone.
    /// </summary>
    private readonly GlyphKind result;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public Gate(bool value)
    {
        this.result = value ? GlyphKind.True : GlyphKind.False;
        this.evaluator = null;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public Gate(GlyphKind value)
    {
        this.result = value;
        this.evaluator = null;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public Gate(Func<TLeft, TRight, bool> predicate)
    {
        Func<TLeft, TRight, bool> condition = predicate;
        this.result = GlyphKind.False;
        // The wrapper lambda is a new closure on every call, so two gates built from the same
        // predicate hold different delegates and compare unequal.
        this.evaluator = (left, right) => condition(left, right) ? GlyphKind.True : GlyphKind.False;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public Gate(Func<TLeft, TRight, GlyphKind> evaluator)
    {
        this.result = GlyphKind.False;
        // A null evaluator here yields a gate that behaves like the constant GlyphKind.False.
        this.evaluator = evaluator;
    }

    /// <summary>
    /// Null means the outcome depends on the arguments; otherwise this is the stored constant.
    /// </summary>
    public GlyphKind? KnownResult
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            if (this.evaluator != null)
            {
                return null;
            }

            return this.result;
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public bool Evaluate(TLeft left, TRight right)
    {
        // Falls back to the stored result only when no evaluator exists, and any GlyphKind other
        // than True gives false. For example, new Gate(GlyphKind.False).Evaluate(a, b) is false
        // whatever a and b are.
        return (this.evaluator?.Invoke(left, right) ?? this.result) == GlyphKind.True;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Gate<TLeft, TRight> FromBool(bool value)
    {
        return new Gate<TLeft, TRight>(value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Gate<TLeft, TRight> FromTriState(GlyphKind value)
    {
        return new Gate<TLeft, TRight>(value);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Gate<TLeft, TRight> FromPredicate(Func<TLeft, TRight, bool> predicate)
    {
        return new Gate<TLeft, TRight>(predicate);
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static Gate<TLeft, TRight> FromTriStateFunc(Func<TLeft, TRight, GlyphKind> evaluator)
    {
        return new Gate<TLeft, TRight>(evaluator);
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(Strings.Lookup(""));
        builder.Append(Strings.Lookup(""));
        // AppendMembers always returns true, so a space is always written before the closing
        // brace.
        if (this.AppendMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    private bool AppendMembers(StringBuilder builder)
    {
        builder.Append(Strings.Lookup(""));
        // For a function-backed gate KnownResult is null, and Nullable.ToString then gives an
        // empty string, so no result text appears.
        builder.Append(this.KnownResult.ToString());
        return true;
    }

    public static bool NotEqual(Gate<TLeft, TRight> left, Gate<TLeft, TRight> right)
    {
        return !Equal(left, right);
    }

    public static bool Equal(Gate<TLeft, TRight> left, Gate<TLeft, TRight> right)
    {
        return left.Equals(right);
    }

    public override int GetHashCode()
    {
        // The default comparer hashes a null evaluator to zero, so constant gates hash by their
        // result alone.
        return EqualityComparer<Func<TLeft, TRight, GlyphKind>?>.Default.GetHashCode(this.evaluator!) * -1521134295
            + EqualityComparer<GlyphKind>.Default.GetHashCode(this.result);
    }

    public override bool Equals(object? obj)
    {
        return obj is Gate<TLeft, TRight> other && this.Equals(other);
    }

    public bool Equals(Gate<TLeft, TRight> other)
    {
        return EqualityComparer<Func<TLeft, TRight, GlyphKind>?>.Default.Equals(this.evaluator, other.evaluator)
            && EqualityComparer<GlyphKind>.Default.Equals(this.result, other.result);
    }
}
