/*
 * Reads a 16-bit flags value and then a fixed 64-byte data block, taking 66 bytes in all.
 */
using System.IO;

internal sealed class PageHeader
{
	private ushort flags;

	private byte[] data;

	public PageHeader(Stream stream)
	{
		flags = ByteHelper.ReadUInt16(stream);
        data = ByteHelper.ReadBytes(stream, 64);
	}

	public ushort GetPageFlags()
	{
		return flags;
	}

	public byte[] GetPageData()
	{
		return data;
	}
}
