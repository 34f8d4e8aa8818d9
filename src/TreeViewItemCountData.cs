/// <summary>
/// 树形列表中一个节点的数据：mBeginIndex..mEndIndex 为展开时其子项在平铺列表中的位置
/// </summary>
public class TreeViewItemCountData
{
    public int mTreeItemIndex;
    public int mChildCount;
    public bool mIsExpand;
    public int mBeginIndex;
    public int mEndIndex;

    /// <summary>
    /// 平铺列表中的index是否为本节点的子项
    /// </summary>
    public bool IsChild(int index)
    {
        // Both bounds are inclusive, and a collapsed node claims no index whatever its range.
        return mIsExpand && index >= mBeginIndex && index <= mEndIndex;
    }

    /// <summary>
    /// 平铺列表中的index对应的子项序号，不是子项返回-1
    /// </summary>
    public int GetChildIndex(int tableIndex)
    {
        // With mBeginIndex 5 and mEndIndex 9, index 7 gives child 2 and index 10 gives -1.
        return IsChild(tableIndex) ? tableIndex - mBeginIndex : -1;
    }
}
