/*
 * Reads a page trailer's type, repeated type, signature, CRC and block id in sequence; only the
 * page type is exposed.
 */
using System.IO;

internal sealed class PstPageTrailer
{
    byte pageType;
    byte pageTypeRepeat;
    ushort signature;
    uint crc;
    PstBlockId blockId;
    public PstPageTrailer(Stream PstFileStream)
    {
        this.pageType = ByteHelper.ReadByte(PstFileStream);
        this.pageTypeRepeat = ByteHelper.ReadByte(PstFileStream);
        this.signature = ByteHelper.ReadUInt16(PstFileStream);
        this.crc = (uint)ByteHelper.ReadUInt32(PstFileStream);
        this.blockId = new PstBlockId(PstFileStream);
    }
    public byte GetPageType()
    {
        return this.pageType;
    }
}
