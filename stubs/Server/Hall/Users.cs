// Stand-in for the game's friend and rank servers: the user record their replies carry (TUserInfo) and who is online.
namespace Server
{
	public static class Users
	{
		/// A TUserInfo in the order the client's friend, search and rank replies read it.
		public static Writer User(this Writer w, Account a, HallServer hall)
		{
			byte[] nick = System.Text.Encoding.UTF8.GetBytes(a.NickName ?? "");
			return w.Int(a.Uin).Int(0).Long(a.Money).Byte(a.Sex).Byte(a.ImageNo)
				.Byte(nick.Length).Bytes(nick).Byte(0)
				.Int(a.VipLevel).Byte(0).Byte(0).Byte(Online(hall, a.Uin) ? 1 : 0);
		}

		/// The hall connection the account is logged in on (null when away).
		public static Session SessionOf(HallServer hall, int uin)
		{
			foreach (Session s in hall.Sessions)
				if (s.Account != null && s.Account.Uin == uin) return s;
			return null;
		}

		/// Logged in on the hall or on the chat server.
		public static bool Online(HallServer hall, int uin)
		{
			return SessionOf(hall, uin) != null || (hall.Server.Chat != null && hall.Server.Chat.IsOnline(uin));
		}
	}
}
