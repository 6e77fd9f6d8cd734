/*
 * Supplies a host subclass whose content has a fixed control type, and a fixed one-element
 * read-only list used as the root's transparency hint. The list implements the generic and
 * non-generic list interfaces explicitly, so its members can be reached only through an interface.
 * Every mutating member throws NotSupportedException, and each enumerator returns the same
 * captured item.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class TypedEmbeddedAvaloniaHost<T0> : EmbeddedAvaloniaHost, IValueSource2<T0>
    where T0 : Avalonia.Controls.Control, new()
{
    /// <summary>
    /// Creates the content through T0's parameterless constructor, which the new() constraint
    /// guarantees, before the base host takes it in.
    /// </summary>
    public TypedEmbeddedAvaloniaHost(HostOptions options = default)
        : base(Activator.CreateInstance<T0>(), options)
    {
    }

    public TypedEmbeddedAvaloniaHost(T0 content, HostOptions options = default)
        : base(content, options)
    {
    }

    /// <summary>
    /// Null when Content is null or has been replaced by a control that is not a T0.
    /// </summary>
    public T0 TypedContent => (base.Content as T0);

    T0 IValueSource2<T0>.Value => TypedContent;
}

internal sealed class SingleItemReadOnlyList<T0>(T0 item) : IEnumerable, ICollection, IList, IEnumerable<T0>, IReadOnlyCollection<T0>, IReadOnlyList<T0>, ICollection<T0>, IList<T0>
{
    /// <summary>
    /// MoveNext returns true once and then false until Reset is called. Current returns the item at
    /// every position, including before the first MoveNext.
    /// </summary>
    private sealed class SingleItemEnumerator(T0 item) : IEnumerator, IDisposable, IEnumerator<T0>
    {
        private bool done;

        object IEnumerator.Current => item;

        T0 IEnumerator<T0>.Current => item;

        bool IEnumerator.MoveNext()
        {
            if (!done)
            {
                return done = true;
            }

            return false;
        }

        void IEnumerator.Reset()
        {
            done = false;
        }

        void IDisposable.Dispose()
        {
        }
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return new SingleItemReadOnlyList<T0>.SingleItemEnumerator(item);
    }

    int ICollection.Count => 1;

    bool ICollection.IsSynchronized => false;

    object ICollection.SyncRoot => this;

    /// <summary>
    /// Writes the item at index only; Array.SetValue throws when index is outside the array or the
    /// item does not fit its element type.
    /// </summary>
    void ICollection.CopyTo(Array array, int index)
    {
        array.SetValue(item, index);
    }

    object IList.this[int index]
    {
        get
        {
            // Only index 0 exists; any other index throws IndexOutOfRangeException rather than
            // ArgumentOutOfRangeException.
            if (index != 0)
            {
                throw new IndexOutOfRangeException();
            }

            return item;
        }
        set
        {
            throw new NotSupportedException();
        }
    }

    bool IList.IsFixedSize => true;

    bool IList.IsReadOnly => true;

    int IList.Add(object value)
    {
        throw new NotSupportedException();
    }

    void IList.Clear()
    {
        throw new NotSupportedException();
    }

    bool IList.Contains(object value)
    {
        // Compares with EqualityComparer<T0>.Default, so T0's own equality decides whether the
        // item matches.
        return EqualityComparer<T0>.Default.Equals(item, (T0)value);
    }

    int IList.IndexOf(object value)
    {
        // Returns 0 on a match and -1 otherwise, since the item can only sit at position 0.
        if (!EqualityComparer<T0>.Default.Equals(item, (T0)value))
        {
            return -1;
        }

        return 0;
    }

    void IList.Insert(int index, object value)
    {
        throw new NotSupportedException();
    }

    void IList.Remove(object value)
    {
        throw new NotSupportedException();
    }

    void IList.RemoveAt(int index)
    {
        throw new NotSupportedException();
    }

    IEnumerator<T0> IEnumerable<T0>.GetEnumerator()
    {
        return new SingleItemReadOnlyList<T0>.SingleItemEnumerator(item);
    }

    int IReadOnlyCollection<T0>.Count => 1;

    T0 IReadOnlyList<T0>.this[int index]
    {
        get
        {
            if (index != 0)
            {
                throw new IndexOutOfRangeException();
            }

            return item;
        }
    }

    int ICollection<T0>.Count => 1;

    bool ICollection<T0>.IsReadOnly => true;

    void ICollection<T0>.Add(T0 value)
    {
        throw new NotSupportedException();
    }

    void ICollection<T0>.Clear()
    {
        throw new NotSupportedException();
    }

    bool ICollection<T0>.Contains(T0 value)
    {
        return EqualityComparer<T0>.Default.Equals(item, value);
    }

    /// <summary>
    /// Writes one element at index; the array's own bounds check throws when index is out of range.
    /// </summary>
    void ICollection<T0>.CopyTo(T0[] array, int index)
    {
        array[index] = item;
    }

    bool ICollection<T0>.Remove(T0 value)
    {
        throw new NotSupportedException();
    }

    T0 IList<T0>.this[int index]
    {
        get
        {
            if (index != 0)
            {
                throw new IndexOutOfRangeException();
            }

            return item;
        }
        set
        {
            throw new NotSupportedException();
        }
    }

    int IList<T0>.IndexOf(T0 value)
    {
        if (!EqualityComparer<T0>.Default.Equals(item, value))
        {
            return -1;
        }

        return 0;
    }

    void IList<T0>.Insert(int index, T0 value)
    {
        throw new NotSupportedException();
    }

    void IList<T0>.RemoveAt(int index)
    {
        throw new NotSupportedException();
    }
}
