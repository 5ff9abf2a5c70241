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
        this.pageType = ByteHelper.akd(PstFileStream);
        this.pageTypeRepeat = ByteHelper.akd(PstFileStream);
        this.signature = ByteHelper.akc(PstFileStream);
        this.crc = (uint)ByteHelper.akb(PstFileStream);
        this.blockId = new PstBlockId(PstFileStream);
    }
    public byte GetPageType()
    {
        return this.pageType;
    }
}
