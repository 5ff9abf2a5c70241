/*
 * Reads a header and its block IDs either straight from the stream or, when the descriptor reports
 * an extended size, from an inflated copy of the packed bytes. It then skips padding and reads a
 * trailing node entry from the original stream.
 */
using System.IO;

internal sealed class PropertyTable
{
	private byte formatVersion;
	private byte formatRevision;
	private ushort entryCount;
	private uint dataSize;
	private PstBlockId[] entries;
	private PstNodeEntry trailer;

	public PropertyTable(Stream stream, PstBlockDescriptor descriptor)
	{
		BellaVio.PstFile pstFile = PstFileRegistry.Instance.Lookup(stream);
		if (descriptor.HasExtendedSize())
		{
			// The buffer is registered with the source stream's file while ReadHeader runs, so
			// lookups by stream resolve for it, and is unregistered before disposal.
			using (MemoryStream buffer = new MemoryStream((int)descriptor.GetExtendedSize()))
			{
				byte[] packed = ByteHelper.ReadBytes(stream, (int)descriptor.GetSize());
				ByteHelper.Inflate(packed, buffer);
				PstFileRegistry.Instance.Register(buffer, pstFile);
				ReadHeader(buffer);
				PstFileRegistry.Instance.Unregister(buffer);
			}

			// Padding follows the packed size that was read, because the entries came from the
			// inflated buffer.
			int padding = ByteHelper.GetPadding(stream, (int)descriptor.GetSize());
			stream.Seek(padding, SeekOrigin.Current);
		}
		else
		{
			ReadHeader(stream);
			int size = entryCount * (pstFile.IsUnicode() ? 8 : 4) + 8;
			int padding = ByteHelper.GetPadding(stream, size);
			stream.Seek(padding, SeekOrigin.Current);
		}

		trailer = new PstNodeEntry(stream);
	}

	private void ReadHeader(Stream stream)
	{
		formatVersion = ByteHelper.ReadByte(stream);
		formatRevision = ByteHelper.ReadByte(stream);
		entryCount = ByteHelper.ReadUInt16(stream);
		dataSize = ByteHelper.ReadUInt32(stream);

		entries = new PstBlockId[entryCount];
		for (int i = 0; i < entries.Length; i++)
		{
			entries[i] = new PstBlockId(stream);
		}
	}

	public uint GetDataSize()
	{
		return dataSize;
	}

	public PstBlockId[] GetEntries()
	{
		return entries;
	}

	public byte GetFormatVersion()
	{
		return formatVersion;
	}

	public byte GetFormatRevision()
	{
		return formatRevision;
	}
}
