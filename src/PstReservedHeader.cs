/*
 * Reads a 496-byte block and then a page trailer, with no change for the file kind.
 */
using System;
using System.IO;

internal sealed class PstReservedHeader
{
    private byte[] data;
    private PstPageTrailer trailer;

    public PstReservedHeader(Stream input)
    {
        data = ByteHelper.ReadBytes(input, sizeof(UInt32) * 124); 
        trailer = new PstPageTrailer(input);
    }
}
