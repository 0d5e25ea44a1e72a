// Stand-in for the game server of the landlord game 10003100: the player bets, plays seat 0 against two computer seats,
// calls the landlord, plays tricks by the game's own card rules (CardLogic_10003100) and is paid the bet times the multiple.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using _10003100;
using L = _10003100.CardLogic_10003100;

namespace Server
{
	/// The round: the player calls first (rate 1 or 2); when not, the next seat calls 1. The computer seats think a
	/// moment, then play the smallest hand that beats the table (the game's own hint, CardLogic_10003100.AutoOutCard) or
	/// pass. The multiple is the landlord's rate, twice per bomb; the player wins or loses the bet times the multiple,
	/// twice as the landlord.
	public sealed class Game_10003100 : TableRound
	{
		public override uint GameId { get { return 10003100; } }

		/// The table's limits (GameStation_WaitAgree) and clocks; the computer seats' head pictures.
		public const int MinPlayScore = 10, MinBet = 10, MaxBet = 50, ThinkTime = 15, CallTime = 10, Ai1 = 1, Ai2 = 2;
		/// The computer landlord leads once the client has handed it the back cards (its own 1.5 s animation).
		public const int FirstLeadDelayMs = 2000;
		/// The player is asked to call once the client has dealt the hand (it turns the hand's hits off as it deals): the
		/// heads come in (1.5 s, then 2 s), then the deal effect and the cards take 2.45 s each at its deal speed 2.
		public const int DealDelayMs = 6000;
		/// Game seconds a computer seat thinks before it plays, while the cards on the table stay in sight; the game clock
		/// moves by the Player's heartbeats (5 s), so the play comes with the first heartbeat after that.
		public const double ComputerThinkTime = 1.5;

		enum Phase { Wait, Call, Play }

		sealed class CardTable : Table
		{
			internal Phase Phase;
			internal readonly List<byte>[] Hands = new List<byte>[3];
			internal byte[] Back;
			internal int Bet, Rate, Landlord, Turn, BigSeat, Passes, Bombs, KingBombs;
			internal byte[] Big = new byte[0];
		}

		protected override Table Open(Session s, int station) { return new CardTable(); }

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			CardTable t = (CardTable)table;
			if (main == MsgId.C2S.C2S_GAME_INFO && assistant == (uint)MsgId.GameMsg.NEW_MSG_GFC_C_USER_AGREE) WaitAgree(t);
			else if (main != 180) return;
			else if (assistant == (uint)ASS_GAME_TYPE.SUB_C_PLAYER_BET_SCORE) Bet(t, Read<CMD_C_Player_Bet_Score>(data).nBetScore);
			else if (assistant == (uint)ASS_GAME_TYPE.SUB_C_PLYAER_CALL_SCORE) Call(t, Read<CMD_C_Player_Call_Score>(data).nCallScore);
			else if (assistant == (uint)ASS_GAME_TYPE.SUB_C_PLYAER_OUT_CARDS) PlayerOut(t, Read<CMD_C_Player_Out_Card>(data));
			else if (assistant == (uint)ASS_GAME_TYPE.SUB_C_PLYAER_PASS_CARDS) PlayerOut(t, new CMD_C_Player_Out_Card { byCardList = new byte[20] });
		}

		// Sitting down, and after each result: the table's limits and the player's credit; the bet panel shows.
		void WaitAgree(CardTable t)
		{
			t.Phase = Phase.Wait;
			Send(t, (uint)ASS_GAME_TYPE.SUB_S_GAME_SCENE, new GameStation_WaitAgree
			{
				bStation = (byte)GAME_STATE.GS_WAIT_AGREE, nMinPlayGameScore = MinPlayScore, iBetScoreLimit = MaxBet, iMaxPlayerBet = MaxBet, iMinPlayerBet = MinBet,
				iLoseLimit1 = 1, iLoseLimit2 = 1, iLoseLimit3 = 1, iBankerPrix1 = 1, iBankerPrix2 = 2, iBankerPrix3 = 2,
				nPlayerID1 = Ai1, nPlayerID2 = Ai2, iThinkTime = ThinkTime, nPlayerCredit = t.S.Account.Money,
			});
		}

