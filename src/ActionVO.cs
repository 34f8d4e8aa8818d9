using System;

/// <summary>
/// 动画数据vo
/// </summary> 
[Serializable]
public class ActionVO
{
    /// <summary>
    /// 动作编号
    /// </summary>
    public int actionNo;
}
