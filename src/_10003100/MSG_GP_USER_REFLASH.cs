/*
 * Carries one user's refreshed figures, money, bank, treasure, experience, level and VIP display
 * values, as twelve Int32 fields.
 */
using System;

namespace _10003100
{
	public struct MSG_GP_USER_REFLASH
	{
		public Int32 dwUserID;
		public Int32 dwMoney;
		public Int32 dwBank;
		public Int32 dwTreasure;
		public Int32 iExperience;
		public Int32 iExchangeBill;
		public Int32 iLevel;
		public Int32 iMaxExpVal;
		public Int32 iVipLevel;//新加vip等级，后续可能还有其他东西加入
		public Int32 iVipFace;//vip头像框显示
		public Int32 iVipAnimation;//vip动画
		public Int32 iCurUseCarLevel;//当前使用载具等级
	}
}
