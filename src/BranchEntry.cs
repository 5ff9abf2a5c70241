/*
 * Decodes one 8-byte branch entry: a 32-bit key, a 16-bit index, then one flags byte and one size
 * byte. NodeDescriptor reads as many of these back to back as its branch count says.
 */
using System.IO;

internal sealed class BranchEntry
{
	private uint key;

	private ushort index;

	private byte flags;

	private byte size;

	public BranchEntry(Stream stream)
	{
		key = ByteHelper.ReadUInt32(stream);
		index = ByteHelper.ReadUInt16(stream);
		flags = ByteHelper.ReadByte(stream);
		size = ByteHelper.ReadByte(stream);
	}

	public ushort GetIndex()
	{
		return index;
	}

	public byte GetFlags()
	{
		return flags;
	}

    public uint GetKey()
    {
        return key;
    }

    public byte GetSize()
    {
        return size;
    }

    public override string ToString()
	{
		// The text shows the key, index and flags; the size is left out.
		return string.Format(StringTable.GetString(-1747266560), GetKey().ToString(StringTable.GetString(-1747266467)), GetIndex(), GetFlags());
	}

   
}
