// Stand-in for the server of game 42000116, fish shooting (its own config, trace, shot and hit structs; the rest from Game_Fish): the plain fish round of FishRound.
namespace Server
{
	public sealed class Game_42000116 : FishRound
	{
		public override uint GameId { get { return 42000116; } }
	}
}
