/*
 * Parses a node descriptor: a 22-byte fixed part followed by one 8-byte BranchEntry per branch, so
 * a descriptor with 3 branches spans 46 bytes.
 */
using System.IO;

internal sealed class NodeDescriptor
{
	private byte type;

	private byte branchCount;

	/// <summary>
	/// NodeReader takes element 3 as the width of each fixed-size record.
	/// </summary>
	private ushort[] strides;

	private FileOffset offset;

	/// <summary>
	/// Zero means the node has no records; otherwise NodeReader uses this value either as an inline
	/// FileOffset or as a sub-node key.
	/// </summary>
	private uint rowMatrixId;

	private uint reserved;

	private BranchEntry[] branches;

	public NodeDescriptor(Stream stream)
	{
		type = ByteHelper.ReadByte(stream);
		branchCount = ByteHelper.ReadByte(stream);
		strides = new ushort[4];
		for (int index = 0; index < strides.Length; index++)
		{
			strides[index] = ByteHelper.ReadUInt16(stream);
		}
		offset = new FileOffset(stream);
		rowMatrixId = ByteHelper.ReadUInt32(stream);
		reserved = ByteHelper.ReadUInt32(stream);
		// The array is sized by the count byte read above, so a count of 0 gives an empty array.
		branches = new BranchEntry[branchCount];
		for (int index = 0; index < branches.Length; index++)
		{
			branches[index] = new BranchEntry(stream);
		}
	}

	public FileOffset GetOffset()
	{
		return offset;
	}

	public uint GetRowMatrixId()
	{
		return rowMatrixId;
	}

	public BranchEntry[] GetBranches()
	{
		return branches;
	}

	public ushort[] GetStrides()
	{
		return strides;
	}
}
