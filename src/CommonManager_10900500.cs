/*
 * Static helpers shared by a Unity card-game client, grouped into text and byte-buffer conversion,
 * PlayerPrefs reads with defaults, IPv4 string cleanup, Base64 and MD5 hashing, card scoring,
 * room-rule flag tests and XML loading. The card functions build on one another: GetCardNum reads
 * the low nibble, GetPoint and GetCardPoint turn that into points, GetCardBulk turns it into a
 * bucket index, and the hand checks count or sum over those results. The functions keep no state
 * of their own, so they can be called in any order.
 */
using UnityEngine;
using System.Text;
using System;
using System.Xml;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Net.Sockets;

public class CommonManager_10900500 {
   /// <summary>
   /// 字符数组到UTF8编码字符串的转换
   /// </summary>
   /// <param name="data">要转换的字符数组</param>
   /// <returns>编码后的UTF8字符串</returns>
    public static string ByteArrayToString(byte[] data)
    {
        // A null buffer logs a warning and gives an empty string instead of throwing.
        if (data == null)
        {
            Debug.LogWarning("data is null!");
            return string.Empty;
        }

        // NUL padding is trimmed from both ends first and whitespace after it, so a fixed buffer
        // holding "abc\0\0" comes back as "abc".
        return System.Text.Encoding.UTF8.GetString(data).Trim((char)0).Trim();
    }
    /// <summary>
    /// 字符数组到默认编码字符串的转换
    /// </summary>
    /// <param name="data">要转换的字符数组</param>
    /// <returns>编码后的字符串</returns>
    public static string ByteArrayDefaultString(byte[] data)
    {
        if (data == null)
        {
            Debug.LogWarning("data is null!");
            return string.Empty;
        }

        // Same as ByteArrayToString but decodes with the platform default encoding, so the same
        // bytes can give different text than the UTF-8 version.
        return System.Text.Encoding.Default.GetString(data).Trim((char)0).Trim();
    }
   /// <summary>
   /// UTF8编码字符串到字符数组的转换
   /// </summary>
   /// <param name="msg">要转换的UTF8编码字符串</param>
   /// <returns>解码后的字符数组</returns>
    public static byte[] StringToByteArray(string msg)
    {
        return System.Text.Encoding.UTF8.GetBytes(msg);
    }
    /// <summary>
    /// 将字串转换为指定长度的字符数组
    /// </summary>
    public static byte[] StringToByteArray(string msg, int length)
    {
        // The output is always exactly length bytes, zero-filled, which is the padding
        // ByteArrayToString trims away again.
        byte[] result = new byte[length];
        byte[] msgBytes = System.Text.Encoding.UTF8.GetBytes(msg);

        // Copying stops at whichever is shorter, so "ab" with length 4 gives 61 62 00 00, and
        // longer text is cut at a byte boundary, which can split a multi-byte UTF-8 character.
        for (int i = 0; i < msgBytes.Length && i < length; i++)
        {
            result[i] = msgBytes[i];
        }

        return result;
    }

