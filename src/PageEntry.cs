using System.IO;

/// <summary>
/// An index record of a heap-based B-tree: the key, then the heap id of the next level.
/// </summary>
internal sealed class PageEntry
{
	private byte[] key;

	private FileOffset child;

	public PageEntry(Stream stream, int keySize)
	{
		key = ByteHelper.ReadBytes(stream, keySize);
		child = new FileOffset(stream);
	}

	public byte[] GetKey()
	{
		return key;
	}

	public FileOffset GetChild()
	{
		return child;
	}
}
