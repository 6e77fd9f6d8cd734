public ref partial struct SlotPair<T>
{
    /// <summary>
    /// A ref field is allowed because the enclosing type is a ref struct.
    /// </summary>
    private readonly ref T _ref;
    private readonly T _value;
}
