/*
 * Runs the client side of one game session and routes its server traffic to the
 * GameUIManager_12000100 singleton. EnterGame records the local player's seat and asks for the
 * game station, and Action_UserSit tracks seats and sends the station request and the agree
 * message for the local player. HandleData dispatches game messages by assistant ID, parses
 * payloads into structs, rescales money fields with CommonManager.GoldRateSToC and hands the
 * results to the UI. HandleHallData does the same for two hall message IDs. A static instance is
 * found lazily through Instance and cleared in OnDestroy, and room info lives in a static field.
 */
using UnityEngine;

public class GameManager_12000100 : GameBase
{

  #region VARIABLE
  private bool IsQuitGame;
  /// <summary>
  /// Static, so every instance and every later scene shares the same room info; the CurrentRoomInfo
  /// property only reads and writes this field.
  /// </summary>
  public static RoomInfo _CurrentRoomInfo = new RoomInfo();
  public RoomInfo CurrentRoomInfo { get { return _CurrentRoomInfo; } set { _CurrentRoomInfo = value; } }
  public static int AreaID = 0;
  public static uint GameID = 12000100;

  /// <summary>
  /// Starts false; the first HandleData call sets it and hides the loading overlay. Nothing in this
  /// class sets it back to false.
  /// </summary>
  bool _IsGameBegin = false;

  public bool IsGameBegin
  {
    get { return _IsGameBegin; }
    set { _IsGameBegin = value; }
  }

  #endregion

  #region INIT


    private void OnDestroy()
    {
       // Clears the cached singleton so Instance does not return a destroyed object; the next
       // Instance access searches the scene again.
       myInstance   = null;
    }

    private void Start()
  {
    GameBase_Init();
    
    // Sends the request only when desk number and station are both 255 and the room rule has the
    // auto-sit bit set; for example, a rule value with that bit clear skips the request.
    if (MyUserInfo.iDeskNO == 255 && MyUserInfo.iDeskStation == 255 && ((CurrentRoomInfo.dwRoomRule & Constant.GRR_AUTO_SIT_DESK) != 0))
    {
      SendGameData(102, 11);
    }
  }

  /// <summary>
  /// 显示玩家信息详细信息
  /// </summary>
  public void ShowUserInfo()
  {

  }

  public void QuitGame()
  {
    GameBase_QuitGame();
  }

  #endregion

  #region SERVER
  /// <summary>
  /// 用戶同意开始游戏
  /// </summary>
  /// <param name="msg">同意消息</param>
  public void Action_UserAgree(MSG_GR_R_UserAgree msg)
  {

  }

  /// <summary>
  /// 普通聊天
  /// </summary>
  /// <param name="talkMsg">聊天內容</param>
  public void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
  {

  }

  /// <summary>
  /// 更新等级经验
  /// </summary>
  /// <param name="updateExpLevelInfo">更新等级经验信息</param>
  public void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
  {
    if (updateExpLevelInfo.iUserID == MyUserInfo.uiUserID)
    {
    }
  }

  /// <summary>
  /// 重新排队
  /// </summary>
  public void Action_Requeue()
  {

  }

  /// <summary>
  /// 没钱退出游戏
  /// </summary>
  public void Action_NO_MONEY_NOTI_GAME()
  {
    // Quitting waits for the player: QuitGame runs only from the dialog button's callback.
    ShowBoxMsg("你身上的游戏币不足！", new NGUIButtonEvent.ButtonEvent(delegate () { QuitGame(); }));
  }

  /// <summary>
  /// 钱太低获取金币退出房间
  /// </summary>
  public void Action_NoMoneyTickRoom()
  {
    QuitGame();
  }

  /// <summary>
  /// 排队机退出
  /// </summary>
  public void Action_Join_Queue()
  {

  }

  /// <summary>
  /// 玩家断线
  /// </summary>
  /// <param name="deskStation"></param>
  public void Action_UserCut(int deskStation)
  {
    Debug.Log("玩家断线了！！");
  }

  /// <summary>
  /// 自己离开游戏
  /// </summary>
  public void Action_LeftGame()
  {       
    GameBase_QuitGame();
    QuitGame();

  }
  /// <summary>
  /// Called by name through Invoke in HandleData, so renaming this method would silently break that
  /// call.
  /// </summary>
  public void Hideloaing()
  {
        GameUIManager_12000100.Instance.ShowOrHideJoinGameLoading(false);
    }
    /// <summary>
    /// Cache for the Instance property, filled on first access.
    /// </summary>
    static GameManager_12000100 myInstance;

