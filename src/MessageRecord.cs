/*
 * Reads an offset that is 8 bytes wide when the registered file reports Unicode and 4 otherwise,
 * then two block IDs.
 */
using System.IO;

internal sealed class MessageRecord
{
	private ulong offset;
	private PstBlockId firstRef;
	private PstBlockId secondRef;

	public MessageRecord(Stream stream)
	{
		BellaVio.PstFile pstFile = PstFileRegistry.Instance.Lookup(stream);
		if (pstFile.IsUnicode())
		{
			offset = ByteHelper.ReadUInt64(stream);
		}
		else
		{
			offset = ByteHelper.ReadUInt32(stream);
		}

		firstRef = new PstBlockId(stream);
		secondRef = new PstBlockId(stream);
	}

	public ulong GetOffset()
	{
		return offset;
	}

	public NodeId ToPageRef()
	{
		// Only the low 32 bits survive the cast, so an offset of 0x100000002 yields a NodeId built
		// from 2.
		uint value = (uint)offset;
		return new NodeId(value);
	}

	public PstBlockId GetFirstRef()
	{
		return firstRef;
	}

	public PstBlockId GetSecondRef()
	{
		return secondRef;
	}

	public override string ToString()
	{
		return string.Format(StringTable.GetString(-1747259256), GetOffset().ToString(StringTable.GetString(-1747259032)), GetFirstRef(), GetSecondRef());
	}
}
