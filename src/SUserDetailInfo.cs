

/// <summary>
/// Adds login credentials, a terminal identifier and area and agency IDs to SUserBaseInfo. Both
/// byte arrays stay null until assigned.
/// </summary>
public class SUserDetailInfo : SUserBaseInfo
{
    public byte[] szMD5PassWord;//MD5密码
    public string szPassWord;//密码
    public string szUserName; //正常用户名
    public string TML_SN;  //终端唯一标识
    public byte[] szBankPassWord; //所有绑定这个机器的银行的帐号 多余的以0结束
    public ushort uAreaID; //游戏渠道ID
    public ushort uAgencyID; //代理商 ID
    public int uRemain; //是否可以免费参赛
}
