// Stand-in for the game's user database: the minutes an account has left in the experience rooms (CReqExperienceLeftTimePara),
// counted down while it sits in one: each heartbeat of its client there stands for the seconds between two.
using System;
using ComDef;

namespace Server
{
	public sealed class Experience : IHallPart
	{
		/// Minutes in the experience rooms a new account has.
		public const int Minutes = 30;

		/// Seconds between two heartbeats of the client (HeartBeat.m_Frequency).
		const int HeartBeatSeconds = 5;

		public void Register(HallServer hall)
		{
			hall.On(E_MSG_ID.MSG_ID_CS_QUERY_EXPERIENCE_ROOM_LEFT_TIME, (s, r) =>
				s.Send((int)E_MSG_ID.MSG_ID_CS_QUERY_EXPERIENCE_ROOM_LEFT_TIME, new Writer().Short(0).Int(s.Account == null ? 0 : s.Account.ExperienceSeconds / 60).ToArray()));
		}

		/// A heartbeat of the account's client: while the account sits in an experience room, its time goes down.
		public static void HeartBeat(Account a)
		{
			Rooms.Seat seat = Rooms.SeatOf(a);
			if (seat != null && seat.Room == Rooms.ExperienceRoom) a.ExperienceSeconds = Math.Max(0, a.ExperienceSeconds - HeartBeatSeconds);
		}
	}
}
