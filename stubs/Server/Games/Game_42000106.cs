// Stand-in for the server of game 42000106, fish shooting (its own structs, Game_42000106.Protocol.cs): the plain fish round of FishRound.
namespace Server
{
	public sealed class Game_42000106 : FishRound
	{
		public override uint GameId { get { return 42000106; } }
	}
}
