internal sealed class LeafEntry
{
	private uint key;

	private uint value;

	public LeafEntry(PageStream stream)
	{
		key = ByteHelper.akb(stream.je());
		if (stream.agn().IsIndexed())
		{
			value = ByteHelper.akb(stream.je());
		}
		else
		{
			key = ByteHelper.akc(stream.je());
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
