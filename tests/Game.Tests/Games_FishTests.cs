using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	/// The fish games (40000108, 40000112, 40000118, 42000106, 42000116) through the Player: sit down, the sea
	/// fills with the server's shoal, shots cost the cannon's value, settlement, leave; and the rules the round
	/// rests on (the cannon level, no shot without the money), the settings and the recharge button.
	public class Games_FishTests : IClassFixture<ServerFixture>
	{
		const string Desk = "Grid6/DeskItem_6_Phone/UIDeskSeatArrays";
		const string Buttons = "Parent_GameUI/FishGameButton/";
		const string Settlement = "Fish_JS(Clone)/Offset/";

		readonly ServerFixture fixture;

		public Games_FishTests(ServerFixture f) { fixture = f; }

		/// Each test of a game sits at a station of its own at the first desk (a player who just quits keeps the seat).
		PlayerRun Seated(string name, long money, uint gameId, int station)
		{
			PlayerRun run = GameSeat.LoggedIn(fixture, name, money);
			GameSeat.Sit(run, gameId, Desk + station);
			// The loading bar goes and the fish of the server's shoal swim in.
			Assert.True(run.WaitFor(() => (run.Show("Parent_Fish") ?? "").Contains("Fish_1_1"), 30), "no fish:\n" + run.Show() + run.Log());
			return run;
		}

		/// The money the player's seat shows.
		static long Money(PlayerRun run)
		{
			return long.Parse(Regex.Match(run.Show("Parent_GameUI") ?? "", "UILbl_LeftBullet \\[label \"(-?\\d+)\"\\]").Groups[1].Value);
		}

		/// Waits until the seat shows the money the account holds (the server pays each shot as it comes).
		static void ShowsTheAccount(PlayerRun run, Server.Account account)
		{
			Assert.True(run.WaitFor(() => Money(run) == account.Money, 10), "money shown: " + Money(run) + ", account: " + account.Money);
		}

		static string GunLevel(PlayerRun run)
		{
			return Regex.Match(run.Show("Parent_GameUI") ?? "", "UILbl_GunLevel \\[label \"(\\d+)\"\\]").Groups[1].Value;
		}

		/// Auto fire on (the button that shows is "cancel auto": it switches auto fire on), a second, off.
		static void Fire(PlayerRun run)
		{
			run.Click(Buttons + "Right/RT/Button_CancelAuto");
			run.Wait(1);
			run.Click(Buttons + "Right/RT/Button_Auto");
			run.Wait(1);
		}

		[Theory]
		[InlineData(40000108u)]
		[InlineData(40000112u)]
		[InlineData(40000118u)]
		[InlineData(42000106u)]
		[InlineData(42000116u)]
		public void Round_SitDown_ShotsCostTheCannon_Settlement_ThenLeave(uint gameId)
		{
			string name = "fish" + gameId;
			using (PlayerRun run = Seated(name, 100000, gameId, 2))
			{
				Server.Account account = fixture.Server.Accounts.Find(name);
				Assert.Equal(100000, Money(run));
				Assert.Equal("10", GunLevel(run));

				Fire(run);
				ShowsTheAccount(run, account);
				long left = Money(run);
				Assert.True(left < 100000 && (100000 - left) % 10 == 0, "money shown: " + left);

				run.Click(Buttons + "Left/LF/Button_Return");
				Assert.True(run.WaitFor(() => run.Label(Settlement + "Label_MyMoney") == left.ToString(), 10), run.Show() + run.Log());
				Assert.Equal("0", run.Label(Settlement + "Label_WinMoney"));

				run.Click(Settlement + "Button_Exit");
				Assert.True(run.WaitFor(() => run.Show("Parent_GameUI") == null && run.Show(GameSeat.Desks + "RoomNameBox") != null, 15), run.Show() + run.Log());
				Assert.Null(Server.Rooms.SeatOf(account));
				Assert.Equal(left, account.Money);
			}
		}

		/// A press on a fish locks it and fires while held: the bullets fly at it, the engine's trigger pass meets them
		/// with the fish's box, the client sends each hit, and the server catches the fish on its multiple-th hit
		/// (kind 1: the second) paying cannon × multiple (10 × 2), which the money and the settlement show.
		/// The press is short, so that every shot is fired before the catch's money notice comes (the clients set
		/// the money the notice gives, over shots they fired after the hit). 40000108 locks by key: its own test.
		[Theory]
		[InlineData(40000112u)]
		[InlineData(40000118u)]
		[InlineData(42000106u)]
		[InlineData(42000116u)]
		public void PressAFish_TheLockedShotsHitIt_TheCatchPaysTheCannonTimesItsMultiple(uint gameId)
		{
			string name = "fishhit" + gameId;
			using (PlayerRun run = Seated(name, 100000, gameId, 4))
			{
				run.Wait(2);
				// The fish can be locked once it is on screen, about 2 s after it shows: a press that came before is made again.
				Assert.True(run.WaitFor(() =>
				{
					run.Command("press Parent_Fish/Fish_1_1 0.5");
					return Money(run) < 100000;
				}, 3), "no shot:\n" + run.Show("Parent_GameUI"));
				run.Wait(2);
				ShowsTheAccount(run, fixture.Server.Accounts.Find(name));
				SettlesTheCatch(run, name, 20, 2);
			}
		}

		/// An aimed shot: the pointer at the left end of the screen's middle row (1280×720: 0, 360), the row fish 2
		/// swims in from the left at the height of the seat's cannon, and auto fire for a second: the cannon turns to
		/// the pointer, its bullets fly along the row and catch fish 2 (kind 2) on its third hit, far from the seat.
		/// Shots that ignored the aim would fly straight out of the seat, where no fish of that row comes so soon.
		[Theory]
		[InlineData(40000108u)]
		[InlineData(40000112u)]
		[InlineData(40000118u)]
		[InlineData(42000106u)]
		[InlineData(42000116u)]
		public void PointAlongTheRowOfAFish_TheAimedShotsCatchIt(uint gameId)
		{
			string name = "fishaim" + gameId;
			using (PlayerRun run = Seated(name, 100000, gameId, 1))
			{
				run.Command("point 0 360");
				Fire(run);
				run.Wait(1);
				SettlesTheCatch(run, name, 30, 3);
				Assert.Equal("1", run.Label(Settlement + "Label_Fish02"));
			}
		}

		/// 40000108's lock: holding W locks a big fish (kinds 14-20; the server's shoal holds one of kind 14) and the
		/// auto fire's bullets fly at it until it is caught on its 15th hit, paying 10 × 15.
		[Fact]
		public void HoldTheLockKey_TheShotsHitTheBigFish_TheCatchPaysTheCannonTimesItsMultiple()
		{
			using (PlayerRun run = Seated("fishlock", 100000, 40000108, 4))
			{
				Assert.True(run.WaitFor(() => run.Show("Parent_Fish").Contains("Fish_14_6"), 5), run.Show("Parent_Fish"));
				run.Wait(3); // the big fish swims on screen before W locks it
				run.Click(Buttons + "Right/RT/Button_CancelAuto");
				run.Command("hold W 4");
				run.Click(Buttons + "Right/RT/Button_Auto");
				run.Wait(2);
				SettlesTheCatch(run, "fishlock", 150, 15);
				Assert.Equal("1", run.Label(Settlement + "Label_Fish14"));
			}
		}

		/// The touch controls (FishInputManager) in 40000112: on open sea (the screen's row at y 180, between the shoal's
		/// rows) a double tap switches fast fire, a hold of more than 5 s switches auto fire (each shows the other button
		/// of its pair); a tap on a fish locks it (the lock panel shows the fish's multiple); a swipe up on the player's
		/// cannon seat (Player_2's, at 1015, 80 near the foot of the screen) raises the cannon a level, a swipe down
		/// lowers it.
		[Fact]
		public void TouchTheSea_ADoubleTapFastFire_AHoldAutoFire_ATapOnAFishLocksIt_ASwipeOnTheSeatChangesTheCannon()
		{
			using (PlayerRun run = Seated("fishtouch", 100000, 40000112, 5))
			{
				const string RT = Buttons + "Right/RT/";
				Assert.NotNull(run.Show(RT + "Button_CancelSpeed"));
				// Two taps within 0.2 s: the game runs on between two commands, so the pair is tapped again until it lands.
				Assert.True(run.WaitFor(() =>
				{
					run.Command("touch 640 180 0");
					run.Command("touch 640 180 0");
					return run.Show(RT + "Button_Speed") != null;
				}, 3));
				Assert.NotNull(run.Show(RT + "Button_CancelAuto"));
				run.Command("touch 640 180 5.2");
				Assert.NotNull(run.Show(RT + "Button_Auto"));
				Assert.Null(run.Show("Obj_ShotTarget"));
				// The auto fire's bullets fly over the sea: a tap that lands on one of them, not on the fish, is made again.
				Assert.True(run.WaitFor(() =>
				{
					run.Command("touch Parent_Fish/Fish_1_1 0");
					return run.Show("Obj_ShotTarget") != null;
				}, 3), run.Show("Parent_GameUI"));
				Assert.Equal("x2", run.Label("Obj_ShotTarget/FishBeilv"));
				run.Command("touch 1015 50 1015 120 0.3");
				Assert.Equal("20", run.Label("Parent_GameUI/Player_2/UILbl_GunLevel"));
				run.Command("touch 1015 120 1015 50 0.3");
				Assert.Equal("10", run.Label("Parent_GameUI/Player_2/UILbl_GunLevel"));
			}
		}

		/// The settlement after the catch: it shows the money shown and what was won (at least `won`: a bullet that
		/// flies on after the catch may catch another fish); the account paid at least `shots` shots of 10 and got the win.
		/// The catch's answer comes in its time: a settlement asked for before it came (or showing the money shown
		/// before it) is closed and asked for again.
		void SettlesTheCatch(PlayerRun run, string name, int won, int shots)
		{
			int paid = 0;
			Assert.True(run.WaitFor(() =>
			{
				if (run.Show(Settlement + "Label_WinMoney") != null) run.Click(Buttons + "Left/LF/Button_Return");
				long money = Money(run);
				run.Click(Buttons + "Left/LF/Button_Return");
				if (!run.WaitFor(() => run.Label(Settlement + "Label_MyMoney") == money.ToString(), 10)) return false;
				paid = int.Parse(run.Label(Settlement + "Label_WinMoney"));
				return paid >= won;
			}, 1), "won: " + paid + "\n" + run.Show() + run.Log());
			Assert.True(paid % 10 == 0, "won: " + paid);
			long spent = 100000 + paid - fixture.Server.Accounts.Find(name).Money;
			Assert.True(spent >= shots * 10 && spent % 10 == 0, "spent: " + spent);
		}

		[Fact]
		public void CannonLevel_KeysStepItUpAndDownAndWrapAround_AndAShotCostsTheLevelShown()
		{
			using (PlayerRun run = Seated("fishlevel", 100000, 42000116, 3))
			{
				run.Command("key Period");
				Assert.Equal("20", GunLevel(run));
				run.Command("key Period");
				run.Command("key Period");
				Assert.Equal("100", GunLevel(run));
				run.Command("key Period");
				Assert.Equal("10", GunLevel(run));
				run.Command("key Comma");
				Assert.Equal("100", GunLevel(run));

				Fire(run);
				ShowsTheAccount(run, fixture.Server.Accounts.Find("fishlevel"));
				long left = Money(run);
				Assert.True(left < 100000 && (100000 - left) % 100 == 0, "money shown: " + left);
			}
		}

		[Fact]
		public void NotEnoughMoneyForTheCannon_NoShotIsFired_AndTheNoteSaysSo()
		{
			using (PlayerRun run = Seated("fishpoor", 5, 40000118, 3))
			{
				run.Click(Buttons + "Right/RT/Button_CancelAuto");
				Assert.Equal("金币不足", run.NoteText());
				// Auto fire switched itself off again.
				Assert.NotNull(run.Show(Buttons + "Right/RT/Button_CancelAuto"));
				Assert.Equal(5, Money(run));
				Assert.Equal(5, fixture.Server.Accounts.Find("fishpoor").Money);
			}
		}

		[Fact]
		public void SettingsAndRecharge_TheSwitchesTurnOffAndStaySo_AndARechargeOrderAnswersUnpaid()
		{
			using (PlayerRun run = Seated("fishset", 100000, 40000112, 3))
			{
				const string Set = "Parent_GameUI/FishGameSet/content/";
				run.Click(Buttons + "Left/LF/Button_Set");
				Assert.Contains("Button_Switch_0", run.Show(Set + "yingyue/Sprite_Btn"));
				run.Click(Set + "yingyue");
				run.Click(Set + "yingxiao");
				Assert.Contains("Button_Switch_1", run.Show(Set + "yingyue/Sprite_Btn"));
				Assert.Contains("Button_Switch_1", run.Show(Set + "yingxiao/Sprite_Btn"));
				run.Click(Set + "Sprite_close");
				run.Wait(0.5);
				Assert.Null(run.Show("Parent_GameUI/FishGameSet"));

				run.Click(Buttons + "Left/LF/Button_Set");
				Assert.Contains("Button_Switch_1", run.Show(Set + "yingyue/Sprite_Btn"));
				run.Click(Set + "yingyue");
				Assert.Contains("Button_Switch_0", run.Show(Set + "yingyue/Sprite_Btn"));
				run.Click(Set + "Sprite_close");

				// The recharge button opens the hall's recharge panel over the game; an order answers unpaid.
				const string Recharge = "UI Root/Camera/UIAnchor/ReChargePanel/";
				const string Amount = Recharge + "ReChargeMain/ChargeScroll/Scroll View/Grid/UI_ChargeGrid(Clone)";
				run.Click(Buttons + "Left/LF/Button_Recharge");
				Assert.True(run.WaitFor(() => run.Show(Amount) != null, 5), run.Show() + run.Log());
				Assert.Equal("100000", run.Label(Recharge + "ReChargeMain/Label_AllMoney"));
				run.Click(Amount);
				run.Click(Recharge + "PayItem/PayTypes/WeiXin");
				Assert.Equal("订单请求错误未支付", run.NoteText());
				Assert.Equal(100000, fixture.Server.Accounts.Find("fishset").Money);
				Assert.Equal(100000, Money(run));
			}
		}

		// ---- the rules of the games' own code ----

		/// A component of the game's as its prefab carries it, not woken (its Awake looks for the rest of the game).
		static T Part<T>() where T : UnityEngine.Component
		{
			UnityEngine.GameObject go = new UnityEngine.GameObject(typeof(T).Name);
			go.SetActive(false);
			return go.AddComponent<T>();
		}

		delegate void ToServer(ref float x, ref float y);

		/// A hit sends the fish's point in the server's 1440×900 screen; the hit notice brings it back, and the net is
		/// drawn there: the point that comes back is the point of the hit.
		static void TheNetLandsOnTheHit(ToServer toServer, System.Func<float, float, UnityEngine.Vector3> fromServer)
		{
			float x = 100, y = -50;
			toServer(ref x, ref y);
			UnityEngine.Vector3 net = fromServer(x, y);
			Assert.Equal(100, net.x, 1);
			Assert.Equal(-50, net.y, 1);
		}

		[Fact]
		public void AHitsCapturePoint_GoesToTheServerAsTheScreenPoint_ThatComesBackToTheFish()
		{
			var g108 = Part<Game_40000108.GameManager_40000108>();
			TheNetLandsOnTheHit(g108.RealPointToScreenPoint, (x, y) => g108.ScreenPointToRealPoint(x, y));
			var g112 = Part<Game_40000112.GameManager_40000112>();
			TheNetLandsOnTheHit(g112.RealPointToScreenPoint, (x, y) => g112.ScreenPointToRealPoint(x, y));
			var g118 = Part<Game_40000118.GameManager_40000118>();
			TheNetLandsOnTheHit(g118.RealPointToScreenPoint, (x, y) => g118.ScreenPointToRealPoint(x, y));
			var g106 = Part<Game_42000106.GameManager_42000106>();
			TheNetLandsOnTheHit(g106.RealPointToScreenPoint, (x, y) => g106.ScreenPointToRealPoint(x, y));
			var g116 = Part<Game_42000116.GameManager_42000116>();
			TheNetLandsOnTheHit(g116.RealPointToScreenPoint, (x, y) => g116.ScreenPointToRealPoint(x, y));
		}

		/// A scene change fades each fish out and sends it back to the pool; a fish prefab without a fade tween
		/// (as all of the stand-in's are) goes too.
		[Fact]
		public void ASceneChange_TakesAFishWithoutAFadeTween()
		{
			Part<Game_40000118.Fish_40000118>().ChangeSceneHandler(false);
			Part<Game_42000116.Fish_42000116>().ChangeSceneHandler(false);
		}
	}
}
