/*
 * Reads a fixed 496-byte padding region and then the page trailer, with no Unicode-dependent skip.
 */
using System.IO;

internal sealed class PstHeaderTail
{
    byte[] padding;
    PstPageTrailer trailer;
    public PstHeaderTail(Stream PstFileStream)
    {
        this.padding = ByteHelper.ReadBytes(PstFileStream, 496);
        this.trailer = new PstPageTrailer(PstFileStream);
    }
    public byte[] GetPadding()
    {
        return this.padding;
    }
    public PstPageTrailer GetTrailer()
    {
        return this.trailer;
    }
}
