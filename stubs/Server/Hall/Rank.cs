// Stand-in for the game's rank server: the richest accounts by money in hand (CReqQueryRechargeListPara).
using System;
using ComDef;

namespace Server
{
	public sealed class Rank : IHallPart
	{
		public void Register(HallServer hall)
		{
			hall.On(E_MSG_ID.MSG_ID_CS_GET_RICH_RANKING, (s, r) => List(hall, s, r));
		}

		// uin, agent, data type, money type, count: the first count accounts, the most money first (CRspQueryRechargeListPara).
		static void List(HallServer hall, Session s, Request r)
		{
			CReqQueryRechargeListPara q = new CReqQueryRechargeListPara();
			q.Decode(r.Frame, r.BodyStart);
			Account[] all = hall.Server.Accounts.All();
			Array.Sort(all, (a, b) => b.Money != a.Money ? b.Money.CompareTo(a.Money) : a.Uin.CompareTo(b.Uin));
			int n = Math.Max(0, Math.Min(q.m_usReqUserCount, all.Length));
			Writer w = new Writer().Short(0).Short(n);
			for (int i = 0; i < n; i++) w.User(all[i], hall);
			s.Send((int)E_MSG_ID.MSG_ID_CS_GET_RICH_RANKING, w.ToArray());
		}
	}
}
