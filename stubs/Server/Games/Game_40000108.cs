// Stand-in for the server of game 40000108, fish shooting: the plain fish round of FishRound, with a big fish in each shoal. Its code takes the config,
// trace and hit structs from Game_40000112 (its using aliases), the scene from its own namespace, the rest from Game_Fish.
using System;

namespace Server
{
	public sealed class Game_40000108 : FishRound
	{
		public override uint GameId { get { return 40000108; } }

		/// Its players lock only big fish (kinds 14-20 by the W key, 21 by S): every shoal holds one of kind 14.
		protected override byte[] Kinds { get { return BigFishToo; } }
		static readonly byte[] BigFishToo = { 1, 2, 3, 4, 5, 14 };

		protected override Type T(string name)
		{
			if (name == "CMD_S_CONFIG_INFO" || name == "CMD_S_FishTrace" || name == "CMD_S_HitFish")
				return typeof(DataParse).Assembly.GetType("Game_40000112." + name);
			return base.T(name);
		}
	}
}
