using System;
using Xunit;
using L = CUpGradeGameLogic;
using L31 = _10003100.CardLogic_10003100;

namespace Game.Tests
{
	/// The landlord games (10003300 in the hall, 10003100): the card rules the rounds rest on, computed by each game's
	/// own card logic (CUpGradeGameLogic, CardLogic_10003100).
	public class Games_LandlordTests
	{
		// A card byte: suit in the high nibble (0-3), rank in the low: 2 as 1, 3-10 as 2-9, J Q K as 10-12, the ace as
		// 13; the jokers 0x4E and 0x4F.
		static byte C(string card)
		{
			if (card == "jk") return 0x4E;
			if (card == "JK") return 0x4F;
			string rank = card.Substring(0, card.Length - 1);
			int r = rank == "A" ? 13 : rank == "K" ? 12 : rank == "Q" ? 11 : rank == "J" ? 10 : rank == "2" ? 1 : int.Parse(rank) - 1;
			return (byte)("shdc".IndexOf(card[card.Length - 1]) << 4 | r);
		}

		// "3s 3h 10d jk": rank and suit (s h d c), jk/JK the small and big joker.
		static byte[] Cards(string cards)
		{
			if (cards.Length == 0) return new byte[0];
			return Array.ConvertAll(cards.Split(' '), C);
		}

		/// One game's card logic.
		public sealed class Rules
		{
			public string Game;
			public Func<byte[], int, byte> Shape;
			public Func<byte[], int, byte[], int, byte[], int, bool, bool> CanOut;
			public Func<byte, byte> BackMul;
			public AutoOut Auto;
			public Func<byte[], byte[], byte, bool> Sort;
			public override string ToString() { return Game; }
		}

		public delegate bool AutoOut(byte[] hand, int handCount, byte[] baseCards, int baseCount, byte[] result, ref int resultCount, bool first);

		public static TheoryData<Rules> Games = new TheoryData<Rules>
		{
			new Rules { Game = "10003300", Shape = (c, n) => L.GetCardShape(c, n), CanOut = L.CanOutCard, BackMul = L.GetBkCardMul, Auto = L.AutoOutCard, Sort = (c, u, n) => L.SortCard(c, u, n) },
			new Rules { Game = "10003100", Shape = (c, n) => L31.GetCardShape(c, n), CanOut = L31.CanOutCard, BackMul = L31.GetBkCardMul, Auto = L31.AutoOutCard, Sort = (c, u, n) => L31.SortCard(c, u, n) },
		};

		static int Shape(Rules r, string cards) { byte[] c = Cards(cards); return r.Shape(c, c.Length); }

		[Theory]
		[MemberData(nameof(Games))]
		public void CardShapes_SinglesPairsTriplesRunsPlanesBombs_AndNoShape(Rules r)
		{
			Assert.Equal(1, Shape(r, "7s"));
			Assert.Equal(2, Shape(r, "7s 7h"));
			Assert.Equal(7, Shape(r, "7s 7h 7d"));
			Assert.Equal(8, Shape(r, "7s 7h 7d 3c"));
			Assert.Equal(10, Shape(r, "7s 7h 7d 3c 3s"));
			Assert.Equal(4, Shape(r, "3s 4h 5d 6c 7s"));
			Assert.Equal(12, Shape(r, "3s 3h 4d 4c 5s 5h"));
			Assert.Equal(14, Shape(r, "8s 8h 8d 9c 9s 9h"));
			Assert.Equal(16, Shape(r, "8s 8h 8d 9c 9s 9h 3c 5d"));
			Assert.Equal(24, Shape(r, "Ks Kh Kd Kc 3s 5h"));
			Assert.Equal(39, Shape(r, "Ks Kh Kd Kc"));
			Assert.Equal(41, Shape(r, "jk JK"));
			// No shape: a pair with a stray card, a run with a gap, a run through the 2.
			Assert.Equal(0, Shape(r, "7s 7h 8d"));
			Assert.Equal(0, Shape(r, "3s 4h 5d 6c 8s"));
			Assert.Equal(0, Shape(r, "Js Qh Kd As 2c"));
		}

