using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using BellaVio;

/// <summary>
/// Reads little-endian values from streams and decodes the byte-level formats of the store:
/// block encryption, compressed blocks, strings, times and ids.
/// </summary>
internal static class ByteHelper
{
    // [MS-PST] 5.1 mpbbCrypt: mpbbR at 0, mpbbS at 256, mpbbI at 512.
    private static readonly byte[] crypt = new byte[]
    {
        65, 54, 19, 98, 168, 33, 110, 187, 244, 22, 204, 4, 127, 100, 232, 93,
        30, 242, 203, 42, 116, 197, 94, 53, 210, 149, 71, 158, 150, 45, 154, 136,
        76, 125, 132, 63, 219, 172, 49, 182, 72, 95, 246, 196, 216, 57, 139, 231,
        35, 59, 56, 142, 200, 193, 223, 37, 177, 32, 165, 70, 96, 78, 156, 251,
        170, 211, 86, 81, 69, 124, 85, 0, 7, 201, 43, 157, 133, 155, 9, 160,
        143, 173, 179, 15, 99, 171, 137, 75, 215, 167, 21, 90, 113, 102, 66, 191,
        38, 74, 107, 152, 250, 234, 119, 83, 178, 112, 5, 44, 253, 89, 58, 134,
        126, 206, 6, 235, 130, 120, 87, 199, 141, 67, 175, 180, 28, 212, 91, 205,
        226, 233, 39, 79, 195, 8, 114, 128, 207, 176, 239, 245, 40, 109, 190, 48,
        77, 52, 146, 213, 14, 60, 34, 50, 229, 228, 249, 159, 194, 209, 10, 129,
        18, 225, 238, 145, 131, 118, 227, 151, 230, 97, 138, 23, 121, 164, 183, 220,
        144, 122, 92, 140, 2, 166, 202, 105, 222, 80, 26, 17, 147, 185, 82, 135,
        88, 252, 237, 29, 55, 73, 27, 106, 224, 41, 51, 153, 189, 108, 217, 148,
        243, 64, 84, 111, 240, 198, 115, 184, 214, 62, 101, 24, 68, 31, 221, 103,
        16, 241, 12, 25, 236, 174, 3, 161, 20, 123, 169, 11, 255, 248, 163, 192,
        162, 1, 247, 46, 188, 36, 104, 117, 13, 254, 186, 47, 181, 208, 218, 61,
        20, 83, 15, 86, 179, 200, 122, 156, 235, 101, 72, 23, 22, 21, 159, 2,
        204, 84, 124, 131, 0, 13, 12, 11, 162, 98, 168, 118, 219, 217, 237, 199,
        197, 164, 220, 172, 133, 116, 214, 208, 167, 155, 174, 154, 150, 113, 102, 195,
        99, 153, 184, 221, 115, 146, 142, 132, 125, 165, 94, 209, 93, 147, 177, 87,
        81, 80, 128, 137, 82, 148, 79, 78, 10, 107, 188, 141, 127, 110, 71, 70,
        65, 64, 68, 1, 17, 203, 3, 63, 247, 244, 225, 169, 143, 60, 58, 249,
        251, 240, 25, 48, 130, 9, 46, 201, 157, 160, 134, 73, 238, 111, 77, 109,
        196, 45, 129, 52, 37, 135, 27, 136, 170, 252, 6, 161, 18, 56, 253, 76,
        66, 114, 100, 19, 55, 36, 106, 117, 119, 67, 255, 230, 180, 75, 54, 92,
        228, 216, 53, 61, 69, 185, 44, 236, 183, 49, 43, 41, 7, 104, 163, 14,
        105, 123, 24, 158, 33, 57, 190, 40, 26, 91, 120, 245, 35, 202, 42, 176,
        175, 62, 254, 4, 140, 231, 229, 152, 50, 149, 211, 246, 74, 232, 166, 234,
        233, 243, 213, 47, 112, 32, 242, 31, 5, 103, 173, 85, 16, 206, 205, 227,
        39, 59, 218, 186, 215, 194, 38, 212, 145, 29, 210, 28, 34, 51, 248, 250,
        241, 90, 239, 207, 144, 182, 139, 181, 189, 192, 191, 8, 151, 30, 108, 226,
        97, 224, 198, 193, 89, 171, 187, 88, 222, 95, 223, 96, 121, 126, 178, 138,
        71, 241, 180, 230, 11, 106, 114, 72, 133, 78, 158, 235, 226, 248, 148, 83,
        224, 187, 160, 2, 232, 90, 9, 171, 219, 227, 186, 198, 124, 195, 16, 221,
        57, 5, 150, 48, 245, 55, 96, 130, 140, 201, 19, 74, 107, 29, 243, 251,
        143, 38, 151, 202, 145, 23, 1, 196, 50, 45, 110, 49, 149, 255, 217, 35,
        209, 0, 94, 121, 220, 68, 59, 26, 40, 197, 97, 87, 32, 144, 61, 131,
        185, 67, 190, 103, 210, 70, 66, 118, 192, 109, 91, 126, 178, 15, 22, 41,
        60, 169, 3, 84, 13, 218, 93, 223, 246, 183, 199, 98, 205, 141, 6, 211,
        105, 92, 134, 214, 20, 247, 165, 102, 117, 172, 177, 233, 69, 33, 112, 12,
        135, 159, 116, 164, 34, 76, 111, 191, 31, 86, 170, 46, 179, 120, 51, 80,
        176, 163, 146, 188, 207, 25, 28, 167, 99, 203, 30, 77, 62, 75, 27, 155,
        79, 231, 240, 238, 173, 58, 181, 89, 4, 234, 64, 85, 37, 81, 229, 122,
        137, 56, 104, 82, 123, 252, 39, 174, 215, 189, 250, 7, 244, 204, 142, 95,
        239, 53, 156, 132, 43, 21, 213, 119, 52, 73, 182, 18, 10, 127, 113, 136,
        253, 157, 24, 65, 125, 147, 216, 88, 44, 206, 254, 36, 175, 222, 184, 54,
        200, 161, 128, 166, 153, 152, 168, 47, 14, 129, 101, 115, 228, 194, 162, 138,
        212, 225, 17, 208, 8, 139, 42, 242, 237, 154, 100, 63, 193, 108, 249, 236,
    };

