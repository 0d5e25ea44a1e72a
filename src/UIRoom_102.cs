/*
 * Shows the room screen for the current game. ShowPanel resets to room 0 through ShowInfo, which
 * builds one clickable room item, loads the game's room texture into three animation slots and
 * fills the name and minimum-money labels. Arrow buttons play a slide animation, hide the item
 * grid for half a second, and refresh the labels when OnLeftCal or OnRightCal return true.
 * Clicking the item enters m_RoomInfo. Opening calls Hall_New's HidePlay_Info with false and
 * returning to the hall calls it with true.
 */
using System;

using UnityEngine;
using LitJson;

public class UIRoom_102 : UIRoom_Base
{
    #region Member  

    private UIButton UIBtn_Left;
    private UIButton UIBtn_Right;
    private UILabel UILbl_RoomName;              //房间名称     
    private UILabel UILbl_LessMoneyEnter;        //最低入场金额

    /// <summary>
    /// Grid holding the created room items; it is hidden during slide animations and emptied by
    /// DestroyRoomList.
    /// </summary>
    GameObject mObj_Parent;
    /// <summary>
    /// Template room item that ShowRoomList clones.
    /// </summary>
    GameObject mGameItem;
    Animation mMoveAnimation;
    /// <summary>
    /// Time of the last accepted arrow click, used for the 0.3 s debounce.
    /// </summary>
    float clickTime;
    UITexture textureLeft;
    UITexture textureCenter;
    UITexture textureRight;
    /// <summary>
    /// Panel of the slide animation; ShowInfo sets its depth five above this panel.
    /// </summary>
    UIPanel mAniPanel;
    #endregion

    #region Interface  

    protected override void InitUI()
    {
        base.InitUI();
        UIBtn_Left = mTran.FindChild("Content/Button_Left").GetComponent<UIButton>();
        UIBtn_Right = mTran.FindChild("Content/Button_Right").GetComponent<UIButton>();
        // The room name label is optional in this layout. ShowRoomInfo skips it when it is
        // missing.
        if (mTran.FindChild("Content/RoomInfo/Label_room"))
        {
            UILbl_RoomName = mTran.FindChild("Content/RoomInfo/Label_room").GetComponent<UILabel>();
        }
        UILbl_LessMoneyEnter = mTran.FindChild("Content/RoomInfo/Label_money").GetComponent<UILabel>();
        mObj_Parent = mTran.FindChild("Content/Panel/Grid").gameObject;
        mGameItem = mTran.FindChild("Content/RoomItem").gameObject;
        mMoveAnimation = mTran.FindChild("Content/RoomAnimation/Grid").GetComponent<Animation>();
        textureLeft = mTran.FindChild("Content/RoomAnimation/Grid/Left").GetComponent<UITexture>();
        textureCenter = mTran.FindChild("Content/RoomAnimation/Grid/Center").GetComponent<UITexture>();
        textureRight = mTran.FindChild("Content/RoomAnimation/Grid/Right").GetComponent<UITexture>();
        mAniPanel = mTran.FindChild("Content/RoomAnimation").GetComponent<UIPanel>();
        EventDelegate.Set(UIBtn_Left.onClick, OnBtnLeft);
        EventDelegate.Set(UIBtn_Right.onClick, OnBtnRight);
    }

    public override void OnBtnReturnHall()
    {
        // Goes back to the game list: shows Hall_Game, hides this panel, calls HidePlay_Info(true)
        // on Hall_New and destroys the room items.
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
        Hall_GroupPanel hallPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        hallPanel.HidePlay_Info(true);
        DestroyRoomList();
    }

    void OnBtnEnterRoom(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        CommonManager.PrintTime("开始进入房间");
        // Enters whichever room ShowRoomInfo last loaded into m_RoomInfo.
        EnterGameRoom(m_RoomInfo);
    }



    #endregion 
    #region Right Part  
   
    /// <summary>
    /// 显示右侧边
    /// </summary>
    public void ShowInfo(int index = 0)
    {
        // Stores the room index before ShowRoomList, whose ShowRoomInfo reads it, then hides the
        // game list.
        CurrentRoomIndex = index;
        
        ShowRoomList();
        mAniPanel.depth = Depth+5;
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
    }
   
    #endregion
    #region Left Part
    #region Button Fuction  
    
