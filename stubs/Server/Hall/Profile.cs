// Stand-in for the game's login server and user database, the player's own details: nickname, sex, head picture,
// signature (CReqUpdatePlayerInfoMsgPara), binding a guest's account name and password, and changing the login password.
using System.Collections.Generic;
using System.Text;
using ComDef;

namespace Server
{
	public sealed class Profile : IHallPart
	{
		/// The account name asked for belongs to another account; the account has bound a name already; a value the field can't take.
		public const short NameTaken = -121, AlreadyBound = -122, BadValue = -124;

		public void Register(HallServer hall)
		{
			hall.On(E_MSG_ID.MSG_ID_UPDATE_USERINFO, Update);
			hall.On(E_MSG_ID.MSG_ID_CS_AUTO_USER_SET_USERNAME_PASSWD, (s, r) => Bind(hall, s, r));
			hall.On(E_MSG_ID.MSG_ID_CS_USER_CHANGE_ACCOUNT_PASSWD, (s, r) => ChangePassword(hall, s, r));
		}

		// uin, time, the fields' bits, and their values joined by commas in the order of the bits. The reply
		// (CRspUpdatePlayerInfoMsgPara) carries the same bits and values, which the client then takes.
		static void Update(Session s, Request r)
		{
			CReqUpdatePlayerInfoMsgPara q = new CReqUpdatePlayerInfoMsgPara();
			q.Decode(r.Frame, r.BodyStart);
			Account a = s.Account;
			string[] values = Encoding.UTF8.GetString(q.m_szInfo, 0, q.m_usInfoLen).Split(',');
			List<int> bits = new List<int>();
			for (int bit = 1; bit != 0; bit <<= 1)
				if ((q.m_unFieldTypeBits & bit) != 0) bits.Add(bit);
			// Every value is checked before any is taken.
			bool ok = a != null && bits.Count == values.Length;
			for (int i = 0; ok && i < bits.Count; i++)
				ok = Valid((E_ACCOUNT_TABLE_FIELD_BIT)bits[i], values[i]);
			for (int i = 0; ok && i < bits.Count; i++)
			{
				E_ACCOUNT_TABLE_FIELD_BIT field = (E_ACCOUNT_TABLE_FIELD_BIT)bits[i];
				if (field == E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_NickName) a.NickName = values[i];
				else if (field == E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Sex) a.Sex = byte.Parse(values[i]);
				else if (field == E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_ImageNo) a.ImageNo = int.Parse(values[i]);
				else if (field == E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Signature) a.Signature = values[i];
			}
			short result = ok ? (short)0 : BadValue;
			byte[] info = new byte[q.m_usInfoLen];
			System.Array.Copy(q.m_szInfo, info, info.Length);
			s.Send((int)E_MSG_ID.MSG_ID_UPDATE_USERINFO, new Writer().Short(result).Int(q.m_unFieldTypeBits).Short(info.Length).Bytes(info).ToArray());
		}

		// The fields a player may change: a nickname not blank, sex 0 or 1, a head picture 1-255, a signature.
		static bool Valid(E_ACCOUNT_TABLE_FIELD_BIT field, string v)
		{
			int n;
			switch (field)
			{
				case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_NickName: return v.Trim().Length > 0;
				case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Sex: return v == "0" || v == "1";
				case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_ImageNo: return int.TryParse(v, out n) && n >= 1 && n <= 255;
				case E_ACCOUNT_TABLE_FIELD_BIT.E_ACCOUNT_TABLE_FIELD_BIT_Signature: return true;
				default: return false;
			}
		}

		// CReqAutoUserSetAccountInfo: the account name and the password's static digest, for an account made without
		// them (guest, QQ, WeChat). Afterwards the account also signs in with that name and password.
		static void Bind(HallServer hall, Session s, Request r)
		{
			Reader b = r.Body();
			string name = b.Text(64);
			string digest = b.Text(32);
			Account a = s.Account;
			short result = 0;
			if (a == null || a.AccountName != null || a.Type == (int)E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_NORMAL) result = AlreadyBound;
			else if (name.Length == 0 || !hall.Server.Accounts.AddName(a, name)) result = NameTaken;
			else
			{
				a.AccountName = name;
				a.PasswordDigest = digest;
			}
			s.Send((int)E_MSG_ID.MSG_ID_CS_AUTO_USER_SET_USERNAME_PASSWD, new Writer().Short(result).ToArray());
		}

		// CReqUserChangeAccountPassword: account name, the old password as at login (dynamic digest), the new one's
		// static digest, the time of the old one's digest.
		static void ChangePassword(HallServer hall, Session s, Request r)
		{
			Reader b = r.Body();
			string name = b.Text(64);
			string old = b.Text(32);
			string digest = b.Text(32);
			int time = b.Int();
			Account a = hall.Server.Accounts.Find(name);
			short result = 0;
			if (a == null || a != s.Account || HallLogin.Digest(a) == null) result = HallLogin.NoSuchAccount;
			else if (old != CommonManager.GetMd5SDyLoginPasswd(HallLogin.Digest(a), time, CommonManager.mLoginSalt)) result = HallLogin.WrongPassword;
			else a.PasswordDigest = digest;
			s.Send((int)E_MSG_ID.MSG_ID_CS_USER_CHANGE_ACCOUNT_PASSWD, new Writer().Short(result).ToArray());
		}
	}
}
