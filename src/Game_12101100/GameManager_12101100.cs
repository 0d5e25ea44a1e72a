// Start class of the reel slot 12101100, written from its callers (GameUIManager_12101100, UISettlement) in the shape of its siblings' start classes.
using System;
using UnityEngine;

namespace Game_12101100
{
    /// <summary>
    /// Receives this slot's server messages and hands each body to GameUIManager_12101100. It also
    /// keeps the UserInfos seat table and the player's money in step with the room. Unity calls
    /// every Awake before any Start, so GameBase_Init has run before GameBase_StartListenData
    /// begins listening.
    /// </summary>
    public class GameManager_12101100 : GameBase
    {
        /// <summary>
        /// Cached instance, filled by Instance on first use and cleared in OnDestroy.
        /// </summary>
        private static GameManager_12101100 myInstance;

        /// <summary>
        /// Becomes true on the first ASS_GM_GAME_STATION or ASS_GAMEINFO message, so the loading
        /// scene is hidden once however many of these messages follow.
        /// </summary>
        private bool isDestroyLoadingFlag = false;

        /// <summary>
        /// Not cached: every use reads GameUIManager_12101100.Instance again.
        /// </summary>
        private GameUIManager_12101100 m_GameUIManager
        {
            get
            {
                return GameUIManager_12101100.Instance;
            }
        }

        public static GameManager_12101100 Instance
        {
            get
            {
                // The scene search runs only while the cache is empty, which is on first access or
                // after OnDestroy. It gives null if no such component exists, and the next access
                // then searches again.
                if (myInstance == null)
                    myInstance = FindObjectOfType(typeof(GameManager_12101100)) as GameManager_12101100;
                return myInstance;
            }
        }

        void Awake()
        {
            GameBase_Init();
        }

        void Start()
        {
            gameObject.AddComponent<AssignDefaultFont>();
            GameBase_StartListenData();
        }

        public override void HandleData(NetMessageHead headStruct, Byte[] mainData)
        {
            // The header's dwAssistantID picks the handler. Each case passes the raw body bytes to
            // the UI manager, which does the decoding. IDs with no case reach default and are
            // dropped.
            switch ((ASS_MSG_TYPE)headStruct.dwAssistantID)
            {
                //游戏场景
                case ASS_MSG_TYPE.ASS_GM_GAME_STATION:
                // Both scene messages share this path. The info goes to the UI before the loading
                // scene is hidden.
                case ASS_MSG_TYPE.ASS_GAMEINFO:
                    m_GameUIManager.SetGameInfo(mainData);
                    if (!isDestroyLoadingFlag)
                    {
                        isDestroyLoadingFlag = true;
                        GameBase_HideGameLoadingScene();
                    }
                    break;
                //断线前的免费游戏与赢分
                case ASS_MSG_TYPE.ASS_GAMEINFO_1_2:
                    m_GameUIManager.SetGameInfo_1(mainData);
                    break;
                //滚动结果
                case ASS_MSG_TYPE.ASS_PLAYER_ASK_64:
                    m_GameUIManager.SetRunData(mainData);
                    break;
                //猜大小结果
                case ASS_MSG_TYPE.ASS_GUESSCARDCOLOR:
                    m_GameUIManager.SetColorCardData(mainData);
                    break;
                case ASS_MSG_TYPE.ASS_GUESSCARDCOLOR_ERROR:
                    m_GameUIManager.SetGuessColorError(mainData);
                    break;
                //彩池更新
                case ASS_MSG_TYPE.ASS_UPDATE_POOL:
                    m_GameUIManager.UpdatePool(mainData);
                    break;
                //牌局记录
                case ASS_MSG_TYPE.ASS_USER_CARD_LIST:
                    m_GameUIManager.UpdateUserCard(mainData);
                    break;
                //玩家抢中大奖
                case ASS_MSG_TYPE.ASS_USER_WIN_LOTTERY:
                    m_GameUIManager.OnUserWinLottery(mainData);
                    break;
                default:
                    break;
            }
        }

        public override void Action_UserSit(SUserBaseInfo userInfo)
        {
            base.Action_UserSit(userInfo);
            // Indexed by desk station, so a later sit on the same station overwrites the earlier
            // user.
            UserInfos[userInfo.iDeskStation] = userInfo;
            //如果是自己请求场景服上座
            if (userInfo.uiUserID == CommonBase._MyUserInfo.uiUserID)
            {
                SendGameData(150, 1);
                SendGameData(180, 1);
            }
        }

        //进入游戏
        public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
        {
            // A negative result or a zero uin returns before MyUserInfo, UserInfos or any request
            // is touched.
            if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
            {
                Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
                return;
            }
            // Desk, station and room come from the enter-game answer and are stored before the
            // player's own seat entry is written.
            MyUserInfo = TSingleton<User>.Instance.UserInfo;
            MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
            MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
            MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
            MyUserInfo.iRoomID = msgpaa.m_usRoomID;
            UserInfos[MyUserInfo.iDeskStation] = MyUserInfo;
            // Sent only after the player's seat is recorded in UserInfos.
            SendGameData(150, 1);
            SendGameData(180, 1);
        }

        public override void Action_UserLeft(SUserBaseInfo userInfo)
        {
            base.Action_UserLeft(userInfo);
            // The slot is set to null rather than removed, so station indexes of other users stay
            // valid.
            UserInfos[userInfo.iDeskStation] = null;
        }

        public override void Action_LeftGame()
        {
            GameBase_QuitGame();
        }

        public override void Action_NO_MONEY_NOTI_GAME()
        {
            m_GameUIManager.NoMoneyNoteGame();
        }

        public override void Action_RefleshUserInfo(SUserBaseInfo userInfo)
        {
            base.Action_RefleshUserInfo(userInfo);
            // Only money and bank are copied onto MyUserInfo, and then the UI redraws the user
            // info from it.
            MyUserInfo.iMoney = userInfo.iMoney;
            MyUserInfo.iBank = userInfo.iBank;
            m_GameUIManager.UpdateUserInfo();
        }

        public override void Action_ResetBGVolume()
        {
            // A Unity object tests false when it is missing or destroyed, so a volume change while
            // no game UI exists does nothing.
            if (m_GameUIManager)
            {
                m_GameUIManager.Audio_GameBG.volume = GameSet.BGMusicVolume;
                m_GameUIManager.m_MusicPlay.ChangeSoundVolume();
            }
        }

        void OnDestroy()
        {
            // Clearing the cache makes the next Instance access search the scene again instead of
            // returning a destroyed object.
            myInstance = null;
        }
    }
}
