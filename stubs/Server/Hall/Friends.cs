// Stand-in for the game's friend server: the friend list, search by id or nickname, a friend request (held until the
// other side is online and answers), the answer, deleting friends, and where a friend plays (tracking).
using System.Collections.Generic;
using System.Text;
using ComDef;

namespace Server
{
	public sealed class Friends : IHallPart
	{
		/// Results of CRspAddFriendMsgPara (NetController.ResFriendOperation): 1 waits for the other side's answer.
		public const short Waiting = 1, NoSuchUser = 3, Self = 4, AlreadyFriends = 5;
		/// Result of the track reply when the uin is no account.
		public const short NoSuchPlayer = -120;
		/// The desk index of a player at no desk (NetController.RspTrackFriend).
		public const int NoDesk = 0x7FFE;

		// Requests not answered yet: the asked uin and who asked.
		readonly List<KeyValuePair<int, int>> asked = new List<KeyValuePair<int, int>>();
		HallServer hall;

		public void Register(HallServer hall)
		{
			this.hall = hall;
			hall.On(E_MSG_ID.MSG_ID_CS_GET_FRIEND, List);
			hall.On(E_MSG_ID.MSG_ID_CS_FUZZY_QUERY_USER_INFO, Search);
			hall.On(E_MSG_ID.MSG_ID_CS_MAKE_FRIEND, Add);
			hall.On(E_MSG_ID.MSG_ID_CS_MAKE_SURE_FRIEND, Answer);
			hall.On(E_MSG_ID.MSG_ID_CS_DELETE_FRIENDS, Delete);
			hall.On(E_MSG_ID.MSG_ID_CS_QUERY_USER_GAME_ROOM_DESK, Track);
		}

		// CReqFriendListMsgPara: uin, page (from 1), page size. The first page also hands on the requests waiting for this account.
		void List(Session s, Request r)
		{
			CReqFriendListMsgPara q = CReqFriendListMsgPara.CreateNew();
			q.Decode(r.Frame, r.BodyStart);
			if (s.Account == null) return;
			List<int> friends = s.Account.Friends;
			int from = System.Math.Max(0, (q.m_usIndex - 1) * q.m_usCount);
			int n = System.Math.Max(0, System.Math.Min(q.m_usCount, friends.Count - from));
			Writer w = new Writer().Short(0).Short(friends.Count).Short(n);
			for (int i = from; i < from + n; i++)
				w.User(hall.Server.Accounts.Find(friends[i]), hall);
			s.Send((int)E_MSG_ID.MSG_ID_CS_GET_FRIEND, w.ToArray());
			if (q.m_usIndex == 1)
				foreach (KeyValuePair<int, int> a in asked.ToArray())
					if (a.Key == s.Account.Uin) Ask(s, hall.Server.Accounts.Find(a.Value));
		}

		// CReqFuzzyQueryUserInfo: how (0 by uin, 1 by nickname, as UIFriendPanel.Button_FriendSearch sends it), the key, page, page size.
		void Search(Session s, Request r)
		{
			Reader b = r.Body();
			int how = b.Int();
			string key = b.Text(64);
			int page = b.Int(), size = b.Int();
			List<Account> found = new List<Account>();
			foreach (Account a in hall.Server.Accounts.All())
				if (how == 0 ? a.Uin.ToString() == key : (a.NickName ?? "").Contains(key)) found.Add(a);
			int from = System.Math.Max(0, (page - 1) * size);
			int n = System.Math.Max(0, System.Math.Min(size, found.Count - from));
			Writer w = new Writer().Short(0).Int(found.Count).Int(n);
			for (int i = from; i < from + n; i++) w.User(found[i], hall);
			s.Send((int)E_MSG_ID.MSG_ID_CS_FUZZY_QUERY_USER_INFO, w.ToArray());
		}

