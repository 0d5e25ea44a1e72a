
/// <summary>
/// 新版大厅面板
/// </summary>
public class Hall_GroupPanel_107 : Hall_GroupPanel
{
    /// <summary>
    /// Empty on purpose, so callers such as UIRoom_106 have no effect here.
    /// </summary>
    public override void HidePlay_Info(bool IsShow)
    {
    }
}
