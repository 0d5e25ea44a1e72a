// Stand-in for the game server of the landlord game 10003300 (the hall's 100003300): sit with two robots, agree, deal
// 17 cards a seat, call the landlord, the back cards, play tricks by the game's own card rules (CUpGradeGameLogic), settle.
using System;
using System.Collections.Generic;
using GameDefine_100003300;
using G = Game_10306600;
using L = CUpGradeGameLogic;

namespace Server
{
	/// The round: the player calls first; a robot takes the landlord when the player doesn't call. The robots think a
	/// moment, then play the smallest hand that beats the table (the game's own hint, CUpGradeGameLogic.AutoOutCard) or
	/// pass. The winner's side takes the base times the multiple (back cards, bombs, spring) from each farmer.
	public sealed class Game_10003300 : TableRound
	{
		public override uint GameId { get { return 10003300; } }

		/// Seconds the client's clocks count (GameStation_2); the base of the room.
		public const int BeginTime = 30, ThinkTime = 15, CallScoreTime = 10, DiFen = 100;
		public const long RobotMoney = 100000;
		/// Game seconds a robot thinks before it plays, while the cards on the table stay in sight; the game clock
		/// moves by the Player's heartbeats (5 s), so the play comes with the first heartbeat after that.
		public const double RobotThinkTime = 1.5;

		enum Phase { Wait, Call, Play }

		sealed class DdzTable : Table
		{
			internal Phase Phase;
			internal readonly List<byte>[] Hands = new List<byte>[3];
			internal readonly long[] Money = new long[3];
			internal byte[] Back;
			internal int Landlord, Turn, BigSeat, Passes, Bombs, ShowMul = 1;
			internal byte[] Big = new byte[0];
			internal readonly int[] Played = new int[3];
		}

		protected override Table Open(Session s, int station) { return new DdzTable { Station = station }; }

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			DdzTable t = (DdzTable)table;
			if (main == 150 && assistant == 1) Sit(t);
			else if (main != 180) return;
			else if (assistant == (uint)ASS_GAME_MSG_TYPE.ASS_GM_AGREE_GAME) Agree(t);
			else if (assistant == (uint)MsgID.QIANG_MSG) Call(t, Read<CallScoreStruct>(data).iValue > 0);
			else if (assistant == (uint)MsgID.SEND_CARD_MSG) PlayerOut(t, Read<G.OutCardStruct>(data));
			else if (assistant == (uint)MsgID.SHOW_MSG) Show(t, Read<ShowCardStruct>(data).iValue);
			else if (assistant == (uint)MsgID.AUTO) Send(t, (uint)MsgID.AUTO, new AutoStruct { bDeskStation = (byte)t.Station, bAuto = Read<AutoStruct>(data).bAuto });
			else if (assistant == (uint)NetMessageDefine.ASS_NORMAL_TALK && data.Length <= DataParse.GetStructLength<MSG_GR_RS_NormalTalk>()) Send(t, assistant, data);
		}

		IEnumerable<int> Robots(DdzTable t)
		{
			for (int i = 1; i < 3; i++) yield return (t.Station + i) % 3;
		}

