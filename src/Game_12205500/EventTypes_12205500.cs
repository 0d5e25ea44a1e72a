// Ids of the five-suit game's events and sub-messages, written from their callers (GameManager_12205500 registers the events 1002..1010, GameUIManager_12205500 and GameUISet_12205500 raise them).
namespace Game_12205500
{
	/// <summary>
	/// 客户端发给服务器的子消息（与 ASS_GAME_TYPE 的 CMD_C_* 同值）
	/// </summary>
	public enum CMD_SUB_TYPE : uint
	{
		TSUB_C_PLAYER_BET = (uint)ASS_GAME_TYPE.CMD_C_PLAYER_BET,                          //玩家下注
		TSUB_C_PLAYER_CLEAR_BET = (uint)ASS_GAME_TYPE.CMD_C_PLAYER_CLEAR_BET,              //玩家清空下注
		TSUB_C_PLAYER_EXIT = (uint)ASS_GAME_TYPE.CMD_C_PLAYER_EXIT,                        //玩家退出
		TSUB_C_PLAYER_CONTINUE_BET = (uint)ASS_GAME_TYPE.CMD_C_PLAYER_CONTINUE_BET,        //玩家续投下注
	}

	public class BaseEventManager_12205500
	{
		/// <summary>
		/// 界面请求事件（EventClient.Min 之后，顺序同 MessageTypeClient_12205500）
		/// </summary>
		public enum E_Event_Type : uint
		{
			E_ET_GAME_REQ_EXIT = EventClient.Min + 1,                                 // 退出游戏
			E_ET_GAME_REQ_BANK = EventClient.Min + 2,                                 // 银行
			E_ET_GAME_REQ_AUTO = EventClient.Min + 3,                                 // 自动下注
			E_ET_GAME_REQ_SWITCH = EventClient.Min + 4,                               // 金币筹码切换
			E_ET_GAME_REQ_CONTINUE = EventClient.Min + 5,                             // 续投
			E_ET_GAME_REQ_REDCHIP = EventClient.Min + 6,                              // 下注
			E_ET_GAME_REQ_CLEAN = EventClient.Min + 7,                                // 清除
		}
	}
}

namespace Game_12205500.EventListener
{
	/// <summary>
	/// 设置界面事件（接在 BaseEventManager_12205500.E_Event_Type 之后）
	/// </summary>
	public enum PokerEventTypeDefine_12205500 : uint
	{
		Open_MusicBg = EventClient.Min + 8,                                           // 背景音乐
		Open_MusicEffect = EventClient.Min + 9,                                       // 游戏音效
	}
}
