/*
 * Reads one descriptor entry in a fixed order: a node id, four padding bytes on Unicode files, a
 * data block id, a subnode block id and a parent node id. The block ids also widen on Unicode
 * files, so the entry takes more bytes there.
 */
using System;
using System.Text;
using System.IO;
using BellaVio;

/// <summary>
/// Unicode files have 4 padding bytes after the node id, which must be skipped before the two block
/// ids.
/// </summary>
internal sealed class PstDescriptorEntry
{
    private NodeId nodeId;
    private PstBlockId dataId;
    private PstBlockId subId;
    private NodeId parentNodeId;

    public PstDescriptorEntry(Stream input)
    {
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);

        nodeId = new NodeId(input);
        if (pstFile.IsUnicode())
        {
            input.Seek(sizeof(UInt32), System.IO.SeekOrigin.Current);
        }

        // The data id comes before the subnode id; GetDataId and GetSubnodeId depend on this
        // order.
        dataId = new PstBlockId(input);
        subId = new PstBlockId(input);
        parentNodeId = new NodeId(input);
    }

    public NodeId GetNodeId()
    {
        return nodeId;
    }

    public PstBlockId GetDataId()
    {
        return dataId;
    }

    public PstBlockId GetSubnodeId()
    {
        return subId;
    }

    public override string ToString()
    {
        return String.Format(StringTable.GetString(-1747259158), GetNodeId(), GetDataId());
    }
}
