/// <summary>
/// Pairs a node's descriptor with its fixed-width records. NodeReader leaves the records null when
/// the descriptor's row matrix id is 0.
/// </summary>
internal sealed class NodeData
{
	private NodeDescriptor primary;

	private PageRecord[] secondary;

	public NodeData()
	{
	}

	public NodeDescriptor GetPrimary()
	{
		return primary;
	}

	public void SetPrimary(NodeDescriptor descriptor)
	{
		primary = descriptor;
	}

	public PageRecord[] GetSecondary()
	{
		return secondary;
	}

	public void SetSecondary(PageRecord[] records)
	{
		secondary = records;
	}
}
