/*
 * Reads a fixed-width record whose first four bytes also serve as its id; exactly size bytes are
 * taken from the stream.
 */
using System.IO;

internal sealed class PageRecord
{
	private uint id;

	private byte[] payload;

	public PageRecord(Stream stream, int size)
	{
		id = ByteHelper.ReadUInt32(stream);
		// Stepping back four bytes keeps the id bytes at the start of the payload.
		stream.Seek(-4, SeekOrigin.Current);
		payload = ByteHelper.ReadBytes(stream, size);
	}

	public uint GetId()
	{
		return id;
	}

	public byte[] GetPayload()
	{
		return payload;
	}
}
