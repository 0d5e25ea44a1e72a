// Stand-in for the game's user database: the minutes an account has left in the experience rooms (CReqExperienceLeftTimePara).
using ComDef;

namespace Server
{
	public sealed class Experience : IHallPart
	{
		/// Minutes in the experience rooms each account has.
		public const int Minutes = 30;

		public void Register(HallServer hall)
		{
			hall.On(E_MSG_ID.MSG_ID_CS_QUERY_EXPERIENCE_ROOM_LEFT_TIME, (s, r) =>
				s.Send((int)E_MSG_ID.MSG_ID_CS_QUERY_EXPERIENCE_ROOM_LEFT_TIME, new Writer().Short(0).Int(Minutes).ToArray()));
		}
	}
}