  #endregion

  /// <summary>
  /// 处理数据
  /// </summary>
  /// <param name="headStruct"></param>
  /// <param name="mainData"></param>
  public override void HandleData(NetMessageHead headStruct, byte[] mainData)
  {
    // The first message of any type schedules the loading overlay to hide 0.1 seconds later; later
    // messages skip this.
    if (!IsGameBegin)
    {
      Invoke("Hideloaing", 0.1f);
      IsGameBegin = true;
    }
    switch (headStruct.dwAssistantID)
    {
      case (uint)GameDefine_12000100.CodeStation.GS_NORMAL://设置时的界面
            
                // Money fields arrive in server units and are converted to client units before the
                // UI sees them; six fields are rescaled here.
                GameDefine_12000100.GameStation_2 normalData =
              DataParse.BytesToStruct<GameDefine_12000100.GameStation_2>(mainData, null);
                normalData.iRoomBase= CommonManager.GoldRateSToC(normalData.iRoomBase);
                normalData.iUserMoney= CommonManager.GoldRateSToC(normalData.iUserMoney);
                normalData.uCurSelBeiLv= CommonManager.GoldRateSToC(normalData.uCurSelBeiLv);
                normalData.uGameCurWinPoint= CommonManager.GoldRateSToC(normalData.uGameCurWinPoint);
                normalData.uGameRewardCount= CommonManager.GoldRateSToC(normalData.uGameRewardCount);
                normalData.uDuoBaoMinMony= CommonManager.GoldRateSToC(normalData.uDuoBaoMinMony);
                GameUIManager_12000100.Instance.GameStation(normalData);
        break;
      // Auto-seat success and failure both fall through with no action.
      case (uint)ConstantCommon.GameFrame2Client.GF_AUTO_ROOM_DESK_SUC:
                {

                }

                break;
      case (uint)ConstantCommon.GameFrame2Client.GF_AUTO_ROOM_DESK_FAILE:
                {
                    break;
        }
      case (uint)GameDefine_12000100.ConfigHandleCode.UPDATE_GAME_DATA://更新游戏数据
        // Passes the raw bytes; parsing is left to the UI manager.
        GameUIManager_12000100.Instance.UpdateGameData(mainData);
        break;

      case (uint)GameDefine_12000100.ConfigHandleCode.UPDATE_REWARD_INFO://更新奖励金数据
        GameUIManager_12000100.Instance.UpdateRewardInfo(mainData);
        break;
      // The server reports the player waited too long, so the session is closed.
      case (uint)GameDefine_12000100.ConfigHandleCode.WAIT_TOO_LONG://等待时间过长
        QuitGame();
        break;
      case (uint)GameDefine_12000100.ConfigHandleCode.NOTE_USER_NO_MONEY://通知用户游戏币不足
        Debug.Log("游戏币不足");
        GameUIManager_12000100.Instance.NoteUserMomeyNotEnough();
        break;
      case (uint)GameDefine_12000100.ConfigHandleCode.SERVER_UPDATE_USER_INFO://更新用户数据
        // Only the money, selected multiplier and current win fields are rescaled here.
        GameDefine_12000100.GameUpdateInfo updateinfo = DataParse.BytesToStruct<GameDefine_12000100.GameUpdateInfo>(mainData, null);
         updateinfo.uUserMoney = CommonManager.GoldRateSToC(updateinfo.uUserMoney);
        updateinfo.uCurSelBeiLv = CommonManager.GoldRateSToC(updateinfo.uCurSelBeiLv);
        updateinfo.uGameCurWinPoint = CommonManager.GoldRateSToC(updateinfo.uGameCurWinPoint);
        GameUIManager_12000100.Instance.OnUpdateGameData(updateinfo);
        break;
      case (uint)GameDefine_12000100.ConfigHandleCode.UPDATE_USER_GET_REWARD://跑灯停止
        {
          GameUIManager_12000100.Instance.OnGameEnd();
                break;
        }

      // Unlisted assistant IDs are ignored.
      default:
        break;
    }
  }

