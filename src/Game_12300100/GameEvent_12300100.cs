// The line slot's event keys and sub-messages, written from their callers: the buttons of GameUIManager_12300100 raise GameEvent/GameUIEvent, GameManager_12300100 listens on the EventManager keys (numbers of MessageTypeClient_12300100) and sends GAME_SUB_TYPE.
namespace Game_12300100
{
	/// <summary>
	/// 游戏按钮事件
	/// </summary>
	public enum GameEvent : uint
	{
		/// <summary>
		/// Each button event takes the number of the matching MessageTypeClient_12300100 value, so
		/// a raised GameEvent and the EventManager key of the same name compare equal as uint.
		/// </summary>
		BetLineMinus = (uint)MessageTypeClient_12300100.BetLineMinus,
		BetLineAdd = (uint)MessageTypeClient_12300100.BetLineAdd,
		BetScoreMinus = (uint)MessageTypeClient_12300100.BetScoreMinus,
		BetScoreAdd = (uint)MessageTypeClient_12300100.BetScoreAdd,
		Rate0 = (uint)MessageTypeClient_12300100.Rate0_5,
		Rate1 = (uint)MessageTypeClient_12300100.Rate1_0,
		Rate2 = (uint)MessageTypeClient_12300100.Rate2_0,
		Start = (uint)MessageTypeClient_12300100.Start,
		AutoGame = (uint)MessageTypeClient_12300100.Auto,
		Score = (uint)MessageTypeClient_12300100.Score,
		Stop = (uint)MessageTypeClient_12300100.AllStop,
		/// <summary>
		/// A background click takes SoundBtn + 2 and ON_PLAY_SOUND_BG_ROLL takes SoundBtn + 1, so
		/// the two differ from each other and from SoundBtn itself.
		/// </summary>
		DisconnectionGame = (uint)MessageTypeClient_12300100.SoundBtn + 2,//点击背景
	}

	/// <summary>
	/// 界面按钮事件
	/// </summary>
	public enum GameUIEvent : uint
	{
		/// <summary>
		/// Screen button events share their numbers with GAME_QUIT, COM_HELP, COM_SET and COM_BANK
		/// below.
		/// </summary>
		CloseGame = (uint)MessageTypeClient_12300100.GameQuit,
		OpenHelp = (uint)MessageTypeClient_12300100.Help,
		OpenSetting = (uint)MessageTypeClient_12300100.Setting,
		OpenBank = (uint)MessageTypeClient_12300100.Bank,
	}

	/// <summary>
	/// 小玛丽事件
	/// </summary>
	public enum EGameEvent : uint
	{
		ON_PLAY_SOUND_BG_ROLL = (uint)MessageTypeClient_12300100.SoundBtn + 1,//播放滚动背景音
	}

	/// <summary>
	/// 客户端发送的子消息（ASS_GAME_TYPE.ASS_GAME_MAIN 之下）
	/// </summary>
	public enum GAME_SUB_TYPE
	{
		/// <summary>
		/// Each sub-message copies its number from ASS_GAME_TYPE, so casting either way gives the
		/// same command.
		/// </summary>
		C_PLAYGAME = (int)ASS_GAME_TYPE.CMD_C_PLAYER_PLAYGAME_NEW,     //玩家点击开始
		C_GAMESCORE = (int)ASS_GAME_TYPE.CMD_C_PLAYGAME_GETSCORE,      //玩家点击取分
		C_INTO_GAMBLE = (int)ASS_GAME_TYPE.CMD_C_INTO_GAMBLE,          //玩家进入危险
		C_PLAYGAMBLE = (int)ASS_GAME_TYPE.CMD_C_PLAY_GAMBLE,           //危险开始按键
		C_INTO_BONUS = (int)ASS_GAME_TYPE.CMD_C_INTO_BONUS,            //玩家进入奖池
		C_BONUS_READY = (int)ASS_GAME_TYPE.CMD_C_BONUS_PLAY,           //奖池开始按键
		C_BONUS_TAKESCORE = (int)ASS_GAME_TYPE.CMD_C_BONUS_FINISH,     //奖池游戏结束
		C_EXIT_GAME = (int)ASS_GAME_TYPE.CMD_C_EXIT_GAME,              //玩家退出游戏
	}

	/// <summary>
	/// 比倍选择（1..3 为 EBetValue 的大、和、小）
	/// </summary>
	public enum EBetGambleChoose : byte
	{
		/// <summary>
		/// Only the return choice has a name here; it shares its byte with EBetValue.None, so any
		/// choice can be made by casting an EBetValue.
		/// </summary>
		RETURN = (byte)EBetValue.None,//不再比倍，返回
	}
}

/// <summary>
/// 水浒（12300100）监听的事件键
/// </summary>
public partial class EventManager
{
	/// <summary>
	/// These are constants, so they can be used as switch cases, where the enum values would need a
	/// cast to uint.
	/// </summary>
	public const uint GAME_QUIT = (uint)Game_12300100.MessageTypeClient_12300100.GameQuit;
	public const uint COM_HELP = (uint)Game_12300100.MessageTypeClient_12300100.Help;
	public const uint COM_SET = (uint)Game_12300100.MessageTypeClient_12300100.Setting;
	public const uint COM_BANK = (uint)Game_12300100.MessageTypeClient_12300100.Bank;
	public const uint GAME_BET_LINE_MINUS = (uint)Game_12300100.MessageTypeClient_12300100.BetLineMinus;
	public const uint GAME_BET_LINE_ADD = (uint)Game_12300100.MessageTypeClient_12300100.BetLineAdd;
	public const uint GAME_BET_SCORE_MINUS = (uint)Game_12300100.MessageTypeClient_12300100.BetScoreMinus;
	public const uint GAME_BET_SCORE_ADD = (uint)Game_12300100.MessageTypeClient_12300100.BetScoreAdd;
	public const uint GAME_RATE_0_5 = (uint)Game_12300100.MessageTypeClient_12300100.Rate0_5;
	public const uint GAME_RATE_1_0 = (uint)Game_12300100.MessageTypeClient_12300100.Rate1_0;
	public const uint GAME_RATE_2_0 = (uint)Game_12300100.MessageTypeClient_12300100.Rate2_0;
	public const uint GAME_START = (uint)Game_12300100.MessageTypeClient_12300100.Start;
	public const uint GAME_AUTO = (uint)Game_12300100.MessageTypeClient_12300100.Auto;
	/// <summary>
	/// AutoClose, MoneyRefresh, BetRate, SoundDing and SoundBtn have keys here but no GameEvent or
	/// GameUIEvent value.
	/// </summary>
	public const uint GAME_AUTO_CLOSE = (uint)Game_12300100.MessageTypeClient_12300100.AutoClose;
	public const uint GAME_SCORE = (uint)Game_12300100.MessageTypeClient_12300100.Score;
	public const uint GAME_ALL_STOP = (uint)Game_12300100.MessageTypeClient_12300100.AllStop;
	public const uint GAME_MONEY_REFRESH = (uint)Game_12300100.MessageTypeClient_12300100.MoneyRefresh;
	public const uint GAME_BET_RATE = (uint)Game_12300100.MessageTypeClient_12300100.BetRate;
	public const uint GAME_SOUND_DING = (uint)Game_12300100.MessageTypeClient_12300100.SoundDing;
	public const uint GAME_SOUND_BTN = (uint)Game_12300100.MessageTypeClient_12300100.SoundBtn;
}
