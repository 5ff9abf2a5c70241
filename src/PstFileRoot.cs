/*
 * Parses one B-tree page, starting with the stream at the start of that page. The constructor
 * jumps to the metadata near the page end and reads the entry count, maximum count, entry size,
 * level and trailer. ReadBtree then seeks back to the page start and reads entryCount entries
 * spaced entrySize bytes apart. The level and the trailer's page type choose which of the three
 * entry arrays is filled; the other two stay null.
 */
using System;
using System.Text;
using System.IO;
using BellaVio;

internal sealed class PstFileRoot
{        
    private ushort entryCount;
    private ushort maxEntryCount;
    private byte entrySize;
    private byte level;

    private PstPageTrailer trailer;
    private PstPageEntry[] pageEntries;
    private PstBlockDescriptor[] blockDescriptors;
    private PstDescriptorEntry[] descriptorEntries;

    public PstFileRoot(Stream input)
    {            
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);
        // Skips to the header fields: 4056 bytes on 4K-page files, 488 on Unicode files and 496
        // otherwise.
        if (pstFile.Is4KPage())
        {
            input.Seek(4056, System.IO.SeekOrigin.Current);
        }
        else if (pstFile.IsUnicode())
        {                
            input.Seek(122 * sizeof(uint), System.IO.SeekOrigin.Current);                
        }
        else
        {
            // ANSI pages skip 492 bytes and then 4 more, 496 in total.
            input.Seek(123 * sizeof(uint), System.IO.SeekOrigin.Current);
            input.Seek(1 * sizeof(uint), System.IO.SeekOrigin.Current);
        }

        // 4K-page files store the two counts as 16-bit values; other files store them as single
        // bytes.
        if (pstFile.Is4KPage())
        {
            entryCount = ByteHelper.ReadUInt16(input);
            maxEntryCount = ByteHelper.ReadUInt16(input);
        }
        else
        {
            entryCount = ByteHelper.ReadByte(input);
            maxEntryCount = ByteHelper.ReadByte(input);
        }

        // entrySize is the stride between entries in the read loops below, whatever each entry
        // actually consumes.
        entrySize = ByteHelper.ReadByte(input);
        level = ByteHelper.ReadByte(input);

        // Padding before the trailer: 10 bytes on 4K-page files, 4 on Unicode files and none
        // otherwise.
        if (pstFile.Is4KPage())
        {
            input.Seek(10, System.IO.SeekOrigin.Current);
        }
        else if (pstFile.IsUnicode())
        {
            input.Seek(1 * sizeof(uint), System.IO.SeekOrigin.Current);
        }

        // For the seeks back in ReadBtree to reach the page start, the trailer must take 16 bytes
        // on 4K and Unicode pages and 12 on ANSI ones: 4056+6+10+16=4088, 488+4+4+16=512 and
        // 496+4+12=512.
        trailer = new PstPageTrailer(input);

        ReadBtree(input);
    }

    private void ReadBtree(Stream input)
    {
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);
        // Moves back to the page start. 4088 and 512 are the bytes consumed since the page start
        // on 4K and other pages respectively, so any change to the earlier seeks must keep
        // these in step.
        if (pstFile.Is4KPage())
        {
            input.Seek(-4088, System.IO.SeekOrigin.Current);
        }
        else
        {
            input.Seek(-512, System.IO.SeekOrigin.Current);
        }

        // Any level above zero is read as intermediate page entries, whatever the page type.
        if (level > 0)
        {
            ReadIntermediateBTree(input);
        }
        else
        {
            // At level zero the page type decides: 0x81 gives descriptor entries, 0x80 gives block
            // descriptors, and any other value throws ArgumentException with the type appended to
            // the message.
            switch (trailer.GetPageType())
            {
            case 0x81:
                ReadPageBTree(input);
                break;
            case 0x80:
                ReadBlockBTree(input);
                break;
            default:
                throw new ArgumentException(string.Concat(StringTable.GetString(-1747259378), trailer.GetPageType()));
            }
        }
    }

    private void ReadBlockBTree(Stream input)
    {
        long basePos = input.Position;            

        long delta = 0;

        blockDescriptors = new PstBlockDescriptor[(int)entryCount];
        for (int index = 0; index < entryCount; index++)
        {
            blockDescriptors[index] = new PstBlockDescriptor(input);
            // delta is the unread rest of the entry. A Unicode descriptor on a page that is not 4K
            // reads 16+2+2=20 bytes, so with entrySize 24 the loop skips 4 bytes and the next
            // entry starts 24 bytes after this one.
            delta = (long)entrySize - (input.Position - basePos);
            input.Seek(delta, SeekOrigin.Current);

            basePos = input.Position;
        }            
    }

    private void ReadPageBTree(Stream input)
    {
        long basePos = input.Position;            

        long delta = 0;

        descriptorEntries = new PstDescriptorEntry[(int)entryCount];
        for (int index = 0; index < entryCount; index++)
        {
            descriptorEntries[index] = new PstDescriptorEntry(input);
            // Same stride rule as ReadBlockBTree, applied to descriptor entries.
            delta = (long)entrySize - (input.Position - basePos);
            input.Seek(delta, SeekOrigin.Current);

            basePos = input.Position;
        }
    }

    private void ReadIntermediateBTree(Stream input)
    {
        long basePos = input.Position;            

        long delta = 0;

        pageEntries = new PstPageEntry[(int)entryCount];
        for (int index = 0; index < entryCount; index++)
        {
            // Throws BadPstFileFormatException once the position is past the stream end; a
            // position exactly at the end still tries a read.
            if (input.Position > input.Length)
            {
                throw new BadPstFileFormatException();
            }
            pageEntries[index] = new PstPageEntry(input);
            delta = (long)entrySize - (input.Position - basePos);
            input.Seek(delta, SeekOrigin.Current);

            basePos = input.Position;
        }
    }

    /// <summary>
    /// Returns the level byte read from the page.
    /// </summary>
    public byte GetFlags()
    {
        return level;
    }

    public PstPageTrailer GetSignature()
    {
        return trailer;
    }

    /// <summary>
    /// Null unless the page was read as intermediate; each of the other two entry getters likewise
    /// returns null unless its page type was read.
    /// </summary>
    public PstPageEntry[] GetPageEntries()
    {
        return pageEntries;
    }

    public PstDescriptorEntry[] GetDescriptorEntries()
    {
        return descriptorEntries;
    }

    public PstBlockDescriptor[] GetBlockDescriptors()
    {
        return blockDescriptors;
    }
}
