/// <summary>
/// Plain data for a notification: ID, time, type, content length and content.
/// </summary>
public class TNotificationInfo
{
    public int m_unId;
    public int m_unTime;
    public byte m_ucType;
    public short m_usLength;
    public string m_szContent;
}
