/*
 * Numeric result and type codes for bank transfers, prop purchases, login, seating, tasks, bank
 * deposit and withdrawal, quick registration and server kind. Each set is its own enum, so a raw
 * integer code can be cast to the matching type and compared against named members. The members
 * carry fixed numbers rather than positions, so renumbering one changes what a received code
 * means. Several enums leave gaps, and casting a gap value gives an enum value with no name
 * instead of an error.
 */
namespace Library_100003300
{
    public enum ASS_ERR_TRANS
    {
        /// <summary>
        /// Takes the implicit value 0; no member uses 1, 2, 8 or 9.
        /// </summary>
        ASS_ERR_TRANS_SUC,											// 操作成功
        ASS_ERR_TRANS_NO_DEST = 3,										// 目标用户不存在
        ASS_ERR_TRANS_WRONG_PWD = 4,										// 密码输入错误
        ASS_ERR_TRANS_NOT_ENOUGH_MONEY = 5,								// 钱不够
        ASS_ERR_TRANS_TOO_LESS = 6,										// 金额不足1元下限
        ASS_ERR_TRANS_CLOSED = 7,										// 银行系统关闭
        /// <summary>
        /// Shares the value 10 with ASS_GR_BANK_ACCOUT_LOCKED in PutOutMoneyStatusResults.
        /// </summary>
        ASS_BANK_ERR_TRANS_ACCOUNT_IS_LOCKED = 10,//前后台通用
        ASS_ERR_TRANS_CERTIFY_CODE_ERR = 11,			//过安全起见，转账时需要额外验证码验证
    };

    /// <summary>
    /// Only three codes, spaced 10, 20 and 80; any other value has no name.
    /// </summary>
    public enum BuyPropResults
    {
        DTK_GP_PROP_BUY_ERROR = 10,
        DTK_GP_PROP_BUY_NOMONEY = 20,
        DTK_GP_PROP_BUY_SUCCEED = 80
    };


    public enum ERR_FG_LOGON_Z_RESULTS
    {
        ERR_GP_ERROR_UNKNOW = 0,	//错误信息
        ERR_GP_LOGON_SUCCESS = 1,			                            //成功
        ERR_GP_USER_NO_FIND	= 2,		                          //没有找到指定用户
        ERR_GP_USER_PASS_ERROR = 3,	                            //密码错误
        ERR_GP_USER_VALIDATA = 4,	                          //帐户需要认证
        ERR_GP_USER_IP_LIMITED = 5,	                          //当前IP所在的IP群组禁止登录
        ERR_GP_USER_EXIST =	6,			                          //欢乐豆不足
        ERR_GP_PASS_LIMITED = 7,		                        //兑换密码上限
        ERR_GP_IP_NO_ORDER = 8,		                              //获取服务器IP地址失败
        ERR_GP_LIST_PART = 9,		                              //获取部分列表失败，可能导致无法找到指定服务器，导致用户刷新列表
        ERR_GP_LIST_FINISH = 10,			                          //获取列表完成
        ERR_GP_USER_LOGON = 11,							                          //用户已经登录
        ERR_GP_USERNICK_EXIST = 12, //昵称已被使用
        ERR_GP_USER_BAD = 13, //帐户被封
        ERR_GP_IP_FULL = 14,			//当前IP的帐户创建的数量已经满了
        ERR_GP_LOCK_SUCCESS = 15,			    //锁定帐户成功
        ERR_GP_ACCOUNT_HAS_LOCK = 16,		    //帐户已经被锁定
        ERR_GP_UNLOCK_SUCCESS = 17,		//解除锁定帐户成功
        ERR_GP_NO_LOCK = 18,					//没有锁定帐户，不需要解除锁定
        ERR_GP_CODE_DISMATCH = 19,		//验证密码保护码不匹配
        ERR_GP_ACCOUNT_LOCKED = 20,					    //用户帐户被锁定
        ERR_GP_ERROR_DUOKAI = 21,//多开

        ERR_GP_AREA_CANNOT_LOGON = 22,

        ERR_GP_PWD_EMPTY = 23,//密码为空，由于使用了下一代验证系统，即使输入密码，此返回也会返回

        /// <summary>
        /// Numbering jumps here from 23 to 100, so 24 through 99 match no member.
        /// </summary>
        ERR_GP_USER_LOCKED_BY_PWD = 100,
        ERR_GP_PWD_ERR_WITH_CHANCE_CNT = 101,
        ERR_GP_TOO_MANY_USER_IN_ONE_COM = 102
    };

