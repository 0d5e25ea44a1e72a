namespace Game_10301800
{
	/// <summary>
	/// The values are sparse and grouped into ranges (79, 100s, 110s to 150s, 300s). Keep each
	/// value, because the peer matches on the numbers.
	/// </summary>
	public enum GAME_MSG_TYPE
	{
		ASS_GM_AGREE_GAME = 1,	///玩家同意开始

		ASS_SUPER_SET_CARD=79,			// 超端设牌

		ASS_UPDATE_CLIENT_VIEW = 100,	//发送客户端本次游戏基本信息
		ASS_SEND_CARD = 101,	//发牌
		ASS_GAME_BEGIN = 102,	//游戏开始
		ASS_CUT_END = 103,	//玩家作弊
		ASS_SAFE_END = 104,	//安全结束

		ASS_TRUSTEE = 110,	//托管

		ASS_HAVE_THING = 120,	//有事情处理
		ASS_USER_AGREE_LEAVE = 121,	//玩家同意离开
		ASS_ALL_USER_AGREEED = 122,	//所有玩家都同意了

		ASS_WATCH_SET_CHANGE = 123,	//旁观玩家改变设置

		ASS_XIA_ZHU = 130, // 下注
		ASS_KAI_PAI = 131, // 开牌
		ASS_DENG_DAI = 132, // 等待中
		ASS_SHANG_ZHUANG = 133, //上庄
		ASS_BJL_BEGIN = 134, //游戏开始
		ASS_WU_ZHUANG = 135, //无庄
		ASS_SHOW_JS = 136, //展示近十次开牌结果
		ASS_APPLY_GAME_DATA = 137,//申请游戏数据

		ASS_BJL_TEST = 140,//测试牌

		ASS_SUPER_SETTING = 150,//超端设置
		ASS_SUPER_STATE = 151,  // 超端状态
		ASS_SUPER_AI_INFO = 152,// 超端动态库状态

		ASS_GM_DISCARD = 153,//丢弃消息
		// 用以服务器通知客户端弹框提示用户是否同意退出	
		ASS_SEND_USERLIST = 300,//申请游戏数据
		ASS_REQUEST_USERLIST = 301,//请求游戏数据
		ASS_RESULT_SET = 302,//控制系统输赢
		ASS_UPDATE_USERLIST = 303,//发送所有玩家信息
	};

	/// <summary>
	/// 游戏状态
	/// </summary>
	public enum	GAME_STATE
	{
		GS_WAIT_SETGAME = 0,										//等待东家设置状态
		GS_WAIT_AGREE   =1,										//等待东家设置完毕
		GS_SEND_CARD=20,											//发牌状态
		GS_PLAY_GAME=22,											//打牌状态
		GS_WAIT_NEXT=23											//等待下一盘开始 
	};
}
