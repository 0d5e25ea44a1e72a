/// <summary>
/// ManMsg and WomMsg hold the same phrase for male and female speakers.
/// </summary>
public class ChatMessageConfig
{
    public string Key;
    public string ManMsg;
    public string WomMsg;
    public string Yuyin;
}

public class ChatMessage
{
    /// <summary>
    /// 聊天信息
    /// </summary>
    public string Message;
    /// <summary>
    /// 聊天昵称
    /// </summary>
    public string SendUserNickName;
    /// <summary>
    /// 聊天UIN
    /// </summary>
    public string SendUserName;
    /// <summary>
    /// 聊天性别
    /// </summary>
    public bool SendUserSex;
    public int iMaqType;
    public int iTalkShowStopTimes;
    /// <summary>
    /// These fields take effect only in whatever code reads them.
    /// </summary>
    public int LabaType;
}
