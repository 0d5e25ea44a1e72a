public class LoginInfo
{
    /// <summary>
    /// 登陆账号
    /// </summary>
    public string LoginName;
    /// <summary>
    /// 登陆密码
    /// </summary>
    public string Password;
    /// <summary>
    /// 登录账号类型
    /// </summary>
    public E_ACCOUNT_TYPE LoginType;
    /// <summary>
    /// 游戏昵称
    /// </summary>
    public string NickName;

    /// <summary>
    /// Overwrites all four fields at once; nothing is validated.
    /// </summary>
    public void Init(string mloginName, string mPassword, E_ACCOUNT_TYPE m_type, string mNickName)
    {
        LoginName = mloginName;
        Password = mPassword;
        LoginType = m_type;
        NickName = mNickName;
    }
}
