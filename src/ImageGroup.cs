/*
 * Holds a named image with an id and a list of items. Equality and the hash code use Id alone, so
 * groups that share an Id count as equal in sets and dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Image = System.Drawing.Image;

internal class ImageGroup<T0> : IEquatable<ImageGroup<T0>>
{
    internal ImageGroup() { }

    internal ImageGroup(string name, int id, List<T0> items, Image image)
    {
        this.Name = name;
        this.Id = id;
        this.Items = items;
        this.Image = image;
    }

    internal Image Image { get; set; }
    internal string Name { get; set; }
    internal List<T0> Items { get; set; }
    internal int Id { get; set; }

    /// <summary>
    /// A null other gives a null Id, so the comparison is false.
    /// </summary>
    public bool Equals(ImageGroup<T0> other) => this.Id == other?.Id;
    public override bool Equals(object obj) => obj is ImageGroup<T0> h && this.Equals(h);
    public override int GetHashCode() => this.Id;
}
