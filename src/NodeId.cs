/*
 * Wraps a 32-bit node id, read from the stream or given directly, and splits it into a type in the
 * low five bits and an index above them; for example 0x122 gives type 2 and index 9.
 */
using System.IO;

internal sealed class NodeId
{
    uint value;
    public NodeId(Stream PstFileStream)
    {
        this.value = (uint)ByteHelper.ReadUInt32(PstFileStream);
    }
    public NodeId(uint dwBackPtr)
    {
        this.value = dwBackPtr;
    }
    public uint GetNodeType()
    {
        return (uint)(this.value & 0x1F);
    }
    public uint GetNodeIndex()
    {
        return this.value >> 5;
    }
    public uint GetValue()
    {
        return this.value;
    }
    override public string ToString()
    {
        return "dwXor" + "=" + this.GetValue().ToString("X");
    }
}
