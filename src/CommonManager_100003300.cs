/*
 * Holds static helpers for the game client that share no state. They convert between strings and
 * fixed-size byte buffers, read PlayerPrefs with defaults, clean IP text read from zero-padded
 * buffers, and do Base64 and MD5. They also score cards, where GetPoint maps one card byte,
 * CountPoint sums a hand and CanSum searches it for a triple. The rest copy a server room record
 * into RoomInfo and build paths to, and read, bundled data.
 */
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using LitJson;
using UnityEngine;

public class CommonManager_100003300
{
    /// <summary>
    /// 字节转字符串
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static string ByteArrayToString(byte[] data)
    {
        if (data == null)
        {
            Debug.LogWarning("data is null!");
            return string.Empty;
        }
        // Trim(new char[1]) strips '\0' from both ends, since a new one-element char array holds a
        // zero char. Trim() then strips white space, and zeros in the middle remain. Example: the
        // bytes of "ab" followed by two zeros give "ab".
        return Encoding.UTF8.GetString(data).Trim(new char[1]).Trim();
    }

    public static string ByteArrayDefaultString(byte[] data)
    {
        if (data == null)
        {
            Debug.LogWarning("data is null!");
            return string.Empty;
        }
        // Trims the same way, but decodes with Encoding.Default, the platform's default code page,
        // so the result for the same bytes can differ between machines.
        return Encoding.Default.GetString(data).Trim(new char[1]).Trim();
    }

    public static byte[] StringToByteArray(string msg)
    {
        return Encoding.UTF8.GetBytes(msg);
    }

    public static byte[] StringToByteArray(string msg, int length)
    {
        // Always returns exactly length bytes: the UTF-8 bytes of msg, cut off at length or padded
        // with zeros. Example: "abc" with length 5 gives 61 62 63 00 00; a cut can split a
        // multi-byte character.
        byte[] ret = new byte[length];
        byte[] tem = Encoding.UTF8.GetBytes(msg);
        for (int i = 0; i < Math.Min(tem.Length, length); i++)
        {
            ret[i] = tem[i];
        }

        return ret;
    }

    public static float GetFloatPlayerPrefs(string key, float defaultValue)
    {
        // The default is returned only when the key is absent; a stored value is returned even if
        // it equals the default.
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        return defaultValue;
    }
    public static int GetIntPlayerPrefs(string key, int defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return defaultValue;
    }

    public static string GetStringPlayerPrefs(string key, string defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return defaultValue;
    }

    public static bool IsIPString(string address)
    {

        // Empty segments are skipped and every other segment only has to pass int.TryParse. So
        // "10..1" and "1.2.3.4.5" return true, and "1.a" returns false; a null address throws.
        string[] ss = address.Split('.');
        for (int i = 0; i < ss.Length; i++)
        {
            if (!String.IsNullOrEmpty(ss[i]))
            {
                int value = 0;
                if (int.TryParse(ss[i].ToString(), out value) == false)
                {
                    return false;
                }
            }
        }

        return true;
    }

    public static string GetIPStr(string ipstring)
    {
        // Example: "10..0.1." gives "10.0.1", because empty segments are dropped and Substring
        // removes the trailing dot. With no non-empty segment newStr is empty and Substring(0, -1)
        // throws ArgumentOutOfRangeException.
        string[] ss = ipstring.Split('.');
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < ss.Length; i++)
        {
            if (!String.IsNullOrEmpty(ss[i]))
            {
                sb.Append(ss[i]);
                sb.Append(".");
            }
        }

        string newStr = sb.ToString();

