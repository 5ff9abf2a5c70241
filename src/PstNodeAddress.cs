/*
 * Reads a block id and an offset whose widths follow the file kind, or builds the same pair from
 * given values. A Unicode address takes 16 bytes and other addresses take 8.
 */
using System.Text;
using System.IO;
using BellaVio;

/// <summary>
/// Block id followed by an offset; both fields are 8 bytes in Unicode files and 4 bytes otherwise.
/// </summary>
internal sealed class PstNodeAddress
{
    private PstBlockId blockId;
    private ulong offset;
    
    public PstNodeAddress(Stream input)
    {
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);
        blockId = new PstBlockId(input);

        if (pstFile.IsUnicode())
        {
            offset = ByteHelper.ReadUInt64(input);
        }
        else
        {
            offset = ByteHelper.ReadUInt32(input);
        }
    }

    /// <summary>
    /// The second argument is stored as the offset that GetOffset returns.
    /// </summary>
    public PstNodeAddress(PstBlockId bid, ulong size)
    {
        this.blockId = bid;
        this.offset = size;
    }
    /// <summary>
    /// Returns the block id that was read first.
    /// </summary>
    public PstBlockId GetNodeId()
    {
        return blockId;
    }
    public ulong GetOffset()
    {
        return offset;
    }
    public override string ToString()
    {
        return string.Format(StringTable.GetString(-1747259316), GetNodeId(), StringTable.GetString(-1747266476) + GetOffset().ToString(StringTable.GetString(-1747266467)));
    }
}
