/*
 * Parses one B-tree page of a subnode tree into either leaf records (level 0) or index entries
 * (level 1), then reads the page trailer. Compressed pages are inflated into a memory stream that
 * is registered with the same PstFile for the parse, so nested readers that look up the stream
 * still see the file's Unicode setting. Uncompressed pages are read straight from the file stream,
 * and their padding is skipped up to the trailer.
 */
using System.IO;
using BellaVio;

internal sealed class PstBTreePage
{
    byte pageType;
    byte level;
    ushort entryCount;
    MessageRecord[] leafEntries;
    PstIndexEntry[] indexEntries;
    PstNodeEntry trailer;
    public PstBTreePage(Stream PstFileStream, PstBlockDescriptor cluster)
    {
        // The owning file is found through the registry by stream, so the stream must already be
        // registered; its Unicode flag sets entry sizes.
        PstFile file = PstFileRegistry.Instance.Lookup(PstFileStream);

        if (cluster.HasExtendedSize())
        {
            // The buffer capacity is the inflated size, while GetSize bytes are read from the file
            // as the compressed input.
            using (MemoryStream temp = new MemoryStream((int)cluster.GetExtendedSize()))
            {
                byte[] buffer = ByteHelper.ReadBytes(PstFileStream, (int)cluster.GetSize());
                ByteHelper.Inflate(buffer, temp);
                PstFileRegistry.Instance.Register(temp, file);
                this.ReadEntries(temp);
                PstFileRegistry.Instance.Unregister(temp);
            }
            // After the compressed bytes, the file stream is advanced past its padding so the
            // trailer is read from the right place.
            int paddingSize = ByteHelper.GetPadding(PstFileStream, (int)cluster.GetSize());
            PstFileStream.Seek(paddingSize, System.IO.SeekOrigin.Current);
        }
        else
        {
            this.pageType = ByteHelper.ReadByte(PstFileStream);
            this.level = ByteHelper.ReadByte(PstFileStream);
            this.entryCount = ByteHelper.ReadUInt16(PstFileStream);
            {
                if (file.IsUnicode())
                {
                    // Unicode pages carry four more header bytes after the entry count.
                    PstFileStream.Seek(4, System.IO.SeekOrigin.Current);
                }
            }
            // Pages with any other level leave both entry arrays null.
            if (this.level == 0)
            {
                this.leafEntries = new MessageRecord[this.entryCount];
                for (int i = 0; i < this.leafEntries.Length; i++)
                {
                    this.leafEntries[i] = new MessageRecord(PstFileStream);
                }
                // Bytes consumed so far: each leaf record takes 24 bytes in Unicode or 12
                // otherwise, plus the 8- or 4-byte header; three Unicode records give 3*24+8=80,
                // and GetPadding gives the gap to skip from there.
                int paddingSize = this.entryCount * (file.IsUnicode() ? 24 : 12) + (file.IsUnicode() ? 8 : 4);
                int paddingSize2 = ByteHelper.GetPadding(PstFileStream, paddingSize);
                PstFileStream.Seek(paddingSize2, System.IO.SeekOrigin.Current);
            }
            else if (this.level == 1)
            {
                this.indexEntries = new PstIndexEntry[this.entryCount];
                for (int i = 0; i < this.indexEntries.Length; i++)
                {
                    this.indexEntries[i] = new PstIndexEntry(PstFileStream);
                }
                // Index entries take 16 or 8 bytes each; two non-Unicode entries give 2*8+4=20.
                int paddingSize = this.entryCount * (file.IsUnicode() ? 16 : 8) + (file.IsUnicode() ? 8 : 4);
                int paddingSize2 = ByteHelper.GetPadding(PstFileStream, paddingSize);
                PstFileStream.Seek(paddingSize2, System.IO.SeekOrigin.Current);
            }
        }
        this.trailer = new PstNodeEntry(PstFileStream);
    }
    /// <summary>
    /// Same header and entry parsing as the uncompressed path, but without padding or trailer,
    /// which stay on the outer file stream.
    /// </summary>
    void ReadEntries(Stream PstFileStream)
    {
        PstFile file = PstFileRegistry.Instance.Lookup(PstFileStream);

        this.pageType = ByteHelper.ReadByte(PstFileStream);
        this.level = ByteHelper.ReadByte(PstFileStream);
        this.entryCount = ByteHelper.ReadUInt16(PstFileStream);
        {
            if (file.IsUnicode())
            {
                PstFileStream.Seek(4, System.IO.SeekOrigin.Current);
            }
        }

        if (this.level == 0)
        {
            this.leafEntries = new MessageRecord[this.entryCount];
            for (int i = 0; i < this.leafEntries.Length; i++)
            {
                this.leafEntries[i] = new MessageRecord(PstFileStream);
            }
        }
        else if (this.level == 1)
        {
            this.indexEntries = new PstIndexEntry[this.entryCount];
            for (int i = 0; i < this.indexEntries.Length; i++)
            {
                this.indexEntries[i] = new PstIndexEntry(PstFileStream);
            }
        }
    }
    public byte GetLevel()
    {
        return this.level;
    }
    public PstIndexEntry[] GetIndexEntries()
    {
        return this.indexEntries;
    }
    public MessageRecord[] GetLeafEntries()
    {
        return this.leafEntries;
    }
    public PstNodeEntry GetTrailer()
    {
        return this.trailer;
    }
}
