/*
 * Reads a block of MessageRecord entries: a 4-byte header, 4 skipped bytes, the records, padding,
 * and a trailing node entry.
 */
using System.IO;

internal sealed class RecordTable
{
	private byte blockType;
	private byte level;
	private ushort entryCount;
	private MessageRecord[] entries;
	private PstNodeEntry trailer;

	public RecordTable(Stream stream)
	{
		BellaVio.PstFile pstFile = PstFileRegistry.Instance.Lookup(stream);
		blockType = ByteHelper.ReadByte(stream);
		level = ByteHelper.ReadByte(stream);
		entryCount = ByteHelper.ReadUInt16(stream);
		stream.Seek(4L, SeekOrigin.Current);

		entries = new MessageRecord[entryCount];
		for (int i = 0; i < entries.Length; i++)
		{
			entries[i] = new MessageRecord(stream);
		}

		// Each record counts 24 bytes when the file reports Unicode and 12 otherwise, plus 8
		// header bytes; for example, 2 non-Unicode records give 32.
		int size = entryCount * (pstFile.IsUnicode() ? 24 : 12) + 8;
		int padding = ByteHelper.GetPadding(stream, size);
		stream.Seek(padding, SeekOrigin.Current);

		trailer = new PstNodeEntry(stream);
	}
}
