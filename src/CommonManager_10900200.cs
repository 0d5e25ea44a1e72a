/** 通用方法类管理 */

using System;
using System.IO;
using System.Text;
using System.Net;
using System.IO.IsolatedStorage;
using System.Xml;
using System.Security;
using Mono.Xml;
using System.Security.Cryptography.X509Certificates;
using Game_10900200;
using ComRoomInfo = Define_100003300.ComRoomInfo;
using System.Security.Cryptography;

/// <summary>
/// Gathers static helpers for a card game client: byte-buffer and string conversion for network
/// messages, PlayerPrefs reads with caller-chosen defaults, IP string cleanup, Base64 and MD5
/// encoding, card-value arithmetic, room-rule bit tests, and building paths to bundled XML data. No
/// state is kept between calls, so methods can be called in any order. The card helpers build on
/// each other: GetCardNum takes the low nibble of a card byte plus one, GetPoint and GetCardPoint
/// map that number to a score, and the hand checks combine these per-card values. FormatRoomInfo
/// copies a wire room record into a RoomInfo, converting its name bytes to text.
/// </summary>
public class CommonManager_10900200
{

	#region ---- MSG bit and bytes ----

	public static string ByteArrayToString( byte[] data)
	{
		if(data == null)
		{
			UnityEngine.Debug.LogWarning("data is null!");
			return string.Empty;
		}

		// The decoded text is stripped of trailing and leading NUL padding and then of whitespace,
		// so a fixed-size buffer holding "abc" followed by zeros yields "abc".
		return Encoding.UTF8.GetString(data).Trim('\0').Trim();

	}

    public static string ByteArrayDefaultString(byte[] data)
    {
        if (data == null)
        {
            UnityEngine.Debug.LogWarning("data is null!");
            return string.Empty;
        }

        // Uses the platform's default code page rather than UTF-8, so the same bytes can decode
        // differently from ByteArrayToString.
        return Encoding.Default.GetString(data).Trim('\0').Trim();
    }
	
	public static byte[] StringToByteArray(string msg)
	{
		return Encoding.UTF8.GetBytes(msg);
	}
	
	public static byte[] StringToByteArray(string msg,int length)
	{
		// The result always has exactly length bytes: longer UTF-8 input is cut off and shorter
		// input is zero padded, e.g. "ab" with length 4 gives 61 62 00 00; a cut can fall inside a
		// multi-byte character.
		byte[] b = new byte[length];
		byte[] temp = Encoding.UTF8.GetBytes(msg);
		for(int i = 0 ; i < temp.Length && i < length; i++)
		{
			b[i] = temp[i];
		}
		
		return b;
	}

	#endregion ---- MSG bit and bytes ----

	#region ----DotNet 2.0 Compatible ----
	
	public static float GetFloatPlayerPrefs(string key, float defaultValue)
	{
		// UnityEngine.PlayerPrefs.GetFloat would return 0 for a missing key; the HasKey check lets
		// the caller supply a different fallback, and the same applies to the int and string
		// versions below.
		if( UnityEngine.PlayerPrefs.HasKey(key) )
			return UnityEngine.PlayerPrefs.GetFloat(key);
		else
			return defaultValue;
	}
	
	public static int GetIntPlayerPrefs(string key, int defaultValue)
	{
		if( UnityEngine.PlayerPrefs.HasKey(key) )
			return UnityEngine.PlayerPrefs.GetInt(key);
		else
			return defaultValue;
	}
	
	public static string GetStringPlayerPrefs(string key, string defaultValue)
	{
		if( UnityEngine.PlayerPrefs.HasKey(key) )
			return UnityEngine.PlayerPrefs.GetString(key);
		else
			return defaultValue;
	}
	
	#endregion ----DotNet 2.0 Compatible ----

	#region ---- IP ----

