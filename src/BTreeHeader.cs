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
		rootPage = ByteHelper.akc(stream);
		type = ByteHelper.akd(stream);
		level = ByteHelper.akd(stream);
		offset = new FileOffset(stream);
		headerData = ByteHelper.wd(stream, 4);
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
