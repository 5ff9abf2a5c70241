using System.IO;

internal sealed class FileOffset
{
	private uint value;

	public FileOffset(Stream stream)
	{
        value = ByteHelper.akb(stream);
	}

	public FileOffset(uint value)
	{
		this.value = value;
	}

	public uint GetByteOffset()
	{
		return value & 31u;
	}

	public uint GetBlockIndex()
	{
		return (value >> 5) & 2047u;
	}

	public uint GetPageIndex()
	{
		return value >> 16;
	}

	public override string ToString()
	{
		return StringTable.kl(-1747266476) + value.ToString(StringTable.kl(-1747266467));
	}
}
