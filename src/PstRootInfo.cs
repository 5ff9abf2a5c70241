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
        if (file.IsIndexed() == true)
        {
            this.fileEnd = ByteHelper.wd(PstFileStream);
            this.lastMapOffset = ByteHelper.wd(PstFileStream);
            this.freeMapSpace = ByteHelper.wd(PstFileStream);
            this.freePageSpace = ByteHelper.wd(PstFileStream);
        }
        else
        {
            this.fileEnd = (ulong)ByteHelper.akb(PstFileStream);
            this.lastMapOffset = (ulong)ByteHelper.akb(PstFileStream);
            this.freeMapSpace = (ulong)ByteHelper.akb(PstFileStream);
            this.freePageSpace = (ulong)ByteHelper.akb(PstFileStream);
        }
        this.nodeBTreeRef = new PstNodeAddress(PstFileStream);
        this.blockBTreeRef = new PstNodeAddress(PstFileStream);
        this.mapValid = ByteHelper.akd(PstFileStream);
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
