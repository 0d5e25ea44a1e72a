// Stands in for the three-card game's message ids that no file holds, written from GameManager_10306600 and UIPlayerGroup_10306600; the numbers are those of ASS_GAME_MSG_TYPE.
namespace Game_10306600
{
	//服务器发给客户端的消息(辅助ID)
	public enum SEND_STATE_TO_CLIENT
	{
		/// <summary>
		/// Each member takes its value from ASS_GAME_MSG_TYPE, so an assistant ID cast to this enum
		/// matches only while both enums agree.
		/// </summary>
		s2c_begin_upgrade = (int)ASS_GAME_MSG_TYPE.ASS_GAME_BEGIN,					//是否开始游戏 51
		s2c_game_start = (int)ASS_GAME_MSG_TYPE.ASS_SEND_CARD,						//系统发牌 53
		s2c_everyon_card = (int)ASS_GAME_MSG_TYPE.ASS_SEND_CARD_MSG,				//发牌服务器通知 54
		s2c_check_result = (int)ASS_GAME_MSG_TYPE.ASS_MSG_CHECK_RESULT,				//下注和比牌结果通知 55
		s2c_xiazhu_request_more = (int)ASS_GAME_MSG_TYPE.ASS_NEW_TURN,				//新一轮下注 56
		s2C_UpStruct = (int)ASS_GAME_MSG_TYPE.ASS_CONTINUE_END,					//结束 57
		s2c_sendallstruct_desktop = (int)ASS_GAME_MSG_TYPE.ASS_SEND_FINISH,		//每张桌子的牌 58
		s2c_begin_member = (int)ASS_GAME_MSG_TYPE.ASS_SEND_BEGIN_XIAZHU,			//开始下注 59
		s2c_gameround_onemore = (int)ASS_GAME_MSG_TYPE.ASS_MSG_CHECK_RESULT_RSP,	//请下一个玩家下注 60
		s2c_gameround_oneson = (int)ASS_GAME_MSG_TYPE.ASS_SEND_SET_PI,				//设置皮 62
		s2c_showcard = (int)ASS_GAME_MSG_TYPE.ASS_KAIPAI_MSG,						//开牌 65
		s2c_compare_status = (int)ASS_GAME_MSG_TYPE.ASS_BIPAI_RESULT,				//比牌结果 68
		s2c_compare_card = (int)ASS_GAME_MSG_TYPE.ASS_BIPAI_MSG,					//比牌通知 69
		s2c_fullcard = (int)ASS_GAME_MSG_TYPE.ASS_ZHAPAI_MSG,						//扎牌 70
		s2c_Change_Maxcardtype = (int)ASS_GAME_MSG_TYPE.ASS_UPDATEMAXTYPE_MSG,		//更新大牌 72
		s2c_master_lostline = (int)ASS_GAME_MSG_TYPE.ASS_NO_CONTINUE_END,			//庄家断线 85
		s2c_forcequit = (int)ASS_GAME_MSG_TYPE.ASS_CUT_END,						//强退结束 87
		s2c_autodesk_notaskbar = (int)ASS_GAME_MSG_TYPE.ASS_AUTO,					//托管 91
		s2c_EveryoneLookCard = (int)ASS_GAME_MSG_TYPE.ASS_TeQuan_LookCard,			//特权看牌 97
		s2c_send_all_lose = (int)ASS_GAME_MSG_TYPE.ASS_GM_SEND_USERLOST_INFO,		//输家信息 201
	}

	//客户端发给服务器的消息
	public enum Game_SendToclient_Action
	{
		/// <summary>
		/// c2s_checkResult has the same ASS_MSG_CHECK_RESULT value as s2c_check_result, so one
		/// assistant ID is used in both directions.
		/// </summary>
		c2s_checkResult = (int)ASS_GAME_MSG_TYPE.ASS_MSG_CHECK_RESULT,				//下注操作(辅助ID) 55
		/// <summary>
		/// The only literal value here; it is not tied to ASS_GAME_MSG_TYPE and changes only if
		/// this line is edited.
		/// </summary>
		c2s_globalsit = 150,												//坐下后(主ID 150)
	}

	//下注操作类型(EZP_Game_ChectResult.iFlag)
	public enum PlayType
	{
		/// <summary>
		/// The values are written out explicitly, so reordering the members does not change the
		/// numbers sent.
		/// </summary>
		QiPai = 0,		//弃牌
		XiaZhu = 1,		//下注
		JiaZhu = 2,		//加注
		GenZhu = 3,		//跟注
		BiPaiFail = 4,	//比牌
		KaiPai = 5,		//看牌
		FaPai = 6,		//开牌
		ZhaPai = 7,		//炸牌
	}

	//客户端下注与比牌(辅助ID)
	public enum sendAndRecvCard
	{
		/// <summary>
		/// These repeat the values of s2c_check_result and s2c_compare_card, so the same number
		/// reads as the same message in either enum.
		/// </summary>
		GAME_CHECKRESULT = (int)ASS_GAME_MSG_TYPE.ASS_MSG_CHECK_RESULT,			//55
		BIPAI = (int)ASS_GAME_MSG_TYPE.ASS_BIPAI_MSG,								//69
	}
}
