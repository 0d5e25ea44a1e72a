/// <summary>
/// Plain user profile data: m_unUIN, experience, wallet, sex, image, nickname and signature with
/// their lengths, VIP level, certificate flags and online status.
/// </summary>
public class TUserInfo
{
    public int m_unUIN;
    public int m_unExperience;
    public long m_unWalletMoney;
    public byte m_ucSex;
    public byte m_ucImageNo;
    public byte m_ucNickLen;
    public string m_szNickName;
    public byte m_ucSignatureLen;
    public string m_szSignature;
    public int m_unVIPLevel;
    public byte m_ucCertificateCellPhone;
    public byte m_ucCertificate;
    public byte m_ucOnlineStatus;
}
