/*
 * Reads one B-tree page header from the shared stream in a fixed order: a level byte, a count
 * byte, two skipped bytes, a 32-bit value, one 4-byte packed index per counted entry, a skip to
 * the trailer, and the page trailer. Every read advances the stream, so reordering any read shifts
 * all later fields.
 */
using System.IO;
using BellaVio;

internal sealed class PstBTreeHeader
{
    private byte level;
    private byte entryCount;
    
    private uint reserved;
    private PstPackedIndex[] entries;

    private PstPageTrailer trailer;

    public PstBTreeHeader(Stream input)
    {
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);
        level = ByteHelper.ReadByte(input);
        entryCount = ByteHelper.ReadByte(input);

        input.Seek(2, System.IO.SeekOrigin.Current);

        reserved = ByteHelper.ReadUInt32(input);

        // A count of zero reads no indexes, and the skip below is then the full 476 or 480 bytes.
        entries = new PstPackedIndex[(int)entryCount];
        for (int index = 0; index < entries.Length; index++)
        {
            entries[index] = new PstPackedIndex(input);
        }

        if (pstFile.IsUnicode())
        {
            // Example: with 10 entries a Unicode file skips 476 - 40 = 436 bytes; other files
            // skip 480 - 40 = 440.
            input.Seek((476 - entryCount * sizeof(uint)), System.IO.SeekOrigin.Current);
        }
        else
        {
            input.Seek((480 - entryCount * sizeof(uint)), System.IO.SeekOrigin.Current);
        }

        trailer = new PstPageTrailer(input);
    }
}
