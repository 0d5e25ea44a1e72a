// Stand-in for the landlord app's servers (100003300) on the hall server's loopback address: the centre server (B) hands out the hall server's
// address, the hall server (Z) logs in, registers, lists rooms and levels, refreshes the user, keeps the bank and takes
// feedback, the room server (W) takes the room logon. Accounts are the server stand-in's own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml.Linq;
using Define_100003300;
using UnityEngine.StandIn;

namespace Server.LandlordApp
{
	public sealed class AppServers : IDisposable
	{
		/// The ports the Player hands the app in its start extras (bServerAddress, phoneHallExtrasValue), at Address.
		public const int BPort = 13025, ZPort = 13026, WPort = 13027;
		/// The app's own game id, as its room list request names it.
		public const uint GameNameID = 10003300;

		readonly Server server;
		readonly IPAddress address;
		/// The password digests of the accounts registered through the app (the app sends no plain password).
		readonly Dictionary<string, string> registered = new Dictionary<string, string>();
		public readonly AppListener B, Z, W;

		internal AppServers(Server server)
		{
			this.server = server;
			address = Address(server.Assets);
			try
			{
				B = new AppListener(server, "app B", address, BPort);
				Z = new AppListener(server, "app Z", address, ZPort);
				W = new AppListener(server, "app W", address, WPort);
			}
			catch
			{
				Dispose();
				throw;
			}
			B.Connected = SendHallAddresses;
			Z.Connected = link => link.Send(MDM.MDM_CONNECT, MDM.ASS_CONNECT_SUCCESS);
			Z.On(MDM.MDM_CONNECT, MDM.ASS_CONNECT_S, (link, h, b) => link.Send(MDM.MDM_CONNECT, MDM.ASS_CONNECT_ERROR));
			Z.On(MDM.MDM_CONNECT, (int)ASS_MSG_TYPE.ASS_NET_TEST, (link, h, b) => { });
			Z.On(MDM.MDM_GP_LOGON, MDM.ASS_GP_LOGON_BY_NAME, Logon);
			Z.On(MDM.MDM_GP_LOGON, MDM.ASS_GP_REGISTER, Register);
			Z.On(MDM.MDM_GP_LIST, MDM.ASS_GP_LIST_ROOMLIST, RoomList);
			Z.On(MDM.MDM_GR_LEVEL, MDM.ASS_REQ_LEVEL, Levels);
			Z.On(MDM.MDM_GP_USERREFLASH, MDM.ASS_GP_USER_REQ, (link, h, b) => { if (link.Account != null) Refresh(link); });
			Z.On((int)MAIN_MSG_TYPE.MDM_GP_MONEY, (int)ASS_MSG_TYPE.ASS_GR_CHECK_IN, Deposit);
			Z.On((int)MAIN_MSG_TYPE.MDM_GP_MONEY, (int)ASS_MSG_TYPE.ASS_GR_CHECK_OUT, Withdraw);
			Z.On((int)MAIN_MSG_TYPE.MDM_GP_PLAYER_2_GM, (int)ASS_MSG_TYPE.ASS_GP_USER_SUGGESTION, Feedback);
			W.On((int)MAIN_MSG_TYPE.MDM_GP_LOGON, (int)ASS_MSG_TYPE.ASS_GR_LOGON_BY_ID, RoomLogon);
		}

		/// The address of the app's servers: the hall server's (data_hot's ipadress) in the data under the Assets folder.
		public static IPAddress Address(string assets)
		{
			string file = Path.Combine(assets, "Web", "Phone", "AssetBundle", "Android2.0", "Phone", "Phone.zip", "Phone", "data_hot.u3d");
			foreach (StandInBundle.Entry e in StandInBundle.Parse(File.ReadAllBytes(file)))
				if (e.Type == "TextAsset")
				{
					IPAddress ip = IPAddress.Parse(XDocument.Parse(e.Text).Root.Element("ipadress").Attribute("ip").Value.Trim());
					if (!IPAddress.IsLoopback(ip)) throw new ArgumentException("the app's servers listen on the loopback only, not on " + ip);
					return ip;
				}
			throw new InvalidDataException(file + " holds no text asset");
		}

