/*
 * Lays out the content's shown children on a grid and recycles them as the ScrollRect moves.
 * RePosition collects the children, puts child i at line i / Count and slot i % Count, and reports
 * each one through onInitializeItem. Update then calls WrapContent every frame; it moves any child
 * that lies more than half the total span from the view centre by whole spans to the other end,
 * and reports its new real index. mChildren and mCulled are shared between these steps: a culled
 * child is hidden but still counts as a list member.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 循环列表：挂在ScrollRect的content上（content的轴心在左上角），按格子排列子物体，
/// 滑动时把移出视野的子物体移到另一端复用，并通过onInitializeItem告诉新的序号
/// </summary>
public class GridAndLoop : MonoBehaviour
{
    public enum ArrangeType
    {
        Horizontal,
        Vertical
    }

    public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

    public int cell_x = 100;
    public int cell_y = 100;
    //隐藏视野外的子物体
    public bool cullContent = false;
    //minIndex < maxIndex 时限制序号范围
    public int minIndex = 0;
    public int maxIndex = 0;
    public ArrangeType arrangeType = ArrangeType.Vertical;
    //每行（竖排）或每列（横排）的个数
    public int ConstraintCount = 1;
    public OnInitializeItem onInitializeItem;
    public ScrollRect mScroll;

    private List<Transform> mChildren = new List<Transform>();
    private HashSet<Transform> mCulled = new HashSet<Transform>();

    private bool Vertical { get { return arrangeType == ArrangeType.Vertical; } }
    /// <summary>
    /// Clamped to 1, so a zero or negative ConstraintCount can't cause division by zero in i /
    /// Count and i % Count.
    /// </summary>
    private int Count { get { return Math.Max(ConstraintCount, 1); } }
    //滑动方向和另一方向的格子大小
    private float CellAlong { get { return Math.Max(Vertical ? cell_y : cell_x, 1); } }
    /// <summary>
    /// Both cell sizes are floored at 1, so the rounding divisions in WrapContent never divide by
    /// zero.
    /// </summary>
    private float CellAcross { get { return Math.Max(Vertical ? cell_x : cell_y, 1); } }

    /// <summary>
    /// 按格子重新排列显示的子物体
    /// </summary>
    public void RePosition()
    {
        // Unity's == reports a destroyed object as null, so a destroyed grid returns at once.
        if (gameObject == null)
        {
            return;
        }
        Transform parent = transform.parent;
        // When no ScrollRect is assigned, the nearest ancestor that has one is used; the search
        // stops at the root.
        while (mScroll == null && parent != null)
        {
            mScroll = parent.GetComponent<ScrollRect>();
            parent = parent.parent;
        }
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            // Culled children are inactive but still belong to the list, so they are kept;
            // children that are inactive for any other reason are left out.
            if (child.gameObject.activeSelf || mCulled.Contains(child))
            {
                children.Add(child);
            }
        }
        mChildren = children;
        // The set starts empty again because every kept child is reactivated in the loop below.
        mCulled = new HashSet<Transform>();
        for (int i = 0; i < mChildren.Count; i++)
        {
            mChildren[i].gameObject.SetActive(true);
            SetPlace(mChildren[i], i / Count, i % Count);
            InitItem(i, i);
        }
        if (minIndex < maxIndex)
        {
            //content的大小覆盖全部序号
            RectTransform content = GetComponent<RectTransform>();
            float length = (maxIndex / Count + 1) * CellAlong;
            content.sizeDelta = Vertical ? new Vector2(content.sizeDelta.x, length) : new Vector2(length, content.sizeDelta.y);
        }
        WrapContent();
    }

    /// <summary>
    /// 回到起始位置并重新排列
    /// </summary>
    public void ResetPosition()
    {
        if (gameObject == null)
        {
            return;
        }
        if (mScroll != null)
        {
            mScroll.StopMovement();
        }
        GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        RePosition();
    }

    void Update()
    {
        WrapContent();
    }

    private void WrapContent()
    {
        if (mChildren.Count == 0 || mScroll == null)
        {
            return;
        }
        RectTransform view = mScroll.GetComponent<RectTransform>();
        Vector2 viewSize = view.rect.size;
        Vector2 pos = GetComponent<RectTransform>().anchoredPosition;
        //视野中心（沿滑动方向，从content起点算起）
        float viewHalf = (Vertical ? viewSize.y : viewSize.x) / 2;
        // A vertical list scrolls its content up (positive y) and a horizontal one scrolls left
        // (negative x), so both give the distance scrolled from the content start; pos.y 250 with
        // a 400-high view puts the centre at 450.
        float center = (Vertical ? pos.y : -pos.x) + viewHalf;
        float cell = CellAlong;
        // The number of lines is rounded up, and extent is the span all recycled children cover
        // along the scroll axis.
        int lines = (mChildren.Count + Count - 1) / Count;
        float extent = lines * cell;
        for (int i = 0; i < mChildren.Count; i++)
        {
            Transform child = mChildren[i];
            Vector3 p = child.localPosition;
            // Line and slot are recovered from the current position, the inverse of SetPlace;
            // rounding absorbs float drift.
            int line = (int)Math.Round((Vertical ? -p.y : p.x) / cell);
            int index = (int)Math.Round((Vertical ? p.x : -p.y) / CellAcross);
            // The distance from the centre of the child's line to the view centre; positive means
            // the line lies past the view.
            float dist = (line + 0.5f) * cell - center;
            //移出视野一半长度以上的子物体移到另一端
            int step = dist > extent / 2 ? -1 : (dist < -extent / 2 ? 1 : 0);
            int oldLine = line;
            while (step != 0 && InRange((line + step * lines) * Count + index))
            {
                line += step * lines;
                dist += step * extent;
                if (step > 0 ? dist >= -extent / 2 : dist <= extent / 2)
                {
                    break;
                }
            }
            // onInitializeItem is called only for children that actually moved.
            if (line != oldLine)
            {
                SetPlace(child, line, index);
                InitItem(i, line * Count + index);
            }
            //格子与视野不相交时隐藏（关闭cullContent后重新显示）
            bool show = !cullContent || (Math.Abs(dist) < viewHalf + cell / 2 && InRange(line * Count + index));
            // Show being equal to "is culled" means the state must flip, so SetActive is called
            // only on a change: a hidden child reappears or a shown one is hidden.
            if (show == mCulled.Contains(child))
            {
                child.gameObject.SetActive(show);
                if (show)
                {
                    mCulled.Remove(child);
                }
                else
                {
                    mCulled.Add(child);
                }
            }
        }
    }

    private bool InRange(int realIndex)
    {
        // minIndex >= maxIndex, as with the defaults 0 and 0, means no limit; otherwise both
        // bounds are inclusive.
        return minIndex >= maxIndex || (realIndex >= minIndex && realIndex <= maxIndex);
    }

    private void SetPlace(Transform child, int line, int index)
    {
        float along = line * CellAlong;
        float across = index * CellAcross;
        child.localPosition = Vertical ? new Vector3(across, -along, 0) : new Vector3(along, -across, 0);
    }

    private void InitItem(int wrapIndex, int realIndex)
    {
        // Real indices outside the range are never reported, so the callback only sees valid data
        // indices.
        if (onInitializeItem != null && InRange(realIndex))
        {
            onInitializeItem(mChildren[wrapIndex].gameObject, wrapIndex, realIndex);
        }
    }
}
