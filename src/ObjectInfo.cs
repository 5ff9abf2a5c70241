/// <summary>
/// Holds one object's properties as plain getter and setter pairs. Setters store values unchanged
/// with no validation, and unset fields keep their defaults of null, 0 or false.
/// </summary>
internal sealed class ObjectInfo
{
	public ObjectInfo()
	{
	}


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


	private uint kind;
	public uint GetKind()
	{
		return kind;
	}
	public void SetKind(uint value)
	{
		kind = value;
	}


	private string address;
	public string GetAddress()
	{
		return address;
	}
	public void SetAddress(string value)
	{
		address = value;
	}


	/// <summary>
	/// This is not derived from content, so it can differ from content.Length when callers set only
	/// one.
	/// </summary>
	private uint size;
	public uint GetSize()
	{
		return size;
	}
	public void SetSize(uint value)
	{
		size = value;
	}


	private uint method;
	public uint GetMethod()
	{
		return method;
	}
	public void SetMethod(uint value)
	{
		method = value;
	}


	/// <summary>
	/// This is kept separately from extension and mimeType; setting fileName changes neither.
	/// </summary>
	private string fileName;
	public string GetFileName()
	{
		return fileName;
	}
	public void SetFileName(string value)
	{
		fileName = value;
	}


	private bool isHidden;
	public bool GetIsHidden()
	{
		return isHidden;
	}
	public void SetIsHidden(bool value)
	{
		isHidden = value;
	}


	/// <summary>
	/// The content, tag and key arrays are stored by reference, so later edits to a caller's array
	/// show through the getters.
	/// </summary>
	private byte[] content;
	public byte[] GetContent()
	{
		return content;
	}
	public void SetContent(byte[] value)
	{
		content = value;
	}


	private string extension;
	public string GetExtension()
	{
		return extension;
	}
	public void SetExtension(string value)
	{
		extension = value;
	}


	/// <summary>
	/// Position and number are separate fields with no link between them.
	/// </summary>
	private uint position;
	public uint GetPosition()
	{
		return position;
	}
	public void SetPosition(uint value)
	{
		position = value;
	}


	private byte[] tag;
	public byte[] GetTag()
	{
		return tag;
	}
	public void SetTag(byte[] value)
	{
		tag = value;
	}


	private byte[] key;
	public byte[] GetKey()
	{
		return key;
	}
	public void SetKey(byte[] value)
	{
		key = value;
	}


	private string mimeType;
	public string GetMimeType()
	{
		return mimeType;
	}
	public void SetMimeType(string value)
	{
		mimeType = value;
	}


	private uint number;
	public uint GetNumber()
	{
		return number;
	}
	public void SetNumber(uint value)
	{
		number = value;
	}
}
