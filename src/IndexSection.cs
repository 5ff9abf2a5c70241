/*
 * Parses one index block from a stream whose file must already be registered with PstFileRegistry.
 * It reads a small header, a counted array of block IDs and padding, then a trailing node entry.
 */
using System.IO;

internal sealed class IndexSection
{
	private byte blockType;
	private byte level;
	private ushort entryCount;
	private uint dataSize;
	private PstBlockId[] entries;
	private PstNodeEntry trailer;

	public IndexSection(Stream stream)
	{
		BellaVio.PstFile pstFile = PstFileRegistry.Instance.Lookup(stream);
		blockType = ByteHelper.ReadByte(stream);
		level = ByteHelper.ReadByte(stream);
		entryCount = ByteHelper.ReadUInt16(stream);
		dataSize = ByteHelper.ReadUInt32(stream);

		entries = new PstBlockId[entryCount];
		for (int i = 0; i < entries.Length; i++)
		{
			entries[i] = new PstBlockId(stream);
		}

		// Entries take 8 bytes each when the file reports Unicode and 4 otherwise, plus the 8
		// header bytes; for example, 3 Unicode entries give 32.
		int size = entryCount * (pstFile.IsUnicode() ? 8 : 4) + 8;
		int padding = ByteHelper.GetPadding(stream, size);
		stream.Seek(padding, SeekOrigin.Current);

		trailer = new PstNodeEntry(stream);
	}

	public uint GetDataSize()
	{
		return dataSize;
	}

	public PstBlockId[] GetEntries()
	{
		return entries;
	}
}
