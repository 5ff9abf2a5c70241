/*
 * Wraps one block in the stream. The constructor records where the block's bytes start, skips over
 * them and their padding, and reads the node entry that follows. The bytes themselves are read
 * later on demand by seeking back to that position. They stay cached until ClearCache is called.
 */
using System.IO;

internal sealed class PstBlockStream
{
    private byte[] data;
    private Stream stream;
    private long position;
    private PstBlockDescriptor descriptor;
    private PstNodeEntry entry;

    public PstBlockStream(Stream input, PstBlockDescriptor bref)
    {
        stream = input;
        // Captured before the skip, so GetData can come back here later while the constructor
        // leaves the stream past the entry.
        position = input.Position;
        descriptor = bref;

        stream.Seek(descriptor.GetSize(), System.IO.SeekOrigin.Current);
        // The padding length comes from the stream and the stored size; skipping it puts the
        // stream on the entry.
        int sigLength = ByteHelper.GetPadding(input, (int)bref.GetSize());
        input.Seek(sigLength, System.IO.SeekOrigin.Current);

        entry = new PstNodeEntry(input);            
    }

    public byte[] GetData()
    {
        if (data == null)
        {
            // The first call reads the block and inflates it where needed; later calls return the
            // cached array.
            data = GetData(stream, position, descriptor);
        }
        return data;
    }
    public int GetDataLength()
    {
        // Reports the length after inflation for a compressed block: size 100 with extended size
        // 300 gives 300. Otherwise it reports the stored size.
        if (!descriptor.HasExtendedSize())
        {
            return descriptor.GetSize();
        }
        else
        {
            return descriptor.GetExtendedSize();
        }
    }
    public void ClearCache()
    {
        data = null;
    }

    private byte[] GetData(Stream input, long pos, PstBlockDescriptor bref)
    {
        // The current position is saved here and restored below, so reading the data does not move
        // the stream for code that goes on reading after the entry.
        long currentPos = input.Position;
        input.Seek(pos, System.IO.SeekOrigin.Begin);
        byte[] block = ByteHelper.ReadBytes(stream, (int)bref.GetSize());
        if (bref.HasExtendedSize())
        {
            // The stored bytes are inflated to exactly the extended size.
            block = ByteHelper.Inflate(block, (int)bref.GetExtendedSize());
        }
        input.Seek(currentPos, System.IO.SeekOrigin.Begin);
        return block;
    }

    public PstNodeEntry GetEntry()
    {
        return entry;
    }

    public override string ToString()
    {
        return GetEntry().ToString();
    }
}