		/// The "host:port" of the server stand-in's web site (customerInfo.xml's xmlLoadUrl), which also answers for the app's
		/// own web site (ConfigInfo.WEB_SERVER_URL).
		public static string Web(string assets)
		{
			XElement url = XDocument.Load(Path.Combine(assets, "StreamingAssets", "customerInfo.xml")).Root.Element("xmlLoadUrl");
			return new Uri(url.Attribute("item").Value.Trim()).Authority;
		}

		// B: on connect, the hall servers' addresses (GwAddrInfo[]); the client then closes.
		void SendHallAddresses(AppLink link)
		{
			GwAddrInfo z = new GwAddrInfo { szGwIP = CommonManager.StringToByteArray(address.ToString(), 50), iPort = ZPort };
			link.Send((int)MAIN_MSG_TYPE.MDM_BSRV_GW_ADDR_LIST, 1, z);
		}

		/// The lowercase hex MD5 the app sends for a password (CommonManager.EncryptPwd).
		static string Md5(string password)
		{
			string hex = "";
			foreach (byte b in CommonManager.EncryptPwd(password ?? "")) hex += b.ToString("x2");
			return hex;
		}

		string PasswordMd5(Account a)
		{
			string md5;
			if (a.Password != null) return Md5(a.Password);
			return registered.TryGetValue(a.Name, out md5) ? md5 : null;
		}

		// Z (100,1): MSG_GP_S_LogonByNameStruct; a wrong name or password comes back as (100,6) with the reason in the handle code.
		void Logon(AppLink link, NetMessageHead head, byte[] body)
		{
			MSG_GP_S_LogonByNameStruct req = DataParse_100003300.BytesToStruct<MSG_GP_S_LogonByNameStruct>(body);
			Account a = server.Accounts.Find(CommonManager.ByteArrayToString(req.szName));
			string md5 = a == null ? null : PasswordMd5(a);
			if (md5 == null) { link.Send(MDM.MDM_GP_LOGON, MDM.ASS_GP_LOGON_ERROR, null, (int)ERROR_CODE.ERR_GP_USER_NO_FIND); return; }
			if (md5 != CommonManager.ByteArrayToString(req.szMD5Pass)) { link.Send(MDM.MDM_GP_LOGON, MDM.ASS_GP_LOGON_ERROR, null, (int)ERROR_CODE.ERR_GP_USER_PASS_ERROR); return; }
			LoggedOn(link, a);
		}

		void LoggedOn(AppLink link, Account a)
		{
			link.Account = a;
			MSG_GP_R_LogonResult r = new MSG_GP_R_LogonResult(0);
			r.dwUserID = a.Uin;
			r.bLogoID = a.ImageNo;
			r.bBoy = a.Sex;
			r.szName = CommonManager.StringToByteArray(a.Name, 61);
			r.nickName = CommonManager.StringToByteArray(a.NickName ?? a.Name, 32);
			r.szMD5Pass = CommonManager.StringToByteArray(PasswordMd5(a), 50);
			r.dwMoney = (int)a.Money;
			r.dwBank = (int)a.Bank;
			r.iGameLevel = 1;
			r.iMaxLevelExp = Levels()[0].iMaxExpVal;
			r.iVipLevel = a.VipLevel;
			link.Send(MDM.MDM_GP_LOGON, MDM.ASS_GP_LOGON_SUCCESS, r);
		}

		// Z (100,11): MSG_C_REG_QUICK; the answer (100,11) carries the reason in the handle code (0: made, 1: the name is
		// taken, 2/3: empty name or password); a new account is logged in at once.
		void Register(AppLink link, NetMessageHead head, byte[] body)
		{
			MSG_C_REG_QUICK req = DataParse_100003300.BytesToStruct<MSG_C_REG_QUICK>(body);
			string name = CommonManager.ByteArrayToString(req.szName);
			string md5 = CommonManager.ByteArrayToString(req.szMD5Pass);
			int code = name.Length == 0 ? 2 : md5.Length == 0 ? 3 : server.Accounts.Find(name) != null ? 1 : 0;
			link.Send(MDM.MDM_GP_LOGON, MDM.ASS_GP_REGISTER, null, code);
			if (code != 0) return;
			registered[name] = md5;
			LoggedOn(link, server.Accounts.Add(name, null, CommonManager.ByteArrayToString(req.nickName), server.Accounts.StartMoney));
		}

