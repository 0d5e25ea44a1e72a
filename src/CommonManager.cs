/*
 * Static helpers shared across the client for preferences, asset loading, hashing, time and
 * currency conversion. Asset loads build a local path from AssetBundlePath(), the game folder and
 * a Common or Pad/Phone folder, read the whole file, and XOR it with AssetBundlePass through
 * PackBytes. Unity's AssetBundle.CreateFromMemory(Immediate) then turns the bytes into a bundle,
 * and the main or named asset goes to a callback. The game-specific loaders use a GameID of 255 to
 * mean "use GameManager's current room uNameID", and gameID 0 to mean the hall folder. The login
 * and password helpers chain MD5 hashes of "|"-joined strings and write them as lowercase hex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using static UIPanelDefine;
public class CommonManager
{
    /// <summary>
    /// XOR key used by PackBytes for bundle files and for XML files loaded with isCrypt set. It is
    /// not readonly, so any reassignment must happen before the loads it should affect.
    /// </summary>
    public static string AssetBundlePass = "ASSETBUNDLE_KEY_PLACEHOLDER";
    public static readonly string mstate = "our-secret";
    public static readonly string mLoginSalt = "login-secret";
    /// <summary>
    /// Reads a float preference and does not store the default on a miss, unlike GetIntPlayerPrefs.
    /// </summary>
    public static float GetFloatPlayerPrefs(string key, float defaultValue)
    {
        if (PlayerPrefs.HasKey(key)) return PlayerPrefs.GetFloat(key);
        else return defaultValue;
    }

    public static void SetFloatPlayerPrefs(string key, float val) { PlayerPrefs.SetFloat(key, val); }

    /// <summary>
    /// On a miss the default is written back, so later HasKey checks succeed and the value is kept.
    /// </summary>
    public static int GetIntPlayerPrefs(string key, int defaultValue)
    {
        if (PlayerPrefs.HasKey(key)) return PlayerPrefs.GetInt(key);
        else
        {
            PlayerPrefs.SetInt(key, defaultValue);
            return defaultValue;
        }
    }

    public static void SetIntPlayerPrefs(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetTestStr()
    {
        string TestStr = "_hot";
        return TestStr;
    }

    /// <summary>
    /// Splits on '.' and only checks that each non-empty piece parses as an int. There is no
    /// segment count or 0–255 range check, so "1..2", "-5" and "" all return true.
    /// </summary>
    public static bool IsIPString(string address)
    {
        string[] stringArray = address.Split('.');

        for (int i = 0; i < stringArray.Length; i++)
        {
            if (!string.IsNullOrEmpty(stringArray[i]))
            {
                int result = 0;
                if (!int.TryParse(stringArray[i], out result))
                    return false;
            }
        }
        return true;
    }

    public static int GetRandNum()
    {
        // The upper bound is exclusive for ints, so results run from 1 to 999998.
        return UnityEngine.Random.Range(1, 999999);
    }

    public static string AssetBundlePath()
    {
        // Local root for downloaded bundles under the persistent data path. The folder is always
        // "Phone" and is then split by platform name; the Pad/Phone choice is added later by
        // GetIsPadStr.
        return ConfigInfo.PersistentDataPath + "/" + "Phone/" + "AssetBundle/" + ConfigInfo.Name_Platform + "/";
    }

    public static byte[] StringToByteArray(string msg)
    {
        return Encoding.UTF8.GetBytes(msg);
    }

    /// <summary>
    /// XORs one leading byte per character of AssetBundlePass with that character, starting at
    /// index 0. Because XOR is its own inverse, the same call both packs and unpacks.
    /// </summary>
    public static void PackBytes(byte[] _data, int _len)
    {
        int nLen = AssetBundlePass.Length;
        int iIndex = 0;
        for (int i = 0; i < nLen; i++)
        {
            _data[i] ^= (byte)AssetBundlePass[iIndex++];
        }
    }

    /// <summary>
    /// XORs every byte with the salt repeated cyclically, so byte i uses lockSalt[i %
    /// lockSalt.Length]. With a 3-character salt, byte 4 uses salt[1]. Only the low 8 bits of each
    /// char are used.
    /// </summary>
    public static void PassWordLock(byte[] _data, int _len, string lockSalt)
    {
        int nLen = _len;
        int iIndex = 0;
        for (int i = 0; i < nLen; i++)
        {
            if (iIndex >= lockSalt.Length)
            {
                iIndex = 0;
            }
            _data[i] ^= (byte)lockSalt[iIndex++];
        }
    }

    public delegate void ActionEventTexture(Texture tex);

    /// <summary>
    /// Coroutine, so it must be driven with StartCoroutine. It yields until the bundle finishes
    /// loading, then passes the main asset to the callback as a Texture2D, or null if the main
    /// asset is not a Texture2D.
    /// </summary>
    public static IEnumerator CreateTextFromAssetsBundle(bool isCommon, string relativePath, ActionEventTexture texEvent, uint GameID = 255)
    {
        if (GameID == 255)
        {
            GameID = GameManager.Instance.CurrentRoomInfo.uNameID;
        }
        AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(UnPackFile(GameID, isCommon, relativePath));
        yield return assets;
        if (assets.assetBundle != null)
        {
            Texture tex2D = null;
            tex2D = assets.assetBundle.mainAsset as Texture2D;
            // Unload(false) frees the bundle's data but keeps the already loaded texture alive for
            // the callback.
            assets.assetBundle.Unload(false);
            if (texEvent != null)
            {
                texEvent(tex2D);
            }
        }
        else
        {
            Debug.Log(" CreateTextureFromAssetsBundle  relativePath:" + relativePath);
        }
    }

    /// <summary>
    /// Synchronous version of CreateTextFromAssetsBundle, with the same 255 rule and the same
    /// unload-before-callback order.
    /// </summary>
    public static void CreateTextureFromAssetsBundleImmediate(bool isCommon, string relativePath, Action<Texture> texEvent, uint GameID = 255)
    {
        if (GameID == 255)
        {
            GameID = GameManager.Instance.CurrentRoomInfo.uNameID;
        }
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(UnPackFile(GameID, isCommon, relativePath));
        if (assets != null)
        {
            Texture tex2D = null;
            tex2D = assets.mainAsset as Texture2D;
            assets.Unload(false);
            if (texEvent != null)
            {
                texEvent(tex2D);
            }
        }
        else
        {
            Debug.Log(" CreateTextureFromAssetsBundle  relativePath:" + relativePath);
        }
    }

    public delegate void ActionEvent(GameObject go);

    public static void CreateGameObjectFromAssetBundleImmediate(bool isCommon, string relativePath, ActionEvent refGameObject, uint GameId = 255)
    {
        if (GameId == 255)
        {
            GameId = GameManager.Instance.CurrentRoomInfo.uNameID;
        }
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(UnPackFile(GameId, isCommon, relativePath));
        if (assets != null)
        {
            // The callback gets a scene instance, not the bundle asset. The bundle is unloaded
            // right after, so only this copy stays usable.
            GameObject gameobj = UnityEngine.Object.Instantiate(assets.mainAsset) as GameObject;
            string name = Path.GetFileName(relativePath);
            // The object is named after the file name up to its first dot, so "/ui/LoginPanel.u3d"
            // becomes "LoginPanel".
            string gameobjName = name.Substring(0, name.IndexOf('.'));
            gameobj.name = gameobjName;
            assets.Unload(false);
            assets = null;
            if (refGameObject != null)
            {
                refGameObject(gameobj);
            }
        }
        else
        {
            Debug.LogError("assets GameId is null");
        }
    }

    /// <summary>
    /// Loads "&lt;relativePath&gt;.u3d" through UnPackXMLFile with XOR on, and reads the TextAsset
    /// called FileName. If no bundle comes back, it loads relativePath from Resources instead.
    /// </summary>
    public static string CreateXMLFromAssetBundleImmediate(string relativePath, string FileName)
    {
        string text = null;
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(UnPackXMLFile(relativePath + ".u3d"));
        TextAsset result = null;
        if (assets == null)
        {
            Debug.LogError("读取XML表失败,从Resources下面读取 " + relativePath);
            result = Resources.Load(relativePath) as TextAsset;
        }
        else
        {
            result = assets.Load(FileName, typeof(TextAsset)) as TextAsset;
        }
        text = result.text;
        if (string.IsNullOrEmpty(text))
        {
            Debug.LogError("FileName" + relativePath + "没有读取文件");
        }
        if (assets != null)
        {
            // Unload(true) also destroys the TextAsset. This is done only after its text has been
            // copied into a string.
            assets.Unload(true);
        }
        return text;
    }

    /// <summary>
    /// Reads "&lt;path&gt;.xml" as plain UTF-8 with no XOR. A missing or empty file returns null,
    /// not an empty string.
    /// </summary>
    public static string CreateXMLFromXMLFile(string relativePaht, string FileName)
    {
        string result = null;
        string relativePath = relativePaht + ".xml";
        byte[] data = UnPackXMLFile(relativePath, false);
        if (data.Length <= 0)
        {
            Debug.LogError("读取XML表失败" + relativePaht);
            return result;
        }
        result = ByteArrayToString(data);

        if (string.IsNullOrEmpty(result))
        {
            Debug.LogError("FileName" + relativePaht + "没有读取文件");
        }
        return result;
    }

    public delegate void ActionAudioEvent(AudioClip go);

    public static void CreateAudioFromAssetBundleImmediate(bool isCommon, string relativePath, ActionAudioEvent refGameObject, uint GameId = 255)
    {
        if (GameId == 255)
        {
            GameId = GameManager.Instance.CurrentRoomInfo.uNameID;
        }
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(UnPackFile(GameId, isCommon, relativePath));
        // Instantiates a copy of the clip before the bundle is unloaded.
        // CreateAudioFromAssetsBundleImmediate instead passes mainAsset directly.
        AudioClip gameobj = UnityEngine.Object.Instantiate(assets.mainAsset) as AudioClip;
        assets.Unload(false);
        assets = null;
        if (refGameObject != null)
        {
            refGameObject(gameobj);
        }
    }

    public static void CreateAtlasFromAssetBundleImmediate(bool isCommon, string relativePath, string atlasName,
        Action<UIAtlas> refAtlas, uint GameId = 255)
    {
        if (GameId == 255)
        {
            GameId = GameManager.Instance.CurrentRoomInfo.uNameID;
        }
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(UnPackFile(GameId, isCommon, relativePath));
        // Loads the asset with the given name and type, not mainAsset, so one bundle can hold
        // several atlases.
        UIAtlas atlas = assets.Load(atlasName, typeof(UIAtlas)) as UIAtlas;
        assets.Unload(false);
        assets = null;
        if (refAtlas != null)
        {
            refAtlas(atlas);
        }
    }

    public static void CreateFontFromAssetBundleImmediate(bool isCommon, string relativePath, string atlasName,
        Action<UIFont> action, uint GameId = 255)
    {
        if (GameId == 255)
        {
            GameId = GameManager.Instance.CurrentRoomInfo.uNameID;
        }
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(UnPackFile(GameId, isCommon, relativePath));
        UIFont font = assets.Load(atlasName, typeof(UIFont)) as UIFont;
        assets.Unload(false);
        assets = null;
        if (action != null)
        {
            action(font);
        }
    }

    /// <summary>
    /// The path joins the game segment and the variant folder with no slash before relativePath, so
    /// relativePath must start with "/". For example, gameID 0, isCommon and "/ui/a.u3d" give
    /// &lt;root&gt;&lt;Name_Hall&gt;/Common/ui/a.u3d.
    /// </summary>
    public static byte[] UnPackFile(uint gameID, bool isCommon, string relativePath)
    {
        string path = AssetBundlePath() + (gameID == 0 ? ConfigInfo.Name_Hall : gameID.ToString()) + "/" + (isCommon ? "Common" : GetIsPadStr()) + relativePath;
        try
        {
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[file.Length];
            file.Read(data, 0, (int)file.Length);

            // The whole file is XOR-unpacked in place before being returned.
            PackBytes(data, data.Length);
            file.Close();
            return data;
        }
        catch (Exception ex)
        {
            // Any failure is logged and an empty array is returned, so callers get zero bytes
            // instead of an exception.
            Debug.LogError("读取资源" + path + "出错 ex:" + ex.ToString());
        }
        return new byte[0];
    }

    /// <summary>
    /// Same as UnPackFile, but relativePath is taken directly under the bundle root, with no game
    /// or variant folder.
    /// </summary>
    public static byte[] UnPackFileByPath(string relativePath)
    {
        string path = AssetBundlePath() + relativePath;
        Debug.Log("  path:" + path);
        try
        {
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[file.Length];
            file.Read(data, 0, (int)file.Length);
            PackBytes(data, data.Length);
            file.Close();
            return data;
        }
        catch (Exception ex)
        {
            Debug.LogError("读取资源" + path + "出错 ex:" + ex.ToString());
        }
        return new byte[0];
    }

    /// <summary>
    /// isCrypt defaults to true. CreateXMLFromXMLFile passes false for plain .xml files.
    /// </summary>
    public static byte[] UnPackXMLFile(string relativePath, bool isCrypt = true)
    {
        string path = AssetBundlePath() + relativePath;
        Debug.LogError("  path:" + path);
        try
        {
            FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[file.Length];
            file.Read(data, 0, (int)file.Length);
            if (isCrypt)
            {
                PackBytes(data, data.Length);
            }
            file.Close();
            return data;
        }
        catch (Exception ex)
        {
            Debug.LogError("读取资源" + path + "出错 ex:" + ex.ToString());
        }
        return new byte[0];
    }

    /// <summary>
    /// Chooses the variant subfolder used by UnPackFile and GetAssetBundleFilePath.
    /// </summary>
    public static string GetIsPadStr()
    {
        if (ConfigInfo.IsPad)
        {
            return "Pad";
        }
        else
        {
            return "Phone";

        }
    }

    /// <summary>
    /// Builds a fixed-size buffer: the UTF-8 bytes are cut to length, or zero-padded up to it. For
    /// example, "abc" with length 5 gives 61 62 63 00 00. Cutting can split a multi-byte character.
    /// </summary>
    public static byte[] StringToByteArray(string msg, int length)
    {
        byte[] byteArray = new byte[length];
        byte[] data = Encoding.UTF8.GetBytes(msg);
        for (int i = 0; i < Math.Min(data.Length, length); i++)
        {
            byteArray[i] = (byte)data[i];
        }
        return byteArray;
    }

    public static void OpenMemberWebUrl(string url)
    {
        // Only '/', '?' and '=' are percent-escaped before the target goes into the url parameter.
        // For example, "a/b?c=1" becomes "a%2fb%3fc%3d1".
        url = url.Replace("/", "%2f");
        url = url.Replace("?", "%3f");
        url = url.Replace("=", "%3d");
        string urlStr = ConfigInfo.WEB_SITE_URL + "/client/weblogin.ashx?userid=" + GameManager.Instance.myUserInfo.uiUserID + "&token=" +
            SystemInfo.deviceUniqueIdentifier + "_phone&url={0}";
        url = string.Format(urlStr, url);
        JavaManager.Instance.StartWebView(url);
    }

    /// <summary>
    /// Decodes UTF-8, trims NUL characters from both ends, then trims whitespace. An embedded NUL
    /// stays, so "ab\0cd" is kept whole.
    /// </summary>
    public static string ByteArrayToString(byte[] data)
    {
        if (data == null)
        {
            Debug.LogWarning("data is null!");
            return string.Empty;
        }
        return Encoding.UTF8.GetString(data).Trim('\0').Trim();
    }
    /// <summary>
    /// Trims whitespace first, then cuts at the first NUL, so "ab\0cd" becomes "ab". Use this for
    /// fixed-size buffers holding trailing garbage.
    /// </summary>
    public static string ByteArrayToStringNoEmpty(byte[] data)
    {

        if (data == null)
        {
            Debug.LogWarning("data is null!");
            return string.Empty;
        }
        string result = Encoding.UTF8.GetString(data).Trim();
        int index = result.IndexOf('\0');
        if (index >= 0)
        {
            result = result.Substring(0, index);
        }
        return result;
    }

    //获取游戏版本，防止新增报错
    public static string GetLocalGameVersion(uint gameID)
    {
        // Reads the file version of <hall dir><id>/<id>.ico and keeps only major.minor. Any
        // failure, including a null FileVersion or fewer than two parts, ends in the catch and
        // gives "0.0".
        string allPath = GetHallDirectory() + gameID + "/" + gameID + ".ico";

        try
        {
            System.Diagnostics.FileVersionInfo GameFile = System.Diagnostics.FileVersionInfo.GetVersionInfo(allPath);
            if (GameFile != null)
            {
                string[] versionInfo = GameFile.FileVersion.Split('.');

                return (versionInfo[0] + "." + versionInfo[1]);
            }
        }
        catch (Exception)
        {
        }
        return "0.0";
    }

    public static string GetHallDirectory()
    {
        // Parent folder of Application.dataPath, with a trailing slash so names can be appended
        // directly.
        return (Application.dataPath + "/../");
    }

    /// <summary>
    /// True only when the room does not seat players automatically and both the people and virtual
    /// desk counts are positive.
    /// </summary>
    public static bool IsBJLVirtualDeskType(uint uRoomRule, MSG_GR_GAME_BJL_VIRTUAL_DESK BJLDeskCfg)
    {
        if (!IsAutoSit(uRoomRule) && BJLDeskCfg.iDeskPeopleCount > 0 && BJLDeskCfg.iVirtualDeskCount > 0)
        {
            return true;
        }
        return false;
    }

    public static bool IsAutoSit(uint uRoomRule)
    {
        // Any one of the three room rule flags counts as automatic seating.
        return ((uRoomRule & Constant.GRR_AUTO_SIT_DESK) != 0) ||
            ((uRoomRule & Constant.GRR_MATCH_REG) != 0) ||
            ((uRoomRule & Constant.GRR_QUEUE_GAME) != 0);
    }

    public static string GetAssetBundleFilePath(uint gameID, bool isCommon, string relativePath)
    {
        string path = "file:///" + AssetBundlePath() + (gameID == 0 ? ConfigInfo.Name_Hall : gameID.ToString()) + "/" + (isCommon ? "Common" : GetIsPadStr()) + relativePath;
        Debug.Log("  path:" + path);
        return path;
    }

    public static string GetMoneyName()
    {
        return "游戏币";
    }

    public static void OpenWebUrl(string url)
    {
        JavaManager.Instance.StartWebView(url);
    }

    public static string WebAssetbundlePath()
    {
        // Remote counterpart of AssetBundlePath, with no platform segment.
        return ConfigInfo.WEB_SITE_URL + "/" + "Phone/" + "AssetBundle/";
    }

    /// <summary>
    /// MD5 of the UTF-8 bytes as 32 lowercase hex characters. Each byte is padded to two digits, so
    /// 0x0a gives "0a".
    /// </summary>
    public static string GetMD5(string s)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] result = md5.ComputeHash(Encoding.GetEncoding("utf-8").GetBytes(s));
        StringBuilder sb = new StringBuilder(32);
        for (int i = 0; i < result.Length; i++)
        {
            sb.Append(result[i].ToString("x").PadLeft(2, '0'));
        }
        return sb.ToString();
    }

    //获取内容
    public static string GetFileData(string xmlFilePath)
    {
        // A missing file gives an empty string. LoadXMLFile gives null in that case.
        if (!File.Exists(xmlFilePath))
        {
            return string.Empty;
        }
        StreamReader sr = File.OpenText(xmlFilePath);
        string text = sr.ReadToEnd();
        sr.Close();
        return text;
    }

    /// <summary>
    /// Lazily built lookup for GameIDChange; it is shared static state.
    /// </summary>
    static Dictionary<uint, int> _gameIdDic;

    //一个值对应两个json表
    public static int GameIDChange(uint id)
    {
        // Each pair is added both ways, so the map works in either direction: 101 gives 40000108
        // and 40000108 gives 101. Adding an id that already exists would throw on first use.
        if (_gameIdDic == null)
        {
            _gameIdDic = new Dictionary<uint, int>();

            _gameIdDic.Add(101, 40000108);
            _gameIdDic.Add(40000108, 101);
            _gameIdDic.Add(102, 42000106);
            _gameIdDic.Add(42000106, 102);
            _gameIdDic.Add(103, 11000800);
            _gameIdDic.Add(11000800, 103);
            _gameIdDic.Add(104, 12200100);
            _gameIdDic.Add(12200100, 104);
            _gameIdDic.Add(105, 42000116);
            _gameIdDic.Add(42000116, 105);
            _gameIdDic.Add(106, 12101100);
            _gameIdDic.Add(12101100, 106);
            _gameIdDic.Add(107, 10901800);
            _gameIdDic.Add(10901800, 107);
            _gameIdDic.Add(108, 40000118);
            _gameIdDic.Add(40000118, 108);
            _gameIdDic.Add(109, 40000112);
            _gameIdDic.Add(40000112, 109);
            _gameIdDic.Add(110, 12300100);
            _gameIdDic.Add(12300100, 110);
            _gameIdDic.Add(111, 10900500);
            _gameIdDic.Add(10900500, 111);
            _gameIdDic.Add(112, 12000100);
            _gameIdDic.Add(12000100, 112);
            _gameIdDic.Add(113, 10306600);
            _gameIdDic.Add(10306600, 113);
            _gameIdDic.Add(120, 10003300);
            _gameIdDic.Add(10003300, 120);
            _gameIdDic.Add(115, 10905800);
            _gameIdDic.Add(10905800, 115);
            _gameIdDic.Add(116, 10301800);
            _gameIdDic.Add(10301800, 116);
            _gameIdDic.Add(117, 11301800);
            _gameIdDic.Add(11301800, 117);
            _gameIdDic.Add(118, 10903800);
            _gameIdDic.Add(10903800, 118);
            _gameIdDic.Add(121, 20600400);
            _gameIdDic.Add(20600400, 121);
            _gameIdDic.Add(122, 12205500);
            _gameIdDic.Add(12205500, 122);
            _gameIdDic.Add(124, 10900200);
            _gameIdDic.Add(10900200, 124);
            _gameIdDic.Add(125, 10003100);
            _gameIdDic.Add(10003100, 125);
            _gameIdDic.Add(126, 10901500);
            _gameIdDic.Add(10901500, 126);
        }
        int roomid = 0;
        // TryGetValue leaves roomid at 0 for unknown ids, so 0 means "no mapping".
        _gameIdDic.TryGetValue(id, out roomid);
        return roomid;

    }

    public static void PrintTime(string str)
    {
    }

    /*
　　　　〈1〉匹配整数或小数
     */
    public static bool IsNumeric(string p_strVaule)
    {
        // The explicit empty check is needed because the pattern also matches an empty string.
        // "12.5" and "12345" match. "1.2345" does not, because at most three digits may follow the
        // dots.
        if (p_strVaule == string.Empty) { return false; }

        Regex rx = new Regex(@"^(-?[0-9]*[.]*[0-9]{0,3})$");
        return rx.IsMatch(p_strVaule);
    }
    public static string Base64Encode(string s)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);
        // Standard Base64 with '+' and '=' replaced by %2b and %3d; '/' is left as is.
        return Convert.ToBase64String(bytes).Replace("+", "%2b").Replace("=", "%3d");
    }
    public static string Base64Decode(string s)
    {
        // Expects standard Base64 text and throws FormatException otherwise.
        byte[] bytes = System.Convert.FromBase64String(s);
        return System.Text.Encoding.UTF8.GetString(bytes);
    }

    //密码加密
    public static byte[] EncryptPwd(string Source)
    {
        //将字符串解析成字节流以便它可以被加密。GetBytes得到表示字符串中字符的字节计数
        byte[] byteArray = System.Text.Encoding.Default.GetBytes(Source);
        //实例化MD5类的CSP实现来进行md5加密的过程
        MD5 md5 = new MD5CryptoServiceProvider();
        //返回代表加密字符串的字节数组
        return md5.ComputeHash(byteArray);
    }

    //获取时间戳
    public static int DateTimeToStamp()
    {
        // Converting the epoch to local time and subtracting it from local Now gives whole seconds
        // since the Unix epoch, truncated to int.
        DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        int t = (int)(System.DateTime.Now - time).TotalSeconds;  //相差秒数
        return t;
    }

    public static DateTime TimeUnitToDateTime(int ticks)
    {
        // Inverse of DateTimeToStamp: it adds the seconds to the local-time epoch and returns a
        // local DateTime.
        DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        DateTime dt = time.AddSeconds(ticks);
        return dt;
    }

    /// <summary>
    /// Hashes "uin|time|salt" and hex-encodes the 16 bytes. For example, uin 7 and time 100 hash
    /// "7|100|&lt;salt&gt;".
    /// </summary>
    public static string GenMd5CheckCode(uint unUin, int iTime, string szSalt = "our-secret")
    {
        string encryptstring = string.Empty;
        string s = unUin + "|" + iTime + "|" + szSalt;
        byte[] d = EncryptPwd(s);
        for (int i = 0; i < 16 && i < d.Length; i++)
        {
            encryptstring += d[i].ToString("x2");
        }
        Debug.Log("mCheckCode generated");
        return encryptstring;
    }

    public static string GenMd5StaticPasswd(int unUin, string inputPassword, string szSalt)
    {
        string encryptstring = string.Empty;
        // The uin is halved with integer division before hashing, so uins 6 and 7 both contribute
        // "3".
        string ss = unUin / 2 + "|" + szSalt + "|" + inputPassword;
        byte[] d = EncryptPwd(ss);
        for (int i = 0; i < 16 && i < d.Length; i++)
        {
            encryptstring += d[i].ToString("x2");
        }
        return encryptstring;
    }

    //密码验证
    public static string GenMd5SDyPasswd(string staticPassword, int iTime, string szSalt)
    {
        string encryptstring = string.Empty;
        // The time is halved with integer division, so two neighbouring seconds such as 100 and
        // 101 give the same hash.
        string ss = staticPassword + "|" + szSalt + "|" + iTime / 2;
        byte[] d = EncryptPwd(ss);
        for (int i = 0; i < 16 && i < d.Length; i++)
        {
            encryptstring += d[i].ToString("x2");
        }
        return encryptstring;
    }

    /// <summary>
    /// Computes the static password first, then applies the same time-bucketed hash as the
    /// three-argument overload.
    /// </summary>
    public static string GenMd5SDyPasswd(int mUin, int iTime, string inputPassword, string szSalt)
    {
        string staticPassword = GenMd5StaticPasswd(mUin, inputPassword, szSalt);
        string encryptstring = string.Empty;
        string ss = staticPassword + "|" + szSalt + "|" + iTime / 2;

        byte[] d = EncryptPwd(ss);
        for (int i = 0; i < 16 && i < d.Length; i++)
        {
            encryptstring += d[i].ToString("x2");
        }

        return encryptstring;
    }

    /// <summary>
    /// Depth-first pre-order walk over all descendants, not including tran itself. Matches are
    /// appended to tList, which is never cleared, so results build up across calls.
    /// </summary>
    public static void GetSelfComponent<T>(Transform tran, BetterList<T> tList) where T : Component
    {
        int childCount = tran != null ? tran.childCount : 0;
        if ((tran != null) && childCount > 0)
        {
            for (int i = 0; i < childCount; i++)
            {
                Transform trans = tran.GetChild(i);
                T text = trans.GetComponent<T>();
                if (null != text)
                {
                    tList.Add(text);
                }
                GetSelfComponent<T>(trans, tList);
            }
        }
    }

    //PublicDef中获得MessageID公式，防止新增报错
    public static int GetMessageID(int GameID, EnterGameMsgType mMsgType)
    {
        // Each game gets a block of 100 ids, so GameID 12 with message type 3 gives 1203. Type
        // values of 100 or more would overlap the next game's block.
        int tempMsgID = (GameID * 100) + (int)mMsgType;
        return tempMsgID;
    }

    //检测字体和图集引用，防止新增报错
    public static void CheckFontAtlas(GameObject go)
    {
        // These four objects are skipped by name and never checked.
        if (go.name.Equals("ShowMsgBox") || go.name.Equals("NetWorkMsg") || go.name.Equals("LoginLoad") || go.name.Equals("NoteMsg"))
        {
            return;
        }
        BetterList<UILabel> list = new BetterList<UILabel>();
        GetSelfComponent<UILabel>(go.transform, list);
        // Logs an error for every label below go that already has a bitmap font, and for every
        // sprite that already has an atlas.
        for (int i = 0; i < list.size; i++)
        {
            if (list[i].bitmapFont != null)
            {
                Debug.LogError("Font arealy exist " + go.name + "  " + list[i].name);
            }
        }
        BetterList<UISprite> spriteList = new BetterList<UISprite>();
        GetSelfComponent<UISprite>(go.transform, spriteList);
        for (int i = 0; i < spriteList.size; i++)
        {
            if (spriteList[i].atlas != null)
            {
                Debug.LogError("Atlas arealy exist " + go.name + "  " + spriteList[i].name);
            }
        }
    }

    //获取本地时间,对应Localtick公式
    public static int GetLocSystemTime()
    {
        // Same calculation as DateTimeToStamp.
        DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        int t = (int)(System.DateTime.Now - time).TotalSeconds;  //相差秒数
        return t;
    }

    //设置Layer
    public static void SetUILayer(GameObject obj, int mLayer)
    {
        // Without an includeInactive argument, GetComponentsInChildren returns obj's own Transform
        // plus only its active descendants, so inactive children keep their old layer.
        Transform[] child = obj.GetComponentsInChildren<Transform>();
        Debug.Log("//ObjName:" + obj.name + "//mLayer:" + mLayer);
        for (int i = 0; i < child.Length; i++)
        {
            child[i].gameObject.layer = mLayer;

        }
    }

    //PublicDef中获得新增PSD加密公式，防止新增报错
    /// <summary>
    /// PSD 加密解密的异或值
    /// </summary>
    public static string PasswordLock(string psd, string salt)
    {
        // XOR is its own inverse, so PasswordLock and PasswordUnLock run the same routine. A value
        // locked with a salt is unlocked by calling again with the same salt.
        byte[] data = StringToByteArray(psd);
        PassWordLock(data, data.Length, salt);
        return ByteArrayToString(data);

    }

    public static string PasswordUnLock(string psd, string salt)
    {
        byte[] data = StringToByteArray(psd);
        PassWordLock(data, data.Length, salt);
        return ByteArrayToString(data);
    }

    public static string GameIDToGameName(uint gameid)
    {
        string name = string.Empty;
        // Only these two ids have names. Any other id returns an empty string.
        if (gameid == 42000106)
        {
            name = "神龙宝藏";
        }
        else if (gameid == 40000108)
        {
            name = "摇钱树";
        }
        return name;
    }

    //退换游戏函数,防止新增报错
    public static void LeaveGame()
    {
        //处理房间内退出时的逻辑
        if (TSingleton<UIManager>.Instance.SceneType == SceneType.Game)
        {
            GameManager.Instance.DestoryLeaveGame();

        }
        TSingleton<UIManager>.Instance.HidePanelAll();
        TSingleton<UIManager>.Instance.ShowPanel(PanelID.Login, null);
        GameManager.Instance.BackToLoginScene();
    }

    //金币比例转换，服务端转换到客户端显示的比例
    public static void GoldRateSToCArray(int[] moneyArray)
    {
        int nMax = moneyArray.Length;
        for (int i = 0; i < nMax; i++)
        {
            moneyArray[i] = GoldRateSToC(moneyArray[i]);
        }

    }

    public static void GoldRateSToCArray(long[] moneyArray)
    {
        int nMax = moneyArray.Length;
        for (int i = 0; i < nMax; i++)
        {
            moneyArray[i] = GoldRateSToC(moneyArray[i]);
        }

    }

    public static int GoldRateSToC(int GoldNum)
    {
        // Scales by CoinRadio/ServerRadio, multiplying first and truncating toward zero. With a
        // ratio of 1/100, 250 gives 2 and -250 gives -2.
        int goldresult = (int)((GoldNum * ConfigInfo.CoinRadio) / ConfigInfo.ServerRadio);
        return goldresult;
    }

    public static long GoldRateSToC(long GoldNum)
    {
        long goldresult = ((GoldNum * ConfigInfo.CoinRadio) / ConfigInfo.ServerRadio);
        return goldresult;
    }

    //客户端转化为服务端的比例
    public static long GoldRateCToS(long GoldNum)
    {
        // Inverse scaling. Truncation is not undone, so 250 sent server-to-client and back comes
        // out as 200, not 250.
        long goldresult = (GoldNum * ConfigInfo.ServerRadio) / ConfigInfo.CoinRadio;
        return goldresult;
    }

    public static int GoldRateCToS(int GoldNum)
    {
        int goldresult = (int)((GoldNum * ConfigInfo.ServerRadio) / ConfigInfo.CoinRadio);
        return goldresult;
    }


    public static void GoldRateCToSArray(long[] moneyArray)
    {
        int nMax = moneyArray.Length;
        for (int i = 0; i < nMax; i++)
        {
            moneyArray[i] = GoldRateCToS(moneyArray[i]);
        }
    }


    /// <summary>
    /// Prepends each ancestor's name while walking up, and only logs the result at the root. For
    /// Root/Panel/Button, a call with Button and "" logs "Root/Panel/Button" after the trailing
    /// slash is removed. Nothing is returned.
    /// </summary>
    public static void GetChildPath(Transform go, string path)
    {
        path = go.name + "/" + path;

        Transform parentTransform = go.parent;
        if (parentTransform != null)
        {
            GetChildPath(parentTransform, path);
        }
        else
        {
            if (path.EndsWith("/"))
            {
                path = path.Substring(0, path.Length - 1);
            }
            Debug.LogError("path " + path);
        }
    }

    public static int GetMessageUniqueID()
    {
        // The current second plus a random value from 0 to 9999.
        return DateTimeToStamp() + UnityEngine.Random.Range(0, 10000);
    }

    //字符串拆分
    public static string StringSpiltHandle(string sourStr, char splitStr)
    {
        string newStr = string.Empty;

        if (!string.IsNullOrEmpty(sourStr))
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            int length = sourStr.Length;
            // A separator is added after every ASCII letter except the final character. For "ab1c"
            // with '-', the trace is a → "a-", b → "a-b-", 1 → "a-b-1", c (last) → "a-b-1c".
            for (int i = 0; i < length; i++)
            {
                char str = sourStr[i];
                sb.Append(str);

                if (i != length - 1)
                {
                    if ((str >= 'A' && str <= 'Z') || (str >= 'a' && str <= 'z'))
                    {
                        sb.Append(splitStr);
                    }
                }
            }
            newStr = sb.ToString();
        }
        return newStr;
    }


    public static Texture2D ScaleTexture(Texture2D sourse, int targetWidth, int targetHeight)
    {
        // Creates the target with the source's format and no mipmaps. GetPixelBilinear needs a
        // readable source texture.
        Texture2D destTex = new Texture2D(targetWidth, targetHeight, sourse.format, false);

        for (int y = 0; y < destTex.height; y++)
        {
            for (int x = 0; x < destTex.width; x++)
            {
                // Samples at x/width and y/height with no half-pixel offset, so the first column
                // samples the source's left edge exactly.
                Color color = sourse.GetPixelBilinear((float)x / (float)destTex.width, (float)y / (float)destTex.height);

                destTex.SetPixel(x, y, color);
            }
        }
        // Apply uploads the SetPixel changes; without it the texture would keep showing its
        // initial contents.
        destTex.Apply();
        return destTex;
    }

    //获取游戏版本，防止新增报错
    public static int GetAppVersion()
    {
        int newVersionCode;

        //获取插件版本号
        string verInfo = JavaManager.Instance.GetVersionInfo(JavaManager.Instance.GetMyPackagerName());
        Debug.Log("verInfo == " + verInfo);
        // Keeps the text before the first '|'. If it does not parse as an int, TryParse leaves
        // newVersionCode at 0.
        string[] ss = verInfo.Split('|');
        int.TryParse(ss[0], out newVersionCode);
        return newVersionCode;
    }

    //删除obj的childern，防止新增报错
    public static void DestoryChilden(GameObject obj)
    {
        int num = obj.transform.childCount;
        if (num == 0)
        {
            return;
        }
        // Destroy is deferred to the end of the frame, so childCount stays the same during the
        // loop and each child is visited once.
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(obj.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 在Ngui中获取AssetBundle资源 规则是只能获取对应主文件的资源 一个Bundle中可以有多个主文件，但是主文件名不能重复
    /// </summary>
    /// <param name="isCommon"></param>
    /// <param name="relativePath"></param>
    public static AssetBundle CreateAssetsFromAssetsBundleImmediate(bool isCommon, string relativePath, ActionEvent gameobj, uint GameID = 255, bool bUnLoad = true)
    {
        if (GameID == 255)
        {
            GameID = GameManager.Instance.CurrentRoomInfo.uNameID;
        }
        // Instantiation and unloading happen only when a callback is given and bUnLoad is true.
        // Otherwise the bundle stays loaded, is returned, and must be unloaded by the caller.
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(UnPackFile(GameID, isCommon, relativePath));
        if (assets != null)
        {
            if (gameobj != null && bUnLoad)
            {
                GameObject go = null;
                go = UnityEngine.Object.Instantiate(assets.mainAsset) as GameObject;
                if (go != null)
                {
                    gameobj(go);
                }
                assets.Unload(false);
            }
            return assets;
        }
        Debug.Log(" CreateTextureFromAssetsBundle  relativePath:" + relativePath);
        return null;
    }

    public delegate void ActionEventAsset(AssetBundle asset);

    /// <summary>
    /// 在Ngui中获取AssetBundle资源 规则是只能获取对应主文件的资源 一个Bundle中可以有多个主文件，但是主文件名不能重复
    /// </summary>
    /// <param name="isCommon"></param>
    /// <param name="relativePath"></param>
    public static AssetBundle CreateAssetsFromAssetsBundleImmediate(bool isCommon,
        string relativePath,
        ActionEventAsset assetEvent,
        uint GameID = 255,
        bool bUnLoad = true)
    {
        if (GameID == 255)
        {
            GameID = GameManager.Instance.CurrentRoomInfo.uNameID;
        }
        // The callback receives the bundle itself and can load any named asset before the optional
        // Unload(false). The reference is returned either way.
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(UnPackFile(GameID, isCommon, relativePath));
        if (assets != null)
        {
            if (assetEvent != null)
            {
                assetEvent(assets);
            }
            if (bUnLoad)
                assets.Unload(false);
            return assets;
        }

        Debug.Log(" CreateTextureFromAssetsBundle  relativePath:" + relativePath);

        return null;
    }

    public delegate void ActionEventAudio(AudioClip clip);

    /// <summary>
    /// 在Ngui中获取AssetBundle资源 规则是只能获取对应主文件的资源 一个Bundle中可以有多个主文件，但是主文件名不能重复
    /// </summary>
    /// <param name="isCommon"></param>
    /// <param name="relativePath"></param>
    public static void CreateAudioFromAssetsBundleImmediate(bool isCommon,
        string relativePath,
        ActionEventAudio audioClipEvent,
        uint GameID = 255)
    {
        if (GameID == 255)
        {
            GameID = GameManager.Instance.CurrentRoomInfo.uNameID;

        }
        AssetBundle assets = AssetBundle.CreateFromMemoryImmediate(UnPackFile(GameID, isCommon, relativePath));
        AudioClip audioClipObj = null;
        // Passes mainAsset directly, without instantiating a copy. Unload(false) keeps the clip
        // alive.
        audioClipObj = assets.mainAsset as AudioClip;

        assets.Unload(false);
        if (audioClipEvent != null)
        {
            audioClipEvent(audioClipObj);
        }
    }

    /// <summary>
    /// Returns every line of the file in an ArrayList, or null if the file cannot be opened.
    /// </summary>
    public static System.Collections.ArrayList LoadFile(string path)
    {
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(path);
        }
        catch (System.Exception e)
        {
            Debug.Log("e == " + e.Message);
            return null;
        }
        string line;
        System.Collections.ArrayList list = new System.Collections.ArrayList();

        while ((line = sr.ReadLine()) != null)
        {
            list.Add(line);
        }
        sr.Close();
        sr.Dispose();

        return list;

    }

    /// <summary>
    /// Returns the whole file text, or null if the file cannot be opened.
    /// </summary>
    public static string LoadXMLFile(string path)
    {
        StreamReader sr = null;
        try
        {
            sr = File.OpenText(path);
        }
        catch (System.Exception e)
        {
            Debug.Log("e == " + e.Message);
            return null;
        }

        string text = sr.ReadToEnd();

        sr.Close();
        sr.Dispose();
        return text;

    }

    #region 登录state

    //md5(SUM(m_uUserID) + _T("|") + m_cbDeviceType + _T("|") + m_dwTime)
    public static byte[] GetMd5LoginState(int unUin, string iDevice, int iTime)
    {
        // Raw 16-byte MD5 of "uin|device|time", with no hex encoding.
        string s = unUin + "|" + iDevice + "|" + iTime;
        byte[] d = EncryptPwd(s);
        return d;
    }

    public static string GetMd5StaticLoginPasswd(string inputAccountName, string inputPassword, string szSalt)
    {
        string encryptstring = string.Empty;
        // Login hashes use "|*|" as the separator, which keeps them apart from the "|"-joined game
        // password hashes.
        string ss = inputAccountName + "|*|" + szSalt + "|*|" + inputPassword;
        byte[] d = EncryptPwd(ss);

        for (int i = 0; i < 16 && i < d.Length; i++)
        {
            encryptstring += d[i].ToString("x2");
        }
        return encryptstring;
    }

    public static string GetMd5SDyLoginPasswd(string inputAccountName, string inputPassword, int iTime, string szSalt)
    {
        string encryptstring = string.Empty;
        string staticPassword = GetMd5StaticLoginPasswd(inputAccountName, inputPassword, szSalt);

        // The time is divided by 4 with integer division, so times 100 to 103 all hash the same.
        string ss = staticPassword + "|*|" + szSalt + "|*|" + iTime / 4;

        byte[] d = EncryptPwd(ss);
        for (int i = 0; i < 16 && i < d.Length; i++)
        {
            encryptstring += d[i].ToString("x2");
        }

        return encryptstring;
    }

    /// <summary>
    /// Takes an already computed static login password and applies only the time-bucketed step.
    /// </summary>
    public static string GetMd5SDyLoginPasswd(string staticPassword, int iTime, string szSalt)
    {
        string encryptstring = string.Empty;
        string ss = staticPassword + "|*|" + szSalt + "|*|" + iTime / 4;

        byte[] d = EncryptPwd(ss);
        for (int i = 0; i < 16 && i < d.Length; i++)
        {
            encryptstring += d[i].ToString("x2");
        }

        return encryptstring;
    }

    public static void SaveLoginState(byte[] sz_LoginState)
    {
        string str = string.Empty;
        // Bytes are stored as decimal numbers joined by '_', so {1, 200, 3} is saved as "1_200_3"
        // under "loginstate".
        for (int i = 0; i < sz_LoginState.Length; i++)
        {
            if (i == sz_LoginState.Length - 1)
            {
                str += sz_LoginState[i];
            }
            else
            {
                str += sz_LoginState[i] + "_";
            }
        }

        PlayerPrefs.SetString("loginstate", str);
    }

    public static byte[] GetLoginState()
    {
        string str = PlayerPrefs.GetString("loginstate");
        // The result is always 16 bytes. Stored parts fill it from index 0, and when no state is
        // stored the newly allocated buffer comes back unchanged.
        byte[] loginStates = new byte[16];
        if (!string.IsNullOrEmpty(str))
        {
            string[] st = str.Split('_');

            for (int i = 0; i < st.Length; i++)
            {
                byte s = byte.Parse(st[i]);
                loginStates[i] = s;
            }
        }


        string count = string.Empty;
        for (int i = 0; i < loginStates.Length; i++)
        {
            if (i == loginStates.Length - 1)
            {
                count += loginStates[i];
            }
            else
            {
                count += loginStates[i] + "_";
            }
        }


        return loginStates;
    }

    #endregion
}
