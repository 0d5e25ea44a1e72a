/*
 * Holds the logged-in player's profile, friend lists and bank password state as a TSingleton.
 * Initilize fills the profile from the login reply; when a different user ID logs in, it first
 * resets panels, re-initializes mail and clears all per-user data. UpdateUserInfo later patches
 * fields from a comma-separated message selected by a bitmask, then asks UIManager to refresh.
 * Friends live in two dictionaries keyed by user ID, one confirmed and one pending, and
 * GetUserRelationType reads both. A bank password is staged by KeepTempPsd and committed by
 * KeepBankPsd, while login credentials go to PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 玩家信息
/// </summary>
public class User : TSingleton<User>
{

    /// <summary>
    /// BankPsdLock and BankPsdUnLock both pass this same salt to CommonManager.PassWordLock, so the
    /// two must keep sharing one value.
    /// </summary>
    private static readonly string UserPasswordSalt = "userpasswordsaltlock";

    private const int mCoinRadio = 10000;

    /// <summary>
    /// Null until Initilize runs, and null again after ClearUser. Several members read it without a
    /// null check.
    /// </summary>
    private SUserDetailInfo mUserInfo;
    /// <summary>
    /// 玩家的好友列表
    /// </summary>
    private Dictionary<int, TUserInfo> mFriendList;

    /// <summary>
    /// 当前加载的好友列表
    /// </summary>
    private Dictionary<int, TUserInfo> mTempFriendList;

    /// <summary>
    /// Both dictionaries exist from construction, so the friend methods work before Initilize has
    /// been called.
    /// </summary>
    public User()
    {
        mFriendList = new Dictionary<int, TUserInfo>();
        mFriendList.Clear();
        mTempFriendList = new Dictionary<int, TUserInfo>();
        mTempFriendList.Clear();
    }

    public SUserDetailInfo UserInfo
    {
        get
        {
            // A null profile is logged but still returned, so callers that dereference the result
            // will throw.
            if (mUserInfo == null)
            {
                Debug.LogError("user info have not Initilize ! Please Initilize it before using it");
            }
            return mUserInfo;
        }
    }

    public void Initilize(CRspOpenLoginMsgPara message)
    {
        if (message == null)
        {
            Debug.LogError("user info init fail ,the message is null");
            return;
        }
        // First login (no profile) initializes mail for the new ID. A login with an ID different
        // from the stored one resets panels and mail, then calls ClearUser, which nulls mUserInfo
        // so a fresh object is built below. A login with the same ID keeps the object, both friend
        // lists and any staged password, and only overwrites fields.
        if (mUserInfo != null)
        {
            //----------------------------------------切换账号处理--------------------------------------     
            if (mUserInfo.uiUserID != message.m_unUin)
            {
                //重置面板 ！！
                TSingleton<UIManager>.Instance.ResetAllPanel();
                //重置邮件
                TSingleton<MailManager>.Instance.Initilize(message.m_unUin); 

                //清除 玩家相关数据
                ClearUser();
            }
            //-------------------------------------------结束---------------------------------------------
        }
        else
        {
            TSingleton<MailManager>.Instance.Initilize(message.m_unUin); 	
        }
        
        // Reached with null both on first login and right after ClearUser on an account switch.
        if (mUserInfo == null)
        {
            mUserInfo = new SUserDetailInfo();
            Debug.LogError("user info init Success !");
        }
        // Fields not assigned below, such as szBankPassWord and dwBirthday, keep their old values
        // on a same-ID relogin. After a switch they start from whatever a new SUserDetailInfo
        // holds.
        mUserInfo.uiUserID = message.m_unUin;
        mUserInfo.iExperience = message.m_unExperience;
        // Wallet and bank amounts go through CommonManager.GoldRateSToC, while experience,
        // treasure and exchange bill are copied unconverted.
        mUserInfo.iMoney = CommonManager.GoldRateSToC(message.m_unWalletMoney);
        mUserInfo.iBank = CommonManager.GoldRateSToC(message.m_unBankMoney);
        mUserInfo.iTreasure = message.m_unYuanbao;
        mUserInfo.iExchangeBill = message.m_unJiangquan;
        // Byte flags become true only when exactly 1; any other value, such as 2, gives false.
        mUserInfo.bBoy = message.m_ucSex == 1 ? true : false;
        mUserInfo.iImageNO = message.m_ucImageNo;
        mUserInfo.szSignature = CommonManager.ByteArrayToString(message.m_szSignature);
        mUserInfo.szNickName = CommonManager.ByteArrayToString(message.m_szNickName);
        mUserInfo.szAccountName = CommonManager.ByteArrayToString(message.m_szAccountName);
		mUserInfo.m_ucBindFlag = message.m_ucBindFlag == 1 ? true : false;
        mUserInfo.iVipLevel = message.m_unVIPLevel;
        mUserInfo.iUserType = message.m_unUserType;
        mUserInfo.iCertificateCellPhone = message.m_ucCertificateCellPhone == 1 ? true : false;
        mUserInfo.iCertificate = message.m_ucCertificate == 1 ? true : false;
        mUserInfo.uAreaID = message.m_usAreaID;
        mUserInfo.uAgencyID = message.m_usAgentID;
        mUserInfo.iTransFlag = message.m_unTransFlag;
        mUserInfo.iTransMin = message.m_unTransMin;
        mUserInfo.iTransMax = message.m_unTransMax;
        mUserInfo.iTransTax = message.m_unTransTax;
        mUserInfo.isSetPasswordFlag = message.m_ucSetBankPasswordFlag == 1?true:false;
        mUserInfo.isRechargeFlag = message.m_ucRechargeFlag == 1?true:false;
		// agentid and uAgencyID both receive m_usAgentID.
		mUserInfo.agentid = message.m_usAgentID;
    }

    /// <summary>
    /// Leaves PlayerPrefs and mail untouched. After this call UserInfo returns null until the next
    /// Initilize.
    /// </summary>
    public void ClearUser()
    {
        ClearFriendList();
        ClearTempFriend();
        tempPsdData = null;
        mUserInfo = null;
    }
 

    //处理玩家信息同步的 方法
    public void UpdateUserInfo(int bitType, byte[] mszUser, short realLength)
    {
        //解析User信息

        string userInfo = Encoding.UTF8.GetString(mszUser, 0, realLength);
        // Splitting on commas yields one string per field. A nickname or signature containing a
        // comma shifts every later value and usually trips the count check below.
        string[] infos = userInfo.Split(',');

        List<E_ACCOUNT_TABLE_FIELD_BIT> bitList = new List<E_ACCOUNT_TABLE_FIELD_BIT>();
        //解析所有类型
        foreach (E_ACCOUNT_TABLE_FIELD_BIT val in Enum.GetValues(typeof(E_ACCOUNT_TABLE_FIELD_BIT)))
        {
            // Enum.GetValues returns members sorted by value, so payload fields must arrive in
            // ascending bit order. For example, a mask with only the NickName and Sex bits set
            // expects exactly two fields, with the field of the lower bit first. A member whose
            // value is zero never matches.
            if ((bitType & (int)val) > 0)
            {
                bitList.Add(val);
            }
        }

        // On a count mismatch nothing is applied and the UI is not refreshed. A parse failure
        // inside the loop is different: fields before it are already written, and the refresh is
        // skipped.
        if (infos.Length != bitList.Count)
        {
            Debug.LogError("User Info 消息解析失败 ！！！");
            return;
        }

        for (int i = 0; i < bitList.Count; i++)
        {
            // SetUserInfo writes to mUserInfo directly, so a message arriving before Initilize
            // throws here.
            SetUserInfo(bitList[i], infos[i]);
        }

        Debug.LogError("User 更新成功！！！");
        TSingleton<UIManager>.Instance.RefleshUserInfo(); 

    }

    private void SetUserInfo(E_ACCOUNT_TABLE_FIELD_BIT bitType, string val)
    {
        // Fields with empty cases, such as LoginName, the passwords, Email, Phone and IDCard, are
        // accepted in the payload but discarded. Numeric fields use int, long or ushort Parse,
        // which throw on text that does not fit, e.g. 70000 for AreaID.
        switch (bitType)
        {
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_ID:
                { mUserInfo.uiUserID = int.Parse(val); break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Type:
                { mUserInfo.iUserType = int.Parse(val); break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_LoginName:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_LoginPasswd:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_BankPasswd:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_NickName:
                { mUserInfo.szNickName = val; break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_VipLevel:
                { mUserInfo.iVipLevel = int.Parse(val); break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Points:
                { mUserInfo.iExperience = int.Parse(val); break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Email:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_CertificatePhone:
                { mUserInfo.iCertificateCellPhone = int.Parse(val) == 1 ? true : false; break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Phone:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_CertificateIDCArd:
                { mUserInfo.iCertificate = int.Parse(val) == 1 ? true : false; break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_IDCard:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_RealName:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Sex:
                { mUserInfo.bBoy = int.Parse(val) == 1 ? true : false; break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Birthday:
                { mUserInfo.dwBirthday = long.Parse(val); break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_BindID:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_AreaID:
                { mUserInfo.uAreaID =  ushort.Parse(val); break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_AgentID:
                { mUserInfo.uAgencyID =  ushort.Parse(val); break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_RefererID:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_CreateTime:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Abstract:
                { break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_ImageNo:
                { mUserInfo.iImageNO = int.Parse(val); break; }
            case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Signature:
                { mUserInfo.szSignature = val; break; }
            default:
                break;
        }
    }

    //---------------------------------------------Friend--------------------------------------------//

    #region friend

    //复制属性 由 user 赋值给 other
    public void ModifyTUserInfo(TUserInfo tUserInfo, SUserDetailInfo userDetail)
    {
        // Copies the profile into the given TUserInfo and leaves m_ucOnlineStatus as it was.
        // iImageNO is cast to byte, so values above 255 wrap.
        tUserInfo.m_unUIN = userDetail.uiUserID;                             //通行证，由服务器产生
        tUserInfo.m_unExperience = userDetail.iExperience;                       //经验
        tUserInfo.m_unWalletMoney = userDetail.iMoney;                       //账号钱包金币数额
        tUserInfo.m_ucSex = userDetail.bBoy ? (byte)1 : (byte)0;                  //性别
        tUserInfo.m_ucImageNo = (byte)userDetail.iImageNO;                         //玩家形象图片
        tUserInfo.m_szNickName = userDetail.szNickName;                //玩家昵称
        tUserInfo.m_szSignature = userDetail.szSignature;                //个性签名
        tUserInfo.m_unVIPLevel = userDetail.iVipLevel;                      //VIP级别，VIP会员数据修改请调用游戏VIP服务器
        tUserInfo.m_ucCertificateCellPhone = userDetail.iCertificateCellPhone ? (byte)1 : (byte)0;  //是否已经验证过手机号码
        tUserInfo.m_ucCertificate = userDetail.iCertificate ? (byte)1 : (byte)0;              //是否通过实名验证
    }


    //复制属性 由 other 赋值给 user
    public void ModifyTUserInfo(TUserInfo sourUser, TUserInfo destUser)
    {
        // Copies each listed field from the second argument into the first. Unlike the other
        // overload and AddFriendList, it does not copy m_szNickName, so the first argument keeps
        // its own nickname.
        sourUser.m_unUIN = destUser.m_unUIN;                             //通行证，由服务器产生
        sourUser.m_unExperience = destUser.m_unExperience;                       //经验
        sourUser.m_unWalletMoney = destUser.m_unWalletMoney;                       //账号钱包金币数额
        sourUser.m_ucSex = destUser.m_ucSex;                  //性别
        sourUser.m_ucImageNo = destUser.m_ucImageNo;                         //玩家形象图片
        sourUser.m_szSignature = destUser.m_szSignature;                //个性签名
        sourUser.m_unVIPLevel = destUser.m_unVIPLevel;                      //VIP级别，VIP会员数据修改请调用游戏VIP服务器
        sourUser.m_ucCertificateCellPhone = destUser.m_ucCertificateCellPhone;  //是否已经验证过手机号码
        sourUser.m_ucCertificate = destUser.m_ucCertificate;              //是否通过实名验证
        sourUser.m_ucOnlineStatus = destUser.m_ucOnlineStatus;    //是否在线

    }


    /// <summary>
    /// Returns the same value as GetFriendListCount.
    /// </summary>
    public int GetFriendCount()
    {
        return mFriendList.Count;
    }

    public void ClearFriendList()
    {
        mFriendList.Clear();
    }


    public void DeleteFriend(TUserInfo user)
    {
        // Removing an ID that is not in the list does nothing; the int overload below behaves the
        // same.
        if (mFriendList.ContainsKey(user.m_unUIN))
        {
            mFriendList.Remove(user.m_unUIN);
        }
    }
    /// <summary>
    /// 获取好友 列表
    /// </summary>
    /// <param name="userID"></param>
    /// <returns></returns>
    public TUserInfo GetFriendUserByID(int userID)
    {
        // Returns null for unknown IDs, exactly as GetTUserInfoByID does.
        if (mFriendList.ContainsKey(userID))
            return mFriendList[userID];
        else
            return null;
    }
    /// <summary>
    /// 获取好友列表 
    /// </summary>
    /// <param name="nickName"></param>
    /// <returns></returns>
    public List<TUserInfo> GetFriendListByNickName(string nickName)
    {
        List<TUserInfo> returnVal = new List<TUserInfo>();
        //正式开始匹配
        foreach (int val in mFriendList.Keys)
        {
            // String.Contains compares ordinally and is case-sensitive. An empty search string
            // matches every friend, a null one throws ArgumentNullException, and a friend with a
            // null nickname throws NullReferenceException.
            if (mFriendList[val].m_szNickName.Contains(nickName))
            {
                returnVal.Add(mFriendList[val]);
            }
        }
        return returnVal;
    }

    public bool IsContaintFriend(int userID)
    {
        return mFriendList.ContainsKey(userID);
    }

    public void DeleteFriend(int userID)
    {
        if (mFriendList.ContainsKey(userID))
        {
            mFriendList.Remove(userID);
        }
    }

    public bool AddFriendList(TUserInfo user)
    {
        if (user == null)
        {
            return false;
        }

        // Returns true only when the ID is new. For a known ID the stored object is kept and its
        // fields are overwritten from user, so references held elsewhere see the update, and the
        // method returns false.
        if (!mFriendList.ContainsKey(user.m_unUIN))
        {
            mFriendList[user.m_unUIN] = user;
            return true;
        }
        else
        {
            //Override 属性 (未知优化方法，重新赋值，将来可能在添加属性时，漏掉赋值)
            TUserInfo tUser = mFriendList[user.m_unUIN];
            tUser.m_unExperience = user.m_unExperience;                       //经验
            tUser.m_unWalletMoney = user.m_unWalletMoney;                       //账号钱包金币数额
            tUser.m_ucSex = user.m_ucSex;                  //性别
            tUser.m_ucImageNo = user.m_ucImageNo;                         //玩家形象图片
            tUser.m_szNickName = user.m_szNickName;                //玩家昵称
            tUser.m_szSignature = user.m_szSignature;                //个性签名
            tUser.m_unVIPLevel = user.m_unVIPLevel;                      //VIP级别，VIP会员数据修改请调用游戏VIP服务器
            tUser.m_ucCertificateCellPhone = user.m_ucCertificateCellPhone;  //是否已经验证过手机号码
            tUser.m_ucCertificate = user.m_ucCertificate;              //是否通过实名验证
            tUser.m_ucOnlineStatus = user.m_ucOnlineStatus;    //是否在线
        }
        return false;
    }

    public void UpdateFriendOnLineState(int useID, byte state)
    {
        // Status updates for IDs not in the friend list are ignored, including pending ones held
        // in mTempFriendList.
        if (mFriendList.ContainsKey(useID))
        {
            mFriendList[useID].m_ucOnlineStatus = state;
        }
    }

    /// <summary>
    /// 获取FriendList 中的好友对象。
    /// </summary>
    /// <returns></returns>
    public TUserInfo GetTUserInfoByID(int userID)
    {
        if (mFriendList.ContainsKey(userID))
        {
            return mFriendList[userID];
        }
        return null;
    }

    /// <summary>
    /// 获取Tuser 和local user 的想处关系。
    /// </summary>
    /// <returns></returns>
    public UserRelationType GetUserRelationType(TUserInfo user)
    {
        if (user != null)
        {
            //比较是否为自己。
            if (TSingleton<User>.Instance.UserInfo.uiUserID == user.m_unUIN)
            {
                return UserRelationType.Self;
            }
            //是否已为好友关系
            else if (mFriendList.ContainsKey(user.m_unUIN))
            {
                return UserRelationType.Friend;
            }
            else if (mTempFriendList.ContainsKey(user.m_unUIN))
            {
                return UserRelationType.TempToFriend;
            }
        }
        // A null user also yields Stranger.
        return UserRelationType.Stranger;
    }

    public int GetFriendListCount()
    {
        return mFriendList.Count;
    }

    public TUserInfo[] GetFriendArray()
    {
        // Array order follows Dictionary enumeration, which is not guaranteed, so callers that
        // need a stable order must sort the result.
        TUserInfo[] result = new TUserInfo[mFriendList.Count];
        //正式开始匹配
        int index = 0;
        foreach (int val in mFriendList.Keys)
        {
            result[index] = mFriendList[val];
            index++;
        }
        return result;
    }

    #endregion

    //-----------------------------------TempFriendList-------------------------------------------------//

    #region Temp friend

    public void ClearTempFriend()
    {
        mTempFriendList.Clear();
    }

    public void AddTempFriendList(TUserInfo user)
    {

        // A duplicate ID keeps the first stored object and ignores the new one, unlike
        // AddFriendList. A null user throws.
        if (!mTempFriendList.ContainsKey(user.m_unUIN))
        {
            mTempFriendList[user.m_unUIN] = user;
        }
    }

    public void RemoveTempFriendList(TUserInfo user)
    {

        if (mTempFriendList.ContainsKey(user.m_unUIN))
        {
            mTempFriendList.Remove(user.m_unUIN);
        }
    }

    public void RemoveTempFriendList(int uin)
    {

        if (mTempFriendList.ContainsKey(uin))
        {
            mTempFriendList.Remove(uin);
        }
    }

    #endregion

    /// <summary>
    /// 带保护的密码
    /// </summary>
    public string BankPsd
    {
        get 
        { 
            // Reads mUserInfo without the UserInfo null log. With no stored password,
            // BankPsdUnLock returns string.Empty.
            return BankPsdUnLock(mUserInfo.szBankPassWord);
        }
    }

    public bool IsHaveBankPsd()
    {
        // Only tests for a non-null array; KeepTempPsd never stages an empty password.
        return mUserInfo.szBankPassWord != null ? true : false;
    }

    /// <summary>
    /// Holds password bytes already passed through BankPsdLock until KeepBankPsd moves them into
    /// the profile. ClearUser drops them.
    /// </summary>
    byte[] tempPsdData;

    public void KeepBankPsd()
    {
        if (tempPsdData != null)
        {
            mUserInfo.szBankPassWord = null;
            // A fresh array is filled so the profile does not share storage with tempPsdData,
            // which is then released.
            mUserInfo.szBankPassWord = new byte[tempPsdData.Length];

            Array.Copy(tempPsdData, 0, mUserInfo.szBankPassWord, 0, tempPsdData.Length);
            tempPsdData = null;
        }
    }

    public byte[] BankPsdLock(string psd)
    {
        byte[] bankPsdByte = CommonManager.StringToByteArray(psd);
        // The same array handed to PassWordLock is the one returned.
        CommonManager.PassWordLock(bankPsdByte, bankPsdByte.Length, UserPasswordSalt);
        return bankPsdByte;
    }

    public string BankPsdUnLock(byte[] psdByte)
    {
        if (psdByte == null)
        {
            return string.Empty;
        }
        else
        {
            // Works on a copy, so the bytes stored in szBankPassWord stay as they are. It applies
            // the same PassWordLock call and salt that BankPsdLock used, then converts the result
            // to a string.
            byte[] result = new byte[psdByte.Length];
            Array.Copy(psdByte, 0, result, 0, psdByte.Length);
            CommonManager.PassWordLock(result, result.Length, UserPasswordSalt);
            return CommonManager.ByteArrayToString(result);
        }
    }

    /// <summary>
    /// 保存密码
    /// </summary>
    /// <param name="staticPsd"></param>
    /// <param name="isForce"> true: 强制覆盖 false: 如果已 保存则不覆盖</param>
    public void KeepTempPsd(string staticPsd,bool isForce = false)
    {
        if (!string.IsNullOrEmpty(staticPsd))
        {
            // A null or empty password is ignored. Without isForce, a profile that already holds a
            // password stages nothing. With isForce, the staged value replaces the old one once
            // KeepBankPsd runs. IsHaveBankPsd needs a loaded profile.
            if (IsHaveBankPsd() == false || isForce == true)
            {
                tempPsdData = BankPsdLock(staticPsd);
            }
        }
    }

    /// <summary>
    /// 保存用户登入信息
    /// </summary>
    /// <param name="account"></param>
    /// <param name="password"></param>
    /// <param name="loginType"></param>
    public void SaveUserLoginInfo(string account, string password, E_ACCOUNT_TYPE loginType)
    {
        if (loginType == E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_NORMAL)
        {
            // Only normal accounts store the account name. The password is also stored when the
            // remember flag is 1 or was never set, since it defaults to 1. Other login types save
            // only the type below.
            PlayerPrefs.SetString("Key_AAcount", account);
            if (PlayerPrefs.GetInt("Key_RemberPassword", 1) == 1)
            {
                UserLoginPassword = password;
            }
        }
        PlayerPrefs.SetInt("Key_LoginType", (int)loginType);
    }

    /// <summary>
    /// used to record current user's password for friend account binding in panel Hall_BindAccountPanel. 
    /// </summary>
    public string UserLoginPassword
    {
        // Returns an empty string when nothing has been saved, which is the PlayerPrefs.GetString
        // default.
        get { return PlayerPrefs.GetString("Key_PPassword"); }
        set
        {
            PlayerPrefs.SetString("Key_PPassword", value);     
        }
    }

    /// <summary>
    /// 是否已经设置了绑定账号
    /// </summary>
    public bool IsSetAccount()
    {
       // True when the profile has a non-empty account name. It reads through UserInfo, so it
       // needs Initilize first.
       return string.IsNullOrEmpty(UserInfo.szAccountName) ? false : true;
    }
}
