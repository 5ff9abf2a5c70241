using System;
using System.IO;
using BellaVio;

/// <summary>
/// Reads a 496-byte block plus its trailer. ANSI files skip 4 leading bytes first.
/// </summary>
internal sealed class PstCompactHeader
{
    private byte[] data;
    private PstPageTrailer trailer;

    public PstCompactHeader(Stream input)
    {
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);
        if (!pstFile.IsUnicode())
        {
            input.Seek(sizeof(UInt32), SeekOrigin.Current);
        }

        data = ByteHelper.ReadBytes(input, sizeof(UInt32) * 124);
        trailer = new PstPageTrailer(input);
    }
}
