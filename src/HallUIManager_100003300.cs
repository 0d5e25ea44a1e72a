/*
 * Runs the main hall screen: it binds the hall buttons, plays the opening and closing slide
 * tweens, fills the room list, shows the player's name, money, level and head image, and opens
 * each sub-panel as a prefab under the hall root. Start wires the clicks and locks the buttons,
 * PlayOpenSceneAnimation unlocks them 0.5 seconds later, and PlayCloseSceneAnimation locks them
 * again and loads the "Game" scene 0.5 seconds after. Room items live in RoomItemList and are
 * reused across calls to ShowRoomItemList, with new ones made only when the list is too short.
 * Most panels that touch account data call HallManager_100003300.CheckIsLogin first and do nothing
 * if it fails.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HallUIManager_100003300 : MonoBehaviour
{
    /// <summary>
    /// Cached by the Instance getter; stays null until Instance is first read.
    /// </summary>
    private static HallUIManager_100003300 myInstance;

    public Transform Parent_HallUI;  //HallUI上的父物体
    public Transform Parent_RoomItem;//房间项的父物体

    public AudioSource Audio_HallBG;//大厅背景音乐

    public UIButton UIBtn_GameSet;//游戏设置
    public UIButton UIBtn_QuickStart;//快速开始按钮
    public UIButton UIBtn_Bank;//银行按钮
    public UIButton UIBtn_Help;//帮助按钮
    public UIButton UIBtn_Accout;//账号按钮
    public UIButton UIBtn_Mail;//邮件按钮
    public UIButton UIBtn_Actives;//活动按钮
    public UIButton UIBtn_Shop;//商店按钮
    public UIButton UIBtn_Bag;//背包按钮
    public UIButton UIBtn_MoreGame;//更多游戏
    public UIButton UIBtn_Head;//头像按钮
    public UIButton UIBtn_FeedBack;
    public UIButton UIBtn_Exit;//退出游戏按钮

    public UILabel UILbl_NickName;
    public UILabel UILbl_Level;
    public UILabel UILbl_Money;

    public UITexture UITexture_MyHead;//我的头像

    public GameObject Pre_RoomItem;//房间Item

    /// <summary>
    /// Holds every room item ever made, in creation order; items are never removed here, only
    /// reinitialized, so index i is always the i-th grid slot.
    /// </summary>
    List<GameObject> RoomItemList = new List<GameObject>();//房间的List

    public TweenPosition Tween_TopTeam;
    public TweenPosition Tween_DownTeam;

    public static HallUIManager_100003300 Instance
    {
        get
        {
            if (myInstance == null)
            {
                // Searches the scene only while the cache is empty, and returns null if no object
                // of this type exists.
                myInstance = FindObjectOfType(typeof(HallUIManager_100003300)) as HallUIManager_100003300;
            }
            return myInstance;
        }
    }

    // Use this for initialization
    void Start()
    {
        InitEvent();//初始化事件
    }

    /// <summary>
    /// 初始化事件
    /// </summary>
    void InitEvent()
    {
        EventDelegate.Set(UIBtn_QuickStart.onClick, OnQuickStartPress);
        EventDelegate.Set(UIBtn_GameSet.onClick, OnGamesetBtnPress);
        EventDelegate.Set(UIBtn_Help.onClick, OnBtnHelpPress);
        EventDelegate.Set(UIBtn_FeedBack.onClick, OnBtnFeedBackPress);
        EventDelegate.Set(UIBtn_Bank.onClick, OnBtnBankPress);
        EventDelegate.Set(UIBtn_Accout.onClick, OnBtnAccountPress);
        EventDelegate.Set(UIBtn_Head.onClick, OnBtnHeadPress);
        EventDelegate.Set(UIBtn_Mail.onClick, OnBtnMailPress);
        EventDelegate.Set(UIBtn_Actives.onClick, OnBtnActivesPress);
        EventDelegate.Set(UIBtn_Shop.onClick, OnBtnShopPress);
        EventDelegate.Set(UIBtn_MoreGame.onClick, OnBtnMoreGamePress);
        EventDelegate.Set(UIBtn_Bag.onClick, OnBtnBagPress);
        EventDelegate.Set(UIBtn_Exit.onClick, OnBtnExitPress);

        // Buttons stay locked while the panels slide in; OnPlayOpenSceneAnimationEnd turns them
        // back on.
        SetAllButtonEnable(false);
        PlayOpenSceneAnimation();
    }

    /// <summary>
    /// 设置所有按钮状态
    /// </summary>
    /// <param name="isEnable"></param>
    void SetAllButtonEnable(bool isEnable)
    {
        // Quick start is hidden outright, while the other buttons only have their UIButton
        // component switched, so they stay visible but ignore clicks.
        UIBtn_QuickStart.gameObject.SetActive(isEnable);
        UIBtn_GameSet.enabled = isEnable;
        UIBtn_Help.enabled = isEnable;
        UIBtn_FeedBack.enabled = isEnable;
        UIBtn_Bank.enabled = isEnable;
        UIBtn_Accout.enabled = isEnable;
        UIBtn_Head.enabled = isEnable;
        UIBtn_Mail.enabled = isEnable;
        UIBtn_Actives.enabled = isEnable;
        UIBtn_Shop.enabled = isEnable;
        UIBtn_MoreGame.enabled = isEnable;
        UIBtn_Bag.enabled = isEnable;
        UIBtn_Exit.enabled = isEnable;
    }

    /// <summary>
    /// 播放场景打开动画
    /// </summary>
    public void PlayOpenSceneAnimation()
    {
        Tween_TopTeam.enabled = true;
        // Resetting first makes the tween start from its beginning even if it already ran, so the
        // slide-in repeats each time this is called.
        Tween_TopTeam.ResetToBeginning();
        Tween_TopTeam.PlayForward();

        Tween_DownTeam.enabled = true;
        Tween_DownTeam.ResetToBeginning();
        Tween_DownTeam.PlayForward();

        // Called by name, so renaming OnPlayOpenSceneAnimationEnd breaks the unlock without a
        // compile error; 0.5 seconds is taken as the tween length.
        Invoke("OnPlayOpenSceneAnimationEnd", 0.5f);
    }

    /// <summary>
    /// 播放场景关闭动画
    /// </summary>
    public void PlayCloseSceneAnimation()
    {
        // Locks input first so no panel can open while the scene is closing.
        SetAllButtonEnable(false);

        Tween_TopTeam.enabled = true;
        // Plays the same tweens backwards from wherever they stand, so the panels slide out
        // without a reset.
        Tween_TopTeam.PlayReverse();

        Tween_DownTeam.enabled = true;
        Tween_DownTeam.PlayReverse();

        for (int i = 0; i < RoomItemList.Count; i++)
        {
            // Skips entries whose GameObject has been destroyed, since Unity's null check is true
            // for them.
            if (RoomItemList[i] != null)
            {
                RoomItemList[i].animation.Play();
            }
        }

        // Also called by name; after 0.5 seconds the "Game" scene replaces this one.
        Invoke("OnPlayCloseSceneAnimationEnd", 0.5f);
    }

    /// <summary>
    /// 动画打开结束
    /// </summary>
    void OnPlayOpenSceneAnimationEnd()
    {
        SetAllButtonEnable(true);
    }

    /// <summary>
    /// 动画关闭结束
    /// </summary>
    void OnPlayCloseSceneAnimationEnd()
    {
        Application.LoadLevel("Game");
    }

    /// <summary>
    /// 显示自己的信息
    /// </summary>
    public void ShowUserInfo(Library_100003300.SUserDetailInfo myUserInfo)
    {
        UILbl_Money.text = myUserInfo.iMoney.ToString();
        UILbl_NickName.text = myUserInfo.szNickName;
        // A level of 5 shows as "LV5".
        UILbl_Level.text = "LV" + myUserInfo.iGameLevel.ToString();

        // Only two head images are used: "1_0" when bBoy is true, "0_0" otherwise.
        UITexture_MyHead.mainTexture = Resources.Load(myUserInfo.bBoy ? "Images/Head/1_0" : "Images/Head/0_0") as Texture;
    }

    /// <summary>
    /// 返回键退出
    /// </summary>
    void Update()
    {
        // The Android back key maps to Escape, so this asks the same quit question as the exit
        // button.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            HallManager_100003300.Instance.ShowBoxMsg("确定要退出游戏吗？", () =>
                {
                    Application.Quit();
                }, false);
        }
    }

    /// <summary>
    /// 显示邮件标识
    /// </summary>
    public void ShowEmailNotify()
    {
    }

    /// <summary>
    /// 显示房间列表
    /// </summary>
    /// <param name="RooomList"></param>
    public void ShowRoomItemList(Dictionary<int, List<RoomInfo>> RooomList)
    {
        Debug.Log("开始显示房间列表: " + RooomList.Count);

        // Counts dictionary entries in enumeration order; entry i is shown in grid slot i.
        int i = 0;
        foreach (KeyValuePair<int, List<RoomInfo>> PairItem in RooomList)
        {
            List<RoomInfo> ItemInfoList = PairItem.Value;

            int peopleCount = GetRoomPeopleCount(ItemInfoList);
            int roomLevel = 0;
            int limitMin = 0;
            // Level and entry minimum come from the first room of the group; an empty group keeps
            // 0 for both and a people count of 0.
            if (ItemInfoList.Count > 0)
            {
                roomLevel = ItemInfoList[0].iRoomLevel;
                limitMin = ItemInfoList[0].iLessMoney2Enter;
            }
            // Indices are asked for as 0, 1, 2, …, so any new item is appended at the same index
            // it was asked for.
            UIRoomItem_100003300 roomItem = GetRoomIterm(i);
            roomItem.Init(true, roomLevel, peopleCount, limitMin);
            ++i;
        }
        // Leftover items from an earlier, longer list are reset with false and zeros. For example,
        // 3 groups over 5 existing items fill slots 0 to 2 and reset slots 3 and 4.
        for (; i < RoomItemList.Count; ++i)
        {
            UIRoomItem_100003300 roomItem = GetRoomIterm(i);
            roomItem.Init(false, 0, 0, 0);
        }

        // Lays out the grid at once, after every item has its data.
        Parent_RoomItem.GetComponent<UIGrid>().Reposition();

        Loading_100003300.Instance.HideLoadingMsg();
    }

    /// <summary>
    /// 获取房间项
    /// </summary>
    /// <param name="nSortID"></param>
    /// <returns></returns>
    public UIRoomItem_100003300 GetRoomIterm(int nSortID)
    {
        UIRoomItem_100003300 roomItem = null;
        // An existing item is reused by position; otherwise a new one is created from Pre_RoomItem
        // and appended.
        if (RoomItemList.Count > nSortID)
        {
            roomItem = RoomItemList[nSortID].GetComponent<UIRoomItem_100003300>();
        }
        else
        {
            GameObject itemObj = Instantiate(Pre_RoomItem) as GameObject;
            itemObj.name = "item" + nSortID;
            // Setting parent keeps world scale, so localScale is reset to one right after to undo
            // the parent's scaling.
            itemObj.transform.parent = Parent_RoomItem;
            itemObj.transform.localScale = Vector3.one;

            RoomItemList.Add(itemObj);
            roomItem = itemObj.GetComponent<UIRoomItem_100003300>();
            // Asks the grid to lay out again on its next update, since a child was added.
            Parent_RoomItem.GetComponent<UIGrid>().repositionNow = true;
        }
        return roomItem;
    }

    /// <summary>
    /// 获取某种等级的房间总人数
    /// </summary>
    /// <param name="listRoom"></param>
    /// <returns></returns>
    public int GetRoomPeopleCount(List<RoomInfo> listRoom)
    {
        int roomPeopleCount = 0;

        for (int i = 0; i < listRoom.Count; i++)
        {
            // Sums the unsigned count of every room after casting each to int; for rooms holding
            // 12 and 30 the result is 42, and an empty list gives 0.
            roomPeopleCount += (int)listRoom[i].uPeopleCount;
        }

        return roomPeopleCount;
    }

    /// <summary>
    /// 游戏设置点击事件
    /// </summary>
    void OnGamesetBtnPress()
    {
        // Each press makes a new copy of the settings prefab; nothing here checks whether one is
        // already open.
        GameObject GameSetBox = Instantiate(Resources.Load("Prefab/NGUI/Game_Set")) as GameObject;
        GameSetBox.transform.parent = Parent_HallUI;
        GameSetBox.transform.localPosition = Vector3.zero;
        GameSetBox.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 快速开始点击事件
    /// </summary>
    void OnQuickStartPress()
    {
        if (!HallManager_100003300.Instance.CheckIsLogin())
        {
            return;
        }

        HallManager_100003300.Instance.QuickStartGame();
    }

    /// <summary>
    /// 打开帮助界面
    /// </summary>
    void OnBtnHelpPress()
    {
        GameObject helpObj = Instantiate(Resources.Load("Prefab/Hall/Hall_Help")) as GameObject;
        // The help panel goes two levels above Parent_HallUI rather than under it like the other
        // panels.
        helpObj.transform.parent = Parent_HallUI.parent.parent;
        helpObj.transform.localPosition = Vector3.zero;
        helpObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 打开反馈界面
    /// </summary>
    void OnBtnFeedBackPress()
    {
        // Feedback, bank, head, activities, shop and bag all require a login; settings, help,
        // account and mail do not.
        if (!HallManager_100003300.Instance.CheckIsLogin())
        {
            return;
        }

        GameObject feedBackObj = Instantiate(Resources.Load("Prefab/Hall/Hall_FK")) as GameObject;
        feedBackObj.transform.parent = Parent_HallUI;
        feedBackObj.transform.localPosition = Vector3.zero;
        feedBackObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 打开银行界面
    /// </summary>
    void OnBtnBankPress()
    {
        if (!HallManager_100003300.Instance.CheckIsLogin())
        {
            return;
        }

        GameObject bankObj = Instantiate(Resources.Load("Prefab/Hall/Hall_Bank")) as GameObject;
        bankObj.transform.parent = Parent_HallUI;
        bankObj.transform.localPosition = Vector3.zero;
        bankObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 打开账号界面
    /// </summary>
    void OnBtnAccountPress()
    {
        GameObject accoutObj = Instantiate(Resources.Load("Prefab/Hall/Hall_Accout")) as GameObject;
        accoutObj.transform.parent = Parent_HallUI;
        accoutObj.transform.localPosition = Vector3.zero;
        accoutObj.transform.localScale = Vector3.one;
    }

    void OnBtnHeadPress()
    {
        if (!HallManager_100003300.Instance.CheckIsLogin())
        {
            return;
        }

        GameObject headObj = Instantiate(Resources.Load("Prefab/Hall/Hall_UserInfo")) as GameObject;
        headObj.transform.parent = Parent_HallUI;
        headObj.transform.localPosition = Vector3.zero;
        headObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 打开邮件界面
    /// </summary>
    void OnBtnMailPress()
    {
        // Opens the configured web address in the system browser instead of a panel.
        Application.OpenURL(Library_100003300.ConfigInfo.WEB_SERVER_URL);
    }

    /// <summary>
    /// 打开活动界面
    /// </summary>
    void OnBtnActivesPress()
    {
        if(!HallManager_100003300.Instance.CheckIsLogin())
        {
            return;
        }
        
        // Opens an in-app web view on the "/pay/" page with the login ID appended as the userName
        // query value.
        JavaManager_100003300.Instance.StartWebView(Library_100003300.ConfigInfo.WEB_SERVER_URL + "/pay/?userName=" + HallManager_100003300.Instance.MyUserInfo.szLoginID);
    }

    /// <summary>
    /// 打开商店界面
    /// </summary>
    void OnBtnShopPress()
    {
        if(!HallManager_100003300.Instance.CheckIsLogin())
        {
            return;
        }

        GameObject shopObj = Instantiate(Resources.Load("Prefab/Hall/Hall_Shop")) as GameObject;
        shopObj.transform.parent = Parent_HallUI;
        shopObj.transform.localPosition = Vector3.zero;
        shopObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 打开背包按钮
    /// </summary>
    void OnBtnBagPress()
    {
        if (!HallManager_100003300.Instance.CheckIsLogin())
        {
            return;
        }

        GameObject bagObj = Instantiate(Resources.Load("Prefab/Hall/Hall_Bag")) as GameObject;
        bagObj.transform.parent = Parent_HallUI;
        bagObj.transform.localPosition = Vector3.zero;
        bagObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 打开更多游戏界面
    /// </summary>
    void OnBtnMoreGamePress()
    {
        // The empty callback means confirming the box does nothing further.
        HallManager_100003300.Instance.ShowBoxMsg("正在开发之中，敬请期待！", () => {});
    }


    public void OnBtnExitPress()
    {
        // The final false is passed to ShowBoxMsg as is, the same value the Escape key uses.
        HallManager_100003300.Instance.ShowBoxMsg("确定要退出游戏吗？", () =>
            {
                Application.Quit();
            },false);
    }
}
