// Stand-in for the game server of 10900200 (two-seat table Niu-Niu): the shared NiuNiuRound at a desk of two, with the
// game's own two-seat settlement record.
using G = Game_10900200;

namespace Server
{
	public sealed class Game_10900200 : NiuNiuRound
	{
		public override uint GameId { get { return 10900200; } }

		protected override int Seats { get { return 2; } }

		protected override int HandType(byte[] cards, out byte[] bull)
		{
			byte[] idx = new byte[3];
			int sum = CommonManager_10900200.CanSum(cards, 5, ref idx);
			bull = sum < 0 ? null : new[] { cards[idx[0]], cards[idx[1]], cards[idx[2]] };
			return TypeOf(sum, CommonManager_10900200.IsGoldBull(cards, 5), CommonManager_10900200.IsHuLu(cards, 5),
				CommonManager_10900200.IsFourBomb(cards, 5), CommonManager_10900200.IsWuXiaoBull(cards, 5));
		}

		protected override object Cut(int[] points, long[] money)
		{
			G.GameCutStruct m = new G.GameCutStruct();
			m.iTurePoint = points;
			m.curMoneyArray = new[] { money[0], money[1] };
			return m;
		}
	}
}
