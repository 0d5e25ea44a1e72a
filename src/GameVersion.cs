/// <summary>
/// 游戏版本信息
/// </summary>
public class GameVersion
{
    /// <summary>
    /// Both fields start empty, never null, until they are assigned.
    /// </summary>
    public string Version = string.Empty;
    public string Url = string.Empty;
}
