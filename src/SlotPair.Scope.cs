/// <summary>
/// A slot set for a scope: the pair keeps the slot and the value it had, and puts that value back at the end.
/// </summary>
public ref partial struct SlotPair<T>
{
    public SlotPair(ref T target, T value)
    {
        _ref = ref target;
        _value = target;
        target = value;
    }

    /// <summary>Ends the scope: the slot gets back the value it had.</summary>
    public void Restore()
    {
        if (!System.Runtime.CompilerServices.Unsafe.IsNullRef(ref _ref))
            _ref = _value;
    }
}
