using System;
using System.Text;
using Game_10901500;
using ComRoomInfo = Define_100003300.ComRoomInfo;
using System.Net;
public class CommonManager_10901500
{
    public CommonManager_10901500()
    {

    }

    /// <summary>
    /// byte[] 转换成字符串
    /// </summary>
    public static string ByteArrayToString(byte[] data)
    {
        if (null == data)
        {
            UnityEngine.Debug.LogWarning("data is null!");
            return string.Empty;
        }
        return System.Text.Encoding.UTF8.GetString(data).Trim('\0').Trim();
    }

    public static string ByteArrayDefaultString(byte[] data)
    {
        if (null == data)
        {
            UnityEngine.Debug.LogWarning("data is null!");
            return string.Empty;
        }
        return System.Text.Encoding.Default.GetString(data).Trim('\0').Trim();
    }

    /// <summary>
    /// 字符串转换成byte[]
    /// </summary>
    public static byte[] StringToByteArray(string msg)
    {
        return System.Text.Encoding.UTF8.GetBytes(msg);
    }

    public static byte[] StringToByteArray(string msg, int length)
    {
        byte[] temp = new byte[length];
        byte[] value = System.Text.Encoding.UTF8.GetBytes(msg);
        for (int i = 0; i < value.Length && i < length; i++)
        {
            temp[i] = value[i];
        }
        return temp;
    }

    /// <summary>
    ///  读取本地浮点配置
    /// </summary>
    public static float GetFloatPlayerPrefs(string key, float defaultValue)
    {
        if (UnityEngine.PlayerPrefs.HasKey(key))
        {
            return UnityEngine.PlayerPrefs.GetFloat(key);
        }

        return defaultValue;
    }

    public static int GetIntPlayerPrefs(string key, int defaultValue)
    {
        if (UnityEngine.PlayerPrefs.HasKey(key))
        {
            return UnityEngine.PlayerPrefs.GetInt(key);
        }
        return defaultValue;
    }

    public static string GetStringPlayerPrefs(string key, string defaultValue)
    {
        if (UnityEngine.PlayerPrefs.HasKey(key))
        {
            return UnityEngine.PlayerPrefs.GetString(key);
        }
        return defaultValue;
    }

    public static bool IsIPString(string address)
    {
        string[] iparr = address.Split('.');
        for (int i = 0; i < iparr.Length; i++)
        {
            if (!string.IsNullOrEmpty(iparr[i]))
            {
                int num = 0;
                if (!int.TryParse(iparr[i], out num))
                    return false;
            }
        }
        return true;
    }

