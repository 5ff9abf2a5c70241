/*
 * Parses the file header from the current stream position, checks the signature and version, and
 * records on the PstFile whether the file is Unicode and uses 4K pages. The two layouts differ in
 * field order and sizes, so each branch reads or skips fields in its own sequence and leaves the
 * stream just past the header. Only the root information and the encryption method are exposed;
 * the other fields are read and kept.
 */
using System.IO;
using BellaVio;

internal sealed class PstHeader
{
    uint magic;
    uint partialCrc;
    ushort clientMagic;
    ushort version;
    ushort clientVersion;
    byte createPlatform;
    byte accessPlatform;
    PstBlockId nextPageRef;
    uint uniqueValue;
    NodeId[] nodeIds;
    PstRootInfo rootInfo;
    byte sentinel;
    byte cryptMethod;
    PstBlockId nextBlockRef;
    uint fullCrc;
    public PstHeader(Stream PstFileStream)
    {
        PstFile file = PstFileRegistry.Instance.Lookup(PstFileStream);
        this.magic = (uint)ByteHelper.ReadUInt32(PstFileStream);
        // Any value other than the expected signature throws BadPstFileFormatException before
        // anything else is read.
        if (this.magic != 1313096225u)
        {
            throw new BadPstFileFormatException();
        }
        this.partialCrc = (uint)ByteHelper.ReadUInt32(PstFileStream);
        this.clientMagic = ByteHelper.ReadUInt16(PstFileStream);
        this.version = ByteHelper.ReadUInt16(PstFileStream);
        // The version must be set before any width-dependent read below: 36 marks Unicode with 4K
        // pages, 23 marks Unicode, 14 or 15 marks non-Unicode, and any other version throws.
        if (this.version == 36)
        {
            file.SetUnicode(true);
            file.Set4KPage(true);
        }
        else if (this.version == 23)
        {
            file.SetUnicode(true);
        }
        else if (this.version == 14 || this.version == 15)
        {
            file.SetUnicode(false);
        }
        else
        {
            throw new BadPstFileFormatException();
        }
        this.clientVersion = ByteHelper.ReadUInt16(PstFileStream);
        this.createPlatform = ByteHelper.ReadByte(PstFileStream);
        this.accessPlatform = ByteHelper.ReadByte(PstFileStream);
        if (file.IsUnicode())
        {
            // The skipped fields total 16 bytes before the next page reference.
            PstFileStream.Seek(4, System.IO.SeekOrigin.Current);
            PstFileStream.Seek(4, System.IO.SeekOrigin.Current);
            PstFileStream.Seek(8, System.IO.SeekOrigin.Current);
            this.nextPageRef = new PstBlockId(PstFileStream);
            this.uniqueValue = (uint)ByteHelper.ReadUInt32(PstFileStream);
            this.nodeIds = new NodeId[32];
            for (int i = 0; i < this.nodeIds.Length; i++)
            {
                this.nodeIds[i] = new NodeId(PstFileStream);
            }
            // Eight more bytes sit between the node id array and the root information, in the
            // Unicode layout only.
            PstFileStream.Seek(8, System.IO.SeekOrigin.Current);
            this.rootInfo = new PstRootInfo(PstFileStream);
            PstFileStream.Seek(4, System.IO.SeekOrigin.Current);
            // Two 128-byte regions are skipped in both layouts before the sentinel and encryption
            // bytes.
            PstFileStream.Seek(128, System.IO.SeekOrigin.Current);
            PstFileStream.Seek(128, System.IO.SeekOrigin.Current);
            this.sentinel = ByteHelper.ReadByte(PstFileStream);
            this.cryptMethod = ByteHelper.ReadByte(PstFileStream);
            PstFileStream.Seek(2, System.IO.SeekOrigin.Current);
            this.nextBlockRef = new PstBlockId(PstFileStream);
            this.fullCrc = (uint)ByteHelper.ReadUInt32(PstFileStream);
            PstFileStream.Seek(36, System.IO.SeekOrigin.Current);
        }
        else
        {
            PstFileStream.Seek(4, System.IO.SeekOrigin.Current);
            PstFileStream.Seek(4, System.IO.SeekOrigin.Current);
            // In the non-Unicode layout the next block reference comes before the next page
            // reference, the reverse of the Unicode order, and no trailing CRC is read.
            this.nextBlockRef = new PstBlockId(PstFileStream);
            this.nextPageRef = new PstBlockId(PstFileStream);
            this.uniqueValue = (uint)ByteHelper.ReadUInt32(PstFileStream);
            this.nodeIds = new NodeId[32];
            for (int i = 0; i < this.nodeIds.Length; i++)
            {
                this.nodeIds[i] = new NodeId(PstFileStream);
            }
            this.rootInfo = new PstRootInfo(PstFileStream);
            PstFileStream.Seek(128, System.IO.SeekOrigin.Current);
            PstFileStream.Seek(128, System.IO.SeekOrigin.Current);
            this.sentinel = ByteHelper.ReadByte(PstFileStream);
            this.cryptMethod = ByteHelper.ReadByte(PstFileStream);
            PstFileStream.Seek(2, System.IO.SeekOrigin.Current);
            PstFileStream.Seek(48, System.IO.SeekOrigin.Current);
        }
    }
    public PstRootInfo GetRootInfo()
    {
        return this.rootInfo;
    }
    public byte GetCryptMethod()
    {
        return this.cryptMethod;
    }
}