	public static bool IsIPString(string address)
	{
		// Empty segments are skipped, so "1..2" or a trailing dot still passes; only a non-empty
		// part that int.TryParse rejects returns false, and no range or segment count is checked.
		string[] arrayIP = address.Split('.');
		for(int i = 0; i < arrayIP.Length; i++)
		{
			if(!string.IsNullOrEmpty(arrayIP[i]))
			{
				int num = 0;
				if(!int.TryParse(arrayIP[i], out num))
				{
					return false;
				}
			}
		}
		
		return true;
	}
	
	public static string GetIPStr(string ipstring)
	{
		string[] arrayIP = ipstring.Split('.');
		StringBuilder resultBuilder = new StringBuilder();
		for(int i= 0; i < arrayIP.Length; i++)
		{
			// Empty parts from repeated dots are dropped and each kept part gets a dot, so
			// "10..0.1" becomes "10.0.1." before the final character is removed.
			if(!string.IsNullOrEmpty(arrayIP[i]))
			{
				resultBuilder.Append(arrayIP[i]);
				resultBuilder.Append(".");
			}
		}
		
		string strBuilder = resultBuilder.ToString(); 
		return strBuilder.Substring (0, strBuilder.Length - 1);
	}
	
	public static IPAddress GetIPAddress(string ipStr)
	{
		ipStr = ipStr.Trim ();
		char[] cs = ipStr.ToCharArray ();
		string resultIPstr = string.Empty;
		for(int i = 0 ; i < cs.Length;i++)
		{
			// char.GetHashCode is zero only for the NUL character, so this stops copying at the
			// first NUL, dropping buffer padding before parsing; IPAddress.Parse throws if what
			// remains is not a valid address.
			if(cs[i].GetHashCode() == 0)
				break;
			
			resultIPstr += cs[i].ToString();
		}
		
		UnityEngine.Debug.Log (" oldip:" + ipStr + " newIPStr:" + resultIPstr);
		UnityEngine.Debug.Log (" oldLength:" + ipStr.Length +  " newLength:" + resultIPstr.Length);
		return IPAddress.Parse(resultIPstr);
	}
	#endregion ---- IP ----

	#region ---- Encode ----

	// Base64 Encode
	public static string Base64Encode(string s) 
	{
		byte[] b = System.Text.Encoding.UTF8.GetBytes(s);

		// 服务器端需要在URL里经常用到。由于+==这几个字符在URL有特殊用途，所以传输的数据是如果含有这几个字符需要编码
		return Convert.ToBase64String(b).Replace("+", "%2b").Replace("=", "%3d");
	}

	// Base64 Decode
	public static string Base64Decode(string s) 
	{
		// Takes standard Base64 input; it does not turn the %2b and %3d escapes added by
		// Base64Encode back into + and =.
		byte[] b = Convert.FromBase64String(s);
		return System.Text.Encoding.UTF8.GetString(b);
	}

	public static Byte[] EncryptPwd( string Source)
	{
		// Returns the raw 16-byte MD5 digest of the default code page bytes, unlike GetMD5, which
		// hashes UTF-8 and returns hex text.
		Byte[] bytIn = Encoding.Default.GetBytes( Source ) ;
		MD5 md5 = new MD5CryptoServiceProvider();
		return md5.ComputeHash(bytIn);
	}
	
