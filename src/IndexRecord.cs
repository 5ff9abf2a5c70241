/*
 * Decodes an 8-byte record made of a 16-bit kind, 16-bit flags and a 32-bit value. NodeReader
 * reads level-0 index pages as runs of these records.
 */
using System.IO;

internal sealed class IndexRecord
{
	private ushort kind;

	private ushort flags;

	private uint dataValue;

	public IndexRecord(Stream stream)
	{
		kind = ByteHelper.ReadUInt16(stream);
		flags = ByteHelper.ReadUInt16(stream);
		dataValue = ByteHelper.ReadUInt32(stream);
	}

	/// <summary>
	/// GetNodeId and GetFileOffset reinterpret the same 32-bit value and build a new object on each
	/// call.
	/// </summary>
	public NodeId GetNodeId()
	{
		return new NodeId(dataValue);
	}

	public FileOffset GetFileOffset()
	{
		return new FileOffset(dataValue);
	}

	public uint GetDataValue()
	{
		return dataValue;
	}

    public ushort GetKind()
    {
        return kind;
    }

    public ushort GetFlags()
    {
        return flags;
    }

    public override string ToString()
	{
		// Formats the kind, flags and value, each with a format string taken from StringTable.
		return string.Format(StringTable.GetString(-1747266491), kind.ToString(StringTable.GetString(-1747266542)), flags.ToString(StringTable.GetString(-1747266542)), dataValue.ToString(StringTable.GetString(-1747266533)));
	}
}
