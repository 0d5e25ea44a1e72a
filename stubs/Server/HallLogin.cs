// Stand-in for the game's login server: account, guest and QQ/WeChat login (CReqOpenLoginMsgPara) and the heartbeat.
using System;
using ComDef;

namespace Server
{
	public sealed class HallLogin : IHallPart
	{
		/// Result codes of a login reply; the client shows the text whose key is the number (GameManager.ServerBackPrompt).
		public const short NoSuchAccount = -102, WrongPassword = -103;

		public void Register(HallServer hall)
		{
			hall.On(E_MSG_ID.MSG_ID_CS_OPEN_LOGIN, Login);
			hall.On(E_MSG_ID.MSG_ID_CS_HEARTBEAT, HeartBeat);
		}

		// The request in the order of CReqOpenLoginMsgPara.Encode.
		static void Login(Session s, Request r)
		{
			Reader b = r.Body();
			int type = b.Int();
			int recommend = b.Int();     // m_unTime: the recommend code
			b.UShort(); b.UShort(); b.UShort();
			string name = b.Text(64);
			string nick = b.Text(64);
			string passwd = b.Text(32);
			int checkTime = b.Int();
			if (type >= 100) type -= 100;   // a recommend login sends type % 10 + 100

			Accounts accounts = s.Hall.Server.Accounts;
			Account a = accounts.Find(name);
			short result = 0;
			if (type == (int)E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_NORMAL)
			{
				if (a == null || Digest(a) == null) result = NoSuchAccount;
				else if (passwd != CommonManager.GetMd5SDyLoginPasswd(Digest(a), checkTime, CommonManager.mLoginSalt)) result = WrongPassword;
			}
			else if (a == null)
				a = accounts.Add(name, null, nick, accounts.StartMoney, type);

			Writer w = new Writer().Short(result);
			if (result != 0) a = null;
			else { s.Account = a; a.RecommendCode = recommend; }
			// CRspOpenLoginMsgPara.Decode's order.
			w.Int(a == null ? 0 : a.Uin).Bytes(LoginState(a))
				.Int(0).Long(a == null ? 0 : a.Money).Long(a == null ? 0 : a.Bank).Long(0).Int(0)
				.Byte(a == null ? 0 : a.Sex).Byte(a == null ? 0 : a.ImageNo)
				.Text(a == null ? "" : a.Signature, 128).Text(a == null ? "" : a.NickName, 64).Text(a == null ? "" : a.Type == (int)E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_NORMAL ? a.Name : a.AccountName, 64)
				.Byte(a != null && a.Password != null ? 1 : 0).Int(a == null ? 0 : a.VipLevel).Int(a == null ? 0 : a.Type)
				.Byte(0).Byte(0).Short(s.Hall.AreaID).Short(s.Hall.AgentID)
				.Int(0).Int(0).Int(0).Int(0)
				.Byte(a != null && a.BankPassword.Length > 0 ? 1 : 0).Byte(0)
				.Bytes(Rooms.Unfinished(a)).Int(0);
			s.Send((int)E_MSG_ID.MSG_ID_CS_OPEN_LOGIN, w.ToArray());
		}

		/// The static digest of the account's password as the client makes it (null: the account has none).
		public static string Digest(Account a)
		{
			return a.PasswordDigest ?? (a.Password == null ? null : CommonManager.GetMd5StaticLoginPasswd(a.Name, a.Password, CommonManager.mLoginSalt));
		}

		/// 16 bytes the client keeps and sends back in every CS head.
		static byte[] LoginState(Account a)
		{
			byte[] state = new byte[16];
			if (a != null) BitConverter.GetBytes(a.Uin).CopyTo(state, 0);
			return state;
		}

		// The heartbeat comes back as it came (CReqHeartBeatGamePara: one time stamp); in an experience room it counts
		// as play.
		static void HeartBeat(Session s, Request r)
		{
			Experience.HeartBeat(s.Account);
			CReqHeartBeatGamePara beat = CReqHeartBeatGamePara.CreateNew();
			beat.Decode(r.Frame, r.BodyStart);
			byte[] body = new byte[beat.GetLength()];
			beat.Encode(body, 0);
			s.Send(beat.GetMsgID(), body);
		}
	}
}
