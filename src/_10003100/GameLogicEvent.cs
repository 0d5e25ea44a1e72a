/*
 * Event IDs for the _10003100 game UI, each copied from a MessageTypeClient value so that panels
 * and EventManager_10003100 share one numbering. GameLogicEvent names them as uint constants, the
 * enums group the IDs that a few panels' buttons use, and MessageTypeClientArgs_10003100 carries a
 * message type along with an event.
 */
using System;

namespace _10003100
{
	public static class GameLogicEvent
	{
		public const uint GameSet = (uint)MessageTypeClient.GameSet;
		public const uint GameQuit = (uint)MessageTypeClient.GameQuit;
		public const uint PutCard = (uint)MessageTypeClient.PutCard;
		/// <summary>
		/// Some names differ from their source: PassClick maps to Pass, RateCall to Rate and
		/// XuWanPass to XuWan.
		/// </summary>
		public const uint PassClick = (uint)MessageTypeClient.Pass;
		public const uint RateCall = (uint)MessageTypeClient.Rate;
		public const uint Advise = (uint)MessageTypeClient.Advise;
		public const uint ReChoose = (uint)MessageTypeClient.ReChoose;
		public const uint XuWanDouble = (uint)MessageTypeClient.XuWanDouble;
		public const uint XuWanPass = (uint)MessageTypeClient.XuWan;
		public const uint XuWanHalf = (uint)MessageTypeClient.XuWanHalf;
		public const uint DeFen = (uint)MessageTypeClient.DeFen;
		public const uint ChangeCardQuit = (uint)MessageTypeClient.ChangeCardQuit;
		public const uint ChangeCardConfirm = (uint)MessageTypeClient.ChangeCardConfirm;
		public const uint AIClickTipCards = (uint)MessageTypeClient.AIClickTipCards;
		public const uint OpenUIHelp = (uint)MessageTypeClient.OpenUIHelp;
		public const uint CloseUIHelp = (uint)MessageTypeClient.CloseUIHelp;
		public const uint OpenUISetting = (uint)MessageTypeClient.OpenUISetting;
		public const uint SettingValChange = (uint)MessageTypeClient.SettingValChange;
		public const uint CloseUISetting = (uint)MessageTypeClient.CloseUISetting;
		public const uint OpenUIUserInfo = (uint)MessageTypeClient.OpenUIUserInfo;
		public const uint UserInfoSwitch = (uint)MessageTypeClient.UserInfoSwitch;
		public const uint CloseUIUserInfo = (uint)MessageTypeClient.CloseUIUserInfo;
		public const uint TipYes = (uint)MessageTypeClient.TipYes;
		public const uint CloseUITip = (uint)MessageTypeClient.CloseUITip;
	}

	/// <summary>
	/// 押分面板的按钮
	/// </summary>
	public enum ENUM_GameEvent : uint
	{
		/// <summary>
		/// Each member equals the matching GameLogicEvent constant (OnBtnHelp equals OpenUIHelp),
		/// so casting a member to uint gives the same event ID.
		/// </summary>
		OnBtnHelp = (uint)MessageTypeClient.OpenUIHelp,
		OnBtnSetting = (uint)MessageTypeClient.OpenUISetting,
		OnBtnUserInfo = (uint)MessageTypeClient.OpenUIUserInfo,
	}

	/// <summary>
	/// 满贯面板的按钮
	/// </summary>
	public enum FUNC_CLASSID : uint
	{
		BTNQUIT = (uint)MessageTypeClient.GameQuit,
	}

	/// <summary>
	/// 帮助面板的按钮
	/// </summary>
	public enum NotifyTypes_10003100 : uint
	{
		SELF_HELP_LAYER = (uint)MessageTypeClient.CloseUIHelp,
	}

	public class MessageTypeClientArgs_10003100 : EventArgs
	{
		/// <summary>
		/// The message type the event refers to; GameUITip_10003100 passes such an object back with
		/// TipYes.
		/// </summary>
		public MessageTypeClient MsgTypeClient;
	}
}
