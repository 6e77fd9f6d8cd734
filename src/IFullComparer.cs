using System.Collections.Generic;

/// <summary>
/// Сравнивает значения и на порядок, и на равенство.
/// </summary>
public interface IFullComparer<in T> : IEqualityComparer<T>, IComparer<T>
{
}

/// <summary>
/// Полный сравниватель, который реализует и нетипизированные <see cref="System.Collections.IComparer"/> и
/// <see cref="System.Collections.IEqualityComparer"/> через типизированные.
/// </summary>
public interface IFullComparerAdapter<in T> : IFullComparer<T>, IEqualityComparerAdapter<T>, IComparerAdapter<T>
{
}
