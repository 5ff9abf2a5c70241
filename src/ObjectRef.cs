/*
 * Reads a 32-bit flags value, then a Guid through ByteHelper.ReadGuid, then a NodeId. ToString
 * formats the node and the Guid.
 */
using System;
using System.IO;

internal sealed class ObjectRef
{
	private uint flags;

	private Guid guid;

	private NodeId node;

	public ObjectRef(Stream stream)
	{
		flags = ByteHelper.ReadUInt32(stream);
		guid = ByteHelper.ReadGuid(stream);
		node = new NodeId(stream);
	}

	public NodeId GetNode()
	{
		return node;
	}

	public Guid GetGuid()
	{
		return guid;
	}

	public override string ToString()
	{
		return string.Format(StringTable.GetString(-1747266368), GetNode(), GetGuid());
	}
}
