/*
 * Reads the root information inside the header. After four skipped bytes come four size and offset
 * fields, 8 bytes each in Unicode files or 4 bytes widened otherwise. Then come the node and block
 * B-tree root addresses that PstDataLoader seeks to, a map-valid byte and three padding bytes.
 */
using System.IO;
using BellaVio;

internal sealed class PstRootInfo
{
    ulong fileEnd;
    ulong lastMapOffset;
    ulong freeMapSpace;
    ulong freePageSpace;
    PstNodeAddress nodeBTreeRef;
    PstNodeAddress blockBTreeRef;
    byte mapValid;
    public PstRootInfo(Stream PstFileStream)
    {
        PstFile file = PstFileRegistry.Instance.Lookup(PstFileStream);
        PstFileStream.Seek(4, System.IO.SeekOrigin.Current);
        if (file.IsUnicode())
        {
            this.fileEnd = ByteHelper.ReadUInt64(PstFileStream);
            this.lastMapOffset = ByteHelper.ReadUInt64(PstFileStream);
            this.freeMapSpace = ByteHelper.ReadUInt64(PstFileStream);
            this.freePageSpace = ByteHelper.ReadUInt64(PstFileStream);
        }
        else
        {
            this.fileEnd = (ulong)ByteHelper.ReadUInt32(PstFileStream);
            this.lastMapOffset = (ulong)ByteHelper.ReadUInt32(PstFileStream);
            this.freeMapSpace = (ulong)ByteHelper.ReadUInt32(PstFileStream);
            this.freePageSpace = (ulong)ByteHelper.ReadUInt32(PstFileStream);
        }
        // The two addresses must directly follow the four fields, since they are read in sequence
        // with no seek.
        this.nodeBTreeRef = new PstNodeAddress(PstFileStream);
        this.blockBTreeRef = new PstNodeAddress(PstFileStream);
        this.mapValid = ByteHelper.ReadByte(PstFileStream);
        PstFileStream.Seek(3, System.IO.SeekOrigin.Current);
    }
    public PstNodeAddress GetNodeBTreeRef()
    {
        return this.nodeBTreeRef;
    }
    public PstNodeAddress GetBlockBTreeRef()
    {
        return this.blockBTreeRef;
    }
}
