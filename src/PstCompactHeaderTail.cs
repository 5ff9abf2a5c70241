/*
 * Reads the 496-byte tail of a header followed by its page trailer; non-Unicode files have four
 * extra bytes skipped first, Unicode files do not.
 */
using System.IO;
using BellaVio;

internal sealed class PstCompactHeaderTail
{
    byte[] padding;
    PstPageTrailer trailer;
    public PstCompactHeaderTail(Stream PstFileStream)
    {
        PstFile file = PstFileRegistry.Instance.Lookup(PstFileStream);
        if (!file.IsUnicode())
        {
            PstFileStream.Seek(4, System.IO.SeekOrigin.Current);
        }
        this.padding = ByteHelper.ReadBytes(PstFileStream, 496);
        this.trailer = new PstPageTrailer(PstFileStream);
    }
}