		// CReqAddFriendMsgPara: from, to, time, type (1 ask).
		void Add(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int();
			int to = b.Int();
			b.Int();
			int type = b.Byte();
			Account me = s.Account, other = hall.Server.Accounts.Find(to);
			short result = Waiting;
			if (me == null || other == null) result = NoSuchUser;
			else if (other == me) result = Self;
			else if (me.Friends.Contains(to)) result = AlreadyFriends;
			s.Send((int)E_MSG_ID.MSG_ID_CS_MAKE_FRIEND, new Writer().Short(result).Int(to).Byte(type).ToArray());
			if (result != Waiting) return;
			if (!asked.Exists(a => a.Key == to && a.Value == me.Uin)) asked.Add(new KeyValuePair<int, int>(to, me.Uin));
			Session there = Users.SessionOf(hall, to);
			if (there != null) Ask(there, me);
		}

		// The request shown to the asked side (CRspMakeSureFriend: the asker).
		void Ask(Session s, Account asker)
		{
			if (asker != null)
				s.Send((int)E_MSG_ID.MSG_ID_CS_MAKE_SURE_FRIEND, new Writer().User(asker, hall).ToArray());
		}

		// CReqMakeSureFriend: who asked, who answers, the answer (1 yes, 0 no). Both sides hear the result
		// (CRspNotifyMakeFriendResult: result 0 or 2 refused, role 1 the asker or 2 the answerer, the other side).
		void Answer(Session s, Request r)
		{
			CReqMakeSureFriend q = CReqMakeSureFriend.CreateNew();
			q.Decode(r.Frame, r.BodyStart);
			Account asker = hall.Server.Accounts.Find(q.m_unRequestUIN), me = s.Account;
			if (me == null || asker == null || asked.RemoveAll(a => a.Key == me.Uin && a.Value == asker.Uin) == 0) return;
			short result = (short)(q.m_ucReply == 1 ? 0 : 2);
			if (result == 0)
			{
				if (!asker.Friends.Contains(me.Uin)) asker.Friends.Add(me.Uin);
				if (!me.Friends.Contains(asker.Uin)) me.Friends.Add(asker.Uin);
			}
			Session there = Users.SessionOf(hall, asker.Uin);
			if (there != null) there.Send((int)E_MSG_ID.MSG_ID_CS_MAKE_FRIEND_NOTIFY, new Writer().Short(result).Byte(1).User(me, hall).ToArray());
			s.Send((int)E_MSG_ID.MSG_ID_CS_MAKE_FRIEND_NOTIFY, new Writer().Short(result).Byte(2).User(asker, hall).ToArray());
		}

		// CReqDeleteFriendMsgPara: uin, count, the uins. The deleted side hears it when online.
		void Delete(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int();
			int count = b.Int();
			if (s.Account == null) return;
			List<int> gone = new List<int>();
			for (int i = 0; i < count; i++)
			{
				int uin = b.Int();
				if (!s.Account.Friends.Remove(uin)) continue;
				gone.Add(uin);
				Account other = hall.Server.Accounts.Find(uin);
				if (other != null) other.Friends.Remove(s.Account.Uin);
				Session there = Users.SessionOf(hall, uin);
				if (there != null) there.Send((int)E_MSG_ID.MSG_ID_CS_DELETE_FRIEND_NOTIFY, new Writer().Int(s.Account.Uin).ToArray());
			}
			Writer w = new Writer().Short(0).Int(gone.Count);
			foreach (int uin in gone) w.Int(uin);
			s.Send((int)E_MSG_ID.MSG_ID_CS_DELETE_FRIENDS, w.ToArray());
		}

		// CReqQueryUserGameRoomDeskPara: the uin. The game (front end), room, desk and station of its seat.
		void Track(Session s, Request r)
		{
			int uin = r.Body().Int();
			Account a = hall.Server.Accounts.Find(uin);
			Rooms.Seat seat = Rooms.SeatOf(a);
			Writer w = new Writer().Short(a == null ? NoSuchPlayer : 0).Int(uin);
			if (seat == null) w.Short(0).Short(0).Short(NoDesk).Byte(0);
			else w.Short(seat.FE).Short(seat.Room).Short(seat.Desk).Byte(seat.Station);
			s.Send((int)E_MSG_ID.MSG_ID_CS_QUERY_USER_GAME_ROOM_DESK, w.ToArray());
		}
	}
}
