/*
 * Resolves node and index data stored in the file's blocks. Each public entry point asks the
 * file's node index for an array of blocks, and ReadHeader parses block 0. Every later lookup goes
 * through ReadBlockData, which turns a FileOffset into a page in that array and a slice inside
 * that page, using the page's index table. ReadNodeData yields a descriptor plus fixed-width
 * records, taken either inline from the same blocks or from separate sub-node blocks.
 * ReadIndexRecords walks a tree of pages depth-first to gather 8-byte IndexRecords, and the file
 * reference, set once at construction, is the only state.
 */
using System;
using System.Collections.Generic;
using System.IO;

internal sealed class NodeReader
{
	private BellaVio.PstFile file;

	public NodeReader(BellaVio.PstFile file)
	{
		SetFile(file);
	}

	internal BellaVio.PstFile GetFile()
	{
		return file;
	}

	private void SetFile(BellaVio.PstFile file)
	{
		this.file = file;
	}



	/// <summary>
	/// Returns null when the node index yields no blocks for the record's first reference;
	/// otherwise it hands the blocks to the overload below.
	/// </summary>
	public NodeData ReadNodeData(MessageRecord record)
	{
		NodeData nodeData = null;

		PstBlockStream[] blocks = GetFile().GetNodeIndex().ReadNodeValues(record.GetFirstRef(), NodeKind.DataTree);

		if (blocks != null)
		{
			nodeData = ReadNodeData(record, blocks);
		}

		return nodeData;
	}



	private NodeData ReadNodeData(MessageRecord record, PstBlockStream[] blocks)
	{
		BTreeHeader header = ReadHeader(blocks);
		NodeDescriptor descriptor = ReadDescriptor(blocks, header);

		NodeData nodeData = new NodeData();
		nodeData.SetPrimary(descriptor);

		// A row matrix id of 0 means the node has no records, so the secondary records stay null.
		if (descriptor.GetRowMatrixId() != 0)
		{
			ReadPage(blocks, descriptor.GetOffset());


			// Node type 0 means the records live in these same blocks, at the row matrix id read
			// as a FileOffset. Otherwise they come from the blocks behind the record's second
			// reference.
			if (ByteHelper.GetNodeType(descriptor.GetRowMatrixId()) == 0)
			{


				nodeData.SetSecondary(ReadInlineRecords(blocks, descriptor));
			}
			else
			{
				nodeData.SetSecondary(ReadSubNodeRecords(record.GetSecondRef(), descriptor));
			}
		}

		return nodeData;
	}




	private PageRecord[] ReadSubNodeRecords(PstBlockId blockId, NodeDescriptor descriptor)
	{
		PstBlockStream[] blocks = GetFile().GetNodeIndex().ReadNodeValues(blockId, NodeKind.SubNodeBTreeData);
		return ReadRecords(descriptor, blocks);
	}





	/// <summary>
	/// Follows the same flow as the MessageRecord overload but is keyed by a 64-bit node id.
	/// </summary>
	public NodeData ReadNodeData(ulong nodeId)
	{
		NodeData nodeData = null;

		PstBlockStream[] blocks = GetFile().GetNodeIndex().ReadNode(nodeId);

		if (blocks != null)
		{
			nodeData = ReadNodeData(nodeId, blocks);
		}

		return nodeData;
	}



	private NodeData ReadNodeData(ulong nodeId, PstBlockStream[] blocks)
	{
		BTreeHeader header = ReadHeader(blocks);
		NodeDescriptor descriptor = ReadDescriptor(blocks, header);

		NodeData nodeData = new NodeData();
		nodeData.SetPrimary(descriptor);

		if (descriptor.GetRowMatrixId() != 0)
		{
			if (ByteHelper.GetNodeType(descriptor.GetRowMatrixId()) == 0)
			{
				nodeData.SetSecondary(ReadInlineRecords(blocks, descriptor));
			}
			else
			{
				// Here the non-inline records come from the node's own sub-node tree, which
				// FindNode locates.
				nodeData.SetSecondary(ReadChildRecords(nodeId, descriptor));
			}
		}

		return nodeData;
	}




	private PageRecord[] ReadChildRecords(ulong nodeId, NodeDescriptor descriptor)
	{
		// The descriptor entry supplies the sub-node id, and the row matrix id picks the blocks
		// under it.
		PstDescriptorEntry entry = GetFile().GetNodeIndex().FindNode(nodeId);
		PstBlockStream[] blocks = GetFile().GetNodeIndex().ReadNodeBlocks(entry.GetSubnodeId(), descriptor.GetRowMatrixId());
		return ReadRecords(descriptor, blocks);
	}




