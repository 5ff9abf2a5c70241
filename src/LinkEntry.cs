/*
 * Reads a NodeId from the stream and then a 32-bit value, in that order.
 */
using System.IO;

internal sealed class LinkEntry
{
	private NodeId nodeId;

	private uint value;

	public LinkEntry(Stream stream)
	{
		nodeId = new NodeId(stream);
		value = ByteHelper.ReadUInt32(stream);
	}

	public NodeId GetNodeId()
	{
		return nodeId;
	}

	public uint GetValue()
	{
		return value;
	}
}
