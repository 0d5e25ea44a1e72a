// Stand-in for the game's servers: the accounts, kept in memory (passwords, money, bank, mail, friends).
using System.Collections.Generic;

namespace Server
{
	public sealed class Account
	{
		public int Uin;
		/// The login name; a guest's is its device id, a QQ/WeChat user's "GUID_qq_…"/"GUID_wechat_…".
		public string Name;
		/// Plain; null for accounts that sign in without one (guest, QQ, WeChat).
		public string Password;
		public string NickName;
		/// The E_ACCOUNT_TYPE it was made with.
		public int Type;
		public long Money;
		public long Bank;
		/// Seconds left to play in the experience rooms (the level of flag 1), told in whole minutes.
		public int ExperienceSeconds = Experience.Minutes * 60;
		public string BankPassword = "";
		public byte Sex = 1;
		public int ImageNo;
		/// The signature the player wrote in the profile; the login reply carries it.
		public string Signature = "";
		public int VipLevel;
		/// The account name a guest or QQ/WeChat user bound (CReqAutoUserSetAccountInfo); null until then.
		public string AccountName;
		/// The client's static digest of name and password (CommonManager.GetMd5StaticLoginPasswd), kept when the
		/// password came as a digest (binding, password change); null: made from Password.
		public string PasswordDigest;
		/// The recommend code the last login carried (CReqOpenLoginMsgPara.m_unTime; 0: none).
		public int RecommendCode;
		public readonly List<Mail> Mails = new List<Mail>();
		public readonly List<int> Friends = new List<int>();
	}

	public sealed class Mail
	{
		public int Id;
		public string Title, Text;
		public bool Read;
		/// When it was sent (a time stamp as CommonManager.DateTimeToStamp gives).
		public int Time = CommonManager.DateTimeToStamp();
	}

	public sealed class Accounts
	{
		readonly object gate = new object();
		readonly Dictionary<string, Account> byName = new Dictionary<string, Account>();
		readonly Dictionary<int, Account> byUin = new Dictionary<int, Account>();
		int nextUin = 10001;

		/// What a new account gets on its first login.
		public long StartMoney = 10000;

		public Accounts()
		{
			Add("demo", "123456", "Demo", 100000);
			Add("test01", "123456", "Test01", 50000);
		}

		public Account Add(string name, string password, string nickName, long money, int type = 0)
		{
			lock (gate)
			{
				Account a = new Account { Uin = nextUin++, Name = name, Password = password, NickName = nickName, Money = money, Type = type };
				byName[name] = a;
				byUin[a.Uin] = a;
				return a;
			}
		}

		public Account Find(string name)
		{
			lock (gate) { Account a; return byName.TryGetValue(name, out a) ? a : null; }
		}

		public Account Find(int uin)
		{
			lock (gate) { Account a; return byUin.TryGetValue(uin, out a) ? a : null; }
		}

		/// Every account, in the order they were made.
		public Account[] All()
		{
			lock (gate) { Account[] all = new Account[byUin.Count]; byUin.Values.CopyTo(all, 0); return all; }
		}

		/// Lets the account sign in under a second name too (a bound account name); false when the name is taken.
		public bool AddName(Account a, string name)
		{
			lock (gate)
			{
				if (byName.ContainsKey(name)) return false;
				byName[name] = a;
				return true;
			}
		}
	}
}
