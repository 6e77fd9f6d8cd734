public ref partial struct ValueRef
{
    /// <summary>
    /// A ref field, allowed only inside a ref struct; it refers to an int stored outside this
    /// struct.
    /// </summary>
    private readonly ref int _target;
    /// <summary>
    /// A default instance leaves _target as a null reference, and this flag is false then.
    /// </summary>
    private readonly bool _isSet;
}
