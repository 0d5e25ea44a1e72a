/// <summary>
/// Defines room rule flags as single-bit powers of two, so one room rule value can combine several
/// with bitwise OR and each can be tested with bitwise AND. It also holds a table of login result
/// messages, kept in the order of the code names in their trailing comments.
/// </summary>
public class Constant
{
    /// <summary>
    /// Each flag is one bit; for example, a rule value of 1 | 4 | 16 = 21 marks a member room that
    /// is VIP-only and seats players automatically.
    /// </summary>
    public static readonly long GRR_MEMBER_ROOM					 = (1);					//会员房间
    public static readonly long GRR_IP_LIMITED					 = (2);					//此房间进入的要求ip相同
    public static readonly long GRR_VIP_ROOM						 = (4);					//必须是vip玩家才能进入的房间		
    public static readonly long GRR_UNENABLE_WATCH				 = (8);					//不能旁观
    public static readonly long GRR_AUTO_SIT_DESK				 = (16);				//房间中有空桌子，系统自动安排玩家座位
    public static readonly long GRR_LIMIT_DESK					 = (32);				//可用游戏桌子数量受限
    public static readonly long GRR_LIMIT_SAME_IP				 = (64);				//禁止相同ＩＰ用户在同一桌上
    public static readonly long GRR_RECORD_GAME					 = (128);				//游戏记录，记录游戏结果报表
    public static readonly long GRR_STOP_TIME_CONTROL			 =	(256);				//不计时控制
    public static readonly long GRR_ALL_ON_DESK					 =  (512);				//房间中所有玩家处于坐桌状态
    public static readonly long GRR_FORBID_ROOM_TALK				 = (1024);			//房间中禁止聊天
    public static readonly long GRR_FORBID_GAME_TALK				 = (2048);			//游戏中禁止聊天
    public static readonly long GRR_MATCH_REG					 = (4096);				//比赛房间
    /// <summary>
    /// The value jumps from 4096 to 16384, so bit 8192 is not used by any flag here.
    /// </summary>
    public static readonly long GRR_VIDEO_ROOM					 = (16384);			//筛子房间
    public static readonly long GRR_NOTFUFENG				     = (32768);			//不扣服务费
    public static readonly long GRR_SHOW_NAME				     = (65536);			//房间DISABLE掉IP
    public static readonly long GRR_ALL_NEED_TAX					 = (131072);			//每桌都扣服务费
    public static readonly long GRR_QUEUE_GAME					 = (262144);			//队列游戏
    public static readonly long GRR_ROBOTAUTO_SIT				 = (524288);			//机器人自由坐下与思考
    public static readonly long GRR_UNITY3D						 = (1048576);			//是否支持手机
    public static readonly long GRR_DRAWHAND						 = (2097152);			//是否支持手绘
    public static readonly long GRR_WATCHROOM					 = (4194304);			//观战房间
    public static readonly long GRR_SUN_SHINE					 = (8388608);			//阳光普照－该游戏房间银子小于1000 将增加2000银子
    public static readonly long GRR_ACTIVE_CHEST					 = (16777216);		//是否有抽奖
    public static readonly long GRR_PK_OPEN_PLAY_METHOD			 = (33554432);		//斗地主那种玩法切换
    public static readonly long GRR_PK_ROOM						 = (67108864);		//是否是扑克房间
    public static readonly long GRR_QUICK_ROOM					 = (134217728);		//是否是快玩房间
    public static readonly long GRR_EXPERCISE_ROOM				 = (268435456);		//训炼场 （废弃）
    /// <summary>
    /// This is a composite of 256 and 2048, which is 2304. Test it with (rules &amp;
    /// GRR_NO_TICK_ROOM) == GRR_NO_TICK_ROOM, because a nonzero AND alone means only one of the two
    /// bits is set.
    /// </summary>
    public static readonly long GRR_NO_TICK_ROOM					 = (GRR_STOP_TIME_CONTROL | GRR_FORBID_GAME_TALK);


	/// <summary>
	/// Entries are positional: the nth message matches the nth trailing code name, so inserting or
	/// reordering one shifts every later message. The final entry has no code name.
	/// </summary>
	public static string[] ERR_RP_STRING = 
	{
		"未知错误",			//STR_ERR_GP_NONE
		"登录成功",						//STR_ERR_GP_LONGIN_SUCCESS
		"您输入的账号错误，请重试！",	//STR_ERR_GP_USER_NO_FIND,
		"用户密码错误",					//STR_ERR_GP_USER_PASS_ERROR,
		"您的帐号已被禁用！",			//STR_ERR_GP_USER_VALIDATA,
		"一台机器禁止开两个客户端",		//STR_ERR_GP_SEVER_CLOSSED,
		"用户已经存在",					//STR_ERR_GP_USER_EXIST,
		"密码禁止效验",					//STR_ERR_GP_LOGIN_ASSERT,
		"不是指定地址",					//STR_ERR_GP_NOT_POINT_ADDR,
		"部分游戏列表",					//STR_ERR_GP_GET_PART_LIST,
		"全部游戏列表",					//STR_ERR_GP_GET_FULL_LIST,
		"此帐号已经登录",				//STR_ERR_GP_LOGIN_BEFORE
		"此昵称已经存在",				//STR_ERR_GP_NICKNAME_EXIST,
		"内含有非法字符",				//STR_ERR_GP_NICKNAME_FILLEGAL,
		"同一IP每天只能注册20个帐号",	//STR_ERR_GP_REG_LIMITE,
		"锁定机器成功",					//STR_ERR_GP_LOCK_SUCCE,
		"机器已经处于锁定状态",			//STR_ERR_GP_ALREADY_LOCK,
		"解除锁定成功",					//STR_ERR_GP_UNLOCK_SUCCE,
		"机器没有锁定，解锁失败",		//STR_ERR_GP_NO_LOCK,
		"机器码不匹配，解锁失败",		//STR_ERR_GP_ERR_MARK,
		"本账号锁定了某台机器，登录失败",	//STR_ERR_GP_ERR_LOGIN_LOCK
		"一台机器不请允许登录两个客户端", //STR_ERR_GP_ERR_ONE_MACHINE
		"登入失败 请联系客服!",
	};

}