		static bool Beats(Rules r, string play, string table)
		{
			byte[] p = Cards(play), t = Cards(table);
			return r.CanOut(p, p.Length, t, t.Length, p, p.Length, t.Length == 0);
		}

		[Theory]
		[MemberData(nameof(Games))]
		public void Beating_SameShapeHigherRank_TheTwoAndJokersRankTop_BombsBeatAll(Rules r)
		{
			Assert.True(Beats(r, "9s 9h", "8s 8h"));
			Assert.False(Beats(r, "8d 8c", "8s 8h"));
			Assert.False(Beats(r, "7s 7h", "8s 8h"));
			Assert.True(Beats(r, "2s", "As"));
			Assert.True(Beats(r, "jk", "2s"));
			Assert.True(Beats(r, "JK", "jk"));
			// A triple with one goes by the triple, not the kicker.
			Assert.True(Beats(r, "9s 9h 9d 3c", "8s 8h 8d Ac"));
			// Runs must have the same length.
			Assert.True(Beats(r, "4s 5h 6d 7c 8s", "3s 4h 5d 6c 7s"));
			Assert.False(Beats(r, "4s 5h 6d 7c 8s 9h", "3s 4h 5d 6c 7s"));
			// Another shape doesn't beat; a bomb beats any other shape, a higher bomb a bomb, the jokers everything.
			Assert.False(Beats(r, "9s 9h", "8s"));
			Assert.True(Beats(r, "3s 3h 3d 3c", "Ks Kh Kd 2c 2s"));
			Assert.True(Beats(r, "4s 4h 4d 4c", "3s 3h 3d 3c"));
			Assert.False(Beats(r, "3s 3h 3d 3c", "4s 4h 4d 4c"));
			Assert.True(Beats(r, "jk JK", "2s 2h 2d 2c"));
			// Leading, any shape goes; no shape never does.
			Assert.True(Beats(r, "3s 4h 5d 6c 7s", ""));
			Assert.False(Beats(r, "3s 4h 8d", ""));
		}

		[Theory]
		[MemberData(nameof(Games))]
		public void BackCardMultiple_TwoJokersFour_OneJokerOrPairTwo_ThreeOfAKindThree_NoneOne(Rules r)
		{
			Assert.Equal(4, r.BackMul(1));
			Assert.Equal(2, r.BackMul(2));
			Assert.Equal(2, r.BackMul(3));
			Assert.Equal(3, r.BackMul(4));
			Assert.Equal(4, r.BackMul(7));
			Assert.Equal(1, r.BackMul(0));
			Assert.Equal(1, r.BackMul(8));
		}

		static string Hint(Rules r, string hand, string table)
		{
			byte[] h = new byte[54], t = Cards(table), result = new byte[54];
			byte[] cards = Cards(hand);
			r.Sort(cards, null, (byte)cards.Length);
			cards.CopyTo(h, 0);
			int n = 0;
			r.Auto(h, cards.Length, t, t.Length, result, ref n, t.Length == 0);
			byte[] played = new byte[n];
			Array.Copy(result, played, n);
			return string.Join(" ", Array.ConvertAll(played, b => b.ToString("X2")));
		}

		static string Hex(string cards) { return string.Join(" ", Array.ConvertAll(Cards(cards), b => b.ToString("X2"))); }

		[Theory]
		[MemberData(nameof(Games))]
		public void Hint_LeadsTheLowestRank_FollowsWithTheSmallestThatBeats_ElsePasses(Rules r)
		{
			// The robots of the rounds play by this hint.
			Assert.Equal(Hex("3c 3d"), Hint(r, "3d 3c 9s Ks 2h", ""));
			Assert.Equal(Hex("Ks"), Hint(r, "3d 9s Ks 2h", "Qh"));
			Assert.Equal("", Hint(r, "3d 9s Ks", "2h"));
		}
	}
}
