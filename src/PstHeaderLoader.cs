using System.IO;
using BellaVio;

/// <summary>
/// Reads a 496-byte header block followed by its page trailer.
/// </summary>
internal sealed class PstHeaderLoader
{
    private byte[] data;
    private PstPageTrailer trailer;

    public PstHeaderLoader(Stream input)
    {            
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);
        // ANSI files have 4 extra bytes before the block, which must be skipped to
        // keep the trailer aligned.
        if (!pstFile.IsUnicode())
        {
            input.Seek(4, System.IO.SeekOrigin.Current);
        }

        data = ByteHelper.ReadBytes(input, 496);
        trailer = new PstPageTrailer(input);
    }
}