    /// <summary>
    /// Codes run without gaps from 50 to 68, so none of them overlaps a value in
    /// ERR_FG_LOGON_Z_RESULTS (0 to 23 and 100 to 102).
    /// </summary>
    public enum ERR_GR_SIT_RESULTS
    {
        Success = 50,//进入成功
        GameIsBegin = 51,//进入成功
        HasPeople = 52,//座位上有人
        PassError = 53,//密码输入错误
        SameIP = 54,//有相同的IP
        HighNetCut = 55,//官方房间进入条件网速过高
        LowerExp = 56,//官方房间进入条件银子不足
        HigherExp = 57,//官方房间进入条件银子过多
        NotWelcome = 58,//官方房间进入条件前端配置不限制进入
        NotEnoughExp = 59,//官方房间进入余额不足
        CannotLeave = 60,//该游戏处于锁定状态，不能离开
        NotThisPosition = 61,//该椅子不能保留，不能离开
        GameIsEnd = 62,//游戏已经结束，不能保留
        LowerWalletMoney = 63,//官方房间进入钱包银子不足
        JoinLoading = 64,
        SameIP3 = 65,//连接时同一个局域网内的ip太多
        SameIP4 = 66,//连接时具有相同的SOCKET_ID
        NotWatch = 67,//旁观者不能换位置
        DeskIsFull = 68,//旁观区域已经满了，不能再坐下
    };

    /// <summary>
    /// Starts at 1, so the default value 0 of this enum has no name.
    /// </summary>
    public enum GameTaskTypes
    {
        _task_type_playtimes = 1,
        _task_type_win_times = 2,
        _task_type_special_card = 3,
        _task_type_nt_super = 4,
        _task_type_base_crazy = 5
    }

    public enum PutInMoneyStatusResults
    {
        ASS_GR_CHECKIN_ERROR = 1,//存入失败
        ASS_GR_CHECKIN_SUCCESS = 2,//存入成功
        ASS_GR_CHECKIN_ERROR_PLAYING = 3,//游戏中，不能操作
    };

    public enum PutOutMoneyStatusResults
    {
        /// <summary>
        /// Uses 1, 2, 4, 10, 11 and 12; values 3 and 5 through 9 have no member.
        /// </summary>
        ASS_GR_CHECKOUT_ERROR = 1,
        ASS_GR_CHECKOUT_SUCCESS = 2,
        ASS_GR_PASSWORD_ERROR = 4,
        ASS_GR_BANK_ACCOUT_LOCKED = 10,
        ASS_GR_BANK_ERR_IN_GAME = 11,//游戏中，不能操作
        ASS_GR_BANK_NOT_MONEY = 12,//银行资金不足
    };

    public enum QuickRegistResultStatus
    {
        /// <summary>
        /// The first four members take implicit values 0 to 3. The rest are set explicitly and out
        /// of order (8, 12, 11, 10, 6, 7, 9), so 4 and 5 are left unnamed.
        /// </summary>
        ASS_ERR_SUCCESS,													// 注册成功
        ASS_ERR_REG_WRONG_USER_NAME,										// 用户名称格式错误
        ASS_ERR_REG_NAME_IS_NULL,											// 名称不能为空
        ASS_ERR_REG_PWD_IS_NULL,											// 密码不能为空
        ASS_ERR_REG_WRONG_NICK_NAME = 8,                                        // 昵称格式错误
        ASS_ERR_IP_LIMIT_COUNT_FULL = 12,                                       // IP地址限制开户数量已满
        ASS_ERR_NOT_EXTERNSION = 11,                                            // 没有开放推广
        ASS_ERR_ID_CARD_IS_USERD = 10, 	                                    // 内部错误，绑定身份证号码被使用
        ASS_ERR_EMAIL_HAVE_USED = 6,

        ASS_ERR_RECOMMERDER_NOT_EXIST = 7, //推荐人不存在

        ASS_ERR_USER_NAME_EXIST = 9,

    };


    public enum ServerTypes
    {
        /// <summary>
        /// Starts at 1; a zero ServerTypes value matches no member.
        /// </summary>
        B_SERVER = 1,
        Z_SERVER = 2,
        W_SERVER = 3
    };

    public enum TASKDAILY_CUR_TASK_CODE
    {
        /// <summary>
        /// Error is -1, and each following member counts up implicitly from it: SUCC 0, NOGET 1,
        /// NOTASK 2, WAITAWARD 3, ALLCOMP 4, TIME 5.
        /// </summary>
        ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR = -1, //请求失败
        ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC,  //成功
        ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET,//未领取
        ASS_RES_TASKDAILY_CUR_TASK_CODE_NOTASK,//没有任务
        ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD,//待领奖
        ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP, //全部完成
        ASS_RES_TASKDAILY_CUR_TASK_CODE_TIME //任务倒计时
    };

    public enum TASKDAILY_UPDATE_CODE
    {
        /// <summary>
        /// Explicit 0 for success, then the remaining members take implicit values 1 to 4 in
        /// declaration order.
        /// </summary>
        ASS_RES_TASKDAILY_UPDATE_CODE_SUCC = 0,  //成功
        ASS_RES_TASKDAILY_UPDATE_CODE_NOTASK,//没有该任务
        ASS_RES_TASKDAILY_UPDATE_CODE_NOTCUR,//不是当前任务
        ASS_RES_TASKDAILY_UPDATE_CODE_NOGET,//未领取
        ASS_RES_TASKDAILY_UPDATE_CODE_WAITAWARD,//没完成

    };
}
