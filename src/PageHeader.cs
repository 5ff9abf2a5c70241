using System.IO;

internal sealed class PageHeader
{
	private ushort flags;

	private byte[] data;

	public PageHeader(Stream stream)
	{
		flags = ByteHelper.akc(stream);
        data = ByteHelper.wd(stream, 64);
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
