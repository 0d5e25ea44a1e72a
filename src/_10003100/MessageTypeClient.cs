/*
 * Numbers client actions from 1001 upward. They cover play controls, gamble stakes, bonus, card
 * change, help, settings, user info and tip dialogs, with Max at 10000 capping the range.
 */
namespace _10003100
{
	public enum MessageTypeClient : uint
	{

		/// <summary>
		/// EventClient.Min is defined from this value, so both ranges begin at 1001.
		/// </summary>
		Min = 0000001001,
		GameSet = 0000001002,
		GameQuit = 0000001003,
		PutCard = 0000001004,
		Pass = 0000001005,
		Rate = 0000001006,
		//基础
		Advise = 0000001007,
		ReChoose = 0000001008,
		//竞猜
		XuWanDouble = 0000001009,
		XuWan = 0000001010,
		XuWanHalf = 0000001011,
		//保底
		DeFen = 0000001012,
		//换牌
		ChangeCardQuit = 0000001013,
		ChangeCardConfirm = 0000001014,
		//设置
		AIClickTipCards = 0000001015, //提示几张
		OpenUIHelp = 0000001016,
		CloseUIHelp = 0000001017,
		OpenUISetting = 0000001018,
		SettingValChange = 0000001019,
		CloseUISetting = 0000001020,
		OpenUIUserInfo = 0000001021,
		UserInfoSwitch = 0000001022, //0 知道了（关闭） 1 设置（打开）
		CloseUIUserInfo = 0000001023,
		OpenUITip = 0000001024,
		TipYes = 0000001025,
		CloseUITip = 0000001026,
		Max = 0000010000u,
	}
	
}
