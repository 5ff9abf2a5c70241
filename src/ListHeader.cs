/// <summary>
/// Holds a count, offset and size set by callers. Nothing is read from a stream or checked here,
/// and each field starts at 0.
/// </summary>
internal sealed class ListHeader
{
	public ListHeader()
	{
	}



	private uint count;

	public uint GetCount()
	{
		return count;
	}

	public void SetCount(uint value)
	{
		count = value;
	}



	private uint offset;

	public uint GetOffset()
	{
		return offset;
	}

	public void SetOffset(uint value)
	{
		offset = value;
	}



	private uint size;

	public uint GetSize()
	{
		return size;
	}

	public void SetSize(uint value)
	{
		size = value;
	}
}
