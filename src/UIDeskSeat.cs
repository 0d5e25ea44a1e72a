/*
 * One seat on a hall desk. ShowInfo draws the desk texture, the seat-number label and the hint,
 * and Action_UserSit and Action_UserLeave show or hide the seated player's figure. OnClick asks
 * the server to seat the local user here. It first checks any experience-time limit, then uses
 * GetUserOnStation to look up the shared desk list in GameManager and confirm the seat is empty.
 * DeskItem and DeskStation must be set before any of these run, since each one reads them.
 */
using UnityEngine;

public class UIDeskSeat : MonoBehaviour
{
    public UISprite UISprite_Player = null;

    public UITexture UITexture_Desk = null;
    public UITexture UITexture_Me = null;
    public GameObject Obj_JoinTishi = null;
    public GameObject OnPress_OverLight = null;
    public UILabel UILbl_DeskNum = null;

    /// <summary>
    /// Set from code at runtime rather than in the inspector, and needed by ShowInfo, OnClick and
    /// GetUserOnStation.
    /// </summary>
    [System.NonSerialized]
    public UIDeskItem DeskItem = null;

    /// <summary>
    /// Zero-based seat position on the desk, used for the label number, the sprite index and the
    /// draw depth.
    /// </summary>
    [System.NonSerialized]
    public byte DeskStation = 0;

    public enum USERSIT_DIRECTION
    {
        FRONT    = 0,
        SIDE     = 1,
        BACK     = 2,
    }

    public USERSIT_DIRECTION SitDirection = USERSIT_DIRECTION.FRONT;

    void Start()
    {
    }

    /// <summary>
    /// Resets the seat to its empty look, with the press highlight off and the join hint on, and
    /// fills in the desk art and number from the Hall_Desk panel.
    /// </summary>
    public virtual void ShowInfo()
    {
        UIDesk_Base DeskUI = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;

        if (UITexture_Desk != null)
        {
            UITexture_Desk.mainTexture = DeskUI.Texture_Table_GameID;
            UITexture_Desk.MakePixelPerfect();
        }

        if (UILbl_DeskNum != null)
        {
            int iDeskPeopleCount = DeskUI.GetDeskPeopleCount();
            // On eight-person desks no seat number is shown at all.
            if (iDeskPeopleCount == 8)
            {
                UILbl_DeskNum.gameObject.SetActive(false);
            }
            else
            {
                // The number counts seats across all desks, one-based, and the "Desk_Number" text
                // is appended. For example, desk 3 with 4 seats per desk and station 1 gives 3*4 +
                // (1+1) = 14.
                UILbl_DeskNum.text = (DeskItem.DeskIndex * iDeskPeopleCount + (DeskStation + 1)) + TextManager.GetTextByKey("Desk_Number");
                UILbl_DeskNum.gameObject.SetActive(true);
            }
        }

        if (OnPress_OverLight != null)
        {
            OnPress_OverLight.SetActive(false);
        }

        if (Obj_JoinTishi != null && Obj_JoinTishi.activeSelf == false)
            Obj_JoinTishi.SetActive(true);
    }

    /// <summary>
    /// The highlight follows the press state: on while the parameter is true, off when it is false.
    /// </summary>
    public void OnPress(bool isHover)
    {
        if (OnPress_OverLight == null)
            return;

        if (isHover)
            OnPress_OverLight.SetActive(true);
        else
            OnPress_OverLight.SetActive(false);
    }

    /// <summary>
    /// The highlight is cleared first, so it does not stay lit when the method returns early.
    /// </summary>
    void OnClick()
    {
        if (OnPress_OverLight != null)
            OnPress_OverLight.SetActive(false);

        SoundManager.Instance.PlaySound("ButtonClick");
        LevelStruct pLevelInfo = null;

        //---体验场逻辑---//
		pLevelInfo = GameManager.Instance.m_GameLevelInfo[GameManager.Instance.CurrentRoomInfo.iRoomLevel];
		// For a level with flag 1, the experience-game state is set before the time check, and it
		// stays set even if entry is refused.
		if(pLevelInfo.m_nFlag == 1)
		{
			GameManager.Instance.isExperienceGame = true;
			//---判断体验时间决定是否进入游戏---//
			if(!GameManager.Instance.CanEnterExperienceGame())
			{
				TSingleton<UIManager>.Instance.ShowNotifyMessage("你的体验时间不足，无法进行游戏", ()=>{}, true, false, false);	
				// Returning here skips both the loading screen and the network request.
				return;
			}
		}

        int m_DeskNumer = DeskItem.DeskIndex;
        int m_UserStation = DeskStation;

        ///< 查找Desk 的User信息
        SUserBaseInfo userInfo = GetUserOnStation(m_DeskNumer, m_UserStation);

        {
            // The request is only sent when no user is recorded on this station.
            if (null == userInfo) ///< 无人情况
            {
                // The loading coroutine starts before the request is sent, so it covers the wait
                // for the reply.
                StartCoroutine(GameManager.Instance.ShowGameLoading());

                int userID = TSingleton<User>.Instance.UserInfo.uiUserID;
                ushort NAtomFlag = GameManager.Instance.CurrentRoomInfo.bDstFE;
                ushort NDestFlag = (ushort)GameManager.Instance.CurrentRoomInfo.uRoomID;

                // 1 for a boy, 0 otherwise.
                ushort iClientFlag = TSingleton<User>.Instance.UserInfo.bBoy ? (ushort)1 : (ushort)0;
                // The message ID comes from the room's bDstFE value, and the same value is also
                // sent as NAtomFlag.
                int iMessageID = CommonManager.GetMessageID((ushort)NAtomFlag,
                                                            EnterGameMsgType.GET_GAME_INFO);

                //客户端不需要发送机器人的标志位！！
                NetController.Instance.ReqChooseDeskEnterGame(userID,
                                                             (ushort)NAtomFlag,
                                                             (ushort)NDestFlag,
                                                             (ushort)DeskItem.DeskIndex,
                                                             (byte)DeskStation,
                                                             CommonManager.GoldRateCToS(TSingleton<User>.Instance.UserInfo.iMoney),
                                                             0,
                                                             TSingleton<User>.Instance.UserInfo.szNickName,
                                                             iClientFlag,
                                                             (ushort)NAtomFlag,
                                                             iMessageID);
            }
            else
            {
                //---有人时不允许上坐---//
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Not_And_I_Togethre"), 0.5F);
                return;
            }
        }
    }

