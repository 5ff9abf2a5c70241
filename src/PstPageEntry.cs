/*
 * Reads a key, 8 bytes on Unicode files and 4 otherwise, followed by a node address. The key is
 * exposed as a raw value, as a block id, or cut to 32 bits as a node id.
 */
using System;
using System.Text;
using System.IO;
using BellaVio;

/// <summary>
/// A key (8 bytes in Unicode files, 4 otherwise) followed by a node address.
/// </summary>
internal sealed class PstPageEntry
{
    private ulong key;
    private PstNodeAddress address;

    public PstPageEntry(Stream input)
    {
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);
        if (pstFile.IsUnicode())
        {
            key = ByteHelper.ReadUInt64(input);
        }
        else
        {
            key = ByteHelper.ReadUInt32(input);
        }

        address = new PstNodeAddress(input);
    }

    public NodeId GetBlockIndex()
    {
        // Truncates the key to its low 32 bits: 0x100000005 gives 5.
        return new NodeId((UInt32)key);
    }

    public PstBlockId GetNodeId()
    {
        // Wraps the full key, so GetIndex and IsNodeFlagSet on the result act on it unchanged.
        return new PstBlockId(key);
    }

    public PstNodeAddress GetAddress()
    {
        return address;
    }

    public ulong GetPageId()
    {
        return key;
    }

    public override string ToString()
    {
        return String.Format(StringTable.GetString(-1747259365), StringTable.GetString(-1747266476) + GetPageId().ToString(StringTable.GetString(-1747266467)), GetAddress());
    }
}
