/*
 * Reads a single 16-bit slot count from the stream.
 */
using System.IO;

internal sealed class SlotHeader
{
	private ushort slotCount;

	public SlotHeader(Stream stream)
	{
		slotCount = ByteHelper.ReadUInt16(stream);
	}

	public ushort GetSlotCount()
	{
		return slotCount;
	}
}
