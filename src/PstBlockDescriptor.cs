/*
 * Reads a block descriptor: a node address, a 16-bit size, an extra 16-bit size on 4K-page files
 * only, and 16-bit flags. PstBlockStream uses the two sizes to decide whether the stored bytes
 * must be inflated and how long the result is.
 */
using System;
using System.Text;
using System.IO;
using BellaVio;

internal sealed class PstBlockDescriptor
{
    private PstNodeAddress blockRef;
    private ushort size;
    private ushort extendedSize;
    private ushort flags;

    public PstBlockDescriptor(Stream input)
    {
        PstFile pstFile = PstFileRegistry.Instance.Lookup(input);

        blockRef = new PstNodeAddress(input);
        size = ByteHelper.ReadUInt16(input);

        // Only 4K-page files carry the extra 16-bit size between size and flags.
        if (pstFile.Is4KPage())
        {
            extendedSize = ByteHelper.ReadUInt16(input);
        }

        flags = ByteHelper.ReadUInt16(input);
    }

    public PstNodeAddress GetBlockRef()
    {
        return blockRef;
    }
    public ushort GetSize()
    {
        return size;
    }
    public ushort GetExtendedSize()
    {
        return extendedSize;
    }
    public bool HasExtendedSize()
    {
        // True only when extendedSize is larger than size; on files that are not 4K-page,
        // extendedSize stays 0 and this is false. Example: size 100 and extendedSize 300 give
        // true, so PstBlockStream inflates the block to 300 bytes.
        return extendedSize > size;
    }
    public ushort GetFlags()
    {
        return flags;
    }
    public override string ToString()
    {
        return String.Format(StringTable.GetString(-1747259298), GetBlockRef(), GetSize());
    }
}
