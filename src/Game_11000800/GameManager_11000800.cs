/*
 * Game manager for game 11000800. It takes lobby and room callbacks from GameBase and keeps the
 * inherited UserInfos seat table, indexed by desk station, up to date. It also forwards player,
 * money, volume and raw game-packet updates to the GameUIManager_11000800 singleton. The UI
 * numbers seats from 1, so every seat index passed to it is the desk station plus one. Raw game
 * data goes through HandleData to the UI manager, which parses it.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game_11000800
{
    public class GameManager_11000800 : GameBase
    {
        /// <summary>
        /// 玩家进入获取数据状态
        /// </summary>
        [HideInInspector]
        public bool IsReceiveData = false;

        /// <summary>
        /// 是否收到配置数据包
        /// </summary>
        [HideInInspector]
        public bool HasReceiveConfigData = false;
        /// <summary>
        /// 是否收到场景数据包
        /// </summary>
        [HideInInspector]
        public bool HasReceiveSenceData = false;
        /// <summary>
        ///是否加载完成
        /// </summary>
        [HideInInspector]
        public bool IsLoadingFinish = false;

        [HideInInspector]
        public bool IsEnoughMoneyOnStart = true;

        [HideInInspector]
        public bool IsGameBegin = false;

        /// <summary>
        /// Only ShowUserInfo reads this wrapper. The other methods call
        /// GameUIManager_11000800.Instance directly, which gives the same object.
        /// </summary>
        private GameUIManager_11000800 m_GameUIManager{
            get { return GameUIManager_11000800.Instance; }
        }

        private static GameManager_11000800 myInstance;
        /// <summary>
        /// Looks the manager up lazily with FindObjectOfType and caches it. If no such object is in
        /// the scene, it returns null and searches again on the next access.
        /// </summary>
        public static GameManager_11000800 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(GameManager_11000800)) as GameManager_11000800; 
                }

                return myInstance;
            }
        }


        /// <summary>
        /// Unity runs Awake before Start, so GameBase_Init has finished before any later lifecycle
        /// code runs.
        /// </summary>
        private void Awake()
        {
            GameBase_Init();
        }


         /// <summary>
         /// Waits for the end of the first frame and then does nothing more.
         /// </summary>
         IEnumerator Start() 
         {
            yield return new WaitForEndOfFrame();
         }

        public override void Action_ShowUserInfo()
         {
             base.Action_ShowUserInfo();
         }

        public override void HandlePaoDian(NetMessageHead headStruct, byte[] mainData)
         {
             base.HandlePaoDian(headStruct, mainData);
         }

        /// <summary>
        /// 有其他人/自己坐下-游戏大厅消息
        /// </summary>
        public override void Action_UserSit(SUserBaseInfo userInfo)
        {
            base.Action_UserSit(userInfo);

            // The desk station is used as the array index, so it must fall within UserInfos'
            // bounds.
            UserInfos[userInfo.iDeskStation] = userInfo;
            // Only when the local player sits does it request game data with codes 150 and 180,
            // and mark that seat as the owner in the UI.
            if (userInfo.uiUserID == CommonBase._MyUserInfo.uiUserID)
            {
                UnityEngine.Debug.Log("玩家坐下！！！！ 2222222222");
                SendGameData(150,1);
                SendGameData(180, 1);
                
                // Seats are 1-based in the UI: desk station 0 shows as UI seat 1.
                GameUIManager_11000800.Instance.ShowOwner(userInfo.iDeskStation + 1);
            }
            // The UI takes sex as a byte: a boy becomes 1, anyone else 0.
            byte bSex = (userInfo.bBoy == true) ? (byte)1 : (byte)0;
            GameUIManager_11000800.Instance.UpdateUIPlayer(userInfo.iDeskStation + 1,true, userInfo.szNickName,bSex);
        }
        /// <summary>
        /// 用户进入
        /// </summary>
        public override void EnterGame(CRspEnterGameMsgPara msgpaa,  SUserBaseInfo[] DeskUsers)
        {
            base.EnterGame(msgpaa, DeskUsers);
            // The UI gets the desk user array before the result check, so it is set even when
            // login fails.
            GameUIManager_11000800.Instance.DeskUsers = DeskUsers;
            // A negative result or a non-positive uin is a failed login. It returns before
            // MyUserInfo or UserInfos are changed.
            if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
            {
                Debug.LogError("登录失败！！！ " + "Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
                return;
            }

            // MyUserInfo points at the User singleton's UserInfo, and the following lines
            // overwrite its id and seat from the response.
            MyUserInfo = TSingleton<User>.Instance.UserInfo;
            MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
            MyUserInfo.iDeskNO = (int)msgpaa.m_usDeskIndex;
            MyUserInfo.iDeskStation = (int)msgpaa.m_usDeskStation;
            MyUserInfo.iRoomID = msgpaa.m_usRoomID;

            // The local record is written first. Desk users are copied afterwards and may replace
            // the same slot, and null entries are skipped.
            UserInfos[MyUserInfo.iDeskStation] = MyUserInfo;

            if (DeskUsers != null)
            {
                foreach (SUserBaseInfo user in DeskUsers)
                {
                    if (user != null)
                    {
                        UserInfos[user.iDeskStation] = user;
                    }
                }
            }
            if (msgpaa.m_unUin == MyUserInfo.uiUserID)
            {
                SendGameData(150,1);
            }
        }

        /// <summary>
        /// 玩家离开-游戏大厅消息
        /// </summary>
        public override void Action_UserLeft(SUserBaseInfo userInfo)
        {
            base.Action_UserLeft(userInfo);

            // Empties the slot and hides the UI seat; the name and sex sent are placeholders.
            UserInfos[userInfo.iDeskStation] = null;
            GameUIManager_11000800.Instance.UpdateUIPlayer(userInfo.iDeskStation+1, false, null,0);
        }

        /// <summary>
        /// 玩家离开-捕鱼场景消息
        /// </summary>
        public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
        {
            // A negative flag is an error: it is logged and the table stays unchanged.
            if (msgpaa.m_unFlag < 0)
            {
                Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
                return;
            }

            // Only a mapped direction from 0 to 6 is accepted. The table is still indexed by the
            // raw desk station, not by the direction.
            int dir = GetFishPlayerDirection(msgpaa.m_usDeskStation);
            if (dir < 0 || dir > 6)
            {
                dir = msgpaa.m_usDeskStation;
                Debug.LogError("其他用户离开，坐位错误......" + dir);
                return;
            }

            UserInfos[(int)msgpaa.m_usDeskStation] = null;
            GameUIManager_11000800.Instance.UpdateUIPlayer((int)msgpaa.m_usDeskStation + 1, false, null, 0);
        }

        /// <summary>
        /// 玩家进入-捕鱼场景消息
        /// </summary>
        public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
        {
            if (msgpaa.m_unFlag < 0)
            {
                Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
                return;
            }

            int dir = GetFishPlayerDirection(msgpaa.m_usDeskStation); //根据逻辑位置转换为自己游戏里的位子，主要是相对位置
            if (dir < 0 || dir > 6)
            {
                dir = msgpaa.m_usDeskStation;
                Debug.LogError("其它用户离开，坐位错误......" + dir);
                return;
            }

            // A record is only created when the slot is empty. Otherwise the existing one is
            // reused, and fields not set below keep their old values.
            if (UserInfos[(int)msgpaa.m_usDeskStation] == null)
            {
                UserInfos[(int)msgpaa.m_usDeskStation] = new SUserBaseInfo();
            }
            UserInfos[(int)msgpaa.m_usDeskStation].uiUserID = msgpaa.m_unUin;
            UserInfos[(int)msgpaa.m_usDeskStation].iRoomID = msgpaa.m_usRoomID;
            UserInfos[(int)msgpaa.m_usDeskStation].iDeskNO = msgpaa.m_usDeskIndex;
            UserInfos[(int)msgpaa.m_usDeskStation].iDeskStation = msgpaa.m_usDeskStation;
            // The money field is narrowed to int before it is stored.
            UserInfos[(int)msgpaa.m_usDeskStation].iMoney = (int)msgpaa.m_unMoney;
            UserInfos[(int)msgpaa.m_usDeskStation].szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);

            byte bSex;
            // Any non-zero sex value maps to 1.
            if (msgpaa.m_usSex == 0){
                bSex = 0;
            }else{
                bSex = 1;
            }
            GameUIManager_11000800.Instance.UpdateUIPlayer(UserInfos[(int)msgpaa.m_usDeskStation].iDeskStation + 1, true, UserInfos[(int)msgpaa.m_usDeskStation].szNickName,  bSex);
        }
        /// <summary>
        /// 离开游戏
        /// </summary>
        public override void Action_LeftGame()
        {
            base.Action_LeftGame();
        }

        public override void Action_UserCut(int deskStation)
        {
            base.Action_UserCut(deskStation);
        }

        public override void Action_RefleshUserInfo(SUserBaseInfo userInfo)
        {
            base.Action_RefleshUserInfo(userInfo);
            // Replaces the UI balance with the refreshed money, unlike CheckBankMoney, which adds
            // to it.
            GameUIManager_11000800.Instance.SetMoney = userInfo.iMoney;
        }


        public override void HandleData(NetMessageHead headStruct, byte[] mainData)
        {
            // Assistant id 53 is only logged as a warning. Every packet, including 53, is still
            // forwarded below.
            if (headStruct.dwAssistantID == 53)
            {
                Debug.LogWarning("游戏开始：" + (ASS_GAME_MSG_TYPE)headStruct.dwAssistantID);
            }

            // Parsing and any reaction to the packet happen in the UI manager.
            GameUIManager_11000800.Instance.HandleGameData(headStruct, mainData);
        }

        public void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
        {
        }



        /// <summary>
        /// 重设BG音量
        /// </summary>
        public override void Action_ResetBGVolume()
        {
            // Volume changes are handled entirely by the UI manager.
            GameUIManager_11000800.Instance.ChangeMusicVolome();
        }


        void JoinDeskInterval()
        {
        }

        public void Action_UserAgree(MSG_GR_R_UserAgree msg)
        {
            // Only logs the desk, seat and agree flag; no state changes.
            Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame);
        }


        public void Action_Join_Queue()
        {
            
        }

        public override void CheckBankMoney(int money)
        {
            //解决街机银行转账以后游戏中余额变少的问题
            GameUIManager_11000800.Instance.SetMoney += money;
        }

        public void Action_Requeue()
        {
            
        }

        public void ShowUserInfo()
        {
            Debug.Log("GameManager  ShowUserInfo");
            // Passes null, leaving the UI manager to decide which data to show.
            m_GameUIManager.RefreshUserInfo(null);
        }

        /// <summary>
        /// Waits one second, then ends the coroutine.
        /// </summary>
        IEnumerator IDChangeDesk()
        {
            yield return new WaitForSeconds(1f);
        }

        public void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
        {

        }
    }
}
