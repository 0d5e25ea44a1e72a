/*
 * Keeps static read-only path strings for the game's audio: shared effects in the common folder,
 * the background music, and two voice folder prefixes.
 */
namespace Game_20600400
{
	public class GameAudioPath
	{
		public GameAudioPath ()
		{
		}

		public static readonly string ButtonClick = "/Audio/common/button_click";
		public static readonly string CardClick = "/Audio/common/card_click";
		public static readonly string CardOut = "/Audio/common/card_out";
		public static readonly string DealCard = "/Audio/common/deal_card";
		public static readonly string LiuJu = "/Audio/common/liuju";
		public static readonly string Lose = "/Audio/common/lose";
		public static readonly string Win = "/Audio/common/win";
		public static readonly string Ready = "/Audio/common/ready";
		public static readonly string TimeAlarm = "/Audio/common/timeup_alarm";
		public static readonly string BG = "/Audio/bg/bgm";
		/// <summary>
		/// Unlike the entries above, these two end in a slash and name folders for male and female
		/// voices rather than single clips.
		/// </summary>
		public static readonly string PlayerMan = "/Audio/man/";
		public static readonly string PlayerWoman = "/Audio/woman/";
	}

}
