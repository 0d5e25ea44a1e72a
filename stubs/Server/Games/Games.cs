// Stand-in for the game servers: each game's plain round is one file here implementing IGameRound; the hall hands it the game's data.
using System;
using System.Collections.Generic;
using ComDef;

namespace Server
{
	/// A game's plain round: the player's in-game data (msgID = front end * 100 + DataForServer, then a
	/// NetMessageHead and the game's struct) comes here; replies go out with Games.Send.
	public interface IGameRound
	{
		/// The id of jjgamelist, e.g. 10301800.
		uint GameId { get; }
		void Data(Session s, Request r, NetMessageHead head, byte[] data);
	}

	public static class Games
	{
		static readonly Dictionary<int, IGameRound> byFE = new Dictionary<int, IGameRound>();

		static Games()
		{
			foreach (Type t in typeof(Games).Assembly.GetTypes())
				if (typeof(IGameRound).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
				{
					IGameRound g = (IGameRound)Activator.CreateInstance(t);
					byFE[FE(g.GameId)] = g;
				}
		}

		/// The game's front end id (ComDef.GameTypeID), as CommonManager.GameIDChange gives it.
		public static int FE(uint gameId)
		{
			GameTypeID fe;
			return Enum.TryParse("Game_" + gameId, out fe) ? (int)fe : 0;
		}

		internal static void Data(Session s, Request r)
		{
			IGameRound g;
			if (!byFE.TryGetValue(r.MsgId / 100, out g)) { s.Hall.Server.Log("games: no round for front end " + r.MsgId / 100); return; }
			Reader body = r.Body();
			NetMessageHead head = DataParse.BytesToStruct<NetMessageHead>(body.Bytes(DataParse.GetStructLength<NetMessageHead>()));
			g.Data(s, r, head, body.Rest());
		}

		/// Sends in-game data to the player: msgID = front end * 100 + INSIDE_SERVER, a NetMessageHead, the struct's bytes.
		public static void Send(Session s, uint gameId, uint main, uint assistant, byte[] data, uint handleCode = 0)
		{
			int fe = FE(gameId);
			NetMessageHead head = new NetMessageHead { dwMessageSize = (uint)(24 + data.Length), dwMainID = main, dwAssistantID = assistant, dwHandleCode = handleCode };
			byte[] h = DataParse.StructToBytes(head);
			byte[] body = new byte[h.Length + data.Length];
			h.CopyTo(body, 0);
			data.CopyTo(body, h.Length);
			s.Send(fe * 100 + (int)GameToPlatformType.INSIDE_SERVER, body, (ushort)fe);
		}
	}
}