    public static string GetIPStr(string ipstring)
    {
        string[] iparr = ipstring.Split('.');
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < iparr.Length; i++)
        {
            if (!string.IsNullOrEmpty(iparr[i]))
            {
                sb.Append(iparr[i]);
                sb.Append(".");
            }
        }
        string ip = sb.ToString();
        return ip.Substring(0, ip.Length - 1);
    }

    public static IPAddress GetIPAddress(string ipStr)
    {
        ipStr = ipStr.Trim();
        char[] arr = ipStr.ToCharArray();
        string newIPStr = string.Empty;
        for (int i = 0; i < arr.Length; i++)
        {
            if (0 == arr[i].GetHashCode())
                break;
            newIPStr += arr[i].ToString();
        }
        UnityEngine.Debug.Log(" oldip:" + ipStr + " newIPStr:" + newIPStr);
        UnityEngine.Debug.Log(" oldLength:" + ipStr.Length + " newLength:" + newIPStr.Length);
        return IPAddress.Parse(newIPStr);
    }

    public static string Base64Encode(string s)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(s);
        return Convert.ToBase64String(bytes).Replace("+", "%2b").Replace("=", "%3d");
    }

    public static string Base64Decode(string s)
    {
        byte[] bytes = Convert.FromBase64String(s);
        return Encoding.UTF8.GetString(bytes);
    }

    public static byte[] EncryptPwd(string Source)
    {
        byte[] sor = System.Text.Encoding.Default.GetBytes(Source);
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        return md5.ComputeHash(sor);
    }

    public static int GetPoint(byte bCard)
    {
        int cardValue = bCard & 0x0F;
        cardValue += 1;
        switch (cardValue)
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
                return cardValue;
        }
    }


    //计算手牌的总点数
    public static int CountPoint(byte[] iCardList, int iCardCount)
    {
        int point = 0;
        for (int i = 0; i < iCardCount; i++)
        {
            point += CommonManager_10901500.GetPoint(iCardList[i]);
        }
        return point;
    }

    //iCardCount 几张牌， carIndexs 组成10,20或30的点数的牌   返回剩余牌的点数
    public static int CanSum(byte[] iCardList, int iCardCount, ref byte[] carIndexs)
    {
        int totalPoint = CountPoint(iCardList, iCardCount);
        carIndexs = new byte[3];
        for (int i = 0; i < 3; i++)
        {
            for (int j = i + 1; j < 4; j++)
            {
                for (int n = j + 1; n < iCardCount; n++)
                {
                    int tpoint = GetPoint(iCardList[i]) + GetPoint(iCardList[j]) + GetPoint(iCardList[n]);
                    if (tpoint == 30 || tpoint == 10 || tpoint == 20)
                    {
                        carIndexs[0] = (byte)i;
                        carIndexs[1] = (byte)j;
                        carIndexs[2] = (byte)n;
                        return totalPoint - tpoint;
                    }
                }
            }
        }
        return -1;
    }

    public static int GetCardNum(byte iCard)
    {
        return (iCard & 0x0F) + 1;
    }

    //判断是否金牛
    public static bool IsGoldBull(byte[] iCardList, int iCardCount)
    {
        for (int i = 0; i < iCardCount; i++)
        {
            if (GetCardNum(iCardList[i]) < 11 || GetCardNum(iCardList[i]) == 14)
                return false;
        }
        return true;
    }
    //判断是否四炸
    public static bool IsFourBomb(byte[] iCardList, int iCardCount)
    {
        if (iCardCount != 5)
            return false;
        int iFourBombCount = GetCountBySpecifyNumCount(iCardList, iCardCount, 4);
        if (iFourBombCount != 1)
            return false;
        return true;
    }

    /*检查是否葫芦
    * 函数名称：IsHuLu
    * 函数功能：检查是否葫芦
    * 输入参数：iCardList-手牌,iCardCount-手牌数量
    * 输出参数：无
    * 返回值：是葫芦返回true，不是返回false
    */
    public static bool IsHuLu(byte[] iCardList, int iCardCount)
    {
        //5张牌才有葫芦
        if (iCardCount != 5)
            return false;

        int iThreeCardCount = GetCountBySpecifyNumCount(iCardList, iCardCount, 3);
        int iTwoCardCount = GetCountBySpecifyNumCount(iCardList, iCardCount, 2);

        //手牌不能有其他3张相同的牌
        if (iThreeCardCount != 1)
            return false;

        //手牌不能有其他2张相同的牌
        if (iTwoCardCount != 1)
            return false;
        return true;
    }

    /*检查是否五小牛
    * 函数名称：IsWuXiaoBull
    * 函数功能：检查是否五小牛
    * 输入参数：iCardList-手牌,iCardCount-手牌数量
    * 输出参数：无
    * 返回值：是五小牛返回true，不是返回false
    */
    public static bool IsWuXiaoBull(byte[] iCardList, int iCardCount)
    {
        //5张牌才有五小牛
        if (iCardCount != 5)
            return false;

        //规则：每张手牌面值都比5小, 如果超过10点则不算五小牛

        for (int i = 0; i < iCardCount; i++)
        {
            if (CommonManager_10901500.GetCardPoint(iCardList[i]) >= 5)
                return false;
        }

        if (CommonManager_10901500.CountPoint(iCardList, iCardCount) > 10)
            return false;
        return true;
    }

    //返回的是点数，牌值为0返回0，A牌返回1
    public static int GetCardPoint(int iCard)
    {
        if (iCard == 0)
        {
            return 0;
        }

        //获取牌的数值
        int cardValue = GetCardNum((byte)iCard);

        switch (cardValue)
        {
            case 14:
                return 1;
            default:
                return GetCardNum((byte)iCard);
        }
    }

    /* 获取手牌中含有指定数量相同牌的张数
    * 函数名称：GetCountBySpecifyNumCount
    * 函数功能：获取手牌中含有指定数量相同牌的张数
    * 输入参数：iCardList-手牌,iCardCount-手牌数量,Num-指定的牌数量
    * 输出参数：无
    * 返回值：手牌中含有指定数量相同牌的张数
    */
    public static int GetCountBySpecifyNumCount(byte[] iCardList, int iCardCount, int Num)
    {
        int[] iSameCardCount = new int[18];
        int iResult = 0;
        for (int i = 0; i < iCardCount; i++)
        {
            iSameCardCount[GetCardBulk(iCardList[i])]++;
        }

        for (int i = 0; i < 18; i++)
        {
            if (iSameCardCount[i] == Num)
                iResult++;
        }
        return iResult;
    }

    /************************************************************************/
    /*获取牌的索引                                                              */
    /*bExtVal:true-将同数值不同花色搜索为不同的索 ,false-将同数值不同花色搜索为同一个索引 */
    /************************************************************************/
    public static int GetCardBulk(byte iCard, bool bExtVal = false)
    {
        //判断是否大小王
        if (iCard == 78 || iCard == 79)
        {
            return bExtVal ? iCard - 14 : iCard - 62;
        }

        //转化为纯点数，去除花色
        int cardValue = CommonManager_10901500.GetCardNum(iCard);

        //获取花色
        int iHuaKind = GetCardHuaKind(iCard, true);

        if (cardValue == 14)
        {
            return bExtVal ? (iHuaKind >> 4) + 4 : 1;
        }

        return bExtVal ? (iHuaKind >> 4) + (cardValue * 4) : cardValue;
    }

    /*获取牌的本色
    * 函数名称：GetCardHuaKind
    * 函数功能：获取牌的本色
    * 输入参数：iCard-牌的值,bTrueHua-true:返回真实花色-即花色￥0xF0,false:返回逻辑颜色(手牌里不再分花色)
    * 输出参数：无
    * 返回值：牌的本色
    */
    public static byte GetCardHuaKind(byte iCard, bool bTrueHua)
    {
        int iTrueHua = iCard & 0xF0;

        if (!bTrueHua)
        {
            return 0x40;
        }

        return (byte)iTrueHua;
    }

    public static string GetMoneyTypeName(int type)
    {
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

    public static string GetRawardByRewardType(int type, int rewardAmount, int propID)
    {
        if (type == 1)
        { return rewardAmount + CommonManager.GetMoneyName() + "，"; }
        else if (type == 2)//奖券
        { return rewardAmount + "奖券，"; }
        else if (type == 3)//道具
        { }
        else if (type == 4)
        {
            return rewardAmount + "元宝，";
        }
        return string.Empty;
    }

    /// <summary>
    /// 截取到第一个空字符为止
    /// </summary>
    public static string TrimByteString(string trimStr)
    {
        char[] arr = trimStr.Trim().ToCharArray();
        string newString = string.Empty;
        for (int i = 0; i < arr.Length; i++)
        {
            //空字符的 hashcode == 0
            if (0 == arr[i].GetHashCode())
                break;
            newString += arr[i].ToString();
        }
        return newString;
    }

    public static RoomInfo FormatRoomInfo(ComRoomInfo comRoom)
    {
        RoomInfo roomInfo = new RoomInfo()
        {
            uComType = comRoom.uComType,                //游戏对应的类型,类型ID==独立游戏相关配置文件ID-10000,比如:独立游戏ID10000->类型ID==1
            uKindID = comRoom.uKindID,                  //游戏对应的ID;配置文件ID
            uNameID = comRoom.uNameID,                  //游戏对应的当前模块名ID
            uRoomID = comRoom.uRoomID,                  //游戏房间ID;(每个游戏公式间隔为100,比如独立游戏ID10000 ,他的第一个房间ID为10001)
            uPeopleCount = comRoom.uPeopleCount,        //房间在线人数
            uDeskPeople = comRoom.uDeskPeople,          //每桌容纳人数
            uDeskCount = comRoom.uDeskCount,            //桌子数目,表示该房间下有几张桌子
            uServicePort = comRoom.uServicePort,        //游戏服务端口
            szServiceIP = comRoom.szServiceIP,          //游戏服务器地址(内网)
            szGameRoomName = CommonManager.ByteArrayToString(comRoom.szGameRoomName),//房间名称(此名称是在服务器进程启动时由配置文件指定)
            uVirtualUser = comRoom.uVirtualUser,        //需要多少个虚拟游戏玩家,该项代表活动玩家数量
            uVirtualGameTime = comRoom.uVirtualGameTime,//多长时间扫描一次房间内的玩家状态(以上通秒为单位)
            uVer = comRoom.uVer,                        //客户端所要求的版本,此版本是服务器告诉客户端，让客户端比较有没有最新
            dwRoomRule = comRoom.dwRoomRule,            //当前房间规则 (此成员用来表示在此房间开炒股,或者不可以开炒股所要求的条件,运行按位与操作)
            bVIPRoom = comRoom.bVIPRoom == 1,	        //VIP 房间
            iLessPoint = comRoom.iLessPoint,            //入场最少的元宝数  -1-无限制
            iBasePoint = comRoom.iBasePoint,	        //底分	
            iLessMoney2Enter = comRoom.iLessMoney2Enter,//	入场最少的游戏币
            iMaxMoney2Enter = comRoom.iMaxMoney2Enter,  //	入场最大的游戏币
            uBattleRoomID = comRoom.uBattleRoomID,	    //实际游戏的房间ID
            uBattleIndex = comRoom.uBattleIndex,	    //保留1
            iMatchID = comRoom.iMatchID,		        //比赛ID
            iMatchTpye = comRoom.iMatchTpye,	        //比赛类型
            iContestType = comRoom.iContestType,	    //报名类型(门票类型，0-游戏币报名 VIP竞技房间 1-元宝报名 普通竞技房间，2-门票)
            iContesPropID = comRoom.iContesPropID,	    //门票道具ID
            iContesPropCount = comRoom.iContesPropCount,//门票数量	
            iContesMoney = comRoom.iContesMoney,	    //报名费用，VIP竞技房间固定为入场费
            iContestID = comRoom.iContestID,	        //赛期ID(用于checkin的兑奖)
            iContestMaxPeople = comRoom.iContestMaxPeople,	//最大报名人数（个人赛）
            iContestStatus = comRoom.iContestStatus,	    //赛期状态（-1:结束 0：报名中 1：比赛中）
            szProxySrvIP = comRoom.szProxySrvIP,	        //代理服务器地址(外网)
            iRoomLevel = comRoom.iRoomLevel,               //房间等级
        };

        return roomInfo;
    }


    public static bool IsMatchRoom(uint uRoomRule)
    {
        return !((uRoomRule & Constant.GRR_MATCH_REG) == 0);
    }

    public static bool IsVIPRoom(uint uRoomRule)
    {
        /*查看当前游戏房间是否为VIP房间 */
        return !((uRoomRule & Constant.GRR_VIP_ROOM) == 0);
    }

    public static bool IsPKRoom(uint uRoomRule)
    {
        /*查看当前游戏房间是竞技房间*/
        return !((uRoomRule & Constant.GRR_PK_ROOM) == 0);
    }

    public static bool IsU3DRoom(uint uRoomRule)
    {
        /*查看当前房间游戏是否是u3d游戏*/
        return !((uRoomRule & Constant.GRR_UNITY3D) == 0);
    }

    public static bool IsMatchGame(uint uRoomRule)
    {
        /*查看当前房间游戏是否和游戏匹配相关*/
        return !(((long)uRoomRule & Constant.GRR_MATCH_REG) == 0);
    }

    public static bool IsAutoSit(uint uRoomRule)
    {
        if ((uRoomRule & Constant.GRR_AUTO_SIT_DESK) != 0 || (uRoomRule & Constant.GRR_MATCH_REG) != 0 || (uRoomRule & Constant.GRR_QUEUE_GAME) != 0) /*自动匹配，无需点击"开始游戏"*/
            return true;
        else
            return false;
    }

    public static bool IsBJLVirtualDeskType(uint uRoomRule, MSG_GR_GAME_BJL_VIRTUAL_DESK BJLDeskCfg)
    {
        if (!IsAutoSit(uRoomRule) && BJLDeskCfg.iDeskPeopleCount > 0 && BJLDeskCfg.iVirtualDeskCount > 0)
        {
            return true;
        }
        return false;
    }

    public static string AssetbundlePath()
    {
        string path = ConfigInfo.WEB_SERVER_URL + @"/Phone/AssetBundle/";
        return path;
    }

    public static string XmlDataPath()
    {
        string path = string.Empty;
#if UNITY_ANDROID
        path = "jar:file://" + UnityEngine.Application.dataPath + "!/assets/Xml/";
#elif UNITY_IPHONE
            path = "file://" + UnityEngine.Application.dataPath + "/Raw/Xml/";
#else
        path = UnityEngine.Application.dataPath + @"/StreamingAssets/Xml/";
#endif
        return path;
    }
    /// <summary>
    /// 获取本地XML数据
    /// </summary>
    public static string GetXMLData(string xmlFileName)
    {
        string dataPath = XmlDataPath();
        UnityEngine.Debug.Log("@@@@@@   dataPath:" + dataPath);
        string localPath = XmlDataPath() + xmlFileName;
#if UNITY_ANDROID || UNITY_IPHONE
        UnityEngine.WWW www = new UnityEngine.WWW(localPath);
        while (!www.isDone) { }
        string text = www.text;
        www.Dispose();
#else
        System.IO.StreamReader sr = System.IO.File.OpenText(localPath);
        string text = sr.ReadToEnd();
        sr.Close();
#endif

        return text;
    }
    /// <summary>
    /// 获取任意长度进行MD5加密
    /// </summary>
    public static string GetMD5(string s)
    {
        System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] t = md5.ComputeHash(System.Text.Encoding.GetEncoding("utf-8").GetBytes(s));
        System.Text.StringBuilder sb = new System.Text.StringBuilder(32);

        for (int i = 0; i < t.Length; i++)
        {
            sb.Append(t[i].ToString("x").PadLeft(2, '0'));
        }

        return sb.ToString();
    }
}
