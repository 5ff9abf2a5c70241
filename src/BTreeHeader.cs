/*
 * Parses a fixed 12-byte header from the start of a stream. NodeReader builds one from a node's
 * first block and follows its offset to the descriptor or page it points at.
 */
using System.IO;

internal sealed class BTreeHeader
{
	private ushort rootPage;

	private byte type;

	private byte level;

	private FileOffset offset;

	private byte[] headerData;

	public BTreeHeader(Stream stream)
	{
		rootPage = ByteHelper.ReadUInt16(stream);
		type = ByteHelper.ReadByte(stream);
		level = ByteHelper.ReadByte(stream);
		// This reads four bytes, so the trailing four header bytes start at offset 8.
		offset = new FileOffset(stream);
		headerData = ByteHelper.ReadBytes(stream, 4);
	}

	public ushort GetRootPage()
	{
		return rootPage;
	}

	public byte[] GetHeaderData()
	{
		return headerData;
	}

	public FileOffset GetOffset()
	{
		return offset;
	}
    public byte GetLevel()
    {
        return level;
    }
}