	/// <summary>
	/// Cuts each block's data into floor(length / stride) records and drops any leftover bytes.
	/// With stride 12, a 100-byte block yields 8 records and 4 unused bytes. A stride of 0 makes
	/// the division throw DivideByZeroException.
	/// </summary>
	private PageRecord[] ReadRecords(NodeDescriptor descriptor, PstBlockStream[] blocks)
	{
		List<PageRecord> records = new List<PageRecord>();

		int stride = descriptor.GetStrides()[3];

		for(int blockIndex = 0; blockIndex < blocks.Length; blockIndex++)
		{
			Stream stream = ByteHelper.ToStream(blocks[blockIndex].GetData());

			int count = (int)(stream.Length / (long)stride);

			for(int index = 0; index < count; index++)
			{
				PageRecord record = new PageRecord(stream, stride);
				records.Add(record);
			}
		}

		return records.ToArray();
	}



	/// <summary>
	/// Reads the one slice that the row matrix id addresses and splits it by stride, the same way
	/// ReadRecords splits whole blocks.
	/// </summary>
	private PageRecord[] ReadInlineRecords(PstBlockStream[] blocks, NodeDescriptor descriptor)
	{

        byte[] data = ReadBlockData(blocks, new FileOffset(descriptor.GetRowMatrixId()));
        Stream stream = ByteHelper.ToStream(data);

	    int stride = descriptor.GetStrides()[3];
		int count = (int)(stream.Length/stride);
		PageRecord[] records = new PageRecord[count];
		for(int index = 0; index < records.Length; index++)
		{
			records[index] = new PageRecord(stream, stride);
		}

		return records;
	}



	/// <summary>
	/// Searches for a key through a tree of pages. Level 0 holds 6- or 8-byte LeafEntry items
	/// searched one by one; higher levels hold 8-byte PageEntry items with 4-byte keys. Returns
	/// null when no leaf key matches.
	/// </summary>
	private LeafEntry FindLeafEntry(PstBlockStream[] blocks, FileOffset offset, byte level, uint key)
	{
		byte[] data = ReadBlockData(blocks, offset);
		Stream stream = ByteHelper.ToStream(data);

		PageStream pageStream = new PageStream(stream, GetFile());

		if(level == 0)
		{
			LeafEntry[] leaves = new LeafEntry[stream.Length / (GetFile().IsUnicode() ? 8 : 6)];

			for(int index = 0; index < leaves.Length; index++)
			{
				leaves[index] = new LeafEntry(pageStream);
			}

			foreach(LeafEntry leaf in leaves)
			{
				if(leaf.GetKey() == key)
				{
					return leaf;
				}
			}

			return null;
		}



		PageEntry[] entries = new PageEntry[stream.Length / 8];
		// Entries fill the array back to front, so the scan below meets the last stored entry
		// first. With stored keys 10, 20, 30 and key 25, it skips 30 and descends at 20; when the
		// stored keys ascend, that is the largest key not above 25.
		for(int index = entries.Length - 1; index >= 0; index--)
		{
			entries[index] = new PageEntry(stream, 4);
		}

		foreach(PageEntry entry in entries)
		{
			// BitConverter reads the key in the machine's byte order.
			uint entryKey = BitConverter.ToUInt32(entry.GetKey(), 0);

			if(key >= entryKey)
			{
				return FindLeafEntry(blocks, entry.GetChild(), (byte)(level - 1), key);
			}
		}

		return null;
	}


	private NodeDescriptor ReadDescriptor(PstBlockStream[] blocks, BTreeHeader header)
	{
		byte[] data = ReadBlockData(blocks, header.GetOffset());
		Stream stream = ByteHelper.ToStream(data);

		NodeDescriptor descriptor = new NodeDescriptor(stream);

		return descriptor;
	}

	public IndexRecord[] ReadIndexRecords(PstBlockId blockId)
	{
		PstBlockStream[] blocks = GetFile().GetNodeIndex().ReadNodeValues(blockId, NodeKind.DataTree);

		return ReadIndexRecords(blocks);
	}

	public IndexRecord[] ReadIndexRecords(ulong nodeId)
	{
		PstBlockStream[] blocks = GetFile().GetNodeIndex().ReadNode(nodeId);

		return ReadIndexRecords(blocks);
	}

