using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Polymerium.Avalonia.Services;

/// <summary>
/// Reads the game's Named Binary Tag files (a world's level.dat): gzip-compressed, big-endian, one
/// named compound at the root. Numbers come back as sbyte, short, int, long, float and double,
/// compounds as dictionaries by name, lists as lists, arrays as arrays.
/// </summary>
public static class NbtReader
{
    private const byte End = 0, Compound = 10;

    /// <summary>The root compound of a gzip-compressed file.</summary>
    public static Dictionary<string, object> ReadFile(string path)
    {
        using var reader = new BinaryReader(new GZipStream(File.OpenRead(path), CompressionMode.Decompress));
        if (reader.ReadByte() != Compound) throw new InvalidDataException($"{path} does not start with a compound");
        ReadString(reader);
        return ReadCompound(reader);
    }

    private static object Read(BinaryReader reader, byte type) => type switch
    {
        1 => reader.ReadSByte(),
        2 => BinaryPrimitives.ReverseEndianness(reader.ReadInt16()),
        3 => ReadInt(reader),
        4 => ReadLong(reader),
        5 => BitConverter.Int32BitsToSingle(ReadInt(reader)),
        6 => BitConverter.Int64BitsToDouble(ReadLong(reader)),
        7 => reader.ReadBytes(ReadInt(reader)),
        8 => ReadString(reader),
        9 => ReadList(reader),
        Compound => ReadCompound(reader),
        11 => Repeat(reader, ReadInt),
        12 => Repeat(reader, ReadLong),
        _ => throw new InvalidDataException($"Unknown tag type {type}")
    };

    private static int ReadInt(BinaryReader reader) => BinaryPrimitives.ReverseEndianness(reader.ReadInt32());

    private static long ReadLong(BinaryReader reader) => BinaryPrimitives.ReverseEndianness(reader.ReadInt64());

    /// <summary>A length in two bytes, then the text in (Java's modified) UTF-8.</summary>
    private static string ReadString(BinaryReader reader) =>
        Encoding.UTF8.GetString(reader.ReadBytes(BinaryPrimitives.ReverseEndianness(reader.ReadUInt16())));

    private static T[] Repeat<T>(BinaryReader reader, Func<BinaryReader, T> read)
    {
        var items = new T[ReadInt(reader)];
        for (var i = 0; i < items.Length; i++) items[i] = read(reader);
        return items;
    }

    /// <summary>The items' tag type, their count, then the items without names.</summary>
    private static List<object> ReadList(BinaryReader reader)
    {
        var type = reader.ReadByte();
        var items = new List<object>();
        for (var count = ReadInt(reader); items.Count < count;) items.Add(Read(reader, type));
        return items;
    }

    /// <summary>Named tags (type, name, value) up to an end tag.</summary>
    private static Dictionary<string, object> ReadCompound(BinaryReader reader)
    {
        var tags = new Dictionary<string, object>();
        for (var type = reader.ReadByte(); type != End; type = reader.ReadByte())
            tags[ReadString(reader)] = Read(reader, type);
        return tags;
    }
}
