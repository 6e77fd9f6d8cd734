/*
 * Defines a byte-backed set of logic gate values, each tagged with BorderAttribute entries that
 * pair it with a symbol character and an Order rank, plus two interfaces whose static abstract
 * members let generic code read a type's arity or build an instance from an input without needing
 * an existing object.
 */
using System.Collections.Immutable;

/// <summary>
/// Underlying values are explicit and not sequential (0, 1, 6, 7, 8, 9, 12, 14), so code must cast
/// or look up by value rather than by declaration position; Order supplies a separate ranking from
/// 1 to 8.
/// </summary>
public enum LogicGate : byte
{
    /// <summary>
    /// Each member carries three attributes sharing one Order value, and their symbol characters
    /// can differ, as And lists '&amp;' twice and '∧' once.
    /// </summary>
    [BorderAttribute("Identity", "A", '-', default(ByteKind), Description = "", Order = 1)]
    [BorderAttribute("", "", '-', default(ByteKind), Alias = "", Description = "", Order = 1, Key = "")]
    [BorderAttribute("", "", '-', default(ByteKind), Description = "", Order = 1, Key = "")]
    Passthrough = 0,
    [BorderAttribute("Identity", "B", '&', default(ByteKind), Description = "", Order = 2)]
    [BorderAttribute("", "", '&', default(ByteKind), Alias = "", Description = "", Order = 2, Key = "")]
    [BorderAttribute("", "", '∧', default(ByteKind), Description = "", Order = 2, Key = "")]
    And = 1,
    [BorderAttribute("Conjunction", "A", '↑', default(ByteKind), Description = "", Order = 5)]
    [BorderAttribute("", "", '↑', default(ByteKind), Alias = "", Description = "", Order = 5, Key = "")]
    [BorderAttribute("", "", '↑', default(ByteKind), Description = "", Order = 5, Key = "")]
    Nand = 14,
    [BorderAttribute("Conjunction", "B", '|', default(ByteKind), Description = "", Order = 3)]
    [BorderAttribute("", "", '|', default(ByteKind), Alias = "", Description = "", Order = 3, Key = "")]
    [BorderAttribute("", "", '∨', default(ByteKind), Description = "", Order = 3, Key = "")]
    Or = 7,
    [BorderAttribute("Conjunction", "A", '↓', default(ByteKind), Description = "", Order = 6)]
    [BorderAttribute("", "", '↓', default(ByteKind), Alias = "", Description = "", Order = 6, Key = "")]
    [BorderAttribute("", "", '↓', default(ByteKind), Description = "", Order = 6, Key = "")]
    Nor = 8,
    [BorderAttribute("Conjunction", "B", '⊕', default(ByteKind), Description = "", Order = 4)]
    [BorderAttribute("", "", '⊕', default(ByteKind), Alias = "", Description = "", Order = 4, Key = "")]
    [BorderAttribute("", "", '⊕', default(ByteKind), Description = "", Order = 4, Key = "")]
    Xor = 6,
    [BorderAttribute("Materialimplication ", "A", '↔', default(ByteKind), Description = "", Order = 7)]
    [BorderAttribute("", "", '↔', default(ByteKind), Alias = "", Description = "", Order = 7, Key = "")]
    [BorderAttribute("", "", '↔', default(ByteKind), Description = "", Order = 7, Key = "")]
    Xnor = 9,
    [BorderAttribute("Logical NOT", "A", '!', default(ByteKind), Description = "", Order = 8)]
    [BorderAttribute("", "", '~', default(ByteKind), Alias = "", Description = "", Order = 8, Key = "")]
    [BorderAttribute("", "", '¬', default(ByteKind), Description = "", Order = 8, Key = "")]
    Not = 12
}

public interface IArity
{
    /// <summary>
    /// Being static abstract, the count is read from the type itself, for example T.Arity inside a
    /// generic method constrained to IArity.
    /// </summary>
    abstract static int Arity { get; }
}

/// <summary>
/// T1 must implement this same interface with itself as the result, so Create returns the concrete
/// implementing type; allows ref struct lets T0 be a ref struct such as a span.
/// </summary>
public interface IOperationFactory<in T0, out T1> where T0 : allows ref struct where T1 : IOperationFactory<T0, T1>
{
    /// <summary>
    /// Called through a type parameter, as T1.Create(value), since there is no instance to dispatch
    /// on.
    /// </summary>
    abstract static T1 Create(T0 value);
}
