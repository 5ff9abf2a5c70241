/*
 * Holds a raw block id, read as 8 or 4 bytes depending on the file kind or set directly, and
 * splits it into a flag bit and an index.
 */
using System.Text;
using System.IO;
using BellaVio;

/// <summary>
/// A block id is 8 bytes in Unicode files and 4 bytes otherwise.
/// </summary>
internal sealed class PstBlockId
{
    private ulong raw;

    public PstBlockId(Stream input)
    {
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);
        if (pstFile.IsUnicode())
        {
            raw = ByteHelper.ReadUInt64(input);
        }
        else
        {
            raw = ByteHelper.ReadUInt32(input);
        }
    }

    public PstBlockId(ulong raw)
    {
        this.raw = raw;
    }
    public bool IsNodeFlagSet()
    {            
        // Tests bit 1 (value 2); raw 22, binary 10110, has it set.
        return (raw & 0x2) == 0x2;
    }
    public ulong GetIndex()
    {            
        // Drops the two low bits, so raw 22 gives index 5.
        return (ulong)(raw >> 2);
    }
    public ulong GetRawValue()
    {
        return raw;
    }
    public void SetRawValue(ulong value)
    {
        this.raw = value;
    }
    public override string ToString()
    {
        return StringTable.GetString(-1747266476) + GetRawValue().ToString(StringTable.GetString(-1747266467));
    }
}
