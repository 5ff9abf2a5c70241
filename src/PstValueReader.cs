/*
 * Decodes property values from a byte array for one item, named either by a node id or by a
 * MessageRecord. Fixed-size values are read directly at headerOffset. Text, binary, array and
 * stream values store a 32-bit reference there, where 0 means no value. Any other reference is
 * resolved through the file's block reader, using the record when it is set and the node id
 * otherwise. ReadIfMatch lets a presence mask decide whether any of these readers is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using BellaVio;

internal sealed partial class PstValueReader
{
    /// <summary>
    /// Set only by the record constructor; when it is null, the readers use blockId instead.
    /// </summary>
    private MessageRecord record;
    private ulong blockId;
    private PstFile file;

    public PstValueReader(ulong nid, PstFile file)
    {
        this.blockId = nid;
        
        SetFile(file);
    }

    public PstValueReader(MessageRecord record, PstFile file)
    {
        this.record = record;

        SetFile(file);
    }

    internal PstFile GetFile()
    {
        return this.file;
    }

    private void SetFile(PstFile value)
    {
        this.file = value;
    }

    /// <summary>
    /// Delegate shape for building an enumerator from a node, a page, data bytes and this reader.
    /// </summary>
    public delegate T EnumeratorFactory<T>(NodeData node, PageRecord page, byte[] data, PstValueReader reader);

    /// <summary>
    /// Every ReadX method below has this shape, so each can be passed to ReadIfMatch.
    /// </summary>
    public delegate T ReaderFunc<T>(byte[] data, ushort offset, ushort flags);

    public static T ReadIfMatch<T>(byte[] data, BranchEntry entry, byte[] mask, PstValueReader.ReaderFunc<T> reader)
    {
        // Calls the reader only when the mask marks the cell for entry.GetSize() as present.
        // Otherwise it returns default(T): null for strings and arrays, 0 for numbers and false
        // for bool.
        if (ByteHelper.IsCellPresent(mask, entry.GetSize()))
        {
            return reader(data, entry.GetIndex(), entry.GetFlags());
        }
        return default(T);
    }

    public ulong ReadUInt64(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        // BitConverter uses the machine's byte order. It throws ArgumentOutOfRangeException when
        // headerOffset is outside the array and ArgumentException when fewer than 8 bytes remain.
        return BitConverter.ToUInt64(byteList, headerOffset);
    }

    public uint ReadUInt32(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        return BitConverter.ToUInt32(byteList, headerOffset);
    }

    public ushort ReadUInt16(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        return BitConverter.ToUInt16(byteList, headerOffset);
    }

    public string ReadText(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        uint val = BitConverter.ToUInt32(byteList, headerOffset);
        // A zero reference means the value is absent, and null is returned without calling the
        // block reader.
        if (val == 0u)
        {
            return null;
        }
        byte[] buffer = (this.record == null) ? this.GetFile().GetBlockReader().ReadBlock(this.blockId, val) : this.GetFile().GetBlockReader().ReadBlock(this.record, val);
        // The fetched bytes are decoded by ByteHelper.ReadString with the file passed along,
        // unlike ReadAscii, which always decodes as ASCII.
        return ByteHelper.ReadString(this.GetFile(), buffer);
    }

    public string ReadAscii(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        uint val = BitConverter.ToUInt32(byteList, headerOffset);
        if (val == 0u)
        {
            return null;
        }
        byte[] bytes = (this.record == null) ? this.GetFile().GetBlockReader().ReadBlock(this.blockId, val) : this.GetFile().GetBlockReader().ReadBlock(this.record, val);
        // Encoding.ASCII turns any byte above 127 into '?'.
        return Encoding.ASCII.GetString(bytes);
    }

    public byte[] ReadBytes(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        uint val = BitConverter.ToUInt32(byteList, headerOffset);
        if (val == 0u)
        {
            return null;
        }
        // Same choice as the other reference readers, record first and node id otherwise, written
        // as an if.
        if (this.record != null)
        {
            return this.GetFile().GetBlockReader().ReadBlock(this.record, val);
        }
        return this.GetFile().GetBlockReader().ReadBlock(this.blockId, val);
    }

    public uint[] ReadUInt32Array(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        uint val = BitConverter.ToUInt32(byteList, headerOffset);
        if (val == 0u)
        {
            return null;
        }
        byte[] b = (this.record == null) ? this.GetFile().GetBlockReader().ReadBlock(this.blockId, val) : this.GetFile().GetBlockReader().ReadBlock(this.record, val);
        // The fetched block starts with a 32-bit count followed by that many 32-bit values.
        uint num = BitConverter.ToUInt32(b, 0);
        // The count must fit in the bytes after the count field: a 16-byte block allows at most
        // (16-4)/4 = 3 values, so a count of 4 throws BadPstFileFormatException.
        if (num > (b.Length - 4) / 4)
        {
            throw new BadPstFileFormatException();
        }
        uint[] array = new uint[num];
        for (int i = 0; i < num; i++)
        {
            // Value i sits after the count, at byte 4*(i+1): 4, 8, 12 and so on.
            array[i] = BitConverter.ToUInt32(b, (i + 1) * 4);
        }
        return array;
    }

    public bool ReadBoolean(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        // Any nonzero byte gives true.
        return BitConverter.ToBoolean(byteList, headerOffset);
    }

    public DateTime ReadDateTime(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        // The 64-bit signed value at headerOffset is handed to ByteHelper.ToDateTime for
        // conversion.
        return ByteHelper.ToDateTime(BitConverter.ToInt64(byteList, headerOffset));
    }

    public ObjectRef ReadEmbeddedStream(byte[] byteList, ushort headerOffset, ushort offsetCorrection)
    {
        uint val = BitConverter.ToUInt32(byteList, headerOffset);
        if (val == 0u)
        {
            return null;
        }
        byte[] array = (this.record == null) ? this.GetFile().GetBlockReader().ReadBlock(this.blockId, val) : this.GetFile().GetBlockReader().ReadBlock(this.record, val);
        // The fetched bytes are wrapped in a stream, which is then wrapped in an ObjectRef.
        Stream source = ByteHelper.ToStream(array);
        return new ObjectRef(source);
    }
}
