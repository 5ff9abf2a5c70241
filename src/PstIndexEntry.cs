/*
 * One index entry: a key widened to 64 bits (8 bytes in Unicode files, 4 otherwise), followed by a
 * child block reference.
 */
using System.IO;
using BellaVio;

internal sealed class PstIndexEntry
{
    ulong key;
    PstBlockId childRef;
    public PstIndexEntry(Stream PstFileStream)
    {
        PstFile file = PstFileRegistry.Instance.Lookup(PstFileStream);
        if (file.IsUnicode())
        {
            this.key = ByteHelper.ReadUInt64(PstFileStream);
        }
        else
        {
            this.key = (uint)ByteHelper.ReadUInt32(PstFileStream);
        }
        this.childRef = new PstBlockId(PstFileStream);
    }
    public ulong GetKey()
    {
        return key;
    }
    /// <summary>
    /// Only the low 32 bits of the key form the node id.
    /// </summary>
    public NodeId GetNodeId()
    {
        uint value = (uint)this.key;
        NodeId result = new NodeId(value);
        return result;
    }
    public PstBlockId GetChildRef()
    {
        return this.childRef;
    }
}
