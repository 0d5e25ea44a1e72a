/// <summary>
/// Email data: summary fields (ID, time, status, title) and a detail subclass that adds the
/// content.
/// </summary>
public class TUserEmailSummary
{
    public int m_unEmailId;
    public int m_unTime;
    public byte m_ucEmailStatus;
    public short m_usTitleLength;
    public string m_szTitle;
}

public class TUserEmailDetail : TUserEmailSummary
{
    public short m_usContentLength;
    public string m_szContent;
}
