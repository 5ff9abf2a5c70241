/*
 * Reads an entry of a 16-bit cref, a 16-bit reserved value, a 32-bit cNID and a block id, with the
 * last two in an order set by the file kind. Unicode entries take 2+2+4+8=16 bytes and others
 * 2+2+4+4=12.
 */
using System.Text;
using System.IO;
using BellaVio;

internal sealed class PstNodeEntry
{
    private ushort cref;
    private ushort reserved;
    private uint cNID;
    private PstBlockId bidPrev;

    public PstNodeEntry(Stream input)
    {
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);
        cref = ByteHelper.ReadUInt16(input);
        reserved = ByteHelper.ReadUInt16(input);            

        // Unicode files store cNID before the block id; other files store it after, so swapping
        // these branches misreads both fields.
        if (pstFile.IsUnicode())
        {
            cNID = ByteHelper.ReadUInt32(input);
            bidPrev = new PstBlockId(input);
        }
        else
        {
            bidPrev = new PstBlockId(input);
            cNID = ByteHelper.ReadUInt32(input);
        }
    }

    /// <summary>
    /// Returns cref, the first field read.
    /// </summary>
    public ushort GetKind()
    {
        return cref;
    }

    /// <summary>
    /// Returns bidPrev, the block id read in either branch.
    /// </summary>
    public PstBlockId GetNodeIdValue()
    {
        return bidPrev;
    }
    
    public override string ToString()
    {
        return string.Format(StringTable.GetString(-1747259349), GetNodeIdValue(), GetKind());
    }
}