    /// <summary>
    /// Scans the desk's user array and skips null slots. If several users report the same station,
    /// the last one wins, and null means the seat is free.
    /// </summary>
    public SUserBaseInfo GetUserOnStation(int deskNo, int deskStation)
    {
        SUserBaseInfo UserInfo1 = null;
        DeskInfo DInfo1 = GameManager.Instance.DicDeskList[deskNo];

        for (int i = 0; i < DInfo1.DeskUsers.Length; i++)
        {
            if (DInfo1.DeskUsers[i] == null)
                continue;

            if (DInfo1.DeskUsers[i].iDeskStation == deskStation)
            {
                UserInfo1 = DInfo1.DeskUsers[i];
            }
        }

        return UserInfo1;
    }

    /// <summary>
    /// Shows the player figure and hides the join hint. The sprite name is built from the user's
    /// sex and from a seat-to-pose index that depends on the desk size.
    /// </summary>
    public virtual void Action_UserSit(SUserBaseInfo userInfo)
    {
        UISprite_Player.gameObject.SetActive(true);

        if (Obj_JoinTishi != null)
            Obj_JoinTishi.SetActive(false);
        string strSex;
        if (userInfo.bBoy)
        {
            strSex = "Boy";
        }
        else
        {
            strSex = "Girl";
        }
        UIDesk_Base DeskUI = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
        int iDeskPeopleCount = DeskUI.GetDeskPeopleCount();

        string strDir = string.Empty;

        // For 2 to 6 seats the names follow "Table6_<Sex>_<n>". For example, 3 seats and station 2
        // give "Table6_Girl_5", and a station not listed for its size keeps index 0. Any other
        // seat count uses the generic "UI_Hall_Table_<Sex>".
        if (iDeskPeopleCount == 2)
        {
            int iID = 0;
            if (DeskStation == 0)
            {
                iID = 1;
            }
            else if (DeskStation == 1)
            {
                iID = 4;
            }
            strDir = "Table6_" + strSex + "_" + iID;
        }
        else if (iDeskPeopleCount == 3)
        {
            int iID = 0;
            if (DeskStation == 0)
            {
                iID = 1;
            }
            else if (DeskStation == 1)
            {
                iID = 4;
            }
            else if (DeskStation == 2)
            {
                iID = 5;
            }
            strDir = "Table6_" + strSex + "_" + iID;
        }
        else if (iDeskPeopleCount == 4)
        {
            int iID = 0;
            if (DeskStation == 0)
            {
                iID = 0;
            }
            else if (DeskStation == 1)
            {
                iID = 1;
            }
            else if (DeskStation == 2)
            {
                iID = 3;
            }
            else if (DeskStation == 3)
            {
                iID = 4;
            }
            strDir = "Table6_" + strSex + "_" + iID;
        }
        else if (iDeskPeopleCount == 5)
        {
            int iID = DeskStation + 1;
            strDir = "Table6_" + strSex + "_" + iID;
        }
        else if (iDeskPeopleCount == 6)
        {
            strDir = "Table6_" + strSex + "_" + DeskStation;
        }
        else
        {
            strDir = "UI_Hall_Table_" + strSex;
        }

        UISprite_Player.spriteName = strDir;
        // Depth rises with station, so a higher station draws over a lower one where they overlap.
        UISprite_Player.depth = 20 + (int)DeskStation;
        // The "me" texture is only set when the seated user is the local user.
        if (userInfo.uiUserID == GameManager.Instance.myUserInfo.uiUserID && UITexture_Me != null)
        {
            UITexture_Me.mainTexture = DeskUI.Texture_Table_GameID_Me;
            UITexture_Me.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Hides the figure and clears the "me" texture, but leaves the join hint off until ShowInfo
    /// runs again.
    /// </summary>
    public virtual void Action_UserLeave()
    {
        UISprite_Player.gameObject.SetActive(false);

        if (UITexture_Me != null && UITexture_Me.mainTexture != null)
        {
            UITexture_Me.mainTexture = null;
        }
    }
}
