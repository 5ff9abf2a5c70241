using System.IO;

internal sealed class IndexRecord
{
	private ushort kind;

	private ushort flags;

	private uint dataValue;

	public IndexRecord(Stream stream)
	{
		kind = ByteHelper.akc(stream);
		flags = ByteHelper.akc(stream);
		dataValue = ByteHelper.akb(stream);
	}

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
		return string.Format(StringTable.kl(-1747266491), kind.ToString(StringTable.kl(-1747266542)), flags.ToString(StringTable.kl(-1747266542)), dataValue.ToString(StringTable.kl(-1747266533)));
	}
}
