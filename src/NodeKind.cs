/// <summary>
/// Distinguishes data-tree nodes (0) from sub-node B-tree data (1).
/// </summary>
internal enum NodeKind : int
{
    DataTree = 0,
    SubNodeBTreeData = 1,
}