    static ByteHelper()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    }

    public static byte[] ReadBytes(Stream stream, int count)
    {
        byte[] data = new byte[count];
        stream.ReadExactly(data, 0, count);
        return data;
    }

    public static byte ReadByte(Stream stream)
    {
        return ReadBytes(stream, 1)[0];
    }

    public static ushort ReadUInt16(Stream stream)
    {
        return BitConverter.ToUInt16(ReadBytes(stream, 2), 0);
    }

    public static uint ReadUInt32(Stream stream)
    {
        return BitConverter.ToUInt32(ReadBytes(stream, 4), 0);
    }

    public static ulong ReadUInt64(Stream stream)
    {
        return BitConverter.ToUInt64(ReadBytes(stream, 8), 0);
    }

    public static ushort ReadBigEndianUInt16(Stream stream)
    {
        byte[] data = ReadBytes(stream, 2);
        return (ushort)(data[0] << 8 | data[1]);
    }

    public static Guid ReadGuid(Stream stream)
    {
        return new Guid(ReadBytes(stream, 16));
    }

    /// <summary>
    /// The bytes between a block of the given size and its trailer: data, padding and trailer end
    /// on 64 bytes (512 in 4K-page files); the trailer is 12 bytes in ANSI files, 16 in Unicode
    /// files and 24 in 4K-page files.
    /// </summary>
    public static int GetPadding(Stream stream, int size)
    {
        PstFile file = PstFileRegistry.Instance.Lookup(stream);
        int alignment = file.Is4KPage() ? 512 : 64;
        int trailer = file.Is4KPage() ? 24 : file.IsUnicode() ? 16 : 12;
        return (alignment - (size + trailer) % alignment) % alignment;
    }

    /// <summary>
    /// Inflates a zlib block into the target stream and rewinds it.
    /// </summary>
    public static void Inflate(byte[] data, Stream target)
    {
        using (ZLibStream zlib = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress))
            zlib.CopyTo(target);
        target.Position = 0;
    }

    public static byte[] Inflate(byte[] data, int size)
    {
        MemoryStream target = new MemoryStream(size);
        Inflate(data, target);
        return target.ToArray();
    }

    public static Stream ToStream(byte[] data)
    {
        return new MemoryStream(data);
    }

    public static DateTime ToDateTime(long fileTime)
    {
        return DateTime.FromFileTimeUtc(fileTime);
    }

    /// <summary>
    /// A string as the file stores it: UTF-16LE in Unicode files, windows-1252 in ANSI files,
    /// without the terminating zero.
    /// </summary>
    public static string ReadString(PstFile file, byte[] data)
    {
        Encoding encoding = file.IsUnicode() ? Encoding.Unicode : Encoding.GetEncoding(1252);
        return encoding.GetString(data).TrimEnd('\0');
    }

    /// <summary>
    /// The cell-existence bit of a table row, most significant bit first.
    /// </summary>
    public static bool IsCellPresent(byte[] ceb, byte bit)
    {
        return (ceb[bit / 8] & (0x80 >> (bit % 8))) != 0;
    }

    /// <summary>
    /// NDB_CRYPT_PERMUTE: decodes in place with mpbbI, or encodes with mpbbR.
    /// </summary>
    public static void Permute(byte[] data, bool encrypt)
    {
        int table = encrypt ? 0 : 512;
        for (int i = 0; i < data.Length; i++)
            data[i] = crypt[table + data[i]];
    }

    /// <summary>
    /// NDB_CRYPT_CYCLIC ([MS-PST] 5.2), keyed by the block id; the same steps encode and decode.
    /// </summary>
    public static void Cycle(byte[] data, uint key)
    {
        ushort w = (ushort)(key ^ (key >> 16));
        for (int i = 0; i < data.Length; i++)
        {
            byte b = (byte)(data[i] + (byte)w);
            b = crypt[b];
            b = (byte)(b + (byte)(w >> 8));
            b = crypt[256 + b];
            b = (byte)(b - (byte)(w >> 8));
            b = crypt[512 + b];
            data[i] = (byte)(b - (byte)w);
            w++;
        }
    }

    public static byte[] JoinData(IEnumerable<PstBlockStream> blocks)
    {
        if (blocks == null)
            return null;
        MemoryStream data = new MemoryStream();
        foreach (PstBlockStream block in blocks)
            data.Write(block.GetData(), 0, block.GetData().Length);
        return data.ToArray();
    }

    public static byte[] Slice(byte[] data, int start, int length)
    {
        byte[] slice = new byte[length];
        Array.Copy(data, start, slice, 0, length);
        return slice;
    }

    /// <summary>
    /// The node type of a node id.
    /// </summary>
    public static uint GetNodeType(uint nodeId)
    {
        return new NodeId(nodeId).GetNodeType();
    }

    /// <summary>
    /// True for a heap id (node type 0).
    /// </summary>
    public static bool IsHeapId(uint id)
    {
        return GetNodeType(id) == 0;
    }

    /// <summary>
    /// The property id of a property tag.
    /// </summary>
    public static uint GetPropertyId(uint tag)
    {
        return tag >> 16;
    }

    /// <summary>
    /// The node id of a folder's hierarchy table.
    /// </summary>
    public static ulong GetHierarchyTableId(ulong folderNodeId)
    {
        return (folderNodeId & ~0x1FUL) | 0x0D;
    }

    /// <summary>
    /// The node id of a folder's contents table.
    /// </summary>
    public static ulong GetContentsTableId(ulong folderNodeId)
    {
        return (folderNodeId & ~0x1FUL) | 0x0E;
    }

    /// <summary>
    /// The subject without the prefix marker: a leading U+0001 and the character after it.
    /// </summary>
    public static string ReadSubject(PstFile file, byte[] data)
    {
        string subject = ReadString(file, data);
        if (subject.Length >= 2 && subject[0] == '\u0001')
            subject = subject.Substring(2);
        return subject;
    }

    /// <summary>
    /// The address on the transport header's From: line, as "Name &lt;address&gt;" or a bare
    /// address; null text when there is none.
    /// </summary>
    public static TextHolder FindFromAddress(string header)
    {
        TextHolder holder = new TextHolder();
        Match from = header == null ? Match.Empty : Regex.Match(header, @"^From:[ \t]*(.*?)\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
        if (from.Success)
        {
            Match address = Regex.Match(from.Groups[1].Value, "<([^>]*)>");
            holder.SetText(address.Success ? address.Groups[1].Value : from.Groups[1].Value.Trim());
        }
        return holder;
    }

    /// <summary>
    /// The encoding of an HTML body: its charset declaration, else the charset the detector finds,
    /// else PstFile.DefaultHtmlEncoding.
    /// </summary>
    public static Encoding GetHtmlEncoding(byte[] html)
    {
        Match declared = Regex.Match(Encoding.ASCII.GetString(html), @"<meta[^>]*charset\s*=\s*[""']?([\w.:-]+)", RegexOptions.IgnoreCase);
        return FindEncoding(declared.Success ? declared.Groups[1].Value : null)
            ?? FindEncoding(new StreamTextReader().ReadText(new MemoryStream(html)))
            ?? PstFile.DefaultHtmlEncoding;
    }

    private static Encoding FindEncoding(string name)
    {
        try
        {
            return name == null ? null : Encoding.GetEncoding(name);
        }
        catch (Exception e) when (e is ArgumentException || e is NotSupportedException)
        {
            return null;
        }
    }
}