		// The bet (within the table's limits and the credit): the deal, then the player is asked to call.
		void Bet(CardTable t, int bet)
		{
			if (t.Phase != Phase.Wait || bet < MinBet || bet > MaxBet || bet > t.S.Account.Money) return;
			t.Bet = bet;
			Send(t, (uint)ASS_GAME_TYPE.SUB_S_PLAYER_BET_SCORE, new CMD_S_Player_Bet_Result { nPlayerBetScore = bet });
			List<byte> pack = new List<byte> { 0x4E, 0x4F };
			for (int suit = 0; suit < 4; suit++)
				for (int n = 1; n <= 13; n++) pack.Add((byte)(suit << 4 | n));
			Random rnd = new Random();
			for (int i = pack.Count - 1; i > 0; i--)
			{
				int j = rnd.Next(i + 1);
				byte c = pack[i]; pack[i] = pack[j]; pack[j] = c;
			}
			CMD_S_Send_AllCards deal = new CMD_S_Send_AllCards
			{
				byUserCardCount = new byte[] { 17, 17, 17 }, byUserCardList = new byte[54], nPlayerCredit = t.S.Account.Money,
				nPlayerBet = bet, nGameBase = bet, nMultiply = 1, nPlayerID1 = Ai1, nPlayerID2 = Ai2,
			};
			for (int s = 0; s < 3; s++) t.Hands[s] = Sorted(pack.GetRange(s * 17, 17));
			t.Hands[0].CopyTo(deal.byUserCardList, 0);
			t.Back = pack.GetRange(51, 3).ToArray();
			t.Big = new byte[0];
			t.Passes = t.Bombs = t.KingBombs = 0;
			t.Phase = Phase.Call;
			Send(t, (uint)ASS_GAME_TYPE.SUB_S_SEND_ALL_CARD, deal);
			Task.Delay(DealDelayMs).ContinueWith(_ =>
			{
				lock (t.S.Hall.Server.Gate)
					if (!t.Closed && t.Phase == Phase.Call)
					{
						Send(t, (uint)ASS_GAME_TYPE.SUB_S_SEND_FINISH, new byte[0]);
						Send(t, (uint)ASS_GAME_TYPE.SUB_S_CALL_SCORE_REQUEST, new CMD_S_Call_Score_Request { nDeskStation = 0, nCallScoreThinkTime = CallTime });
					}
			});
		}

		static List<byte> Sorted(IEnumerable<byte> cards)
		{
			byte[] a = new List<byte>(cards).ToArray();
			L.SortCard(a, null, (byte)a.Length);
			return new List<byte>(a);
		}

		// The player's call (0 none, 1 or 2 the rate); without it the next seat calls 1. The landlord takes the back cards
		// (shown to the player) and leads.
		void Call(CardTable t, int rate)
		{
			if (t.Phase != Phase.Call) return;
			rate = Math.Max(0, Math.Min(rate, 2));
			int[] calls = new int[3];
			calls[0] = rate;
			Send(t, (uint)ASS_GAME_TYPE.SUB_S_CALL_SCORE_RESULT, new CMD_S_Call_Score_Result { nDeskStation = 0, nCallScoreInfo = (int[])calls.Clone(), nCurrentBaseScore = t.Bet });
			t.Landlord = 0;
			t.Rate = rate;
			if (rate == 0)
			{
				t.Landlord = 1;
				t.Rate = calls[1] = 1;
				Send(t, (uint)ASS_GAME_TYPE.SUB_S_CALL_SCORE_RESULT, new CMD_S_Call_Score_Result { nDeskStation = 1, nCallScoreInfo = (int[])calls.Clone(), nCurrentBaseScore = t.Bet });
			}
			Send(t, (uint)ASS_GAME_TYPE.SUB_S_CALL_SCORE_FINISH, new CMD_S_CallScore_Finish { nCallScoreInfo = calls, nBankerChairID = t.Landlord });
			t.Hands[t.Landlord] = Sorted(new List<byte>(t.Hands[t.Landlord]) { t.Back[0], t.Back[1], t.Back[2] });
			CMD_S_Send_BackCards back = new CMD_S_Send_BackCards { nGiveBackPeople = t.Landlord, nBackCardCount = 3, byBackCards = (byte[])t.Back.Clone(), byBackCardsPos = new int[3] };
			for (int i = 0; i < 3; i++) back.byBackCardsPos[i] = t.Hands[t.Landlord].IndexOf(t.Back[i]);
			Send(t, (uint)ASS_GAME_TYPE.SUB_S_SEND_BACK_CARDS, back);
			t.Phase = Phase.Play;
			t.Turn = t.BigSeat = t.Landlord;
			Send(t, (uint)ASS_GAME_TYPE.SUB_S_GAME_BEGIN_PLAY, new CMD_S_BeginPlay { nOutDeskStation = t.Landlord, nThinkTime = ThinkTime });
			if (t.Landlord != 0)
				Task.Delay(FirstLeadDelayMs).ContinueWith(_ =>
				{
					lock (t.S.Hall.Server.Gate)
						if (!t.Closed && t.Phase == Phase.Play && t.Turn == t.Landlord && t.Big.Length == 0) ComputerOut(t);
				});
		}

		// The player's cards (none: a pass), checked against the hand and the table by the game's own rule; a play that
		// doesn't go hands the turn back.
		void PlayerOut(CardTable t, CMD_C_Player_Out_Card m)
		{
			if (t.Phase != Phase.Play || t.Turn != 0) return;
			int n = Math.Max(0, Math.Min(m.nCardCount, 20));
			byte[] cards = new byte[n];
			Array.Copy(m.byCardList, cards, n);
			List<byte> hand = t.Hands[0];
			List<byte> left = new List<byte>(hand);
			bool inHand = true;
			foreach (byte c in cards) inHand &= left.Remove(c);
			bool leading = t.Big.Length == 0;
			bool ok = n == 0 ? !leading : inHand && L.CanOutCard(cards, n, t.Big, t.Big.Length, hand.ToArray(), hand.Count, leading);
			if (!ok)
			{
				CMD_S_Player_Operate again = new CMD_S_Player_Operate { nDeskStation = 0, byNewRound = (byte)(leading ? 1 : 0), nBigCardChairID = t.BigSeat, byBigCardList = new byte[20], nBigCardCount = t.Big.Length, nThinkTime = ThinkTime };
				t.Big.CopyTo(again.byBigCardList, 0);
				Send(t, (uint)ASS_GAME_TYPE.SUB_S_PLAYER_OPERATE, again);
				return;
			}
			Out(t, 0, cards);
		}

