using System.IO;

/// <summary>
/// The header of a heap-based B-tree: bType, cbKey, cbEnt, bIdxLevels and hidRoot.
/// </summary>
internal sealed class PageReader
{
	private byte type;

	private byte keySize;

	private byte entrySize;

	private byte levels;

	private FileOffset root;

	public PageReader(Stream stream)
	{
		type = ByteHelper.ReadByte(stream);
		keySize = ByteHelper.ReadByte(stream);
		entrySize = ByteHelper.ReadByte(stream);
		levels = ByteHelper.ReadByte(stream);
		root = new FileOffset(stream);
	}

	public FileOffset GetRoot()
	{
		return root;
	}

	public byte GetLevels()
	{
		return levels;
	}
}
