/*
 * Reads the PST header and both B-tree roots on creation, then resolves ids to data blocks on
 * demand. FindNode walks the node B-tree to a descriptor, and FindBlock walks the block B-tree to
 * a block descriptor. ReadNodeValues turns a block id into decoded data blocks, following data
 * trees and subnode trees as needed. Every lookup seeks the one shared file stream, so its
 * position is only meaningful within a single call. Results of ReadNodeValues are kept in a
 * bounded cache keyed by block id and kind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BellaVio;

internal sealed class PstDataLoader
{
    /// <summary>
    /// Cache of decoded block arrays keyed by "rawId-kind", holding at most 10000 entries.
    /// </summary>
    BoundedCache<string, PstBlockStream[]> pageDataBlockDictionary;
    PstFile file;
    PstHeader header;
    PstFileRoot nodeRoot;
    PstFileRoot blockRoot;

    public PstDataLoader(PstFile file)
    {
        this.pageDataBlockDictionary = new BoundedCache<string, PstBlockStream[]>(10000);
        this.file = file;
        // The header is parsed first because it sets the file's Unicode and page flags, which
        // every later structure read depends on.
        this.Initialize(file.PstFileStream);
    }

    void Initialize(Stream stream)
    {
        this.header = new PstHeader(stream);
        ulong nodeRootOffset = this.header.GetRootInfo().GetNodeBTreeRef().GetOffset();
        ulong blockRootOffset = this.header.GetRootInfo().GetBlockBTreeRef().GetOffset();
        stream.Seek((long)nodeRootOffset, SeekOrigin.Begin);
        this.nodeRoot = new PstFileRoot(stream);
        stream.Seek((long)blockRootOffset, SeekOrigin.Begin);
        this.blockRoot = new PstFileRoot(stream);
    }

    /// <summary>
    /// Tries an exact match first and, if none is found, the id minus one; for example, if 0x45 is
    /// not found, 0x44 is tried.
    /// </summary>
    public PstBlockDescriptor FindBlock(ulong nodeIdentifier)
    {
        PstBlockDescriptor result = this.FindBlock(this.blockRoot, nodeIdentifier);
        if (result == null)
        {
            result = this.FindBlock(this.blockRoot, nodeIdentifier - 1);
        }
        return result;
    }

    PstBlockDescriptor FindBlock(PstFileRoot blockBTree, ulong nodeIdentifier)
    {
        // Flags above zero mark an intermediate page. Entries are scanned from the last down,
        // taking the first whose page id is not above the target, which is the child whose range
        // holds it. With keys 0x10, 0x40 and 0x80 and target 0x50, it descends into 0x40. A target
        // below the first key yields null.
        if (blockBTree.GetFlags() > 0) //intermediate
        {
            for (int i = blockBTree.GetPageEntries().Length - 1; i >= 0; i--)
            {
                PstPageEntry entry = blockBTree.GetPageEntries()[i];
                if (nodeIdentifier >= entry.GetPageId())
                {
                    this.file.PstFileStream.Seek((long)entry.GetAddress().GetOffset(), SeekOrigin.Begin);
                    PstFileRoot block = new PstFileRoot(this.file.PstFileStream);

                    return this.FindBlock(block, nodeIdentifier);
                }
            }
            return null;
        }
        // Leaf pages need an exact raw id match; no match returns null.
        for (int i = 0; i < blockBTree.GetBlockDescriptors().Length; i++)
        {
            PstBlockDescriptor leaf = blockBTree.GetBlockDescriptors()[i];
            if (nodeIdentifier == leaf.GetBlockRef().GetNodeId().GetRawValue())
            {
                return leaf;
            }
        }
        return null;
    }

    public PstDescriptorEntry FindNode(ulong nodeIdentifier)
    {
        return this.FindNode(this.nodeRoot, nodeIdentifier);
    }

    /// <summary>
    /// Mirrors FindBlock, except that a zero flags value marks the leaf and leaves are matched on
    /// the node id value.
    /// </summary>
    PstDescriptorEntry FindNode(PstFileRoot nodeBTree, ulong nodeIdentifier)
    {
        if (nodeBTree.GetFlags() == 0) //leaf
        {
            for (int i = 0; i < nodeBTree.GetDescriptorEntries().Length; i++)
            {
                PstDescriptorEntry leaf = nodeBTree.GetDescriptorEntries()[i];
                if (nodeIdentifier == leaf.GetNodeId().GetValue())
                {
                    return leaf;
                }
            }
            return null;
        }
        for (int i = nodeBTree.GetPageEntries().Length - 1; i >= 0; i--)
        {
            PstPageEntry entry = nodeBTree.GetPageEntries()[i];
            if (nodeIdentifier >= entry.GetPageId())
            {
                this.file.PstFileStream.Seek((long)entry.GetAddress().GetOffset(), SeekOrigin.Begin);
                PstFileRoot node = new PstFileRoot(this.file.PstFileStream);

                return this.FindNode(node, nodeIdentifier);
            }
        }
        return null;
    }

    /// <summary>
    /// A zero subnode id means the node has no subnodes and yields null.
    /// </summary>
    public PstBlockStream[] ReadNodeBlocks(PstBlockId subnodeIdentifier, ulong nodeIdentifier)
    {
        PstBlockStream[] result = null;
        if (subnodeIdentifier.GetRawValue() != 0)
        {
            MessageRecord record = this.FindNodeRecord(subnodeIdentifier, nodeIdentifier);
            result = this.ReadNodeValues(record.GetFirstRef(), NodeKind.DataTree);
        }
        return result;
    }

    /// <summary>
    /// Descends the subnode B-tree rooted at the given block: level 1 pages pick the child with the
    /// largest key not above the node id, and level 0 pages need an exact match.
    /// </summary>
    public MessageRecord FindNodeRecord(PstBlockId subnodeIdentifier, ulong nodeIdentifier)
    {
        PstBlockDescriptor descriptor = this.FindBlock(subnodeIdentifier.GetRawValue());
        this.file.PstFileStream.Seek((long)descriptor.GetBlockRef().GetOffset(), SeekOrigin.Begin);
        PstBTreePage page = new PstBTreePage(this.file.PstFileStream, descriptor);
        if (page.GetLevel() == 1)
        {
            for (int i = page.GetIndexEntries().Length - 1; i >= 0; i--)
            {
                PstIndexEntry entry = page.GetIndexEntries()[i];
                if (nodeIdentifier >= entry.GetKey())
                {
                    return this.FindNodeRecord(entry.GetChildRef(), nodeIdentifier);
                }
            }
            return null;
        }
        for (int i = 0; i < page.GetLeafEntries().Length; i++)
        {
            MessageRecord record = page.GetLeafEntries()[i];
            if (nodeIdentifier == record.ToPageRef().GetValue())
            {
                return record;
            }
        }
        return null;
    }

    public MessageRecord[] ReadChildNodes(PstBlockId subnodeIdentifier)
    {
        List<MessageRecord> result = new List<MessageRecord>();
        this.ReadChildNodes(subnodeIdentifier, ref result);
        return result.ToArray();
    }

    /// <summary>
    /// Index entries are visited from last to first, so leaf records from higher-key children are
    /// appended before those from lower ones, while each leaf keeps its own order.
    /// </summary>
    void ReadChildNodes(PstBlockId subnodeIdentifier, ref List<MessageRecord> l)
    {
        PstBlockDescriptor descriptor = this.FindBlock(subnodeIdentifier.GetRawValue());
        this.file.PstFileStream.Seek((long)descriptor.GetBlockRef().GetOffset(), SeekOrigin.Begin);
        PstBTreePage page = new PstBTreePage(this.file.PstFileStream, descriptor);
        if (page.GetLevel() == 1)
        {
            for (int i = page.GetIndexEntries().Length - 1; i >= 0; i--)
            {
                PstIndexEntry entry = page.GetIndexEntries()[i];
                this.ReadChildNodes(entry.GetChildRef(), ref l);
            }
            return;
        }
        l.AddRange(page.GetLeafEntries());
    }

    /// <summary>
    /// Returns null when the node id is not in the node B-tree.
    /// </summary>
    public PstBlockStream[] ReadNode(ulong nodeIdentifier)
    {
        PstBlockStream[] result = null;
        PstDescriptorEntry entry = this.FindNode(nodeIdentifier);
        if (entry != null)
        {
            result = this.ReadNodeValues(entry.GetDataId(), NodeKind.DataTree);
        }
        return result;
    }

    public PstBlockStream[] ReadNodeValues(PstBlockId nodeIdentifier, NodeKind blockType)
    {
        // The cache key joins the raw id and the kind, for example "1234-DataTree", so the same
        // block read as a data tree and as a subnode tree is cached separately.
        string blockIdentifier = nodeIdentifier.GetRawValue().ToString() + "-" + blockType.ToString();
        PstBlockStream[] result;
        result = this.pageDataBlockDictionary.Get(blockIdentifier);
        if (result == null)
        {
            PstBlockDescriptor leaf = this.FindBlock(nodeIdentifier.GetRawValue());
            if (leaf != null)
            {
                // A block without the node flag is a single raw data block. With the flag, a
                // data-tree read expands it as a table of block ids, and any other kind reads it
                // as a subnode tree.
                if (!leaf.GetBlockRef().GetNodeId().IsNodeFlagSet())
                {
                    result = new PstBlockStream[1];
                    result[0] = this.ReadBlock(leaf);
                }
                else if (blockType == NodeKind.DataTree)
                {
                    PropertyTable block = this.ReadTable(leaf);
                    List<PstBlockStream> tempList = new List<PstBlockStream>();
                    this.CollectBlocks(block, ref tempList);
                    result = tempList.ToArray();
                }
                else //subnode
                {
                    MessageRecord[] records = this.ReadChildNodes(leaf.GetBlockRef().GetNodeId());
                    List<PstBlockStream> tempList = new List<PstBlockStream>();
                    foreach (MessageRecord item in records)
                    {
                        PstBlockStream[] buffer = this.ReadNodeValues(item.GetFirstRef(), NodeKind.DataTree);
                        if (buffer == null)
                        {
                            // When a child's first ref resolves to nothing, the ref minus one is
                            // tried, the same retry FindBlock uses.
                            buffer = this.ReadNodeValues(new PstBlockId(item.GetFirstRef().GetRawValue() - 1), NodeKind.DataTree);
                        }
                        tempList.AddRange(buffer);
                    }
                    result = tempList.ToArray();
                }
            }
            // The cached array holds blocks already decoded by ReadBlock, so repeat requests skip
            // both the tree walk and the decoding.
            this.pageDataBlockDictionary.Add(blockIdentifier, result);
        }

        return result;
    }

    /// <summary>
    /// Revision 1 tables list leaf data blocks, which are read in order; revision 2 tables list
    /// further tables, which are expanded depth first, so the output keeps the file's block order.
    /// Other revisions add nothing.
    /// </summary>
    void CollectBlocks(PropertyTable block, ref List<PstBlockStream> l)
    {
        if (block.GetFormatRevision() == 1)
        {
            for (int i = 0; i < block.GetEntries().Length; i++)
            {
                PstBlockDescriptor leaf = this.FindBlock(block.GetEntries()[i].GetRawValue());
                PstBlockStream data = this.ReadBlock(leaf);
                l.Add(data);
            }
        }
        else if (block.GetFormatRevision() == 2)
        {
            for (int i = 0; i < block.GetEntries().Length; i++)
            {
                PstBlockDescriptor intermediate = this.FindBlock(block.GetEntries()[i].GetRawValue());
                PropertyTable newBlock = this.ReadTable(intermediate);
                this.CollectBlocks(newBlock, ref l);
            }
        }
    }

    PropertyTable ReadTable(PstBlockDescriptor intermediate)
    {
        this.file.PstFileStream.Seek((long)intermediate.GetBlockRef().GetOffset(), SeekOrigin.Begin);
        PropertyTable block = new PropertyTable(this.file.PstFileStream, intermediate);
        return block;
    }

    PstBlockStream ReadBlock(PstBlockDescriptor leaf)
    {
        this.file.PstFileStream.Seek((long)leaf.GetBlockRef().GetOffset(), SeekOrigin.Begin);
        PstBlockStream block = new PstBlockStream(this.file.PstFileStream, leaf);

        // Decodes the block bytes in place according to the header's method: 0 leaves them as
        // read, 1 permutes them, and 2 cycles them keyed by the low 32 bits of the block id; any
        // other value throws.
        switch (this.header.GetCryptMethod())
        {
            case 0x00:
                break;
            case 0x01:
                {
                    ByteHelper.Permute(block.GetData(), false);
                }
                break;
            case 0x02:
                {
                    ByteHelper.Cycle(block.GetData(), (uint)block.GetEntry().GetNodeIdValue().GetRawValue());
                }
                break;
            default:
                {
                    throw new System.ArgumentOutOfRangeException("contentType", this.header.GetCryptMethod(), "contentType은 0x01이거나 0x02이어야 합니다.");
                }
        }
        return block;
    }
}
