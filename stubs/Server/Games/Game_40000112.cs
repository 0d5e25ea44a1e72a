// Stand-in for the server of game 40000112, fish shooting (its own config, trace and hit structs; the rest from Game_Fish): the plain fish round of FishRound.
namespace Server
{
	public sealed class Game_40000112 : FishRound
	{
		public override uint GameId { get { return 40000112; } }
	}
}
