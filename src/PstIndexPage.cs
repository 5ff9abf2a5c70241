/*
 * Parses an index page in sequence: header bytes, a 4-byte gap, the entries, padding up to the
 * trailer, then the trailer.
 */
using System.IO;
using BellaVio;

internal sealed class PstIndexPage
{
    byte pageType;
    byte pageTypeRepeat;
    ushort entryCount;
    PstIndexEntry[] entries;
    PstNodeEntry trailer;
    public PstIndexPage(Stream PstFileStream)
    {
        PstFile file = PstFileRegistry.Instance.Lookup(PstFileStream);
        this.pageType = ByteHelper.ReadByte(PstFileStream);
        this.pageTypeRepeat = ByteHelper.ReadByte(PstFileStream);
        this.entryCount = ByteHelper.ReadUInt16(PstFileStream);
        PstFileStream.Seek(4, SeekOrigin.Current);
        this.entries = new PstIndexEntry[this.entryCount];
        for (int i = 0; i < this.entries.Length; i++)
        {
            this.entries[i] = new PstIndexEntry(PstFileStream);
        }
        // Bytes consumed are 16 or 8 per entry plus the 8-byte header; five non-Unicode entries
        // give 5*8+8=48, and GetPadding gives the remaining gap.
        int paddingSize = this.entryCount * (file.IsUnicode() ? 16 : 8) + 8;
        int paddingSize2 = ByteHelper.GetPadding(PstFileStream, paddingSize);
        PstFileStream.Seek(paddingSize2, SeekOrigin.Current);
        this.trailer = new PstNodeEntry(PstFileStream);
    }
}