        return newStr.Substring(0, newStr.Length - 1);
    }

    /// <summary>
    /// Convert IP String to Address
    /// </summary>
    /// <param name="ipStr"></param>
    /// <returns></returns>
    public static IPAddress GetIPAddress(string ipStr)
    {
        /* 防非法字符 */
        ipStr = ipStr.Trim();
        char[] chatArr = ipStr.ToCharArray();
        string newIPStr = string.Empty;
        for (int i = 0; i < chatArr.Length; i++)
        {
            // A char's hash code is 0 only for '\0', so copying stops at the first zero, as in an
            // address read from a zero-padded byte field. Trim above does not remove '\0', since
            // it is not white space.
            if (chatArr[i].GetHashCode() == 0)
            {
                break;
            }
            else
            {
                newIPStr += chatArr[i].ToString();
            }
        }

        Debug.Log(" oldip:" + ipStr + " newIPStr:" + newIPStr);

        Debug.Log(" oldLength:" + ipStr.Length + " newLength:" + newIPStr.Length);

        // Parse throws FormatException when the text before the first zero is not an address.
        return IPAddress.Parse(newIPStr);
    }

    public static string TrimByteString (string trimStr)
    {
        // Cuts at the first '\0' as GetIPAddress does, but returns the text without parsing it; an
        // input with no zero comes back trimmed.
        char[] chatArr = trimStr.Trim().ToCharArray();
        string newIPStr = string.Empty;
        for (int i = 0; i < chatArr.Length; i++)
        {
            if (chatArr[i].GetHashCode() == 0)
            {
                break;
            }
            else
            {
                newIPStr += chatArr[i].ToString();
            }
        }

        return newIPStr;
    }

    public static string Base64Encode(string s)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(s);
        // '+' and '=' become %2b and %3d so the text survives in a URL query; '/' is left as it
        // is.
        return Convert.ToBase64String(bytes).Replace("+", "%2b").Replace("=", "%3d"); ;
    }

    public static string Base64Decode(string s)
    {
        // Expects standard Base64. '%' is not a Base64 character, so the %2b and %3d in
        // Base64Encode output must be turned back before this call.
        byte[] bytes = Convert.FromBase64String(s);
        return Encoding.UTF8.GetString(bytes);
    }

    /// <summary>
    /// 密码加密
    /// </summary>
    /// <param name="Source">密码原文</param>
    /// <returns></returns>
    public static byte[] EncryptPwd(string Source)
    {
        // Hashes Encoding.Default bytes, not UTF-8 as GetMD5 does, and returns the raw 16-byte
        // digest rather than hex text.
        byte[] szSourceData = System.Text.Encoding.Default.GetBytes(Source);
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] retVal = md5.ComputeHash(szSourceData);
        return retVal;
    }

    /// <summary>
    /// 单牌数值--返回牌数值{1--A,2--2,3--3,4--4,5--5,6--6,7--7,8--8,9--9,10--10,却還要處理同花順的問題---基數="單張牌數值"
    /// </summary>
    /// <param name="bCard"></param>
    /// <returns>牌数值</returns>
    public static int GetPoint(byte bCard)
    {
        // Keeps the low four bits and adds 1, giving 1 to 16. The switch maps 11, 12, 13, 15 and
        // 16 to 10 and 14 to 1, and other values pass through. Example: a low nibble of 0x0C gives
        // 13, scored 10, and 0x0D gives 14, scored 1.
        int iValue = (bCard & 0x0f) + 1; //就是把A~10轉換成1~10，11的轉換只是為了好說明，

        switch (iValue)
        {
            case 11:
                return 10;
            case 12:
                return 10;
            case 13:
                return 10;
            case 14:
                return 1;
            case 15:
                return 10;
            case 16:
                return 10;
            default:
                return iValue;
        }
    }

    /// <summary>
    /// 获取一组卡牌的积分
    /// </summary>
    /// <param name="iCardList"></param>
    /// <param name="iCardCount"></param>
    /// <returns></returns>
    public static int CountPoint(byte[] iCardList, int iCardCount)
    {
        int iCount = 0;
        // Sums GetPoint over the first iCardCount entries. A count of 0 gives 0, and a count
        // larger than the array throws IndexOutOfRangeException.
        for (int i = 0; i < iCardCount; ++i)
            iCount += GetPoint(iCardList[i]);
        return iCount;
    }

    /// <summary>
    /// 获取一组牌能凑成30,20,10，卡牌次序
    /// </summary>
    /// <param name="iCardList"></param>
    /// <param name="iCardCount"></param>
    /// <param name="carIndexs"></param>
    /// <returns></returns>
    public static int CanSum(byte[] iCardList, int iCardCount, ref byte[] carIndexs)
    {
        // Total of the whole hand, so a found triple returns the points of the cards left outside
        // it.
        int iCount = CountPoint(iCardList, iCardCount);
        // The ref argument is always replaced by a new array, so an array the caller passed in is
        // not written; it stays all zeros when no triple is found.
        carIndexs = new byte[3];

        // i runs 0-2 and j runs up to 3, while k runs to iCardCount - 1, so the first two cards of
        // a triple come from the first four positions. The first triple in this order that sums to
        // 10, 20 or 30 is taken.
        for (byte i = 0; i < 3; i++)
        {
            for (byte j = (byte)(i + 1); j < 4; j++)
            {
                for (byte k = (byte)(j + 1); k < iCardCount; k++)
                {
                    int sum = GetPoint(iCardList[i]) + GetPoint(iCardList[j]) + GetPoint(iCardList[k]);
                    if (sum == (int)30 || sum == (int)10 || sum == (int)20)
                    {

                        carIndexs[0] = i;
                        carIndexs[1] = j;
                        carIndexs[2] = k;

                        // Example: points 3, 4, 3, 5, 6 match at i=0, j=1, k=2 with sum 10, giving
                        // indices 0, 1, 2 and a result of 21 - 10 = 11. A found triple never
                        // yields a negative number, so -1 only means none.
                        return iCount - sum;
                    }
                }
            }
        }
        return -1;
    }

    ///<summary> 
    ///转换房间信息 
    ///</summary> 
    /// <param name="comRoom">服务器发来的房间信息</param> 
    ///<returns>返回转换后的房间信息</returns> 
    public static Library_100003300.RoomInfo FormatRoomInfo(Define_100003300.ComRoomInfo comRoom)
    {
        Library_100003300.RoomInfo roomInfo = new Library_100003300.RoomInfo();

        roomInfo.uComType = comRoom.uComType;
        roomInfo.uKindID = comRoom.uKindID;
        roomInfo.uNameID = comRoom.uNameID;
        roomInfo.uRoomID = comRoom.uRoomID;
        roomInfo.uPeopleCount = comRoom.uPeopleCount;
        roomInfo.uDeskPeople = comRoom.uDeskPeople;
        roomInfo.uDeskCount = comRoom.uDeskCount;
        roomInfo.uServicePort = comRoom.uServicePort;
        roomInfo.szServiceIP = comRoom.szServiceIP;
        // The fixed name bytes go through CommonManager.ByteArrayToString; the other fields are
        // copied unchanged.
        roomInfo.szGameRoomName = CommonManager.ByteArrayToString(comRoom.szGameRoomName);
        roomInfo.uVirtualUser = comRoom.uVirtualUser;
        roomInfo.uVirtualGameTime = comRoom.uVirtualGameTime;
        roomInfo.uVer = comRoom.uVer;
        roomInfo.dwRoomRule = comRoom.dwRoomRule;
        // Only the value 1 means a VIP room; every other value gives false.
        roomInfo.bVIPRoom = (comRoom.bVIPRoom == 1 ? true : false);
        roomInfo.iLessPoint = comRoom.iLessPoint;
        roomInfo.iBasePoint = comRoom.iBasePoint;
        roomInfo.iLessMoney2Enter = comRoom.iLessMoney2Enter;
        roomInfo.iMaxMoney2Enter = comRoom.iMaxMoney2Enter;

        roomInfo.uBattleRoomID = comRoom.uBattleRoomID;
        roomInfo.uBattleIndex = comRoom.uBattleIndex; ;
        roomInfo.iMatchID = comRoom.iMatchID;
        roomInfo.iMatchTpye = comRoom.iMatchTpye;
        roomInfo.iContestType = comRoom.iContestType;
        roomInfo.iContesPropID = comRoom.iContesPropID;
        roomInfo.iContesPropCount = comRoom.iContesPropCount;
        roomInfo.iContesMoney = comRoom.iContesMoney;
        roomInfo.iContestID = comRoom.iContestID;
        roomInfo.iContestMaxPeople = comRoom.iContestMaxPeople;
        roomInfo.iContestStatus = comRoom.iContestStatus;
        roomInfo.szProxySrvIP = comRoom.szProxySrvIP;
        roomInfo.iRoomLevel = comRoom.iRoomLevel;

        return roomInfo;
    }

    public static string AssetbundlePath()
    {
        return Library_100003300.ConfigInfo.WEB_SERVER_URL + "/Phone/AssetBundle/";
    }

    public static string XmlDataPath()
    {
        string xml_Path = string.Empty;
        xml_Path = "jar:file://" + Application.dataPath + "!/assets/Xml/";
        return xml_Path;
    }

    public static string GetXMLData(string xmlFileName)
    {
        string a = XmlDataPath();
        Debug.Log("@@@@@@   dataPath:" + a);

        string dealSlashLine = XmlDataPath() + xmlFileName;
        WWW sr = new WWW(dealSlashLine);
        // Polls isDone on the calling thread, so the caller is blocked until the file has been
        // read; the WWW object is disposed only after its text is taken.
        while (!sr.isDone) { }

        string content = sr.text;
        sr.Dispose();
        return content;
    }

    public static string GetMD5(string s)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        // Hashes the UTF-8 bytes of s.
        byte[] b = md5.ComputeHash(Encoding.GetEncoding("utf-8").GetBytes(s));
        StringBuilder ret = new StringBuilder(32);
        for (int i = 0; i < b.Length; i++)
        {
            // ToString("x") gives one digit for bytes below 16, and PadLeft restores two. Example:
            // 0x0A gives "0a", so the result is always 32 lowercase hex characters.
            ret.Append(b[i].ToString("x").PadLeft(2, '0'));
        }

        return ret.ToString();
    }

    /// <summary>
    /// 获取货币类型的名字
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static string GetMoneyTypeName(int type)
    {
        // 0 asks CommonManager.GetMoneyName, 1 and 2 have fixed names, and any other type gives an
        // empty string.
        if (type == 0)
        {
            return CommonManager.GetMoneyName();
        }
        else if (type == 1)
        {
            return "元宝";
        }
        else if (type == 2)
        {
            return "奖券";
        }
        return string.Empty;
    }

}