	#endregion
	#region ---- 扎金花相关 ----
	public static int GetPoint(byte bCard)
	{
		// The low nibble plus one gives 1 to 16; 11, 12, 13, 15 and 16 score 10, 14 scores 1, and
		// the rest score their own number, e.g. 0x03 gives 4, 0x0A gives 11 then 10, 0x0D gives 14
		// then 1.
		int iPoint = (int)bCard & 0x0F;
		++iPoint;  
		switch (iPoint)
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
			return iPoint;
		}
	}
	
	public static int CountPoint(byte[] iCardList, int iCardCount)
	{
		int iPoint = 0;
		for(int i = 0; i < iCardCount; ++i)
		{
			iPoint += GetPoint(iCardList[i]);
		}
		
		return iPoint;
	}
	
	/// <summary>
	/// Tries index triples with i from 0 to 2, j up to 3 and k up to iCardCount - 1; the first
	/// triple whose points sum to 10, 20 or 30 is written to carIndexs and the total minus that sum
	/// is returned. For points 10,3,7,5,2 the triple 0,1,2 sums to 20, so 27 - 20 = 7. Returns -1
	/// when no triple matches; carIndexs is replaced by a new array either way.
	/// </summary>
	public static int CanSum(byte[] iCardList, int iCardCount, ref byte[] carIndexs)
	{
		int iPoint = CountPoint(iCardList, iCardCount);
		carIndexs = new byte[3];
		//选择三张牌的方案
		for (int i=0; i<3; i++)
		{
			for (int j = i + 1; j < 4; j++)
			{
				for (int k = j + 1; k < iCardCount; k++)
				{
					int sum = GetPoint(iCardList[i]) + GetPoint(iCardList[j]) + GetPoint(iCardList[k]);
					if(sum == 30 || sum == 10 || sum == 20)
					{
						carIndexs[0] = (byte)i;
						carIndexs[1] = (byte)j;
						carIndexs[2] = (byte)k;
						return iPoint-sum;
					}
				}
			}
		}
		
		return -1;
	}
	
	public static int GetCardNum(byte iCard)
	{
		return ((iCard & 0x0F)+1);
	}
	
	public static bool IsGoldBull(byte[] iCardList, int iCardCount)
	{
		for(int i = 0; i < iCardCount; ++i)
		{
			// Every card number must be 11 to 16 and not 14; with iCardCount 0 the loop does not
			// run and the result is true.
			if(GetCardNum(iCardList[i]) < 11 || GetCardNum(iCardList[i]) == 14)
			{
				return false;
			}
		}
		
		return true;
	}
	
	public static bool IsFourBomb(byte[] iCardList, int iCardCount)
	{
		if(iCardCount != 5)
			return false;
		
		// True only for five cards where exactly one card number appears exactly four times.
		if(GetCountBySpecifyNumCount(iCardList, iCardCount, 4) != 1)
			return false;
		
		return true;
	}
	
	public static bool IsHuLu(byte[] iCardList, int iCardCount)
	{
		if(iCardCount != 5)
			return false;
		
		if(GetCountBySpecifyNumCount(iCardList, iCardCount, 3) != 1)
			return false;
		
		if(GetCountBySpecifyNumCount(iCardList, iCardCount, 2) != 1)
			return false;
		
		return true;
	}	
	
	public static bool IsWuXiaoBull(byte[] iCardList, int iCardCount)
	{
		if(iCardCount != 5)
			return false;
		for(int i=0; i<iCardCount; ++i)
		{
			// Uses GetCardPoint (14 counts as 1) for the per-card limit of below 5, but GetPoint
			// for the total, which must not exceed 10.
			if(GetCardPoint(iCardList[i]) >= 5)
				return false;
		}
		
		if(CountPoint(iCardList, iCardCount) > 10)
			return false;

		return true;
	}
	
	public static int GetCardPoint(int iCard)
	{
		// Zero yields 0, which keeps GetCardNum from turning an empty byte into 1.
		if(iCard == 0)
			return 0;
		
		int iValue = GetCardNum ((byte)iCard);
		//如果点数是牌面A的话，那是1
		if(iValue == 14)
		{
			return 1;
		}
		else
		{
			return GetCardNum((byte)iCard);
		}
	}

	//获取指定个数牌型的个数
	public static int GetCountBySpecifyNumCount(byte[] iCardList, int iCardCount, int Num)
	{
		// Card values from GetCardBulk without suit weighting range from 1 to 17, so 18 slots
		// cover every index; the second loop counts how many values occur exactly Num times.
		int[] isCount = new int[18];
		int iCount = 0;
		
		//扑克数据转换为牌型数据
		for(int i = 0; i < iCardCount; ++i)
		{
			int inum=GetCardBulk(iCardList[i],false);
			isCount[inum]++;
		}
		
		//统计个数
		for(int i = 0; i < 18; ++i)
		{
			if(isCount[i]==Num)
			{
				iCount++;
			}
		}
		
		return iCount;
	}

	//获取牌的等级值，bExtVal是否根据花色转值
	public static int GetCardBulk(byte iCard, bool bExtVal=false)
	{
		//王的值需要特殊处理
		if(iCard == 0x4E || iCard == 0x4F)
			return bExtVal ? (iCard - 14) : (iCard - 62);
		
		int iNum=GetCardNum(iCard);		//得到牌上的数字，1-13对应牌的数字，14是牌的值A
		int huaKind = GetCardHuaKind(iCard, true);
		if(iNum == 14)	//需要特殊处理，A代表1
		{
			if(bExtVal)
			{
				return (huaKind>>4) + 4;	// 0x00 变成 4, 0x10变成 5, 0x20变成 6, 0x30变成7
			}
			else
			{
				return 1;
			}
		}
		
		// Weighted value is suit nibble plus number times four, e.g. 0x2C gives number 13 and suit
		// 0x20, so 2 + 52 = 54; unweighted it is just 13.
		return bExtVal ? ((huaKind>>4)+iNum*4) : (iNum);
	}
	public static byte GetCardHuaKind(byte iCard, bool bTrueHua)
	{
		int emKind = iCard & 0xF0;
		
		if(bTrueHua)
		{
			return (byte)emKind;
		}
		else
		{
			// With bTrueHua false every card reports 0x40 regardless of its high nibble.
			return 0x40;	// 返回0x40
		}
	}

	#endregion ---- 扎金花相关 ----

    public static string GetMoneyTypeName(int type)
    {
        if (type == (int)EGMoneyType.EGOLD_TYPE)
        {
            // Gold's name comes from CommonManager.GetMoneyName; an unrecognized type returns an
            // empty string.
            return CommonManager.GetMoneyName();
        }
        else if (type == (int)EGMoneyType.EYUANBAO_TYPE)
        {
            return "元宝";
        }
        else if (type == (int)EGMoneyType.EJIANGQUAN_TYPE)
        {
            return "奖券";
        }
        else
        {
            return string.Empty;
        }
    }

    public static string GetRawardByRewardType(int type,int rewardAmount, int propID)
    {
        if (type == (int)ERewardType.ERT_MONEY)
        {
            // Each text ends with a full-width comma so results can be joined; ERT_PROP and
            // unknown types return an empty string.
            return rewardAmount + CommonManager.GetMoneyName() + "，";
        }
        else if (type == (int)ERewardType.ERT_SCORE)
        {
            return rewardAmount + "奖券，";
        }
        else if (type == (int)ERewardType.ERT_PROP)
        {
        }
        else if (type == (int)ERewardType.ERT_EBAO)
        {
            return rewardAmount + "元宝，";
        }
        return string.Empty;
    }

    public static string TrimByteString(string trimStr)
    {
        char[] cs = trimStr.Trim().ToCharArray();
        string resultIPstr = string.Empty;
        for (int i = 0; i < cs.Length; i++)
        {
            // Cuts at the first NUL, like GetIPAddress, but returns the text instead of parsing
            // it.
            if (cs[i].GetHashCode() == 0)
                break;

            resultIPstr += cs[i].ToString();
        }

        return resultIPstr;
    }

    public static RoomInfo FormatRoomInfo(ComRoomInfo comRoom)
    {
        // Copies fields one to one, except the room name, which is decoded from bytes by
        // CommonManager.ByteArrayToString, and bVIPRoom, which is true only when the byte equals
        // 1.
        RoomInfo newRoomInfo = new RoomInfo()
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
        return newRoomInfo;
    }

    public static bool IsMatchRoom(uint uRoomRule)
    {
        // Each of these checks tests one bit of the room rule word; IsMatchGame below tests the
        // same bit as this method.
        return (uRoomRule & (uint)Constant.GRR_MATCH_REG) != 0;
    }
    
    public static bool IsVIPRoom(uint uRoomRule)
    {
        return (uRoomRule & (uint)Constant.GRR_VIP_ROOM) != 0;
    }
    
    public static bool IsPKRoom(uint uRoomRule)
    {
        return (uRoomRule & (uint)Constant.GRR_PK_ROOM) != 0;
    }
    
    public static bool IsU3DRoom(uint uRoomRule)
    {
        return (uRoomRule & (uint)Constant.GRR_UNITY3D) != 0;
    }


    public static bool IsMatchGame(uint uRoomRule) //是否支持比赛
    {
        return (uRoomRule & (uint)Constant.GRR_MATCH_REG) != 0;
    }
	
	/// <summary>
	/// 是否自动坐下房间
	/// </summary>
	/// <returns><c>true</c> if this instance is auto sit the specified uRoomRule; otherwise, <c>false</c>.</returns>
	/// <param name="uRoomRule">U room rule.</param>
	public static bool IsAutoSit(uint uRoomRule)
	{
        // True when any of the auto-sit, match-registration or queue bits is set.
        return ((uRoomRule & (uint)Constant.GRR_AUTO_SIT_DESK) != 0 || (uRoomRule & (uint)Constant.GRR_MATCH_REG) != 0 || (uRoomRule & (uint)Constant.GRR_QUEUE_GAME) != 0);
	}

    /// <summary>
    /// 是否虚拟坐下方式
    /// </summary>
    public static bool IsBJLVirtualDeskType(uint uRoomRule, MSG_GR_GAME_BJL_VIRTUAL_DESK BJLDeskCfg)
    {
        //自动房间不算
        if (!IsAutoSit(uRoomRule) && BJLDeskCfg.iDeskPeopleCount > 0 && BJLDeskCfg.iVirtualDeskCount > 0)
        {
            return true;
        }
        
        return false;
    }
	#region --- Path Method ---

    //获取AssetBundle加载路径
    public static string AssetbundlePath()
    {
        return ConfigInfo.WEB_SERVER_URL + "/Phone/AssetBundle/";
    }

    //获取Xml数据文件夹路径
    public static string XmlDataPath()
    {
        string dataPath = string.Empty;
        // Builds a jar:file URL into the assets folder of the application package, the form Unity
        // uses on Android.
        dataPath = "jar:file://" + UnityEngine.Application.dataPath + "!/assets/" + "Xml/";
        return dataPath;
    }

    //获取比赛xml文件数据
    public static string GetXMLData(string xmlFileName)
    {
        string dataPath = XmlDataPath();
        UnityEngine.Debug.Log("@@@@@@   dataPath:" + dataPath);
        string url = XmlDataPath() + xmlFileName;
        UnityEngine.WWW www = new UnityEngine.WWW(url);
        // Spins until the WWW request completes, so the calling thread is blocked for the whole
        // load.
        while (!www.isDone) { }

        string text = www.text;
        www.Dispose();
        return text;
    }
	#endregion

    /// <summary>
    /// 对字符串进行MD5加密
    /// </summary>
    /// <param name="s"></param>
    /// <returns></returns>
    public static String GetMD5(String s)
    {
        MD5 _Md5 = new MD5CryptoServiceProvider();

        byte[] data = _Md5.ComputeHash(System.Text.Encoding.GetEncoding("utf-8").GetBytes(s));
        System.Text.StringBuilder sBuilder = new System.Text.StringBuilder(32);
        for (int i = 0; i < data.Length; i++)
        {
            // PadLeft keeps each byte at two hex digits, e.g. 0x0A becomes "0a", so the result is
            // 32 lowercase characters.
            sBuilder.Append(data[i].ToString("x").PadLeft(2, '0'));
        }
        return sBuilder.ToString();
    }
}