    protected override void OnBtnLeft()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // Needs more than one room and at least 0.3 s since the last accepted click. Rejected
        // clicks still play the click sound.
        if (GameManager.Instance.DicGameRoomList.Count <= 1)
        {
            return;
        }
        if (Time.time - clickTime < 0.3f)
        {
            return;
        }
        clickTime = Time.time;
        // The left button plays the right-moving animation. The grid stays hidden until
        // ShowParentGrid runs half a second later through Invoke, which finds the method by its
        // name string.
        mMoveAnimation.CrossFade("Skin2_RoomAni_Right");
        mObj_Parent.gameObject.SetActive(false);
        Invoke("ShowParentGrid", 0.5f);
        // Labels refresh only when OnLeftCal returns true.
        if(OnLeftCal())
            ShowRoomInfo(); 
    }   

    protected override void OnBtnRight()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        if (GameManager.Instance.DicGameRoomList.Count <= 1)
        {
            return;
        }
        if (Time.time - clickTime < 0.3f)
        {
            return;
        }
        clickTime = Time.time;
        // Mirror of OnBtnLeft, using the left-moving animation and OnRightCal.
        mMoveAnimation.CrossFade("Skin2_RoomAni_Left");
        mObj_Parent.gameObject.SetActive(false);
        Invoke("ShowParentGrid", 0.5f);
        if (OnRightCal())
            ShowRoomInfo();

    }
    private void ShowParentGrid()
    {
        mObj_Parent.gameObject.SetActive(true);
    }
    #endregion 
    public void ShowRoomInfo()
    {
        // Reads the room at CurrentRoomIndex. If its level has no entry in m_GameLevelInfo, the
        // labels keep their previous text, but m_RoomInfo is already updated.
        m_RoomInfo = GameManager.Instance.DicGameRoomList[CurrentRoomIndex];
        if (!GameManager.Instance.m_GameLevelInfo.ContainsKey(m_RoomInfo.iRoomLevel))
        {
            return;
        }
        LevelStruct sdata = GameManager.Instance.m_GameLevelInfo[m_RoomInfo.iRoomLevel];
        if (UILbl_RoomName != null)
            UILbl_RoomName.text = m_RoomInfo.szGameRoomName + string.Empty;
        // Shows the localized Enter_Desk text, a colon and the level's minimum money, so a minimum
        // of 1000 ends in ":1000".
        UILbl_LessMoneyEnter.text = TextManager.GetTextByKey("Enter_Desk") + ":" + sdata.m_unMinMoney + string.Empty;
    }
    #endregion

    void MoveRoomList(float mfrom, float mto)
    {

    }

    void DestroyRoomList()
    {
        // Destroy takes effect at the end of the frame, so children stay in place and indexes stay
        // valid while the loop runs.
        int iCount = mObj_Parent.transform.childCount;
        for (int i = 0; i < iCount; i++)
        {
            Destroy(mObj_Parent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// 显示房间列表
    /// </summary>
    public override void ShowRoomList()
    {
        base.ShowRoomList();
        int iRoomCount = GameManager.Instance.DicGameRoomList.Count;
        Texture mTex = null;
        // The texture path is built from the current game ID. The callback stores the loaded
        // texture in mTex, which stays null if it has not run by the time the slots are filled
        // below.
        string RoomTexturePath = "/Image/Room/" + GameManager.Instance.CurrentGameID + ".u3d";
        CommonManager.CreateTextureFromAssetsBundleImmediate(false, RoomTexturePath, (go_) =>
        {
            mTex = go_;
        });
        // With no rooms the method stops before creating items or filling the labels.
        if (iRoomCount < 1)
        {
            return;
        }

        // Builds a single room item at x = 0 whose click enters the room.
        for (int i = 0; i < 1; i++)
        {
            GameObject GO_GameItem = (GameObject)GameObject.Instantiate(mGameItem);
            GO_GameItem.transform.transform.parent = mObj_Parent.transform;
            GO_GameItem.transform.localPosition = new Vector3(i * 500, 0, 0);
            GO_GameItem.transform.localScale = new Vector3(1, 1, 1);
            GO_GameItem.SetActive(true);
            GO_GameItem.name = i + string.Empty;
            UIEventListener.Get(GO_GameItem).onClick = OnBtnEnterRoom;
        }
        // All three animation slots get the same texture and resize to it with MakePixelPerfect.
        textureLeft.mainTexture = mTex;
        textureLeft.MakePixelPerfect();
        textureCenter.mainTexture = mTex;
        textureCenter.MakePixelPerfect();
        textureRight.mainTexture = mTex;
        textureRight.MakePixelPerfect();
        ShowRoomInfo();
    }

    public override void ShowPanel(Action action = null)
    {
        // Each show starts from room 0 and rebuilds the list before the base show runs.
        ShowInfo(0);
        TSingleton<UIManager>.Instance.ReSetPanelDepth(UIPanelDefine.PanelID.Hall_New);
        Hall_GroupPanel hallPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        hallPanel.HidePlay_Info(false);
        base.ShowPanel(action);
    }

    public override void HidePanel(Action action = null)
    {
        base.HidePanel(action);
        // Room items are destroyed after the base hide.
        DestroyRoomList();
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
    }
}
