/// <summary>
/// 游戏设置
/// </summary>
public class GameSet
{
    /// <summary>
    /// Backing fields for the mute switches. Setting them through the properties also forces the
    /// matching volume to 0 or 1.
    /// </summary>
    private static bool _IsBGMusicOff;
    private static bool _IsGameMusicOff;
    public static bool IsOpenHelpOnStart;
    public static bool IsReplyAuto;

    public static readonly string Key_BGMusic = "key_bgmusic";
    public static readonly string Key_GameMusic = "key_gamemusic";
    public static readonly string Key_BGMusicVolume = "key_bgmusicvolume";
    public static readonly string Key_GameMusicVolume = "key_gamemusicvolume";
    public static readonly string Key_BGMusicOff = "key_bgmusicoff";
    public static readonly string Key_GameMusicOff = "key_gamemusicoff";
    public static readonly string Key_Language = "Key_language";
    public static readonly string Key_ReplyAuto = "key_replyauto";
    /// <summary>
    /// This key ends with a space, so values saved earlier only match if that trailing space is
    /// kept.
    /// </summary>
    public static readonly string Key_IsOpenHelpOnStart = "key_isopenhelponfishgamestarts ";

    public static int BGMusic = 1;
    public static float GameMusicVolume = 1f;
    public static float BGMusicVolume = 1f;
    public static bool IsOpenEffect = true;
    public static int QualityLevel = 2;

    public static bool IsBGMusicOff
    {
        get { return _IsBGMusicOff; }
        set
        {
            _IsBGMusicOff = value;
            // Unmuting sets the volume back to 1, not to any earlier volume.
            BGMusicVolume = _IsBGMusicOff ? 0f : 1f;
        }
    }

    public static bool IsGameMusicOff
    {
        get { return _IsGameMusicOff; }
        set
        {
            _IsGameMusicOff = value;
            GameMusicVolume = _IsGameMusicOff ? 0f : 1f;
        }
    }

    public static void Initilize()
    {
        GameMusicVolume = CommonManager.GetFloatPlayerPrefs(Key_GameMusicVolume, 1f);
        BGMusicVolume = CommonManager.GetFloatPlayerPrefs(Key_BGMusicVolume, 1f);
        // Writing the backing fields directly leaves the volumes just loaded as they are. Going
        // through the properties would overwrite them with 0 or 1.
        _IsBGMusicOff = CommonManager.GetIntPlayerPrefs(Key_BGMusicOff, 0) == 1;
        _IsGameMusicOff = CommonManager.GetIntPlayerPrefs(Key_GameMusicOff, 0) == 1;
        BGMusic = CommonManager.GetIntPlayerPrefs(Key_BGMusic, 1);
        IsReplyAuto = CommonManager.GetIntPlayerPrefs(Key_ReplyAuto, 0) == 1;
    }

    public static void SaveSetting()
    {
        CommonManager.SetFloatPlayerPrefs(Key_GameMusicVolume, GameMusicVolume);
        CommonManager.SetFloatPlayerPrefs(Key_BGMusicVolume, BGMusicVolume);
        // Stored as 1 or 0 so that Initilize reads them back with "== 1"; a missing key defaults
        // to 0, which means not muted.
        CommonManager.SetIntPlayerPrefs(Key_BGMusicOff, IsBGMusicOff ? 1 : 0);
        CommonManager.SetIntPlayerPrefs(Key_GameMusicOff, IsGameMusicOff ? 1 : 0);
        // IsReplyAuto is not written here; only SaveReplyAuto stores that key.
        CommonManager.SetIntPlayerPrefs(Key_BGMusic, BGMusic);
    }

    public static void SaveReplyAuto()
    {
        CommonManager.SetIntPlayerPrefs(Key_ReplyAuto, IsReplyAuto ? 1 : 0);
    }
}
