/*
 * Shared base for game scenes. It holds a seat-indexed player table sized to the current room,
 * chat phrase lookups from loaded config, and a bounded chat history. Its send helpers forward to
 * NetController, and empty virtual hooks let each game react to server events. GameBase_Init must
 * run first, since it sizes UserInfos and loads the chat config.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameBase : CommonBase
{
	/// <summary>
	/// The six default slots are replaced in GameBase_Init. A slot index is what
	/// GetUserDirectionByUserID returns.
	/// </summary>
	public SUserBaseInfo[] UserInfos = new SUserBaseInfo[6];

	[HideInInspector]
	public List<ChatMessageConfig> MessageConfigList = new List<ChatMessageConfig>();

	public List<ChatMessage> ChatMessageList = new List<ChatMessage>();

	/// <summary>
	/// This replaces the whole array, so any players stored earlier are dropped.
	/// </summary>
	protected void GameBase_Init()
	{
		UserInfos = new SUserBaseInfo[GameManager.Instance.CurrentRoomInfo.uDeskPeople];
		LoadChatMessageConfigXML();
	}

	public void GameBase_HideGameLoadingScene()
	{
		GameManager.Instance.ShowLobby(false);
	}

	public void GameBase_StartListenData()
	{
		GameManager.Instance.IsListenSuccess = true;
	}

	public virtual void Action_ResetBGVolume()
	{
	}

	/// <summary>
	/// The first matching key wins; sex true picks ManMsg and false picks WomMsg. An unknown key is
	/// returned unchanged, so the raw key is shown as text.
	/// </summary>
	public string GetChatMessageByKey(string key, bool sex)
	{
		for (int i = 0; i < MessageConfigList.Count; i++)
		{
			if (MessageConfigList[i].Key.Equals(key))
			{
				if (sex)
				{
					return MessageConfigList[i].ManMsg;
				}
				return MessageConfigList[i].WomMsg;
			}
		}
		return key;
	}

	public virtual void Action_UserAgree(MSG_GR_R_UserAgree msg)
	{
	}

	public virtual void Action_Join_Queue()
	{
	}

	public virtual void CheckBankMoney(int Money)
	{
	}

	public virtual void Action_Requeue()
	{
	}

	public virtual void Action_ShowUserInfo()
	{
	}

	public virtual void Action_NO_MONEY_NOTI_GAME()
	{
	}

	public virtual void Action_NoMoneyTickRoom()
	{
	}

	public virtual void Action_UserLeft(SUserBaseInfo userInfo)
	{
	}

	/// <summary>
	/// By default, leaving a game sends the logout request.
	/// </summary>
	public virtual void Action_LeftGame()
	{
		GameBase_QuitGame();
	}

	public virtual void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
	{
	}

	public virtual void Action_UserSit(SUserBaseInfo userInfo)
	{
		Debug.LogError("  玩家坐下  szNickName:" + userInfo.szNickName);
	}

	public virtual void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
	{
	}

	public virtual void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
	{
	}

	public virtual void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
	{
	}

	public virtual void Action_UserCut(int deskStation)
	{
	}

	public virtual void Action_RefleshUserInfo(SUserBaseInfo userInfo)
	{
	}

	public virtual void CloseAutoShot()
	{
	}

	public virtual void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
	{
	}

	/// <summary>
	/// An unknown key returns an empty string.
	/// </summary>
	public string GetChatYuyinPathByKey(string key)
	{
		for (int i = 0; i < MessageConfigList.Count; i++)
		{
			if (MessageConfigList[i].Key.Equals(key))
			{
				return MessageConfigList[i].Yuyin;
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// The oldest entry is dropped only once the count passes 20, so the history can hold 21: at 21
	/// entries one is removed and one added.
	/// </summary>
	public void AddChatMessage(ChatMessage message)
	{
		if (ChatMessageList.Count > 20)
		{
			ChatMessageList.RemoveAt(0);
		}
		ChatMessageList.Add(message);
	}

	public void SendGameData(int mainID, int assitID)
	{
		NetController.Instance.SendData(mainID, assitID);
	}

	public void SendGameData(byte[] data, int mainID, int assitID)
	{
		NetController.Instance.SendData(data, mainID, assitID);
	}

	public void SendGameData<T>(T t, int mainID, int assitID) where T : struct
	{
		NetController.Instance.SendData(t, mainID, assitID);
	}

	public override void OnApplicationQuit()
	{
		base.OnApplicationQuit();
	}

	/// <summary>
	/// Your own info wins when its seat matches, unless its iUserState is 4. Table entries in state
	/// 4 are skipped as well.
	/// </summary>
	protected SUserBaseInfo GetUserByStation(int nDeskStation)
	{
		if (MyUserInfo.iUserState != 4 && nDeskStation == MyUserInfo.iDeskStation)
		{
			return MyUserInfo;
		}
		for (int i = 0; i < UserInfos.Length; i++)
		{
			SUserBaseInfo uInfo = UserInfos[i];
			if (uInfo != null && uInfo.iDeskStation == nDeskStation && uInfo.iUserState != 4)
			{
				return uInfo;
			}
		}
		return null;
	}

	/// <summary>
	/// Seats 3 and above are shifted by three when your own station is 3 or more. For example, own
	/// station 4 maps deskIndex 1 to 4 and deskIndex 5 to 2; a lower own station leaves indices
	/// unchanged. It returns -1 before your user ID is set.
	/// </summary>
	public int GetFishPlayerDirection(int deskIndex)
	{
		if (MyUserInfo.uiUserID <= 0)
		{
			return -1;
		}
		if (3 <= MyUserInfo.iDeskStation)
		{
			if (3 <= deskIndex)
			{
				return deskIndex - 3;
			}
			return deskIndex + 3;
		}
		return deskIndex;
	}

	public SUserBaseInfo GetUserByUserID(int userID)
	{
		for (int i = 0; i < UserInfos.Length; i++)
		{
			SUserBaseInfo uInfo = UserInfos[i];
			if (uInfo != null && uInfo.uiUserID == userID)
			{
				return uInfo;
			}
		}
		return null;
	}

	/// <summary>
	/// bDstFE is both the message target and the header's source FE. The room ID, desk number and
	/// station are narrowed to ushort/byte.
	/// </summary>
	public void GameBase_QuitGame()
	{
		CReqEnterGameMsgPara msg = new CReqEnterGameMsgPara();
		msg.m_usRoomID = (ushort)GameManager.Instance.CurrentRoomInfo.uRoomID;
		msg.m_usDeskIndex = (ushort)_MyUserInfo.iDeskNO;
		msg.m_bDeskStation = (byte)_MyUserInfo.iDeskStation;
		msg.m_iMoney = _MyUserInfo.iMoney;
		msg.m_bFlag = 0;
		int dstFE = GameManager.Instance.CurrentRoomInfo.bDstFE;
		msg.SetDstFE(dstFE);
		msg.SetMsgID(CommonManager.GetMessageID(dstFE, EnterGameMsgType.LOGOUT_GAME));
		NetController.Instance.m_stHead.SetSrcFE_ID((ushort)dstFE);
		NetController.Instance.SendData(msg);
		Debug.LogError("退出游戏！！ msg.m_usRoomID == " + msg.m_usRoomID + "///msg.m_usDeskIndex == " + msg.m_usDeskIndex + "//dstID  == " + dstFE);
	}

	/// <summary>
	/// Returns the slot index of the first matching user, or -1.
	/// </summary>
	public int GetUserDirectionByUserID(int userID)
	{
		for (int i = 0; i < UserInfos.Length; i++)
		{
			SUserBaseInfo uInfo = UserInfos[i];
			if (uInfo != null && uInfo.uiUserID == userID)
			{
				return i;
			}
		}
		return -1;
	}
}