    /// <summary>
    /// Handles hall messages with assistant IDs 1 and 2; any other ID does nothing.
    /// </summary>
    public void HandleHallData(NetMessageHead headStruct, byte[] mainData)
    {
        switch (headStruct.dwAssistantID)
        {
            case 1:
                GameDefine_12000100.MSG_LHDB_NoteUserReward note_reward =
                      DataParse.BytesToStruct<GameDefine_12000100.MSG_LHDB_NoteUserReward>(mainData, null);
                // Passes the local nickname and user ID along with the reward notice so the UI can
                // relate it to the local player.
                GameUIManager_12000100.Instance.NoteUserRewardInfo(note_reward, MyUserInfo.szNickName, MyUserInfo.uiUserID);
                break;
            case 2:
                GameDefine_12000100.MSG_GR_LHDB_UpdateReward update_reward =
                       DataParse.BytesToStruct<GameDefine_12000100.MSG_GR_LHDB_UpdateReward>(mainData, null);
                // Only the luck reward count is forwarded, as received, without the GoldRateSToC
                // step used for money fields in HandleData.
                GameUIManager_12000100.Instance.UpdateProgressive(update_reward.uLuckRewardCount);
                break;
        }
    }

  /// <summary>
  /// 玩家列表
  /// </summary>
  /// <param name="userInfo"></param>
  public void Action_UserList(GameUser userInfo)
  {
    }

  /// <summary>
  /// 玩家坐下
  /// </summary>
  /// <param name="userInfo"></param>
  public override void Action_UserSit(SUserBaseInfo userInfo)
  {
    base.Action_UserSit(userInfo);
    // Stores the user under their desk station, replacing whatever was in that slot.
    UserInfos[userInfo.iDeskStation] = userInfo;
        Debug.Log("发送userist 指令===========");
    // Only for the local player: the station request is sent first, then agreement to start.
    if (userInfo.uiUserID == CommonBase._MyUserInfo.uiUserID)
    {
      SendGameData((int)ConstantCommon.GameFrame2Client.ASS_GM_GAME_INFO,
          (int)ConstantCommon.GameInfo2Client.ASS_GM_GAME_STATION);

      SendGameData((int)ConstantCommon.GameFrame2Client.ASS_GM_GAME_FRAME,
     (int)ConstantCommon.GF_C2S.ASS_GM_AGREE_GAME);
            Debug.Log("发送ASS_GM_AGREE_GAME 指令===========");
    }

  }

  /// <summary>
  /// 初始玩家列表
  /// </summary>
  /// <param name="msgpaa">基本数据</param>
  /// <param name="DeskUsers">玩家列表</param>
  public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
  {

    // Takes the shared user info object and overwrites its seat and room fields from the
    // enter-game message; the user number is cast to int.
    MyUserInfo = TSingleton<User>.Instance.UserInfo;
    MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
    MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
    MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
    MyUserInfo.iRoomID = msgpaa.m_usRoomID;
    // Registers the local player in the seat table before any sit message arrives.
    UserInfos[MyUserInfo.iDeskStation] = MyUserInfo;


    // Only the station request is sent here; agreement is sent when the local player's sit message
    // arrives.
    SendGameData((int)ConstantCommon.GameFrame2Client.ASS_GM_GAME_INFO, (int)ConstantCommon.GameInfo2Client.ASS_GM_GAME_STATION);

  }

  public override void Action_RefleshUserInfo(SUserBaseInfo userInfo)
  {
    // Stores the money value as given and shows it with ToString, with no rate conversion.
    GameUIManager_12000100.Instance.nLabel_All = userInfo.iMoney;
    GameUIManager_12000100.Instance.Label_All.text = GameUIManager_12000100.Instance.nLabel_All.ToString();

  }
  /// <summary>
  /// 玩家离开
  /// </summary>
  /// <param name="userInfo"></param>
  public override void Action_UserLeft(SUserBaseInfo userInfo)
  {
    base.Action_UserLeft(userInfo);
    // Empties the leaving player's seat slot.
    UserInfos[userInfo.iDeskStation] = null;
  }

  /// <summary>
  /// 更新玩家数据
  /// </summary>
  /// <param name="userInfo"></param>
  public void Action_UpdateUserInfo(GameUser userInfo)
  {
    if (userInfo.iDeskNO == MyUserInfo.iDeskNO)
    {
    }
  }

  /// <summary>
  /// 玩家退出
  /// </summary>
  /// <param name="userID"></param>
  public void Action_UserLeave(int userID)
  {

  }
    #region Get&Set
    public static GameManager_12000100 Instance
    {
        get
        {
            // Lazy lookup: searches the scene only while no instance is cached.
            if (myInstance == null)
            {
                myInstance = GameObject.FindObjectOfType(typeof(GameManager_12000100)) as GameManager_12000100;
            }
            return myInstance;
        }
    }
    #endregion


}
