/*
 * Holds constant asset path strings for UI prefabs, sounds and effects, plus one runtime logging
 * switch.
 */
namespace _10003100
{
	/// <summary>
	/// Because these are const, each value is copied into any assembly that uses it at build time,
	/// so changing a value means rebuilding those callers too.
	/// </summary>
	public class Config_10003100
	{
		#region 多语言
		/// <summary>
		/// Paths here begin with a slash and end in .u3d, unlike the three UI paths under
		/// Prefabs/ui below, which have neither; a new entry should copy the form of its own group.
		/// </summary>
		public const string UIYafenPath = "/Prefab/ui/2000/UIYafen.u3d";
		public const string UIXuWangPath = "/Prefab/ui/2000/UIXuWang.u3d";
		public const string UIManguanPath = "/Prefab/ui/2000/UIManguan.u3d";
		public const string UIResultPath = "/Prefab/ui/2000/UIResult.u3d";
		public const string UIChangeCardPath = "/Prefab/ui/2000/UIChangeCard.u3d";
		public const string UIHelpPath = "/Prefab/ui/2000/UIHelp.u3d";
		public const string UISettingPath = "/Prefab/ui/2000/UISetting.u3d";
		public const string UIUserInfoPath = "/Prefab/ui/2000/UIUserInfo.u3d";
		public const string UITipPath = "/Prefab/ui/2000/UITip.u3d";
		#endregion


		#region 预设 UI
		public const string UILogin = "Prefabs/ui/UILogin";
		public const string UIWelcome = "Prefabs/ui/UIWelcome";
		public const string UILoading = "Prefabs/ui/UILoading";
		#endregion

		#region 音效 SoundEffect
		/// <summary>
		/// The strings must match asset names letter for letter, including spellings such as
		/// NumScorll and Bouns; the constant names can change without touching assets, but the
		/// string values cannot.
		/// </summary>
		public const string SoundEffectBgGamePath = "/Audio/common/bg_game.u3d";
		public const string SoundEffectBgLoginPath = "/Audio/common/bg_login.u3d";
		public const string SoundEffectYanHuaPath = "/Audio/common/yanhua.u3d";
		public const string SoundEffectBtnPath = "/Audio/common/btn.u3d";
		public const string SoundEffectNumScorllPath = "/Audio/common/NumScorll.u3d";
		public const string SoundEffectBaoJinPath = "/Audio/common/baoJin.u3d";
		public const string SoundEffectBombPath = "/Audio/common/bomb.u3d";
		public const string SoundEffectFapaiPath = "/Audio/common/fapai.u3d";
		public const string SoundEffectLaKuangPath = "/Audio/common/lakuang.u3d";
		#endregion


		#region Card
		/// <summary>
		/// 牌的音效路径
		/// </summary>
		public const string SoundCardBase = "/Audio/Card";
		/// <summary>
		/// Unlike the full paths above, this entry and the FemaleCard entries hold only a file name
		/// with a leading slash, so on their own they name no folder; SoundCardBase holds only a
		/// folder.
		/// </summary>
		public const string SoundEffectPassPath = "/pass.u3d";
		#endregion

		#region FemaleCard
		public const string SoundEffectRate1Path = "/rate1.u3d";
		public const string SoundEffectRate2Path = "/rate2.u3d";
		public const string SoundEffectManguanPath = "/manguan.u3d";
		public const string SoundEffectHeHeNiMenCanLouPath = "/hehenimencanlou.u3d";
		public const string SoundEffectTuoShouLePath = "/tuoshoule.u3d";
		public const string SoundEffectWoLaJinBaoPath = "/wolajinbao.u3d";
		public const string SoundEffectWaZheMoChangPath = "/wazhemochang.u3d";
		public const string SoundEffectTongKuaiTongKuaiPath = "/tongkuaitongkuai.u3d";
		public const string SoundEffectChengRangPath = "/chengrang.u3d";
		#endregion

		#region XuWang
		public const string SoundBgXuWanPath = "/Audio/XuWang/Background.u3d";
		public const string SoundDoubleTypePath = "/Audio/XuWang/DoubleType.u3d";
		public const string SoundSingleTypePath = "/Audio/XuWang/SingleType.u3d";
		public const string SoundHalfTypePath = "/Audio/XuWang/HalfType.u3d";
		public const string SoundXuWangWrongPath = "/Audio/XuWang/Wrong.u3d";
		public const string SoundXuWangRightPath = "/Audio/XuWang/Right.u3d";
		public const string SoundXuWangPassCelebratePath = "/Audio/XuWang/PassCelebrate.u3d";
		public const string SoundXuWangBestCelebratePath = "/Audio/XuWang/BestCelebrate.u3d";
		public const string SoundCelebratePassScorePath = "/Audio/XuWang/CelebratePassScore.u3d";
		public const string SoundCelebrateBestScorePath = "/Audio/XuWang/CelebrateBestScore.u3d";
		public const string SoundBestTipPath = "/Audio/XuWang/BestTip.u3d";
		#endregion

		#region bonus
		public const string SoundBgBounsPath = "/Audio/Bouns/Background.u3d";
		/// <summary>
		/// Uses the same file name as SoundEffectNumScorllPath but sits in a different folder, so
		/// the two constants name different assets.
		/// </summary>
		public const string SoundNumScorllPath = "/Audio/Bouns/NumScorll.u3d";
		public const string SoundNumStopPath = "/Audio/Bouns/NumStop.u3d";
		public const string SoundBollMovePath = "/Audio/Bouns/BollMove.u3d";
		public const string SoundWinScorePath = "/Audio/Bouns/WinScore.u3d";
		public const string SoundLoseScorePath = "/Audio/Bouns/LoseScore.u3d";
		public const string SoundGetScorePath = "/Audio/Bouns/GetScore.u3d";
		#endregion

		#region Effect

		/// <summary>
		/// Effect prefabs sit under game_process, except the start effect, which is under
		/// game_start.
		/// </summary>
		public const string EffectClock = "/Prefab/effect/game_process/anim_game_clock.u3d";
		public const string EffectDiZhu = "/Prefab/effect/game_process/anim_game_dizhu.u3d";
		public const string EffectHuoJian = "/Prefab/effect/game_process/anim_game_huojian.u3d";
		public const string EffectZhaDan = "/Prefab/effect/game_process/anim_game_zhadan.u3d";
		public const string EffectJinChe = "/Prefab/effect/game_process/anim_game_jinche.u3d";
		public const string EffectFeiJi = "/Prefab/effect/game_process/anim_game_feiji.u3d";
		public const string EffectYanHua = "/Prefab/effect/game_process/anim_game_yanhua.u3d";
		public const string EffectFaPai = "/Prefab/effect/game_process/anim_game_fapai.u3d";
		public const string EffectGameStart = "/Prefab/effect/game_start/anim_game_start.u3d";
		#endregion

		/// <summary>
		/// Static rather than const, so it can be switched at runtime; it starts as false.
		/// </summary>
		public static bool IsShowLog = false;
	}
}
