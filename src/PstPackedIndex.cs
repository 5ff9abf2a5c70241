/// <summary>
/// Reads one 32-bit value and splits it into a 20-bit index and a 12-bit count: 0x00300005 gives
/// index 5 and count 3.
/// </summary>
internal sealed class PstPackedIndex
{
    private uint value;

    public PstPackedIndex(System.IO.Stream input)
    {
        value = ByteHelper.ReadUInt32(input);
    }

    public uint GetIndex()
    {
        return value & 0xFFFFF;
    }

    public uint GetCount()
    {
        return value >> 20;
    }
}
