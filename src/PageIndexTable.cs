/*
 * Parses a page's slice table: a count, a first entry, then count + 1 16-bit boundaries.
 * ReadBlockData takes slice n as entries[n-1] up to entries[n].
 */
using System.IO;

internal sealed class PageIndexTable
{
	private ushort entryCount;

	private ushort firstEntry;

	private ushort[] entries;

	public PageIndexTable(Stream stream)
	{
		entryCount = ByteHelper.ReadUInt16(stream);
        firstEntry = ByteHelper.ReadUInt16(stream);
		// There is one more boundary than the count, so a count of 2 reads 3 values.
		entries = new ushort[entryCount + 1];

		for(int index = 0; index < entries.Length; index++)
		{
			entries[index] = ByteHelper.ReadUInt16(stream);
		}
	}

	public ushort[] GetEntries()
	{
		return entries;
	}

	public ushort GetEntryCount()
	{
		return entryCount;
	}

    public ushort GetFirstEntry()
    {
        return firstEntry;
    }


}