		// Z (101,3): the rooms of the asked game, one a level, all on the room server W. The list goes as one part
		// (ERR_GP_LIST_PART): the finishing code would send the client straight into the level-0 room.
		void RoomList(AppLink link, NetMessageHead head, byte[] body)
		{
			MSG_GP_GETROOMList1 req = DataParse_100003300.BytesToStruct<MSG_GP_GETROOMList1>(body);
			List<byte> answer = new List<byte>(DataParse_100003300.StructToBytes(req.sItem));
			if (req.sItem.uNameID == GameNameID)
			{
				string[] names = { "新手场", "初级场", "中级场" };
				int[] least = { 0, 10000, 100000 };
				for (int level = 0; level < names.Length; level++)
				{
					ComRoomInfo room = new ComRoomInfo
					{
						uKindID = req.sItem.uKindID, uNameID = GameNameID, uRoomID = 3300 + level, uDeskPeople = 3, uDeskCount = 30,
						uServicePort = WPort, szGameRoomName = CommonManager.StringToByteArray(names[level], 61),
						iBasePoint = 10 << level, iLessMoney2Enter = least[level], szProxySrvIP = new uint[10], iRoomLevel = level,
					};
					room.Head.uSize = (uint)DataParse_100003300.GetStructLength<ComRoomInfo>();
					room.szProxySrvIP[0] = BitConverter.ToUInt32(address.GetAddressBytes(), 0);
					answer.AddRange(DataParse_100003300.StructToBytes(room));
				}
			}
			link.Send(MDM.MDM_GP_LIST, MDM.ASS_GP_LIST_ROOMLIST, answer.ToArray(), (int)ERROR_CODE.ERR_GP_LIST_PART);
		}

		static MSG_LEVEL_ITEM[] Levels()
		{
			MSG_LEVEL_ITEM[] levels = new MSG_LEVEL_ITEM[5];
			for (int i = 0; i < levels.Length; i++) levels[i] = new MSG_LEVEL_ITEM { iLevel = i + 1, iMaxExpVal = 100 * (i + 1) * (i + 1) };
			return levels;
		}

		// Z (16777224,1): the level table (an int count, then MSG_LEVEL_ITEM[]) and the level rewards (none).
		void Levels(AppLink link, NetMessageHead head, byte[] body)
		{
			MSG_LEVEL_ITEM[] levels = Levels();
			List<byte> list = new List<byte>(BitConverter.GetBytes(levels.Length));
			foreach (MSG_LEVEL_ITEM l in levels) list.AddRange(DataParse_100003300.StructToBytes(l));
			link.Send(MDM.MDM_GR_LEVEL, MDM.ASS_LEVELLIST_RSP, list.ToArray());
			link.Send(MDM.MDM_GR_LEVEL, MDM.ASS_LEVELREWARD_RSP, BitConverter.GetBytes(0));
		}

		// Z (113,2): the user's money and bank now.
		void Refresh(AppLink link)
		{
			Account a = link.Account;
			MSG_GP_USER_REFLASH r = new MSG_GP_USER_REFLASH { dwUserID = a.Uin, dwMoney = (int)a.Money, dwBank = (int)a.Bank, iLevel = 1, iMaxExpVal = Levels()[0].iMaxExpVal, iVipLevel = a.VipLevel };
			link.Send(MDM.MDM_GP_USERREFLASH, MDM.ASS_GP_USER_FLASH, r);
		}

