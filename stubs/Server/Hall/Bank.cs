// Stand-in for the game's market server: bank save and withdraw, the bank password, transfers, the balance refresh and
// the exchange of bank money for lucky bombs, each checked against the account's bank password and balances.
using System.Collections.Generic;
using ComDef;

namespace Server
{
	public sealed class Bank : IHallPart
	{
		/// Result codes of the bank replies (GameManager.ServerBackPrompt shows the text keyed by the number).
		public const short NotEnoughMoney = -104;

		/// Account types of the requests: 1 coins, 2 the bank, 3 lucky bombs.
		const short Coins = 1, Safe = 2, LuckyBombs = 3;

		/// The transfer's type for coins (the client's RedPackageTranslateFrom 2); its others but 3 are the bank.
		const short TransferCoins = 2;

		/// The bank password a new account has: the client sends it as the old one when it sets the first.
		public const string FirstPassword = "123456";

		/// Coins one lucky bomb costs (the rate of account type 3).
		const long LuckyBombRate = 100;

		readonly Dictionary<int, long> luckyBombs = new Dictionary<int, long>();

		public void Register(HallServer hall)
		{
			hall.Bank = this;
			hall.On(E_MSG_ID.MSG_ID_SAVE_MONEY, Save);
			hall.On(E_MSG_ID.MSG_ID_GET_MONEY, Withdraw);
			hall.On(E_MSG_ID.MSG_ID_CHANGE_PASSWORD, SetPassword);
			hall.On(E_MSG_ID.MSG_ID_TRANSFER_MONEY, Transfer);
			hall.On(E_MSG_ID.MSG_ID_MONEY_REQUEST_CHANGE, Balance);
			hall.On(E_MSG_ID.MSG_ID_CS_PAYMENT_EXCHANGE_MONEY_TYPE, Exchange);
			hall.On(E_MSG_ID.MSG_ID_CS_PAYMENT_QUERY_ACCOUNT_TYPE_EXCHANGE_RATE, Rates);
		}

		/// The lucky bombs an account holds.
		long LuckyBombsOf(Account a)
		{
			lock (luckyBombs) { long n; return luckyBombs.TryGetValue(a.Uin, out n) ? n : 0; }
		}

		void AddLuckyBombs(Account a, long n)
		{
			lock (luckyBombs) luckyBombs[a.Uin] = LuckyBombsOf(a) + n;
		}

		/// The request's bank password (the dynamic digest of CommonManager.GenMd5SDyPasswd) against the account's.
		static bool PasswordRight(Account a, string sent, int time)
		{
			return a.BankPassword.Length > 0 && sent == CommonManager.GenMd5SDyPasswd(a.BankPassword, time, CommonManager.mstate);
		}

		/// CReqSaveMoneyToBankMsgPara: coins to the bank.
		void Save(Session s, Request r)
		{
			Move(s, r, (int)E_MSG_ID.MSG_ID_SAVE_MONEY, true);
		}

		/// CReqGetMoneyToBankMsgPara: the bank to coins.
		void Withdraw(Session s, Request r)
		{
			Move(s, r, (int)E_MSG_ID.MSG_ID_GET_MONEY, false);
		}

		/// Save and withdraw send the same body: size, uin, a short, the count, the time and the password digest.
		static void Move(Session s, Request r, int reply, bool toBank)
		{
			Reader b = r.Body();
			b.Int();
			Account a = s.Hall.Server.Accounts.Find(b.Int());
			b.Short();
			long count = b.Long();
			int time = b.Int();
			string password = b.Text(32);
			short result = Check(a, password, time, count, a == null ? 0 : toBank ? a.Money : a.Bank);
			if (result == 0 && toBank) { a.Money -= count; a.Bank += count; }
			else if (result == 0) { a.Bank -= count; a.Money += count; }
			s.Send(reply, Balances(result, a).ToArray());
		}

		static short Check(Account a, string password, int time, long count, long have)
		{
			if (a == null) return HallLogin.NoSuchAccount;
			if (!PasswordRight(a, password, time)) return HallLogin.WrongPassword;
			if (count <= 0 || count > have) return NotEnoughMoney;
			return 0;
		}

		/// The reply of save and withdraw (CRspSaveMoneyToBankMsgPara / CRspGetMoneyToBankMsgPara): size, result, uin, bank, treasure, coins.
		static Writer Balances(short result, Account a)
		{
			return new Writer().Int(34).Short(result).Int(a == null ? 0 : a.Uin)
				.Long(a == null ? 0 : a.Bank).Long(0).Long(a == null ? 0 : a.Money);
		}