	/// <summary>
	/// The header offset leads to a page that gives the root offset and level count, and the
	/// collection then recurses from the root.
	/// </summary>
	private IndexRecord[] ReadIndexRecords(PstBlockStream[] blocks)
	{
		IndexRecord[] result = null;

		BTreeHeader header = ReadHeader(blocks);
		PageReader page = ReadPage(blocks, header.GetOffset());

		List<IndexRecord> records = new List<IndexRecord>();
		CollectIndexRecords(blocks, page.GetRoot(), page.GetLevels(), ref records);

		result = records.ToArray();

		return result;
	}

	/// <summary>
	/// Works depth-first. A level-0 slice becomes 8-byte IndexRecords; higher levels hold 6-byte
	/// PageEntry items with 2-byte keys, whose children are visited in stored order. For example, a
	/// 12-byte level-1 page has 2 children, and two 24-byte leaves give 6 records, first leaf
	/// first.
	/// </summary>
	private void CollectIndexRecords(PstBlockStream[] blocks, FileOffset offset, byte level, ref List<IndexRecord> records)
	{
		byte[] data = ReadBlockData(blocks, offset);
		Stream stream = ByteHelper.ToStream(data);

		if(level == 0)
		{
			long count = stream.Length / 8;
			for(int index = 0; index < count; index++)
			{
				records.Add(new IndexRecord(stream));
			}
			return;
		}

		long entryCount = stream.Length / 6;
		for(int index = 0; index < entryCount; index++)
		{
			PageEntry entry = new PageEntry(stream, 2);
			CollectIndexRecords(blocks, entry.GetChild(), (byte)(level - 1), ref records);
		}
	}

	private PageReader ReadPage(PstBlockStream[] blocks, FileOffset offset)
	{
		byte[] data = ReadBlockData(blocks, offset);
		Stream stream = ByteHelper.ToStream(data);

		PageReader page = new PageReader(stream);

		return page;
	}

	/// <summary>
	/// Always reads block 0; an empty array throws IndexOutOfRangeException.
	/// </summary>
	private BTreeHeader ReadHeader(PstBlockStream[] blocks)
	{
		PstBlockStream block = blocks[0];
		Stream stream = ByteHelper.ToStream(block.GetData());

		BTreeHeader header = new BTreeHeader(stream);

		return header;
	}


	/// <summary>
	/// Maps a FileOffset to bytes. The page index picks a block, that block's first 16-bit value
	/// locates its PageIndexTable, and the block index picks a slice bounded by two adjacent table
	/// entries. Any out-of-range step throws InvalidDataException.
	/// </summary>
	public byte[] ReadBlockData(PstBlockStream[] blocks, FileOffset offset)
	{
		byte[] data = null;

		PstBlockStream block = null;

		uint pageIndex = offset.GetPageIndex();
		if(GetFile().Is4KPage())
		{
			// With 4K pages, eight page units share one block, so page index 19 selects block 2.
			pageIndex = pageIndex >> 3;
		}

		if(blocks == null || pageIndex >= (uint)blocks.Length)
		{
			throw new InvalidDataException();
		}

		block = blocks[pageIndex];


		Stream stream = ByteHelper.ToStream(block.GetData());

		ushort tableOffset = ByteHelper.ReadUInt16(stream);
		if(tableOffset >= stream.Length)
		{
			throw new InvalidDataException();
		}
		stream.Seek(tableOffset, SeekOrigin.Begin);

		PageIndexTable table = new PageIndexTable(stream);
		ushort[] entries = table.GetEntries();
		uint blockIndex = offset.GetBlockIndex();
		// Slice n spans entries[n-1] to entries[n], so slice 0 has no start. With entries 16, 40,
		// 72 and block index 2, the slice is 32 bytes long and starts at offset 40.
		if(blockIndex == 0 || blockIndex >= (uint)entries.Length)
		{
			throw new InvalidDataException();
		}

		ushort start = entries[blockIndex - 1];
		int length = entries[blockIndex] - start;
		// Rejects entries that descend and slices that would run past the end of the block.
		if(length < 0 || start + (long)length > stream.Length)
		{
			throw new InvalidDataException();
		}

		stream.Seek(start, SeekOrigin.Begin);
		data = ByteHelper.ReadBytes(stream, length);

		return data;
	}
}
