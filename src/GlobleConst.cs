/*
 * Holds app-wide constants (length limits, a default skin ID, key-name strings and switches) plus
 * static helpers. The helpers trim nicknames, set head-portrait sprites, build skin-specific
 * resource names and match one fixed account string.
 */
using UnityEngine;

/// <summary>
/// 全局常量
/// </summary>
public class GlobleConst : MonoBehaviour {

    public const int NickNameLen = 7;
    public const int ReplyAutoCount = 10;
    public const string Key_Skin = "Key_UISkin";
    public const int SkinDefautID = 101;
    public const int BankPsdLenMin = 6;
    public const int BankPsdLenMax = 20;
    public const int UserAccountLenMax = 14;
    public const int UserPsdLenMin = 6;
    public const int UserPsdLenMax = 14;

    /// <summary>
    /// 是否开启随机皮肤
    /// </summary>
    public static bool IsOpenSelectSkinClient = true;

    /// <summary>
    /// 是否记住密码
    /// </summary>
    public const string Key_RemberPassword = "Key_RemberPassword";
    public const string Key_UserAccount = "Key_AAcount";
    public const string Key_UserPassword = "Key_PPassword";
    public const string Key_LoginType = "Key_LoginType";

    public const int LeftMessageLen = 9;

    public const string Key_DeviceUniqueIdentifier = "Key_DeviceUniqueIdentifier";

    /// <summary>
    /// 是否为推广登陆
    /// </summary>
    public static bool IsRecommentLogin;

    public static bool IsOpenAutoLogin;

    public static string GetUserNickNameUnique(string nick)
    {
        // Null or empty input returns an empty string. Longer names are cut to NickNameLen UTF-16
        // units, so "abcdefghij" becomes "abcdefg".
        string sageNick = string.Empty;
        if (!string.IsNullOrEmpty(nick))
        {
            if (nick.Length > NickNameLen)
            {
                sageNick = nick.Substring(0, NickNameLen);
            }
            else
            {
                sageNick = nick;
            }
        }
        return sageNick;
    }

    public static void SetUserHeadPortaitUnique(GameObject go, int image)
    {
        UISprite sprite = go.GetComponent<UISprite>();
        // "D3" pads to at least three digits: 5 gives "touxiang_005" and 1234 gives
        // "touxiang_1234". The object must carry a UISprite.
        sprite.spriteName = "touxiang_" + image.ToString("D3");
    }

    public static string GetSkinResName(string name)
    {
        // The default skin keeps the name unchanged, while skin 102 turns "btn" into "btn_102".
        return ConfigInfo.UISkinID == SkinDefautID ? name : name + "_" + ConfigInfo.UISkinID;
    }

    public static bool IsSpecialIOSAccount(string account)
    {
        bool special = false;
        // String.Equals here is an ordinal, case-sensitive match, and account must not be null.
        if (account.Equals("00000000-0000-0000-0000-000000000000"))
        {
            special = true;
        }
        return special;
    }
}