		/// CReqSetPasswordMsgPara: the old password as a dynamic digest, the new one as the static digest the bank keeps.
		void SetPassword(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int();
			Account a = s.Hall.Server.Accounts.Find(b.Int());
			b.Short();
			int time = b.Int();
			string old = b.Text(32);
			string next = b.Text(32);
			short result = 0;
			if (a == null) result = HallLogin.NoSuchAccount;
			else
			{
				string now = a.BankPassword.Length > 0 ? a.BankPassword : CommonManager.GenMd5StaticPasswd(a.Uin, FirstPassword, CommonManager.mstate);
				if (old != CommonManager.GenMd5SDyPasswd(now, time, CommonManager.mstate)) result = HallLogin.WrongPassword;
				else a.BankPassword = next;
			}
			s.Send((int)E_MSG_ID.MSG_ID_CHANGE_PASSWORD, new Writer().Int(10).Short(result).Int(a == null ? 0 : a.Uin).ToArray());
		}

		/// CReqTransferMoneyToOtherMsgPara: from the sender's coins (type 2), lucky bombs (type 3) or bank (else) to the same of
		/// the receiver, the types as the client writes them (ConfigInfo.RedPackageTranslateFrom, UIFriendPanel.GetRedPackageValue).
		void Transfer(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int();
			Accounts accounts = s.Hall.Server.Accounts;
			Account a = accounts.Find(b.Int());
			int to = b.Int();
			short type = b.Short();
			short useType = b.Short();
			int sequence = b.Int();
			long count = b.Long();
			int time = b.Int();
			string password = b.Text(32);
			Account other = accounts.Find(to);
			short result = Check(a, password, time, count, a == null ? 0 : type == TransferCoins ? a.Money : type == LuckyBombs ? LuckyBombsOf(a) : a.Bank);
			if (result == 0 && (other == null || other == a)) result = HallLogin.NoSuchAccount;
			if (result == 0)
			{
				if (type == TransferCoins) { a.Money -= count; other.Money += count; }
				else if (type == LuckyBombs) { AddLuckyBombs(a, -count); AddLuckyBombs(other, count); }
				else { a.Bank -= count; other.Bank += count; }
				foreach (Session o in s.Hall.Sessions)
					if (o.Account == other) o.Send((int)E_MSG_ID.MSG_ID_MONEY_REQUEST_CHANGE, Refresh(0, other));
			}
			Writer w = new Writer().Int(56).Short(result).Int(a == null ? 0 : a.Uin).Int(to).Short(useType).Int(sequence)
				.Long(a == null ? 0 : a.Bank).Long(0).Long(a == null ? 0 : a.Money).Long(a == null ? 0 : LuckyBombsOf(a));
			s.Send((int)E_MSG_ID.MSG_ID_TRANSFER_MONEY, w.ToArray());
		}

		/// CReqGetUserMoneyDataMsgPara: the balances now (CRspReFlushMoneyMsgPara).
		void Balance(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int();
			Account a = s.Hall.Server.Accounts.Find(b.Int());
			s.Send((int)E_MSG_ID.MSG_ID_MONEY_REQUEST_CHANGE, Refresh(a == null ? HallLogin.NoSuchAccount : (short)0, a));
		}

		internal byte[] Refresh(short result, Account a)
		{
			return new Writer().Int(42).Short(result).Int(a == null ? 0 : a.Uin)
				.Long(a == null ? 0 : a.Bank).Long(0).Long(a == null ? 0 : a.Money).Long(a == null ? 0 : LuckyBombsOf(a)).ToArray();
		}

		/// CReqExchangeMoneyMsgPara: count units of the destination type, paid from the origin type at the rate of type 3.
		void Exchange(Session s, Request r)
		{
			Reader b = r.Body();
			b.Int();
			Account a = s.Hall.Server.Accounts.Find(b.Int());
			short from = b.Short();
			short to = b.Short();
			long count = b.Long();
			int time = b.Int();
			string password = b.Text(32);
			long cost = to == LuckyBombs ? count * LuckyBombRate : count;
			long have = a == null ? 0 : from == Safe ? a.Bank : from == Coins ? a.Money : LuckyBombsOf(a);
			short result = Check(a, password, time, count > 0 ? cost : 0, have);
			if (result == 0)
			{
				if (from == Safe) a.Bank -= cost;
				else if (from == Coins) a.Money -= cost;
				else AddLuckyBombs(a, -cost);
				if (to == Safe) a.Bank += count;
				else if (to == Coins) a.Money += count;
				else AddLuckyBombs(a, count);
			}
			s.Send((int)E_MSG_ID.MSG_ID_CS_PAYMENT_EXCHANGE_MONEY_TYPE, Refresh(result, a));
		}

		/// CReqQueryAccountTypeExchangeRateMsgPara: the rate of each account type (entry 3 is type 3, the lucky bombs).
		void Rates(Session s, Request r)
		{
			Writer w = new Writer().Short(0).Int(4);
			for (int type = 0; type < 4; type++) w.Int(type).Int(type == LuckyBombs ? LuckyBombRate : 1);
			s.Send((int)E_MSG_ID.MSG_ID_CS_PAYMENT_QUERY_ACCOUNT_TYPE_EXCHANGE_RATE, w.ToArray());
		}
	}
}
