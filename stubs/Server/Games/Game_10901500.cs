// Stand-in for the game server of 10901500 (table Niu-Niu): the shared NiuNiuRound, with the game's own desk money record
// (which carries the base point).
using G = Game_10901500;

namespace Server
{
	public sealed class Game_10901500 : NiuNiuRound
	{
		public override uint GameId { get { return 10901500; } }

		protected override int HandType(byte[] cards, out byte[] bull)
		{
			byte[] idx = new byte[3];
			int sum = CommonManager_10901500.CanSum(cards, 5, ref idx);
			bull = sum < 0 ? null : new[] { cards[idx[0]], cards[idx[1]], cards[idx[2]] };
			return TypeOf(sum, CommonManager_10901500.IsGoldBull(cards, 5), CommonManager_10901500.IsHuLu(cards, 5),
				CommonManager_10901500.IsFourBomb(cards, 5), CommonManager_10901500.IsWuXiaoBull(cards, 5));
		}

		protected override object DeskMoney(long[] money)
		{
			return new G.GameDeskUserMoney { lUserCoins = money, llBasePoint = MaxBet / 8 };
		}
	}
}