		// Z (16777218,3): MSG_GR_S_CheckMoney, wallet to bank; the result (PutInMoneyStatusResults) in the handle code,
		// then the new balances.
		void Deposit(AppLink link, NetMessageHead head, byte[] body)
		{
			MSG_GR_S_CheckMoney req = DataParse_100003300.BytesToStruct<MSG_GR_S_CheckMoney>(body);
			Account a = link.Account;
			bool ok = a != null && req.uCount > 0 && req.uCount <= a.Money;
			if (ok) { a.Money -= req.uCount; a.Bank += req.uCount; }
			link.Send((int)MAIN_MSG_TYPE.MDM_GP_MONEY, (int)ASS_MSG_TYPE.ASS_GR_CHECK_IN, null, (int)(ok ? Library_100003300.PutInMoneyStatusResults.ASS_GR_CHECKIN_SUCCESS : Library_100003300.PutInMoneyStatusResults.ASS_GR_CHECKIN_ERROR));
			if (ok) Refresh(link);
		}

		// Z (16777218,2): MSG_GR_S_CheckMoneyWithPwd_t, bank to wallet behind the bank password (the login password
		// while no bank password is set); the result (PutOutMoneyStatusResults) in the handle code, then the new balances.
		void Withdraw(AppLink link, NetMessageHead head, byte[] body)
		{
			MSG_GR_S_CheckMoneyWithPwd_t req = DataParse_100003300.BytesToStruct<MSG_GR_S_CheckMoneyWithPwd_t>(body);
			Account a = link.Account;
			Library_100003300.PutOutMoneyStatusResults result;
			if (a == null) result = Library_100003300.PutOutMoneyStatusResults.ASS_GR_CHECKOUT_ERROR;
			else if (CommonManager.ByteArrayToString(req.szMD5Pass) != (a.BankPassword.Length > 0 ? Md5(a.BankPassword) : PasswordMd5(a))) result = Library_100003300.PutOutMoneyStatusResults.ASS_GR_PASSWORD_ERROR;
			else if (req.uCount == 0 || req.uCount > a.Bank) result = Library_100003300.PutOutMoneyStatusResults.ASS_GR_BANK_NOT_MONEY;
			else
			{
				a.Bank -= req.uCount;
				a.Money += req.uCount;
				result = Library_100003300.PutOutMoneyStatusResults.ASS_GR_CHECKOUT_SUCCESS;
			}
			link.Send((int)MAIN_MSG_TYPE.MDM_GP_MONEY, (int)ASS_MSG_TYPE.ASS_GR_CHECK_OUT, null, (int)result);
			if (result == Library_100003300.PutOutMoneyStatusResults.ASS_GR_CHECKOUT_SUCCESS) Refresh(link);
		}

		// Z (121,8): a suggestion (C_USER_SUGGESTION); handle code 0 taken, 1 too short, 2 no user.
		void Feedback(AppLink link, NetMessageHead head, byte[] body)
		{
			Game_12101100.C_USER_SUGGESTION req = DataParse_100003300.BytesToStruct<Game_12101100.C_USER_SUGGESTION>(body);
			string text = CommonManager.ByteArrayToString(req.szUserSuggestion);
			int code = link.Account == null ? 2 : CommonManager.StringToByteArray(text).Length < 10 ? 1 : 0;
			if (code == 0) server.Log("app Z: feedback from " + link.Account.Name + ": " + text);
			link.Send((int)MAIN_MSG_TYPE.MDM_GP_PLAYER_2_GM, (int)ASS_MSG_TYPE.ASS_GP_USER_SUGGESTION, null, code);
		}

		// W (100,5): MSG_GR_S_RoomLogon; the user and password digest must match an account: (100,2) in, else (100,3).
		void RoomLogon(AppLink link, NetMessageHead head, byte[] body)
		{
			MSG_GR_S_RoomLogon req = DataParse_100003300.BytesToStruct<MSG_GR_S_RoomLogon>(body);
			Account a = server.Accounts.Find(req.dwUserID);
			bool ok = a != null && PasswordMd5(a) == CommonManager.ByteArrayToString(req.szMD5Pass);
			if (ok) link.Account = a;
			link.Send((int)MAIN_MSG_TYPE.MDM_GP_LOGON, (int)(ok ? ASS_MSG_TYPE.ASS_GR_LOGON_SUCCESS : ASS_MSG_TYPE.ASS_GR_LOGON_ERROR));
		}

		public void Dispose()
		{
			B?.Dispose();
			Z?.Dispose();
			W?.Dispose();
		}
	}
}
