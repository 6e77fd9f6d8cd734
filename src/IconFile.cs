using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

/// <summary>An icon (.ico) file: the images of its directory, read from and written to a file.</summary>
internal class IconFile
{
    /// <summary>Reads the images of the icon file at <paramref name="path"/>.</summary>
    public IconFile(string path)
    {
        using BinaryReader reader = new BinaryReader(File.OpenRead(path));
        reader.ReadUInt16();
        if (reader.ReadUInt16() != 1)
            throw new InvalidDataException(path);
        int count = reader.ReadUInt16();
        var entries = new List<(int Width, int Height, int BitCount, int Length, int Offset)>();
        for (int i = 0; i < count; i++)
        {
            int width = reader.ReadByte(), height = reader.ReadByte();
            reader.ReadByte();
            reader.ReadByte();
            reader.ReadUInt16();
            int bitCount = reader.ReadUInt16();
            int length = reader.ReadInt32(), offset = reader.ReadInt32();
            entries.Add((width == 0 ? 256 : width, height == 0 ? 256 : height, bitCount, length, offset));
        }
        foreach (var entry in entries)
        {
            reader.BaseStream.Position = entry.Offset;
            Images.AddImage(new IconImage(new Size(entry.Width, entry.Height), entry.BitCount) { Data = reader.ReadBytes(entry.Length) });
        }
    }

    public IconImageCollection Images { get; } = new IconImageCollection();

    /// <summary>Writes the images as an icon file (each image a PNG stream of the directory).</summary>
    public void Save(string path)
    {
        List<byte[]> data = new List<byte[]>();
        foreach (IconImage image in Images)
            data.Add(image.GetData());
        using BinaryWriter writer = new BinaryWriter(File.Create(path));
        writer.Write((ushort)0);
        writer.Write((ushort)1);
        writer.Write((ushort)Images.Count);
        int offset = 6 + (16 * Images.Count);
        for (int i = 0; i < Images.Count; i++)
        {
            IconImage image = Images[i];
            writer.Write((byte)(image.Size.Width >= 256 ? 0 : image.Size.Width));
            writer.Write((byte)(image.Size.Height >= 256 ? 0 : image.Size.Height));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write((ushort)1);
            writer.Write((ushort)image.BitCount);
            writer.Write(data[i].Length);
            writer.Write(offset);
            offset += data[i].Length;
        }
        foreach (byte[] bytes in data)
            writer.Write(bytes);
    }
}

/// <summary>The images of an icon file.</summary>
internal class IconImageCollection : List<IconImage>
{
    public void AddImage(IconImage image) => Add(image);
}

/// <summary>One image of an icon: its size, its colour depth and its picture.</summary>
internal class IconImage
{
    public IconImage(Size size, int bitCount)
    {
        Size = size;
        BitCount = bitCount;
    }

    public Size Size { get; }

    public int BitCount { get; }

    /// <summary>The picture; setting it replaces the image's data.</summary>
    public Bitmap Picture { get; set; }

    /// <summary>The image's bytes as read from a file (used while no picture is set).</summary>
    internal byte[] Data { get; set; }

    internal byte[] GetData()
    {
        if (Picture == null)
            return Data ?? Array.Empty<byte>();
        using MemoryStream stream = new MemoryStream();
        Picture.Save(stream, ImageFormat.Png);
        return stream.ToArray();
    }
}