		// A computer seat's turn: lead its lowest rank, or play the smallest hand that beats the table, else pass.
		void ComputerOut(CardTable t)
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

		int Multiple(CardTable t) { return Math.Max(1, t.Rate) << (t.Bombs + t.KingBombs); }

		void Out(CardTable t, int seat, byte[] cards)
		{
			List<byte> hand = t.Hands[seat];
			int next = (seat + 1) % 3;
			if (cards.Length > 0)
			{
				foreach (byte c in cards) hand.Remove(c);
				t.Big = cards;
				t.BigSeat = seat;
				t.Passes = 0;
				int shape = L.GetCardShape(cards, cards.Length);
				if (shape == (int)CardType_10003100.IS_BOMB) t.Bombs++;
				if (shape == (int)CardType_10003100.IS_KING_BOMB) t.KingBombs++;
				CMD_S_Player_Out_Cards m = new CMD_S_Player_Out_Cards
				{
					nNextDeskStation = hand.Count == 0 ? byte.MaxValue : next, nOutCardsDeskStation = seat, nCardCount = cards.Length, byCardList = new byte[20],
					byShowCard = 0, nHandCardCount = hand.Count, byHandCardData = new byte[20], nBackCardPos = new[] { -1, -1, -1 },
					nGameMultiply = Multiple(t), nOutCardnThinkTime = ThinkTime,
				};
				cards.CopyTo(m.byCardList, 0);
				if (seat == 0) hand.CopyTo(m.byHandCardData);
				Send(t, (uint)ASS_GAME_TYPE.SUB_S_PLAYER_OUT_CARDS, m);
				if (hand.Count == 0) { End(t, seat); return; }
				if (hand.Count <= 2) Send(t, (uint)ASS_GAME_TYPE.SUB_S_CARDS_COUNT_WARN, new CMD_S_Cards_Num_Warning { nDeskStation = seat, nRemainCardCount = hand.Count });
			}
			else
			{
				// Both others passed: the last player leads a new round.
				bool newRound = ++t.Passes == 2;
				if (newRound)
				{
					next = t.BigSeat;
					t.Big = new byte[0];
					t.Passes = 0;
				}
				Send(t, (uint)ASS_GAME_TYPE.SUB_S_PLAYER_PASS_CARDS, new CMD_S_Player_Pass { nNextDeskStation = next, nPassDeskStation = seat, nOutCardnThinkTime = ThinkTime, byNewRound = (byte)(newRound ? 1 : 0) });
			}
			t.Turn = next;
			if (next != 0) After(t, ComputerThinkTime, _ => { if (t.Phase == Phase.Play) ComputerOut(t); });
		}

		// The side of the seat that played out its hand wins: the player gets or pays the bet times the multiple (twice as
		// the landlord), at most the credit.
		void End(CardTable t, int winner)
		{
			bool playerWins = (winner == t.Landlord) == (t.Landlord == 0);
			long credit = t.S.Account.Money;
			int score = t.Bet * Multiple(t) * (t.Landlord == 0 ? 2 : 1);
			if (!playerWins) score = -(int)Math.Min(score, credit);
			t.S.Account.Money += score;
			t.Phase = Phase.Wait;
			CMD_S_Game_End m = new CMD_S_Game_End
			{
				nBankerChairID = t.Landlord, nCredit = credit, nKingBombMultiply = 1 << t.KingBombs, nNormalBombMultiply = 1 << t.Bombs,
				nChangeCardMultiply = 1, nManGuanMultiply = 1, nTotalMulty = Multiple(t), nRealTotalMulty = Multiple(t), nPlayerScore = score,
				nPlayerBet = t.Bet, nBaseScore = t.Bet, nGameMultiply = Multiple(t), nWinnerChairID = winner,
				nUserCardCount = new int[3], byUserCard1 = new byte[20], byUserCard2 = new byte[20], byUserCard3 = new byte[20],
				byExtralGameInfo = 3,
			};
			for (int s = 0; s < 3; s++) m.nUserCardCount[s] = t.Hands[s].Count;
			t.Hands[0].CopyTo(m.byUserCard1);
			t.Hands[1].CopyTo(m.byUserCard2);
			t.Hands[2].CopyTo(m.byUserCard3);
			Send(t, (uint)ASS_GAME_TYPE.SUB_S_GAME_FINISH, m);
		}
	}
}