		// Sitting down: two robots take the other seats and are ready; the table waits for the player.
		void Sit(DdzTable t)
		{
			t.Phase = Phase.Wait;
			foreach (int r in Robots(t))
			{
				if (t.Money[r] == 0) t.Money[r] = RobotMoney;
				SeatRobot(t, r, "Robot" + r, t.Money[r]);
			}
			t.Money[t.Station] = t.S.Account.Money;
			GameStation_2 st = new GameStation_2
			{
				bGameStation = (byte)GAME_STATE.GS_WAIT_ARGEE, iBeginTime = BeginTime, iThinkTime = ThinkTime, iCallScoreTime = CallScoreTime,
				DiFen = DiFen, moneyArray = (long[])t.Money.Clone(), bArgee = new byte[3],
			};
			foreach (int r in Robots(t)) st.bArgee[r] = 1;
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GM_GAME_STATION, st);
		}

		static MSG_GR_R_UserAgree Agreed(int station) { return new MSG_GR_R_UserAgree { bDeskStation = (byte)station, bAgreeGame = 1 }; }

		// The player is ready: deal a shuffled pack (suit in the high nibble, 1-13 in the low; jokers 0x4E, 0x4F), three back
		// cards aside; the player sees only their own hand. The player is asked first to call.
		void Agree(DdzTable t)
		{
			if (t.Phase != Phase.Wait) return;
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GM_AGREE_GAME, Agreed(t.Station));
			List<byte> pack = new List<byte> { 0x4E, 0x4F };
			for (int suit = 0; suit < 4; suit++)
				for (int n = 1; n <= 13; n++) pack.Add((byte)(suit << 4 | n));
			Random rnd = new Random();
			for (int i = pack.Count - 1; i > 0; i--)
			{
				int j = rnd.Next(i + 1);
				byte c = pack[i]; pack[i] = pack[j]; pack[j] = c;
			}
			SendAllStruct deal = new SendAllStruct { iUserCardCount = new byte[3], iUserCardList = new byte[54] };
			for (int s = 0; s < 3; s++)
			{
				t.Hands[s] = pack.GetRange(s * 17, 17);
				Sort(t.Hands[s]);
				deal.iUserCardCount[s] = 17;
				if (s == t.Station) t.Hands[s].CopyTo(deal.iUserCardList, s * 17);
			}
			t.Back = pack.GetRange(51, 3).ToArray();
			t.Big = new byte[0];
			t.Passes = t.Bombs = 0;
			t.ShowMul = 1;
			Array.Clear(t.Played, 0, 3);
			t.Phase = Phase.Call;
			Send(t, (uint)MsgID.BEGIN_MSG, new BeginUpgradeStruct { szTaskInfo = new byte[100], iTaskMul = 1 });
			Send(t, (uint)MsgID.SEND_ALL_MSG, deal);
			Send(t, (uint)MsgID.QIANG_MSG, new CallScoreStruct { bDeskStation = (byte)t.Station });
		}

		static void Sort(List<byte> hand)
		{
			byte[] a = hand.ToArray();
			L.SortCard(a, null, (byte)a.Length);
			hand.Clear();
			hand.AddRange(a);
		}

		// The player shows the hand while the cards are dealt: the multiple the client offers counts in the settlement.
		void Show(DdzTable t, int value)
		{
			if (t.Phase != Phase.Call || value <= 1) return;
			t.ShowMul = Math.Max(t.ShowMul, value);
			ShowCardStruct m = new ShowCardStruct(0) { bDeskStation = (byte)t.Station, iValue = value, iCardCount = (byte)t.Hands[t.Station].Count };
			t.Hands[t.Station].CopyTo(m.iCardList);
			Send(t, (uint)MsgID.SHOW_RES_MSG, m);
		}

		// The player calls (3) or not; when not, the next robot calls and becomes the landlord.
		void Call(DdzTable t, bool call)
		{
			if (t.Phase != Phase.Call) return;
			Send(t, (uint)MsgID.CALL_SCORE_MSG, new CallScoreStruct { bDeskStation = (byte)t.Station, iValue = call ? 3 : 0 });
			int landlord = t.Station;
			if (!call)
			{
				landlord = (t.Station + 1) % 3;
				Send(t, (uint)MsgID.CALL_SCORE_MSG, new CallScoreStruct { bDeskStation = (byte)landlord, iValue = 3 });
			}
			t.Landlord = landlord;
			Send(t, (uint)MsgID.UPGRADE_STATION_MSG, new RobNTStruct { bDeskStation = (byte)landlord, iValue = 3 });
			t.Hands[landlord].AddRange(t.Back);
			Sort(t.Hands[landlord]);
			BackCardExStruct back = new BackCardExStruct { iGiveBackPeople = (byte)landlord, iBackCardCount = 3, iBackCard = new byte[5] };
			t.Back.CopyTo(back.iBackCard, 0);
			Send(t, (uint)MsgID.BACK_CARD_EX_MSG, back);
			t.Phase = Phase.Play;
			t.Turn = t.BigSeat = landlord;
			Send(t, (uint)MsgID.SEND_RESULT_MSG, new G.BeginPlayStruct(0) { iOutDeskStation = (byte)landlord });
			if (landlord != t.Station) RobotTurn(t);
		}

		// The player's cards (none: a pass), checked against the hand and the table by the game's own rule.
		void PlayerOut(DdzTable t, G.OutCardStruct m)
		{
			if (t.Phase != Phase.Play || t.Turn != t.Station) return;
			int n = Math.Max(0, Math.Min(m.iCardCount, 20));
			byte[] cards = new byte[n];
			Array.Copy(m.iCardList, cards, n);
			List<byte> hand = t.Hands[t.Station];
			List<byte> left = new List<byte>(hand);
			bool inHand = true;
			foreach (byte c in cards) inHand &= left.Remove(c);
			bool leading = t.Big.Length == 0;
			bool ok = n == 0 ? !leading : inHand && L.CanOutCard(cards, n, t.Big, t.Big.Length, hand.ToArray(), hand.Count, leading);
			if (!ok) { YourTurn(t); return; }
			Out(t, t.Station, cards);
		}

		// A robot's turn, after it has thought a moment.
		void RobotTurn(DdzTable t)
		{
			After(t, RobotThinkTime, _ => { if (t.Phase == Phase.Play) RobotOut(t); });
		}

		// A robot's play: lead its lowest rank, or play the smallest hand that beats the table, else pass.
		void RobotOut(DdzTable t)
		{
			List<byte> hand = t.Hands[t.Turn];
			byte[] buffer = new byte[54];
			hand.CopyTo(buffer);
			byte[] result = new byte[54];
			int n = 0;
			L.AutoOutCard(buffer, hand.Count, t.Big, t.Big.Length, result, ref n, t.Big.Length == 0);
			byte[] cards = new byte[n];
			Array.Copy(result, cards, n);
			Out(t, t.Turn, cards);
		}

		void Out(DdzTable t, int seat, byte[] cards)
		{
			List<byte> hand = t.Hands[seat];
			if (cards.Length > 0)
			{
				foreach (byte c in cards) hand.Remove(c);
				t.Big = cards;
				t.BigSeat = seat;
				t.Passes = 0;
				t.Played[seat]++;
				if (L.GetCardShape(cards, cards.Length) >= 39)
				{
					t.Bombs++;
					Send(t, (uint)MsgID.RATE_MSG, new AwardPointStruct { bDeskStation = (byte)seat, iBombNum = t.Bombs });
				}
			}
			else t.Passes++;
			OutCardMsg m = new OutCardMsg
			{
				bDeskStation = (byte)seat, iCardCount = (byte)cards.Length, iCardList = new byte[45],
				iCardHandCount = (byte)t.Hands[t.Station].Count, iCardHand = new byte[45],
				iCardOutHandCount = (byte)hand.Count, iCardOutCard = new byte[45], iBombCount = t.Bombs, bLastCard = (byte)(hand.Count == 0 ? 1 : 0),
			};
			cards.CopyTo(m.iCardList, 0);
			t.Hands[t.Station].CopyTo(m.iCardHand);
			if (seat == t.Station) hand.CopyTo(m.iCardOutCard);
			Send(t, (uint)MsgID.BACK_OUT_CARD_MSG, m);
			if (hand.Count == 0) { End(t, seat); return; }
			if (cards.Length > 0 && hand.Count <= 2) Send(t, (uint)MsgID.ALARM_MSG, new tagJingBao { nDeskStation = seat, iCardCount = hand.Count });

			if (t.Passes == 2)
			{
				// Both others passed: the trick goes to the last player, who leads a new one.
				t.Turn = t.BigSeat;
				t.Big = new byte[0];
				t.Passes = 0;
				Send(t, (uint)MsgID.NEW_TURN_MSG, new NewTurnStruct { bDeskStation = (byte)t.Turn });
				if (t.Turn != t.Station) RobotTurn(t);
				return;
			}
			t.Turn = (seat + 1) % 3;
			if (t.Turn == t.Station) YourTurn(t);
			else
			{
				Send(t, (uint)MsgID.SEND_CARD_MSG, new OutCardMsg { bDeskStation = (byte)seat, iNextDeskStation = (byte)t.Turn, iCardList = new byte[45], iCardHand = new byte[45], iCardOutCard = new byte[45] });
				RobotTurn(t);
			}
		}

		// The player's turn: the hand comes with it (the client takes it as its own).
		void YourTurn(DdzTable t)
		{
			List<byte> hand = t.Hands[t.Station];
			OutCardMsg m = new OutCardMsg { bDeskStation = (byte)t.Station, iNextDeskStation = (byte)t.Station, iCardCount = (byte)hand.Count, iCardList = new byte[45], iCardHand = new byte[45], iCardOutCard = new byte[45] };
			hand.CopyTo(m.iCardList);
			Send(t, (uint)MsgID.SEND_CARD_MSG, m);
		}

		// The seat that played out its hand wins for its side: each farmer pays or gets the base times the multiple (the back
		// cards' multiple, twice per bomb, twice for a spring, the shown hand's multiple); the landlord the sum. A spring:
		// the farmers never played; a reverse spring: the landlord played only its first hand.
		void End(DdzTable t, int winner)
		{
			bool landlordWins = winner == t.Landlord;
			byte chunTian = 0, fanChun = 0;
			int farmersPlayed = 0;
			for (int s = 0; s < 3; s++) if (s != t.Landlord) farmersPlayed += t.Played[s];
			if (landlordWins && farmersPlayed == 0) chunTian = 1;
			if (!landlordWins && t.Played[t.Landlord] == 1) fanChun = 1;
			long mul = L.GetBkCardMul(L.GetBkCardShape(t.Back, 3)) * (1L << t.Bombs) * t.ShowMul * (chunTian + fanChun > 0 ? 2 : 1);
			int[] points = new int[3];
			for (int s = 0; s < 3; s++)
			{
				if (s == t.Landlord) continue;
				long pay = DiFen * mul;
				// Nobody pays more than they have.
				pay = Math.Min(pay, Math.Min(t.Money[s], t.Money[t.Landlord] / 2));
				points[s] = (int)(landlordWins ? -pay : pay);
				points[t.Landlord] -= points[s];
			}
			for (int s = 0; s < 3; s++) t.Money[s] += points[s];
			t.S.Account.Money += points[t.Station];
			t.Phase = Phase.Wait;
			Send(t, (uint)MsgID.GAME_END_MSG, new GameEndStruct
			{
				iTurePoint = points, iTax = new int[3], iSpecialTaskMul = new[] { 1, 1, 1 }, bChunTian = chunTian, bFanChun = fanChun,
			});
		}
	}
}
