using Ionic.Zlib;

namespace Library_100003300
{
    /// <summary>
    /// 每个用户的资源信息
    /// </summary>
    public class SUserBankInfo
    {
        /// <summary>
        /// 经验值，从MoreGame里面迁移过来了
        /// </summary>
        public int iExperience;
        /// <summary>
        /// 金币，从MoreGame里面迁移过来了
        /// </summary>
        public int iMoney;
        /// <summary>
        /// 银行银币
        /// </summary>
        public int iBank;
        /// <summary>
        /// 银币，从MoreGame里面迁移过来了
        /// </summary>
        public int iTreasure;
        /// <summary>
        /// 比赛券
        /// </summary>
        public int iMatchTicket;
        /// <summary>
        /// 兑换券
        /// </summary>
        public int iExchangeBill;
    }

    /// <summary>
    /// Extends the bank record, so every base-info object also carries the money, bank, treasure
    /// and ticket fields.
    /// </summary>
    public class SUserBaseInfo : SUserBankInfo
    {

        public int uiUserID; // 用户I D
        public int uiAge;
        public bool bBoy; // 用户性别
        public long dwBirthday; // 用户生日
        //-----------------------
        public int StarTag; //星座
        public int BornTag; //生肖
        public int BloodTag; //血型
        //-----------------------
        public int iGameLevel;                      //玩家等级
        public int iImageNO; // 用户头像

        public string szLoginID;                      // 玩家帐号
        public string szNickName; // 用户昵称
        public string szCountry; // 用户国家或所在地区
        public string szProvince; // 用户省份
        public string szCity; // 用户城市
        public string szGameSign; // 游戏签字
        public string szTitle; // 称号

        public int iDeskNO; // 用户游戏位置
        public int iDeskStation;
        public int iRoomID; // 用户房间id
        public int iUserState; // 用户游戏状态
        public int iFascination; // 魅力
        public int iMasterPower; // 会员点
        public int iWinCount; // 胜利局数
        public int iLostCount; // 失败局数
        public int iDrawCount; // 和局数
        public int iPoint; // 逃匿点数
        public int iShowLevel; // 等级名称
        public byte byNeedCertifyCellPhone;         // 是否需要绑定手机
        public int nMedalID;                        // 勋章ID
        /// <summary>
        /// Null until assigned; readers must check before indexing.
        /// </summary>
        public int[] arrShowID;            // 用户展示道具ID
        public int iActiveVal;                      // 活跃值
        public int iSunshineVal;                    // 阳光值
        /// <summary>
        /// Null until assigned, like the other array fields of this record.
        /// </summary>
        public int[] arrPerformaceInLevel;  // 根据等级，统计的在该等级下的战绩
        public string szSignature;                    // 玩家个性签名
        public long tmAvoidWar;                     // 免战牌结束时间点
        public int iCutRoomID;                  //断线的房间		                                       
        //----------诈金花修改内容------------
        public byte byCeritfiyFlag;        //真实姓名认证标识
        public int iUserCertifyMoney;      //认证后可获得的金币
        //---------vip等级--------------------
        public int iMaxExpVal;                     // 当前等级总经验值
        public int iVipLevel;                      // vip等级
        public int iVipFace;                        //vip 头像框
        public int iVipAnimation;                  //vip 动画
        public int iSignupMatchID;                  //当前报名比赛ID
        public int iSignupRoomID;                    //当前报名比赛房间id
        public int iCurMatchID;                       //当前正在进行中的比赛ID
        /// <summary>
        /// 0：正常用户；1：临时身份
        /// </summary>
        public byte byIsYouke;
    }

    /// <summary>
    /// 用户详细信息
    /// </summary>
    public class SUserDetailInfo : SUserBaseInfo
    {
        /// <summary>
        /// Kept as raw bytes, separate from the plain string password below.
        /// </summary>
        public byte[] szMD5PassWord; // 用户密码加密串
        public string szPassWord = null; // 玩家密码
        public string szUserName; //玩家呢称
        public string TML_SN; //终端序列号
    }
}
