/// <summary>
/// Base of ITextFormatter: something that describes itself as text.
/// </summary>
public interface bmr
{
}

/// <summary>
/// Base of ITextFormatter: something that composes text from parts.
/// </summary>
public interface bmv
{
}

/// <summary>
/// Something that holds a pointer or handle of type T (IPointerHolder, LockedBitmap2).
/// </summary>
public interface IHandleHolder<T>
{
}
