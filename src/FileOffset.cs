/*
 * Unpacks a 32-bit location into page, block and byte fields, which NodeReader.ReadBlockData uses
 * to find a slice.
 */
using System.IO;

internal sealed class FileOffset
{
	private uint value;

	public FileOffset(Stream stream)
	{
        value = ByteHelper.ReadUInt32(stream);
	}

	public FileOffset(uint value)
	{
		this.value = value;
	}

	/// <summary>
	/// These are the low 5 bits, so the result is 0–31. For example, 0x00020043 gives byte 3, block
	/// (0x43 &gt;&gt; 5) = 2 and page 2.
	/// </summary>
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
		return StringTable.GetString(-1747266476) + value.ToString(StringTable.GetString(-1747266467));
	}
}
