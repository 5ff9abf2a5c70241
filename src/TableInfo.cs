/// <summary>
/// Holds one table's properties as plain getter and setter pairs that store values unchanged; unset
/// fields stay null or 0.
/// </summary>
internal sealed class TableInfo
{
	public TableInfo()
	{
	}



	private uint id;
	public uint GetId()
	{
		return id;
	}
	public void SetId(uint value)
	{
		id = value;
	}


	/// <summary>
	/// This is separate from label; setting one leaves the other unchanged.
	/// </summary>
	private string name;
	public string GetName()
	{
		return name;
	}
	public void SetName(string value)
	{
		name = value;
	}



	private uint flags;
	public uint GetFlags()
	{
		return flags;
	}
	public void SetFlags(uint value)
	{
		flags = value;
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


	/// <summary>
	/// This is not tied to data, so count and data.Length can differ.
	/// </summary>
	private uint count;
	public uint GetCount()
	{
		return count;
	}
	public void SetCount(uint value)
	{
		count = value;
	}


	private uint kind;
	public uint GetKind()
	{
		return kind;
	}
	public void SetKind(uint value)
	{
		kind = value;
	}



	private string label;
	public string GetLabel()
	{
		return label;
	}
	public void SetLabel(string value)
	{
		label = value;
	}


	/// <summary>
	/// The array is kept by reference, so later edits to the caller's array show through GetData.
	/// </summary>
	private byte[] data;
	public byte[] GetData()
	{
		return data;
	}
	public void SetData(byte[] value)
	{
		data = value;
	}
}
