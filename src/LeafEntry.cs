/// <summary>
/// Reads a 32-bit key and a value that is 32 bits in Unicode files, or 16 bits widened otherwise,
/// so each entry takes 8 or 6 bytes.
/// </summary>
internal sealed class LeafEntry
{
	private uint key;

	private uint value;

	public LeafEntry(PageStream stream)
	{
		key = ByteHelper.ReadUInt32(stream.GetStream());
		if (stream.GetPstFile().IsUnicode())
		{
			value = ByteHelper.ReadUInt32(stream.GetStream());
		}
		else
		{
			value = ByteHelper.ReadUInt16(stream.GetStream());
		}
	}

	public uint GetKey()
	{
		return key;
	}

	public uint GetValue()
	{
		return value;
	}
}
