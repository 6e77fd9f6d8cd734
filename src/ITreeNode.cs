/*
 * Exposes a node's children; because T is covariant, an ITreeNode<Derived> converts to
 * ITreeNode<Base>.
 */
using System.Collections.Generic;

public interface ITreeNode<out T>
{
    IEnumerable<T> Children { get; }
}
