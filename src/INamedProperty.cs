/*
 * Combines key, value and tuple contracts into one property interface, whose helper maps a null
 * KeyName to an empty string.
 */
using System.Runtime.CompilerServices;

public interface INamedProperty<T> : INamedKey, IDefaultable2, IEquatableValue<T>, IBoundsProvider, IValueHolder<T>, IDoubleTuple<T>, ITuplePair<T, T>, ITuple, IKeyed3<T, T>, IElementList<T>, IArity, ISpanCounter<T>, IHasThird<T> {
    [SpecialName]
    public string GetPropertyNameOrEmpty() {
        return KeyName ?? "";
    }
}
