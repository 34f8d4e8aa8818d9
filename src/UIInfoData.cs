/// <summary>
/// Pairs a show flag with a parameter array, both assigned only by the constructor and exposed with
/// private setters.
/// </summary>
public class UIInfoData
{
    public UIInfoData(bool isShow, object[] _uiParams)
    {
        IsShow = isShow;
        UIParams = _uiParams;
    }

    /// <summary>
    ///界面显示
    /// </summary>
    public bool IsShow { get; private set; }
    
    /// <summary>
    /// 界面显示参数
    /// </summary>
    public object[] UIParams { get; private set; }
}
