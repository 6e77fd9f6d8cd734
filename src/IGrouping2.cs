using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Группа с ключом и доступом к элементам по индексу.
/// </summary>
public interface IGrouping2<out TKey, out TElement> : IGrouping<TKey, TElement>, IReadOnlyList<TElement>
{
}
