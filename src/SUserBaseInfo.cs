/*
 * A player's profile and in-game state, extending SUserBankInfo's balances. It holds identity,
 * location, desk and room position, win, loss and draw counts, transfer limits, real-name and
 * phone flags, VIP settings and match sign-up. SUserDetailInfo extends it further with
 * credentials. The class has plain fields only and no logic, so every value is 0, false or null
 * until assigned. The two int arrays stay null until they are set.
 */
using System.Xml.Serialization;

/// <summary>
/// 用户基本信息
/// </summary>
public class SUserBaseInfo : SUserBankInfo
{

    
    public int uiUserID; // 用户ID
    public uint uiAge;
    public bool bBoy; // 性别，男True，女False
    public long dwBirthday; // 生日
    public int StarTag;
    public int BornTag;
    public int BloodTag;

    public int iGameLevel; // 游戏等级
    public ushort agentid; // 代理商代号
    public int iImageNO; // 图象实际索引
    public int iUserType; // 用户类型,分为1：个人，2：经纪人，3商务,4游客 QQ

    public string szLoginID; // Login ID,游客暂转用户名，否则一些界面不好显示
    public string szNickName; // 昵称
    public string szAccountName; // 姓名
    /// <summary>
    /// Kept separate from iCertificateCellPhone and byNeedCertifyCellPhone; nothing here keeps the
    /// three in step.
    /// </summary>
    public bool m_ucBindFlag;//手机绑定标志
    public string szCountry; // 国家名
    public string szProvince;
    public string szCity;
    public string szGameSign;
    public string szTitle;

    public bool isSetPasswordFlag;
    public bool isRechargeFlag; //是否充值过

    public int iDeskNO; // 桌子号码
    public int iDeskStation; // 桌子位置

    public int iRoomID; // 放置房间ID
    public int iUserState; // 欢乐豆
    public int iFascination; // 魅力值
    public int iMasterPower;            //权限设置
    public int iWinCount; // 胜利局数
    public int iLostCount; // 失败局数
    public int iDrawCount; // 和局数
    public int iPoint;
    public int iShowLevel;
    public byte byNeedCertifyCellPhone; // 是否需要绑定手机
    public int nMedalID;
    //转账功能
    public int iTransFlag;//转账开关，0=无，平台控制
    public int iTransMin;//转账最小额度
    public int iTransMax;//转账最大额度
    /// <summary>
    /// In ten-thousandths: a fee of 50 on a transfer of 10000 is 10000 × 50 / 10000 = 50, which is
    /// 0.5%.
    /// </summary>
    public int iTransTax;//转账服务费（固定收取，万分比)1=%万分之一

    public int[] arrShowID;		//显示ID信息

    public int iActiveVal;			//用户的活跃度
    public int iSunshineVal;			//阳光值
    /// <summary>
    /// Null until assigned; the code reading it expects four entries, index 0 to 3.
    /// </summary>
    public int[] arrPerformaceInLevel;//四个级别中当前等级的经验值：分别为　1平民　2奸商　3土豪　4高富帅

    public string szSignature;
    public long tmAvoidWar;
    public int iCutRoomID;		// 掉星之前所在的房间
    public bool iCertificateCellPhone;		// 是否已经绑定手机
    public bool iCertificate;		// 实名认证标志

    public byte byCeritfiyFlag; // 实名制验证标识
    public int iUserCertifyMoney;//实名制奖金数额
    public int iMaxExpVal;   //该用户经验达到的最大值

    public int iVipLevel;//VIP等级
    public int iVipFace;//VIP动画形象
    public int iVipAnimation;//VIP进场动画

    public int iSignupMatchID;//报名的比赛场次ID
    public int iSignupRoomID;//报名比赛场次的桌类型
    public int iCurMatchID;//正在比赛的比赛场次ID

    public byte byIsYouke;/// 是否为新注册的用户
    public int iCurUseCarLevel;///用户当前使用的座驾等级
    public int iTotalGiveMoney;//总共赠送的金币数目
    public int iUnlockGiveMoney;//对应解锁后，还能赠送的金币数目

}
