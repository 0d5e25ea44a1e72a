// Stand-in for the game's daily lottery (user database): once a day an account may spin; the server picks the award
// when the day's query comes (CReqDailyCJMsgPara) and pays it into the hand on the spin (CReqDailyCJResultMsgPara).
using System;
using System.Collections.Generic;
using System.Text;
using ComDef;

namespace Server
{
	public sealed class Lottery : IHallPart
	{
		/// The spin was asked again on a day it was done.
		public const short AlreadyDrawn = -123;

		/// The awards on the wheel: slot (1..8), money, description.
		public static readonly long[] Amounts = { 100, 200, 500, 1000, 2000, 5000, 10000, 50000 };

		public static string Note(int award) { return "恭喜获得" + Amounts[award - 1] + "金币"; }

		/// The award of the account's spin on that day: the same all day, another the next.
		public static int AwardOf(int uin, DateTime day) { return (int)((uin + day.Date.Ticks / TimeSpan.TicksPerDay) % Amounts.Length) + 1; }

		// The day each account last spun.
		readonly Dictionary<int, DateTime> drawn = new Dictionary<int, DateTime>();

		public void Register(HallServer hall)
		{
			hall.On(E_MSG_ID.MSG_ID_SS_USER_QUERY_AWARD_INFO, Query);
			hall.On(E_MSG_ID.MSG_ID_SS_USER_DO_LOTTERY, Spin);
		}

		bool DrawnToday(Account a)
		{
			DateTime day;
			return drawn.TryGetValue(a.Uin, out day) && day == DateTime.Today;
		}

		// CRspDailyCJMsgPara: result, 1 may spin (2 spun today), the award the spin gives, the wheel's awards.
		void Query(Session s, Request r)
		{
			if (s.Account == null) return;
			Writer w = new Writer().Short(0).Int(DrawnToday(s.Account) ? 2 : 1).Int(AwardOf(s.Account.Uin, DateTime.Today)).Int(Amounts.Length);
			for (int i = 1; i <= Amounts.Length; i++)
				w.Int(i).Int(1).Long(Amounts[i - 1]).Text(Note(i), 64);
			s.Send((int)E_MSG_ID.MSG_ID_SS_USER_QUERY_AWARD_INFO, w.ToArray());
		}

		// CRspDailyCJResultMsgPara: the day's award goes into the hand.
		void Spin(Session s, Request r)
		{
			if (s.Account == null) return;
			short result = AlreadyDrawn;
			if (!DrawnToday(s.Account))
			{
				drawn[s.Account.Uin] = DateTime.Today;
				s.Account.Money += Amounts[AwardOf(s.Account.Uin, DateTime.Today) - 1];
				result = 0;
			}
			s.Send((int)E_MSG_ID.MSG_ID_SS_USER_DO_LOTTERY, new Writer().Short(result).ToArray());
		}
	}
}