   /// <summary>
   /// 浮点数据读取
   /// </summary>
   /// <param name="key">要读取项的名称</param>
    public static float GetFloatPlayerPrefs(string key, float defaultValue)
    {
        // The HasKey check lets the caller pick the fallback value instead of getting PlayerPrefs'
        // own default of 0.
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetFloat(key);
        }
        return defaultValue;
    }
   /// <summary>
   /// 整型数据读取
   /// </summary>
   /// <param name="key">要读取项的名称</param>
    public static int GetIntPlayerPrefs(string key, int defaultValue)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return defaultValue;
    }
   /// <summary>
   /// 字符串数据读取
   /// </summary>
   /// <param name="key">要读取项的名称</param>
   /// <param name="defaultValue">不存在时返回的值</param>
    public static string GetStringPlayerPrefs(string key, string defaultValue)
    {
        // With a missing key the caller's defaultValue is returned, which may be null.
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return defaultValue;
    }
    /// <summary>
    /// 判断IP地址
    /// </summary>
    public static bool IsIPString(String address)
    {
        // Empty segments are skipped and only the non-empty ones must parse as int, so "10..0.1"
        // gives true and "a.1" gives false.
        string[] ipsegs = address.Split(new char[] { '.' });

        for (int i = 0; i < ipsegs.Length;i++ )
        {
            if (!string.IsNullOrEmpty(ipsegs[i]))
            {
                int seg = 0;
                if(!int.TryParse(ipsegs[i],out seg))
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Rebuilds the address from its non-empty dot-separated segments, so "10..0.1" becomes
    /// "10.0.1".
    /// </summary>
    public static string GetIPStr(string ipstring)
    {
        string[] ipseg = ipstring.Split(new char[] { '.' });
        StringBuilder sbip = new StringBuilder();
        for (int i = 0; i < ipseg.Length; i++)
        {
            if (!string.IsNullOrEmpty(ipseg[i]))
            {
                sbip.Append(ipseg[i]);
                sbip.Append(".");
            }
        }

        string newip = sbip.ToString();
        // Removes the trailing dot added after the last segment; if every segment was empty the
        // builder is empty and Substring(0, -1) throws ArgumentOutOfRangeException.
        return newip.Substring(0, newip.Length - 1);
    }
    /// <summary>
    /// 从特定的字符串获得IP地址
    /// </summary>
    public static IPAddress GetIPAddress(string ipStr)
    {
        ipStr = ipStr.Trim();

        char[] ipCharList = ipStr.ToCharArray();
        string destinationIPString = string.Empty;

        // Copies characters up to the first NUL; a char's hash code is zero only for '\0', so
        // everything after a C-style terminator is dropped.
        for (int i = 0; i < ipCharList.Length; i++)
        {
            if (ipCharList[i].GetHashCode() == (int)0)
                break;
            destinationIPString += ipCharList[i].ToString();
        }
        Debug.Log(" oldip:" + ipStr + " newIPStr:" + destinationIPString);
        Debug.Log(" oldLength:" + ipStr.Length + " newLength:" + destinationIPString.Length);


        // IPAddress.Parse throws FormatException if the cut string is not a valid address.
        return IPAddress.Parse(destinationIPString);
    }
    /// <summary>
    /// base64编码
    /// </summary>
   public static string Base64Encode(string s)
   {
       byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);
       // '+' and '=' are percent-encoded so the result can go into a URL query, while '/' stays as
       // it is.
       return Convert.ToBase64String(bytes).Replace("+", "%2b").Replace("=", "%3d");
   }
    /// <summary>
    /// 从Base64编码转换
    /// </summary>
   public static string Base64Decode(string s)
   {
       // Expects standard Base64 text; input with "%2b" or "%3d" in it is not valid for
       // FromBase64String and throws FormatException.
       byte[] bytes = Convert.FromBase64String(s);
       return System.Text.Encoding.UTF8.GetString(bytes);
   }
    /// <summary>
    /// 加密密码用
    /// </summary>
    public static byte[] EncryptPwd(string Source)
    {
        // The bytes come from the platform default encoding, so non-ASCII input can hash
        // differently from GetMD5, which uses UTF-8; the result is the raw 16-byte digest, not
        // hex.
        byte[] Source_Byte = System.Text.Encoding.Default.GetBytes(Source);
        MD5 MD5 = new MD5CryptoServiceProvider();
        return MD5.ComputeHash(Source_Byte);
    }
    /// <summary>
    /// 计算牌分
    /// </summary>
    public static int GetPoint(byte bCard)
    {
        // The low nibble plus one gives 1 to 16; 11, 12, 13, 15 and 16 score 10, 14 scores 1, and
        // 1 to 10 score their own value, so card 0x2A has p = 11 and scores 10.
        int p = (bCard & 0x0F) + 1;
        switch (p)
        {
            case 11: return 10;
            case 12: return 10;
            case 13: return 10;
            case 14: return 1;
            case 15: return 10;
            case 16: return 10;
            default: return p;
        }

    }
    /// <summary>
    /// 计算分数
    /// </summary>
    public static int CountPoint(byte[] iCardList, int iCardCount)
    {
        int iCount = 0;

        // Sums GetPoint over the first iCardCount entries, so iCardCount must not be larger than
        // the array.
        for (int i = 0; i < iCardCount; i++)
        {
            iCount += GetPoint(iCardList[i]);
        }
        return iCount;
    }
    /// <summary>
    /// 查找点数和为十的倍数的三张牌，返回其余牌的点数
    /// </summary>
    public static int CanSum(byte[] iCardList, int iCardCount, ref byte[] carIndexs)
    {
        // The total is taken first so the points left over can be found by subtracting the chosen
        // triple.
        int iSum = CountPoint(iCardList, iCardCount);
        // carIndexs is always replaced by a new three-byte array, even when no triple is found.
        carIndexs = new byte[3];
        // Tries index triples i < j < k in order and stops at the first whose points add up to 10,
        // 20 or 30; for points 10,10,10,3,4 the triple (0,1,2) makes 30 and the result is 37 - 30
        // = 7.
        for (int i = 0; i < 3; i++)
        {
            for (int j = i + 1; j < 4; j++)
            {
                for (int k = j + 1; k < iCardCount; k++)
                {
                    int iTemp = GetPoint(iCardList[i]) + GetPoint(iCardList[j]) + GetPoint(iCardList[k]);
                    if (iTemp == 30 || iTemp == 10 || iTemp == 20)
                    {
                        carIndexs[0] = (byte)i;
                        carIndexs[1] = (byte)j;
                        carIndexs[2] = (byte)k;
                        return (iSum - iTemp);
                    }
                }
            }
        }
        // -1 means no triple summed to a multiple of ten.
        return -1;
    }
    /// <summary>
    /// 获得牌数
    /// </summary>
    public static int GetCardNum(byte iCard)
    {
        return (iCard & 0x0F) + 1;
    }
    /// <summary>
    /// 十花判断
    /// </summary>
    public static bool IsGoldBull(byte[] iCardList, int iCardCount)
    {
        // Every card needs a number of 11 or more and not 14, so an empty hand gives true.
        for (int i = 0; i < iCardCount; i++)
        {
            if (GetCardNum(iCardList[i]) < 11 || GetCardNum(iCardList[i]) == 14)
                return false;
        }

        return true;
    }
    /// <summary>
    /// 判断炸弹5炸
    /// </summary>
    public static bool IsFourBomb(byte[] iCardList, int iCardCount)
    {
        if (iCardCount != 5)
            return false;

        // Passes only if exactly one card value shows up four times among the five cards.
        if (GetCountBySpecifyNumCount(iCardList, iCardCount, 4) != 1)        //判断炸弹
            return false;

        return true;
    }
    /// <summary>
    /// 判断是否是葫芦
    /// </summary>
    public static bool IsHuLu(byte[] iCardList, int iCardCount)
    {
        if (iCardCount != 5)
            return false;

        // A value occurring three times and a different one occurring twice make five cards, so
        // both counts must be exactly one.
        if (GetCountBySpecifyNumCount(iCardList, iCardCount, 3) != 1)
            return false;

        if (GetCountBySpecifyNumCount(iCardList, iCardCount, 2) != 1)
            return false;

        return true;
    }
    /// <summary>
    /// 判断是否是5小牛
    /// </summary>
    public static bool IsWuXiaoBull(byte[] iCardList, int iCardCount)
    {
        if (iCardCount != 5)
            return false;

        for (int i = 0; i < iCardCount; i++)            //判断是否小牌
        {
            // GetCardPoint maps 14 to 1, so cards with number 14 count as small here.
            if (GetCardPoint(iCardList[i]) >= 5)    //大于四个点的牌
                return false;
        }

        // Checked against the GetPoint total, which gives the same values as GetCardPoint for the
        // cards that pass the loop above.
        if (CountPoint(iCardList, iCardCount) > 10)         //判断小于十个点
            return false;

        return true;
    }
    /// <summary>
    /// 获得牌点
    /// </summary>
    public static int GetCardPoint(int iCard)
    {
        // A zero byte gives 0 points rather than the 1 that GetCardNum would give for it.
        if (iCard == 0)
        {
            return 0;
        }

        int iNum = GetCardNum((byte)iCard);

        switch (iNum)
        {
            case 14:
                return 1;
            default:
                return GetCardNum((byte)iCard);
        }
    }

    /// <summary>
    /// 获得指定张数的牌值个数
    /// </summary>
    public static int GetCountBySpecifyNumCount(byte[] iCardList, int iCardCount, int Num)
    {
        // Eighteen buckets cover every index GetCardBulk can return without bExtVal: 1 to 16 for
        // normal cards and 16 or 17 for 0x4E and 0x4F.
        int[] iCardBulk = new int[18];            //牌张数量数组
        int iTemp = 0;

        for (int i = 0; i < iCardCount; i++)                     //计算数组
        {
            iCardBulk[GetCardBulk(iCardList[i])]++;
        }

        // Counts buckets, not cards: for values 3,3,3,7,7 and Num 3 the result is 1, and for Num 2
        // it is also 1.
        for (int i = 0; i < 18; i++)
        {
            if (iCardBulk[i] == Num)
                iTemp++;
        }
        return iTemp;
    }

    /// <summary>
    /// 获得牌的扑克数值
    /// </summary>
    public static int GetCardBulk(byte iCard, bool bExtVal = false)
    {
        // 0x4E and 0x4F are handled apart from the rest; their plain index is 16 or 17 and their
        // extended value is 64 or 65.
        if (iCard == 0x4E || iCard == 0x4F)
            return bExtVal ? iCard - 14 : iCard - 62;
        else
        {
            int iNum = GetCardNum(iCard);

            int iHua = GetCardHuaKind(iCard, true);
            // Number 14 takes index 1 so it shares a bucket with number 1 in plain mode.
            if (iNum == 14)
            {
                if (bExtVal)
                    return (iHua >> 4) + 4;
                else
                    return 1;
            }
            // The extended value puts the suit nibble in the low two bits beside number * 4, so
            // card 0x12 gives 1 + 3 * 4 = 13, while the plain value is just 3.
            return bExtVal ? (iHua >> 4) + iNum * 4 : iNum;
        }
    }
    /// <summary>
    /// 获得牌的花色
    /// </summary>
    public static byte GetCardHuaKind(byte iCard, bool bTrueHua)
    {

        // The suit is the high nibble kept in place, e.g. 0x30 for card 0x35.
        int iHua = iCard & 0xF0;

        if (!bTrueHua)
        {
            // When bTrueHua is false every card reports the same suit, 0x40.
            return 0x40;
        }
        else
        {
            return (byte)iHua;
        }
    }
    /// <summary>
    /// 获得货币名称
    /// </summary>
    public static string GetMoneyTypeName(int type)
    {
        // Type 0 takes its name from CommonManager.GetMoneyName, types 1 and 2 have fixed names,
        // and anything else gives an empty string.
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
    /// <summary>
    /// 奖励类型获得配置
    /// </summary>
    public static string GetRawardByRewardType(int type, int rewardAmount, int propID)
    {
        // The reward numbering differs from GetMoneyTypeName: here 1, 2 and 4 are the valid types,
        // and each result ends in a full-width comma so entries can be joined one after another.
        if (type == 1)
        {
            return rewardAmount + CommonManager.GetMoneyName() + "，";
        }
        else if (type == 2)
        {
            return rewardAmount + "奖券，";
        }
        else if (type == 4)
        {
            return rewardAmount + "元宝，";
        }
        return string.Empty;
    }
    /// <summary>
    /// 去掉字符数组字符串中后面的无用位
    /// </summary>
    public static string TrimByteString(string trimStr)
    {
        // Whitespace is trimmed first, then the text is cut at the first NUL, the same loop
        // GetIPAddress uses.
        char[] trimCharList = trimStr.Trim().ToCharArray();
        string reslut = string.Empty;
        for (int i = 0; i < trimCharList.Length; i++)
        {
            if (trimCharList[i].GetHashCode() == (int)0)
                break;
            reslut += trimCharList[i].ToString();
        }
        return reslut;
    }
    /// <summary>
    /// 房间信息格式化
    /// </summary>
    public static RoomInfo FormatRoomInfo(Define_100003300.ComRoomInfo comRoom)
    {
        // Copies the network room record field by field; the room name bytes are decoded with
        // CommonManager.ByteArrayToString and the VIP byte becomes true only when it equals 1.
        return new RoomInfo
        {
            uComType = comRoom.uComType,
            uKindID = comRoom.uKindID,
            uNameID = comRoom.uNameID,
            uRoomID = comRoom.uRoomID,
            uPeopleCount = comRoom.uPeopleCount,
            uDeskPeople = comRoom.uDeskPeople,
            uDeskCount = comRoom.uDeskCount,
            uServicePort = comRoom.uServicePort,
            szServiceIP = comRoom.szServiceIP,
            szGameRoomName = CommonManager.ByteArrayToString(comRoom.szGameRoomName),
            uVirtualUser = comRoom.uVirtualUser,
            uVirtualGameTime = comRoom.uVirtualGameTime,
            uVer = comRoom.uVer,
            dwRoomRule = comRoom.dwRoomRule,
            bVIPRoom = comRoom.bVIPRoom == 1,
            iLessPoint = comRoom.iLessPoint,
            iBasePoint = comRoom.iBasePoint,
            iLessMoney2Enter = comRoom.iLessMoney2Enter,
            iMaxMoney2Enter = comRoom.iMaxMoney2Enter,
            uBattleRoomID = comRoom.uBattleRoomID,
            uBattleIndex = comRoom.uBattleIndex,
            iMatchID = comRoom.iMatchID,
            iMatchTpye = comRoom.iMatchTpye,
            iContestType = comRoom.iContestType,
            iContesPropID = comRoom.iContesPropID,
            iContesPropCount = comRoom.iContesPropCount,
            iContesMoney = comRoom.iContesMoney,
            iContestID = comRoom.iContestID,
            iContestMaxPeople = comRoom.iContestMaxPeople,
            iContestStatus = comRoom.iContestStatus,
            szProxySrvIP = comRoom.szProxySrvIP,
            iRoomLevel = comRoom.iRoomLevel,
        };
    }
    /// <summary>
    /// 是否比赛房间
    /// </summary>
    public static bool IsMatchRoom(uint uRoomRule) {
        // Each room-rule test checks one Constant bit mask in uRoomRule and is true when that bit
        // is set.
        if ((uRoomRule & Constant.GRR_MATCH_REG) == 0) return false;
        else return true;
    }
    /// <summary>
    /// 是否VIP房间
    /// </summary>
    public static bool IsVIPRoom(uint uRoomRule) {
        if ((uRoomRule & Constant.GRR_VIP_ROOM) == 0) return false;
        else return true;
    }
    /// <summary>
    /// 是否PK房间
    /// </summary>
    public static bool IsPKRoom(uint uRoomRule) {
        if ((uRoomRule & Constant.GRR_PK_ROOM) == 0) return false;
        else return true;
    }
    /// <summary>
    /// 是否U3D房间
    /// </summary>
    public static bool IsU3DRoom(uint uRoomRule)
    {
        if ((uRoomRule & Constant.GRR_UNITY3D) == 0) return false;
        else return true;
    }

    /// <summary>
    /// 是否比赛游戏
    /// </summary>
    public static bool IsMatchGame(uint uRoomRule)
    {
        // Tests the same GRR_MATCH_REG bit as IsMatchRoom, so the two always agree.
        if ((uRoomRule & Constant.GRR_MATCH_REG) == 0) return false;
        else return true;
    }
    /// <summary>
    /// 判断是否是否自动坐下
    /// </summary>
    public static bool IsAutoSit(uint uRoomRule)
    {
        // Any one of auto-sit, match registration or queue mode is enough to seat the player
        // automatically.
        if ((uRoomRule & Constant.GRR_AUTO_SIT_DESK) != 0 || (uRoomRule & Constant.GRR_MATCH_REG) != 0 || (uRoomRule & Constant.GRR_QUEUE_GAME) != 0) return true;
        else return false;
    }
    /// <summary>
    /// 判断是否虚拟桌子模式
    /// </summary>
    /// <param name="uRoomRule">房间规则</param>
    /// <param name="BJLDeskCfg">虚拟桌子配置</param>
    public static bool IsBJLVirtualDeskType(uint uRoomRule, MSG_GR_GAME_BJL_VIRTUAL_DESK BJLDeskCfg)
    {
        // Virtual desks apply only when seating is not automatic and the config has both a
        // positive desk people count and a positive virtual desk count.
        if (!IsAutoSit(uRoomRule) && BJLDeskCfg.iDeskPeopleCount > 0 && BJLDeskCfg.iVirtualDeskCount > 0) return true;
        else return false;
    }

    /// <summary>
    /// 获得AssetbundlPath 包含主机和XML
    /// </summary>
    /// <returns>The bundle path.</returns>
    public static string AssetbundlePath()
    {
        return ConfigInfo.WEB_SERVER_URL + "/Phone/AssetBundle/";
    }
    /// <summary>
    /// 获得XML路径
    /// </summary>
    public static string XmlDataPath()
    {
        string dataPath = string.Empty;
        dataPath = "jar:file://" + Application.dataPath + "!/assets/Xml/";

        return dataPath;
    }
    /// <summary>
    /// 将xml文件内容读取为字符串
    /// </summary>
    /// <param name="xmlFileName">xml文件的相对路径</param>
    public static string GetXMLData(string xmlFileName)
    {
        string dataPath = XmlDataPath();
        Debug.Log("@@@@@@   dataPath:" + dataPath);

        // XmlDataPath is called a second time to build the full path; the first call only feeds
        // the log line.
        string filePath = XmlDataPath() + xmlFileName;
        WWW file = new WWW(filePath);
        // Spins until the download finishes, so the calling thread blocks for the whole read, and
        // on the main thread the frame stalls.
        while (!file.isDone) { }
        string newString = file.text;
        file.Dispose();

        return newString;
    }
    /// <summary>
    /// md5函数
    /// </summary>
    public static string GetMD5(string s)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        // Hashes the UTF-8 bytes and gives 32 lowercase hex characters.
        byte[] buffer = md5.ComputeHash(Encoding.GetEncoding("utf-8").GetBytes(s));

        StringBuilder sb = new StringBuilder(32);

        for (int i = 0; i < buffer.Length; i++)
        {
            // PadLeft keeps two digits per byte, so 0x0A becomes "0a" instead of "a".
            sb.Append(buffer[i].ToString("x").PadLeft(2, '0'));
        }
        return sb.ToString();
    }
}
