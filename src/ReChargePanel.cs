/*
 * Runs an in-game recharge screen: it fetches the list of denominations from the web service,
 * builds one clickable tile per entry, lets the player choose a payment method, creates an order
 * over HTTP, passes the order to the native payment bridge, and later asks the game server to
 * check the payment. Control moves from ShowPanel to SendRequiredPayMoneyList, then
 * CreateChargeList, then a tile click (UIChargeGridClick), then a pay button, then one of the
 * SendRequiredCreateOrderBy coroutines, and finally CheckPayment. The CheckPayment call comes
 * either at once for card top-ups or from OnApplicationFocus after the player leaves for an
 * external payment app. State shared along this path is mI_PayID and mCheckPayItem, which a tile
 * click must set before any order coroutine reads them, together with the mIs_ToGame flag and the
 * mCanClickCharge throttle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System;

/// <summary>
/// Holds four sub-views under one root: the main tile list, the pay-method chooser (PayItem), the
/// card form (Hall_CardReCharge) and an iOS chooser. The click handlers swap which sub-view is
/// active so that the main list, the chooser and the card form are normally not visible at the same
/// time.
/// </summary>
public class ReChargePanel : BaseUIPanel
{
    //主UI
    #region mUI
    protected GameObject mUI_ChargeGrid;
    /// <summary>
    /// Template that is cloned once for the card-recharge tile. CreateChargeList adds it only when
    /// ConfigInfo.IsCardpay is set, and it is always placed after the denomination tiles.
    /// </summary>
    protected GameObject mUI_ChargeCard;

    /// <summary>
    /// Depths are assigned in ShowPanel relative to the panel's own Depth so the sub-panels stack
    /// above it: main list +1, pay chooser +2, iOS chooser +3.
    /// </summary>
    protected UIPanel mPanel_Recharge;
    protected UIPanel mPanel_PayItem;

    private UILabel mLabel_RechargeTitle;              //充值标题
    protected GameObject mObj_RechargeMain;            //充值界面

    private GameObject mObj_Close;
    private UILabel mLab_AllMoney;
    /// <summary>
    /// Parent transform for the tile clones. RePositionUICharge positions each tile's local x under
    /// this transform.
    /// </summary>
    protected Transform mUIChargeGrid;

    #endregion

    #region mUI_PayItem

    /// <summary>
    /// Overlay for choosing a payment method. It is shown after a tile click, and its three buttons
    /// are switched on or off by config in UIFuncitionSwitch.
    /// </summary>
    private GameObject mObj_PayItem;
    private UIGrid mUIGrid_PayTypes;

    private GameObject mObj_WeiXin;
    private GameObject mObj_ZhiFuBao;
    /// <summary>
    /// Shared button for two config-selected providers. RequestJTPay chooses which order coroutine
    /// to run when it is clicked.
    /// </summary>
    private GameObject mObj_JuBaoYun;

    private GameObject mObj_ClosePayItem;
    private UILabel mLab_TopPay;
    private UILabel mLab_SelectPayType;
    private UILabel mLab_ServerNum;
    private UILabel mLab_Safe;
    #endregion

    #region mUICardPayItem

    //评级卡支付界面
    private GameObject mObj_CardPayItem;
    private UILabel mLabel_CardChargeTitle;            //充值标题
    private UILabel mLabel_ReChargeIDName;             //充值ID_Name
    private UILabel mLabel_ReChargeCardIDName;         //充值卡Name
    private UILabel mLabel_ReChargeCardPsdName;        //充值卡密码Name

    private UIInput mInput_ReChargeID;                //充值ID
    private UIInput mInput_ReChargeCardID;            //充值卡ID
    private UIInput mInput_ReChargeCardPsd;           //充值卡密码
    #endregion

    #region mUI_IOS

    //ios 付款
    private GameObject mObj_IOSPayType;
    private GameObject mObj_PayWeiChat;
    private GameObject mObj_PayZhiFuBao;
    private GameObject mObj_ClosePayType;
    /// <summary>
    /// Set to 3 by IOSWeiChatPay and to 4 by IOSZhiFuBaoPay just before
    /// SendRequiredCreateOrderByJTPay starts.
    /// </summary>
    int PayType;

    private UIPanel mPanel_IOSPay;
    #endregion

    //default
    private GameObject mButton_Sure;

    //支付状态
    protected bool mIs_ToGame = false;
    /// <summary>
    /// ID of the denomination the player last clicked, sent as "mid" in every create-order request.
    /// It stays 0 until UIChargeGridClick sets it.
    /// </summary>
    protected int mI_PayID = 0;

    /// <summary>
    /// Payment-check record. A tile click creates it with the amount and user, the order coroutines
    /// fill in m_unOrderID on success, and CheckPayment sends it. It is null until either a tile is
    /// clicked or a card order succeeds, so the WX, Alipay, PW and JTPay paths require a tile click
    /// first.
    /// </summary>
    protected CheckPayItem mCheckPayItem;
    /// <summary>
    /// Live tile objects in creation order. Entry i for i below mLst_PayItem.Count belongs to
    /// mLst_PayItem[i], and the optional card tile comes last. SortChargeIcon relies on this index
    /// match.
    /// </summary>
    protected List<GameObject> mUIChargeList = new List<GameObject>();
    /// <summary>
    /// Cached denominations filled by SendRequiredPayMoneyList. ShowPanel refetches the list only
    /// while it is empty.
    /// </summary>
    protected List<PayItem> mLst_PayItem = new List<PayItem>();

    protected UIProgressBar mProgressBar;
    protected float mChargeStartX;
    /// <summary>
    /// Horizontal spacing between tiles. With mChargeStartX left at 0, tiles sit at x = 0, 250,
    /// 500, and so on.
    /// </summary>
    protected float mChargeStepX = 250f;
    private float mcountTime;
    /// <summary>
    /// Seconds the pay buttons stay locked after a click. Update reopens them once mcountTime
    /// exceeds this value.
    /// </summary>
    private float mIntervalTime = 2f;

    private bool mCanClickCharge = true; //检测间隔时间内 是否重复点击

    public ReChargePanel()
    {

    }


    /// <summary>
    /// Resolves every widget by a fixed hierarchy path and wires the click handlers. A path that is
    /// not present makes the chained .gameObject or GetComponent call throw, so renaming nodes in
    /// the prefab must be matched here.
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();

        mObj_RechargeMain = mTran.FindChild("ReChargeMain").gameObject;
        mObj_Close = mObj_RechargeMain.transform.FindChild("Btn_Close").gameObject;
        mLabel_RechargeTitle = mObj_RechargeMain.transform.FindChild("Title/Label_Title").GetComponent<UILabel>();
        UIEventListener.Get(mObj_Close).onClick = CloseRecharge;

        //item
        GameObject item = mTran.FindChild("Item").gameObject;
        // Hides the container that holds the two tile templates so they never render. Clones are
        // re-parented under mUIChargeGrid and are activated there explicitly by nothing in this
        // class, so their visible state follows the template's own active flag.
        item.SetActive(false);
        mUI_ChargeGrid = mTran.FindChild("Item/UI_ChargeGrid").gameObject;
        mUI_ChargeCard = mTran.FindChild("Item/UI_ChargeCard").gameObject;

        mLab_AllMoney = mObj_RechargeMain.transform.FindChild("Label_AllMoney").GetComponent<UILabel>();
        mUIChargeGrid = mObj_RechargeMain.transform.FindChild("ChargeScroll/Scroll View/Grid");

        // This panel's UIScrollView also supplies mProgressBar, which is read at the end of
        // InitUI.
        mPanel_Recharge = mObj_RechargeMain.transform.FindChild("ChargeScroll/Scroll View").GetComponent<UIPanel>();

        mPanel_PayItem = mTran.FindChild("PayItem").GetComponent<UIPanel>();

        #region PayItem
        mObj_PayItem = transform.FindChild("PayItem").gameObject;
        mUIGrid_PayTypes = mObj_PayItem.transform.FindChild("PayTypes").GetComponent<UIGrid>();

        mObj_WeiXin = mObj_PayItem.transform.FindChild("PayTypes/WeiXin").gameObject;
        UIEventListener.Get(mObj_WeiXin).onClick = WeiXinPay;

        mObj_ZhiFuBao = mObj_PayItem.transform.FindChild("PayTypes/ZhiFuBao").gameObject;
        UIEventListener.Get(mObj_ZhiFuBao).onClick = ZhiFuBaoPay;

        mObj_JuBaoYun = mObj_PayItem.transform.FindChild("PayTypes/JuBaoYun").gameObject;
        UIEventListener.Get(mObj_JuBaoYun).onClick = OnlinePay;

        mObj_ClosePayItem = mObj_PayItem.transform.FindChild("Btn_Close").gameObject;
        UIEventListener.Get(mObj_ClosePayItem).onClick = Close_PayItem;

        //Top
        mLab_TopPay = mObj_PayItem.transform.FindChild("Top/Title/Label_Title").GetComponent<UILabel>();
        mLab_SelectPayType = mObj_PayItem.transform.FindChild("Top/Label_PayType").GetComponent<UILabel>();
        //Center
        mLab_ServerNum = mObj_PayItem.transform.FindChild("CustomService").GetComponent<UILabel>();
        mLab_Safe = mObj_PayItem.transform.FindChild("Sprite_Safe/Label").GetComponent<UILabel>();
        #endregion


        #region mUICardPayItem

        mObj_CardPayItem = transform.FindChild("Hall_CardReCharge").gameObject;

        mLabel_CardChargeTitle = mObj_CardPayItem.transform.FindChild("Content/Top/Title/Label_Title").GetComponent<UILabel>();
        GameObject Button_Close = mObj_CardPayItem.transform.FindChild("Content/Top/Button_Close").gameObject;

        //content
        mLabel_ReChargeIDName = mObj_CardPayItem.transform.FindChild("Content/ReChargeID/Label_Name").GetComponent<UILabel>();
        mLabel_ReChargeCardIDName = mObj_CardPayItem.transform.FindChild("Content/ReChargeCardID/Label_Name").GetComponent<UILabel>();
        mLabel_ReChargeCardPsdName = mObj_CardPayItem.transform.FindChild("Content/ReChargeCardPsd/Label_Name").GetComponent<UILabel>();

        mInput_ReChargeID = mObj_CardPayItem.transform.FindChild("Content/ReChargeID/Input").GetComponent<UIInput>();
        mInput_ReChargeCardID = mObj_CardPayItem.transform.FindChild("Content/ReChargeCardID/Input").GetComponent<UIInput>();
        mInput_ReChargeCardPsd = mObj_CardPayItem.transform.FindChild("Content/ReChargeCardPsd/Input").GetComponent<UIInput>();
        mButton_Sure = mObj_CardPayItem.transform.FindChild("Content/Button_Sure").gameObject;

        UIEventListener.Get(Button_Close).onClick = Close_CardPay;
        UIEventListener.Get(mButton_Sure).onClick = Sure_CardPay;

        #endregion

        #region IOSPayType

        mObj_IOSPayType = transform.FindChild("IOSSelectPayType").gameObject;
        mObj_PayWeiChat = transform.FindChild("IOSSelectPayType/PayTypes/WeiXin").gameObject;
        mObj_PayZhiFuBao = transform.FindChild("IOSSelectPayType/PayTypes/ZhiFuBao").gameObject;

        mObj_ClosePayType = transform.FindChild("IOSSelectPayType/Btn_Close").gameObject;

        UIEventListener.Get(mObj_ClosePayType).onClick = IOSClosePayType;
        UIEventListener.Get(mObj_PayZhiFuBao).onClick = IOSZhiFuBaoPay;
        UIEventListener.Get(mObj_PayWeiChat).onClick = IOSWeiChatPay;

        mPanel_IOSPay = mObj_IOSPayType.GetComponent<UIPanel>();
        #endregion


        // Sets the starting visibility: the main list is on and the overlays are off. All three
        // pay buttons are switched off here, and UIFuncitionSwitch immediately turns back on the
        // ones that config allows.
        mObj_CardPayItem.SetActive(false);
        mObj_RechargeMain.SetActive(true);
        mObj_PayItem.SetActive(false);
        mObj_WeiXin.SetActive(false);
        mObj_ZhiFuBao.SetActive(false);
        mObj_JuBaoYun.SetActive(false);

        //找到滚动条
        mProgressBar = mPanel_Recharge.GetComponent<UIScrollView>().horizontalScrollBar;
        // Runs after the pay buttons are turned off, so only config-enabled buttons end up visible
        // and the grid is laid out around them.
        UIFuncitionSwitch();

    }

    /// <summary>
    /// Counts down the click throttle only while it is closed. At a steady 60 fps, about 121 frames
    /// pass before mcountTime exceeds 2 s, because the comparison is strictly greater than.
    /// </summary>
    void Update()
    {
        if (!mCanClickCharge)
        {
            mcountTime += Time.deltaTime;
            if (mcountTime > mIntervalTime)
            {
                mCanClickCharge = true;
                mcountTime = 0;
            }
        }
    }

    /// <summary>
    /// Raises Depth to 10 when the current scene is the game scene. ShowPanel then derives the
    /// sub-panel depths 11, 12 and 13 from it, so this must run before those assignments.
    /// </summary>
    protected virtual void ShowPanelOtherHandle()
    {
        //挂在Gmae中
        if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
        {
            Depth = 10;
        }
    }
    public override void ShowPanel(Action action = null)
    {

        // Depth adjustment comes first because the three sub-panel depths below are computed from
        // Depth.
        ShowPanelOtherHandle();
        mPanel_Recharge.depth = (Depth + 1);
        mPanel_PayItem.depth = Depth + 2;
        mPanel_IOSPay.depth = Depth + 3;

        base.ShowPanel(action);
        if (mProgressBar != null)
        {
            // Resets the horizontal bar to the start. OnScrollBar then moves the scroll view to
            // match the new bar value.
            mProgressBar.value = 0;
            mPanel_Recharge.GetComponent<UIScrollView>().OnScrollBar();
        }
        mObj_RechargeMain.SetActive(true);         //充值界面
        // Refreshes the balance label each time the panel opens, so changes made while it was
        // hidden are shown.
        SetMoneyChange();

        // Requests the list only when the cache is empty. Later openings reuse the existing tiles
        // and skip the network call.
        if (mLst_PayItem.Count <= 0)
        {
            StartCoroutine(SendRequiredPayMoneyList(mLst_PayItem));
        }
    }

    /// <summary>
    /// Turns off the main list, the pay chooser and the card form before the base hide, so the next
    /// ShowPanel, which reactivates only the main list, starts from a known state.
    /// </summary>
    public override void HidePanel(Action action = null)
    {
        mObj_CardPayItem.SetActive(false);
        mObj_RechargeMain.SetActive(false);
        mObj_PayItem.SetActive(false);
        base.HidePanel(action);
    }

    //聚宝云SDK显示隐藏功能
    public override void UIFuncitionSwitch()
    {
        // Each provider button follows its own config flag, and the shared JuBaoYun button is
        // switched on when either of its two flags is set.
        mObj_WeiXin.SetActive(ConfigInfo.IsWeiXinpay);
        mObj_ZhiFuBao.SetActive(ConfigInfo.IsAlipay);
        if (ConfigInfo.IsJuBaoYunPay || ConfigInfo.IsJunFuTongPay)
            mObj_JuBaoYun.SetActive(true);
        // Asks the NGUI grid to re-lay out its children on its next update now that their active
        // states have changed.
        mUIGrid_PayTypes.repositionNow = true;
    }
    //初始化多语言
    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mLabel_RechargeTitle.text = TextManager.GetTextByKey("ReCharge");

        mLabel_CardChargeTitle.text = TextManager.GetTextByKey("ReCharge");
        mLabel_ReChargeIDName.text = TextManager.GetTextByKey("ReCharge_ID") + ":";
        mLabel_ReChargeCardIDName.text = TextManager.GetTextByKey("ReCharge_Card") + ":";
        mLabel_ReChargeCardPsdName.text = TextManager.GetTextByKey("ReCharge_Psd") + ":";

        mInput_ReChargeID.label.text = TextManager.GetTextByKey("Input_ReCharge_ID");
        mInput_ReChargeCardID.label.text = TextManager.GetTextByKey("Input_ReCharge_Card_ID");
        mInput_ReChargeCardPsd.label.text = TextManager.GetTextByKey("Input_ReCharge_Card_Psd");


        // The confirm button's caption is looked up through its "Label" child each time rather
        // than being cached.
        mButton_Sure.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sure");

        mLab_TopPay.text = TextManager.GetTextByKey("Pay");

        mLab_SelectPayType.text = TextManager.GetTextByKey("Pls_Select_Pay_Style");
        mLab_ServerNum.text = TextManager.GetTextByKey("Server_Number");
        mLab_Safe.text = TextManager.GetTextByKey("Safe_SoftWare_Safe_Pay");

    }

    /// <summary>
    /// Both transition overrides have empty bodies, so no enter or exit animation runs for this
    /// panel.
    /// </summary>
    public override void AniIn(EventDelegate.Callback callBack)
    {
    }

    public override void AniOut(EventDelegate.Callback callBack)
    {
    }

    /// <summary>
    /// Empty virtual hooks that subclasses can override. The base panel does nothing with these
    /// values.
    /// </summary>
    public virtual void SetLuckyBoom(long count, bool isActive = true)
    {
    }

    public virtual void UpdateLuckyBoomStatus(bool isActive, bool isShow = true)
    {
    }



    /// <summary>
    /// Switches to the card form and prefills the recharge ID field with the current user's ID as
    /// text. The player can still edit that field before confirming.
    /// </summary>
    public void CardChargePart()
    {
        mObj_CardPayItem.SetActive(true);
        mObj_RechargeMain.SetActive(false);
        mObj_PayItem.SetActive(false);
        mInput_ReChargeID.value = TSingleton<User>.Instance.UserInfo.uiUserID + "";
    }

    /// <summary>
    /// Returns from the card form to the main list without clearing the typed card number or
    /// password.
    /// </summary>
    public void Close_CardPay(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        Debug.Log("Close_CardPay");
        mObj_CardPayItem.SetActive(false);
        mObj_RechargeMain.SetActive(true);
    }

    /// <summary>
    /// Requires all three card fields to be non-empty before sending. A field holding only spaces
    /// passes this check.
    /// </summary>
    public void Sure_CardPay(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        Debug.Log("Sure_CardPay");

        if (string.IsNullOrEmpty(mInput_ReChargeCardID.value) || string.IsNullOrEmpty(mInput_ReChargeCardPsd.value) || string.IsNullOrEmpty(mInput_ReChargeID.value))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Card_Pay"), 0.5f);
            return;
        }

        StartCoroutine(SendRequiredCreateOrderByCard());
    }

    /// <summary>
    /// Rebuilds every tile from mLst_PayItem. It first clears mIs_ToGame and destroys the old
    /// tiles, then clones one tile per denomination, ranks them, appends the optional card tile,
    /// lays them all out, and finally dismisses the network and loading overlays opened by the
    /// request.
    /// </summary>
    public virtual void CreateChargeList()
    {
        mIs_ToGame = false;
        ClearChargeUI();
        //充值方式
        for (int i = 0; i < mLst_PayItem.Count; i++)
        {
            GameObject icon = GameObject.Instantiate(mUI_ChargeGrid, Vector3.zero, Quaternion.identity) as GameObject;
            // Instantiate places the clone at the world origin, so after re-parenting its local
            // scale, rotation and position are reset to make it sit cleanly in the grid's space.
            icon.transform.parent = mUIChargeGrid;
            icon.transform.localScale = Vector3.one;
            icon.transform.localEulerAngles = Vector3.zero;
            icon.transform.localPosition = Vector3.zero;
            UIChargeGrid uiChargeGrid = icon.GetComponent<UIChargeGrid>();
            uiChargeGrid.SetGridData(mLst_PayItem[i]);
            UIEventListener.Get(icon).onClick = UIChargeGridClick;
            mUIChargeList.Add(icon);
        }
        // Runs after all denomination tiles are in mUIChargeList and before the card tile is
        // added, so index i still matches mLst_PayItem[i].
        SortChargeIcon();
        //充值卡
        if (ConfigInfo.IsCardpay)
        {
            GameObject icon = GameObject.Instantiate(mUI_ChargeCard, Vector3.zero, Quaternion.identity) as GameObject;
            icon.transform.parent = mUIChargeGrid;
            icon.transform.localScale = Vector3.one;
            icon.transform.localEulerAngles = Vector3.zero;
            icon.transform.localPosition = Vector3.zero;
            mUIChargeList.Add(icon);
            UIEventListener.Get(icon).onClick = UIChargeCardClick;
        }

        RePositionUICharge();
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);
        HideRequestLoad();
    }



    /// <summary>
    /// Leaves the tiles in place and instead gives each one a rank number for its icon. For each
    /// item it counts how many items have a strictly larger Wallet and passes itemCount minus that
    /// count. With Wallets 6, 30, 6, 98, the counts are 2, 1, 2, 0, so the ranks are 2, 3, 2, 4:
    /// the largest Wallet gets itemCount, and equal Wallets share a rank.
    /// </summary>
    protected void SortChargeIcon()
    {
        int temp, index;
        int itemCount = mLst_PayItem.Count;
        for (int i = 0; i < itemCount; i++)
        {
            temp = mLst_PayItem[i].Wallet;
            index = 0;
            for (int j = 0; j < itemCount; j++)
            {
                if (mLst_PayItem[j].Wallet > temp)
                {
                    index = index + 1;
                    continue;
                }

            }

            UIChargeGrid uiChargeGrid = mUIChargeList[i].GetComponent<UIChargeGrid>();
            if (null != uiChargeGrid)
            {
                uiChargeGrid.SetIconName(itemCount - index);
            }

        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, but the list is emptied at once, so new tiles
    /// can be added in the same call without mixing them with the old ones.
    /// </summary>
    protected void ClearChargeUI()
    {
        for (int i = 0; i < mUIChargeList.Count; i++)
        {
            GameObject.Destroy(mUIChargeList[i]);
        }
        mUIChargeList.Clear();
    }

    /// <summary>
    /// 根据 Icon数量 重新定位
    /// </summary>
    protected virtual void RePositionUICharge()
    {
        // Lays tiles out in one row by list index. With a start of 0 and a step of 250, four tiles
        // land at x = 0, 250, 500 and 750, and the card tile, being last, is rightmost.
        float offSetX = mChargeStepX;
        float startX = mChargeStartX;

        for (int i = 0; i < mUIChargeList.Count; i++)
        {
            mUIChargeList[i].transform.localPosition = new Vector3(startX + (offSetX * i), 0f, 0f);
        }

        // Resets the scroll position so a rebuilt list is shown from its first tile.
        if (mProgressBar != null)
        {
            mProgressBar.value = 0;
            mPanel_Recharge.GetComponent<UIScrollView>().OnScrollBar();

        }
    }

    public void SetMoneyChange()
    {
        // Shows the user's current iMoney as plain text. It is public so other code can refresh
        // the label after the balance changes.
        mLab_AllMoney.text = TSingleton<User>.Instance.UserInfo.iMoney + "";
    }

    /// <summary>
    /// Reads the PayItem stored on the clicked tile and swaps to the pay chooser. It records the
    /// item ID for the order request and starts a fresh CheckPayItem holding the Wallet amount and
    /// the user ID. The order ID is added later by whichever order coroutine succeeds.
    /// </summary>
    protected void UIChargeGridClick(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        UIChargeGrid item = go.GetComponent<UIChargeGrid>();
        PayItem payItem = item.mPayItem;
        mObj_RechargeMain.SetActive(false);
        mObj_PayItem.SetActive(true);      //付款方式
        mI_PayID = payItem.ID;

        mCheckPayItem = new CheckPayItem();
        mCheckPayItem.m_unAmount = payItem.Wallet;
        mCheckPayItem.m_unUin = TSingleton<User>.Instance.UserInfo.uiUserID;
    }

    protected void UIChargeCardClick(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // The card tile only opens the card form and does not touch mI_PayID or mCheckPayItem.
        CardChargePart();
    }




    //付款方 按钮
    #region 付款方式
    public void CloseRecharge(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // Closes this panel through UIManager using the panel's own PanelID.
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }

    public void WeiXinPay(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        Debug.Log("微信支付");

        // Starts the order at once and does not consult the mCanClickCharge throttle.
        StartCoroutine(SendRequiredCreateOrderByWX());
    }

    public void ZhiFuBaoPay(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        Debug.Log("支付宝支付");
        StartCoroutine(SendRequiredCreateOrderByAlipay());
    }

    public void OnlinePay(GameObject obj)
    {
        // The click sound is played inside RequestJTPay, before the throttle check.
        RequestJTPay();
    }

    /// <summary>
    /// Throttled order start: a click within the lock window only logs and returns. Otherwise it
    /// locks the buttons and resets the timer. When both provider flags are set, the JuBaoYun path
    /// wins. When neither is set, no request starts, but the lock still holds until Update reopens
    /// it.
    /// </summary>
    void RequestJTPay()
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        if (!mCanClickCharge)
        {
            Debug.Log("重复点击充值按钮");
            return;
        }
        mCanClickCharge = false;
        mcountTime = 0;
        if (ConfigInfo.IsJuBaoYunPay)
        {
            Debug.Log("聚宝云");
            StartCoroutine(SendRequiredCreateOrderByPW());
        }
        else if (ConfigInfo.IsJunFuTongPay)
        {
            Debug.Log("俊付通");
            StartCoroutine(SendRequiredCreateOrderByJTPay());
        }
    }


    /// <summary>
    /// Also called by CheckPayment, so it plays the click sound there too.
    /// </summary>
    public void Close_PayItem(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        mObj_PayItem.SetActive(false);
        mObj_RechargeMain.SetActive(true);
    }

    #region ios支付
    /// <summary>
    /// Leaves the iOS chooser and returns to the pay chooser without changing the throttle.
    /// </summary>
    public void IOSClosePayType(GameObject obj)
    {
        mObj_IOSPayType.SetActive(false);
        mObj_PayItem.SetActive(true);
    }

    /// <summary>
    /// Uses the same throttle as RequestJTPay. The request it starts always sends paytype 7.
    /// </summary>
    public void IOSWeiChatPay(GameObject obj)
    {
        if (!mCanClickCharge)
        {
            Debug.Log("重复点击充值按钮");
            return;
        }
        mCanClickCharge = false;
        mcountTime = 0;
        PayType = 3;
        StartCoroutine(SendRequiredCreateOrderByJTPay());
    }

    public void IOSZhiFuBaoPay(GameObject obj)
    {
        if (!mCanClickCharge)
        {
            Debug.Log("重复点击充值按钮");
            return;
        }
        mCanClickCharge = false;
        mcountTime = 0;
        PayType = 4;
        StartCoroutine(SendRequiredCreateOrderByJTPay());
    }


    #endregion


    #endregion



    #region NetWork
    //需要付费金额列表
    protected IEnumerator SendRequiredPayMoneyList(List<PayItem> listRef)
    {
        // The query carries the area, the user ID, a timestamp, and a check code from
        // CommonManager.GenMd5CheckCode computed over the user ID and a timestamp. DateTimeToStamp
        // is called separately for "itime" and for the code.
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("areaid", ConfigInfo.AreaID.ToString()));
        param.Add(new Parameter("uid", TSingleton<User>.Instance.UserInfo.uiUserID.ToString() + string.Empty));
        param.Add(new Parameter("itime", CommonManager.DateTimeToStamp().ToString() + string.Empty));
        param.Add(new Parameter("code", (CommonManager.GenMd5CheckCode((uint)(TSingleton<User>.Instance.UserInfo.uiUserID), CommonManager.DateTimeToStamp(), "our-secret") + string.Empty)));
        string webUrl = ConfigInfo.WEB_SERVICE_URL + "request_denomination/" + ParameterUtils.GetParamesQuery_JJHall(param);

        Debug.Log("url:" + webUrl);
        int mLay = 5;
        // Shows a loading overlay with a 5 s limit and the failure text to show when it expires.
        // The overlay is hidden again on every exit path below, either directly or by
        // CreateChargeList.
        ShowRequestLoad(TextManager.GetTextByKey("Request_List_Denomination"), 5f, TextManager.GetTextByKey("Request_Amount_Failure"), mLay);
        // Removes every space from the finished URL before the request is sent.
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        // Suspends the coroutine until the download finishes or fails.
        yield return www;

        // On a transport error the cached list is left as it was, so a panel that already had
        // tiles keeps them.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("www.error == " + www.error);
            HideRequestLoad();
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Amount_Failure"), 0.5f);
        }
        else
        {
            // Cleared only once a reply has arrived. A reply that is not a success therefore
            // leaves the cache empty, and the next ShowPanel fetches again.
            listRef.Clear();
            string dataStr = www.text;
            Debug.Log("dataStr:" + dataStr);
            JsonData jd = JsonMapper.ToObject(dataStr);
            string code = jd["retcode"].ToString();
            string msg = jd["msg"].ToString();
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr + "code == " + code + "  list==");
            // This endpoint reports its message under "msg", while the create-order replies below
            // use "retmsg". Success needs retcode "0" and the exact text "succeed".
            if (code.Equals("0") && msg.Equals("succeed"))
            {
                for (int i = 0; i < jd["data"].Count; i++)
                {
                    PayItem item = new PayItem();

                    int outID;
                    // A value that fails to parse leaves the field at 0. For example, a "mid" of
                    // "abc" gives ID 0.
                    Int32.TryParse(jd["data"][i]["mid"].ToString(), out outID);
                    item.ID = outID;

                    string title = string.Empty;
                    title = jd["data"][i]["title"].ToString();
                    item.Title = title;

                    int outGold;
                    Int32.TryParse(jd["data"][i]["number"].ToString(), out outGold);
                    item.Value = outGold;

                    int outGive;
                    Int32.TryParse(jd["data"][i]["getnum"].ToString(), out outGive);
                    item.GiveGold = outGive;

                    int outMoney;
                    Int32.TryParse(jd["data"][i]["money"].ToString(), out outMoney);
                    item.Wallet = outMoney;

                    listRef.Add(item);
                }
                // Builds the tiles, which also hides the loading overlay shown above.
                CreateChargeList();
            }
            else
            {
                HideRequestLoad();
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Amount_Error") + ":" + msg, 0.5f);
            }
        }
    }


    //Alipay
    IEnumerator SendRequiredCreateOrderByAlipay()
    {
        // Alipay order request with paytype 0. On success the native bridge receives the
        // order-info string from the reply.
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("areaid", ConfigInfo.AreaID + string.Empty));
        param.Add(new Parameter("agentid", TSingleton<User>.Instance.UserInfo.agentid + string.Empty));      //渠道代理
        param.Add(new Parameter("uid", TSingleton<User>.Instance.UserInfo.uiUserID.ToString()));
        param.Add(new Parameter("mid", mI_PayID.ToString()));
        param.Add(new Parameter("username", "test"));
        param.Add(new Parameter("paytype", 0.ToString()));
        param.Add(new Parameter("itime", CommonManager.DateTimeToStamp().ToString() + string.Empty));
        param.Add(new Parameter("code", (CommonManager.GenMd5CheckCode((uint)(TSingleton<User>.Instance.UserInfo.uiUserID), CommonManager.DateTimeToStamp(), "our-secret") + string.Empty)));

        string webUrl = ConfigInfo.WEB_SERVICE_URL + "create_pay_order/" + ParameterUtils.GetParamesQuery_JJHall(param);
        Debug.Log("发送请求下单 " + webUrl);
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Order"));
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        // The network overlay is hidden as soon as the reply arrives, before the result is
        // checked.
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("www.error == " + www.error);
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Order_Failure"), 0.5f);
        }
        else
        {
            string dataStr = www.text;
            // Removes every "//" from the body before JSON parsing.
            dataStr = dataStr.Replace("//", string.Empty);
            JsonData jd = JsonMapper.ToObject(dataStr);
            string code = jd["retcode"].ToString();
            string msg = jd["retmsg"].ToString();
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr + "code == " + code);
            if (code.Equals("0") & msg.Equals("succeed"))
            {
                // Expects "data" in the form "orderId|orderInfo". A value without a '|' makes
                // data[1] throw, and a non-numeric order ID makes Int32.Parse throw, either of
                // which ends the coroutine before the native call.
                string[] data = jd["data"].ToString().Split('|');
                PayConfigInfo.Current_orderId = data[0];
                string orderInfo = data[1];
                mCheckPayItem.m_unOrderID = Int32.Parse(data[0]);
                // mIs_ToGame is not set on this path, so regaining focus does not run CheckPayment
                // for an Alipay order.
                JavaManager.Instance.PayByAlipayFromWeb(orderInfo);
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Send_Request_Order_Error") + msg, 0.5f);
            }
        }
    }

    //WX
    IEnumerator SendRequiredCreateOrderByWX()
    {
        // WX order request with paytype 1. The reply carries the payment fields at its top level.
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("areaid", ConfigInfo.AreaID + string.Empty));
        param.Add(new Parameter("agentid", TSingleton<User>.Instance.UserInfo.agentid + string.Empty));      //渠道代理
        param.Add(new Parameter("uid", TSingleton<User>.Instance.UserInfo.uiUserID.ToString()));
        param.Add(new Parameter("mid", mI_PayID.ToString()));
        param.Add(new Parameter("username", "test"));
        param.Add(new Parameter("paytype", 1.ToString()));
        param.Add(new Parameter("itime", CommonManager.DateTimeToStamp().ToString() + string.Empty));
        param.Add(new Parameter("code", (CommonManager.GenMd5CheckCode((uint)(TSingleton<User>.Instance.UserInfo.uiUserID), CommonManager.DateTimeToStamp(), "our-secret") + string.Empty)));

        string webUrl = ConfigInfo.WEB_SERVICE_URL + "create_pay_order/" + ParameterUtils.GetParamesQuery_JJHall(param);

        Debug.Log("发送请求下单 " + webUrl);
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Order"));
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("www.error == " + www.error);
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Order_Failure"), 0.5f);
        }
        else
        {
            string dataStr = www.text;
            Debug.Log("dataStr:" + dataStr);
            JsonData jd = JsonMapper.ToObject(dataStr);
            string code = jd["retcode"].ToString();
            string msg = jd["retmsg"].ToString();
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr + "code == " + code);
            if (code.Equals("0") && msg.Equals("succeed"))
            {

                string appid = jd["appid"].ToString();
                string noncestr = jd["noncestr"].ToString();
                string package = jd["package"].ToString();
                string partnerid = jd["partnerid"].ToString();
                string prepayid = jd["prepayid"].ToString();
                string timestamp = jd["timestamp"].ToString();
                string sign = jd["sign"].ToString();
                string orderNo = jd["order_no"].ToString();
                PayConfigInfo.Current_orderId = orderNo;
                // Int32.Parse throws on an order number that is not numeric or that exceeds int
                // range. mCheckPayItem must already exist from a tile click.
                mCheckPayItem.m_unOrderID = Int32.Parse(orderNo);
                Debug.Log("  |" + appid + "  |" + noncestr + "  |" + package + "  |" + partnerid + "  |" + timestamp + "  |" + sign + "  |" + orderNo);

                JavaManager.Instance.PayByWeixin(appid, noncestr, package, partnerid, prepayid, timestamp, sign, orderNo);

                // Arms the one-shot payment check that OnApplicationFocus runs when the player
                // returns from the external app.
                mIs_ToGame = true;
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Send_Request_Order_Error") + msg, 0.5f);
            }
        }
    }

    //充值卡 CardPay
    public IEnumerator SendRequiredCreateOrderByCard()
    {
        // Card order request. "mid" is whatever mI_PayID holds, which is 0 if no tile was clicked
        // since the panel was created.
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("areaid", ConfigInfo.AreaID + string.Empty));
        param.Add(new Parameter("agentid", TSingleton<User>.Instance.UserInfo.agentid + string.Empty));      //渠道代理
        param.Add(new Parameter("uid", TSingleton<User>.Instance.UserInfo.uiUserID.ToString()));
        param.Add(new Parameter("mid", mI_PayID.ToString()));
        param.Add(new Parameter("username", "test"));
        param.Add(new Parameter("itime", CommonManager.DateTimeToStamp().ToString() + string.Empty));
        param.Add(new Parameter("code", (CommonManager.GenMd5CheckCode((uint)(TSingleton<User>.Instance.UserInfo.uiUserID), CommonManager.DateTimeToStamp(), "our-secret") + string.Empty)));
        //充值卡 
        param.Add(new Parameter("cardno", mInput_ReChargeCardID.value));
        param.Add(new Parameter("cardpwd", mInput_ReChargeCardPsd.value));
        param.Add(new Parameter("gid", mInput_ReChargeID.value));
        //7 俊付通  6 聚宝云   2   充值卡
        param.Add(new Parameter("paytype", 2.ToString()));


        string webUrl = ConfigInfo.WEB_SERVICE_URL + "create_pay_order/" + ParameterUtils.GetParamesQuery_JJHall(param);

        Debug.Log("发送请求下单");
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Order"));
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("www.error == " + www.error);
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Order_Failure"), 0.5f);
        }
        else
        {
            string dataStr = www.text;
            Debug.Log("dataStr:" + dataStr);
            JsonData jd = JsonMapper.ToObject(dataStr);
            string code = jd["retcode"].ToString();
            string msg = jd["retmsg"].ToString();
            if (code.Equals("0") && msg.Equals("succeed"))
            {

                // The card amount comes back from the server rather than from a tile, so a new
                // CheckPayItem is built from it below.
                string money = jd["money"].ToString();
                string orderNo = jd["order_no"].ToString();
                PayConfigInfo.Current_orderId = orderNo;
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Card_Pay_Sucess"), 0.5f);
                Debug.Log("充值金额:" + money);

                // Replaces any record left by an earlier tile click and checks the payment at
                // once, with no wait for app focus.
                mCheckPayItem = new CheckPayItem();
                mCheckPayItem.m_unAmount = Int32.Parse(money);
                mCheckPayItem.m_unOrderID = Int32.Parse(PayConfigInfo.Current_orderId);
                mCheckPayItem.m_unUin = TSingleton<User>.Instance.UserInfo.uiUserID;
                CheckPayment();

            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Card_Pay_Fail"), 0.5f);
            }
        }
    }

    //平王 充值方式
    public IEnumerator SendRequiredCreateOrderByPW()
    {
        // Order request with paytype 6. The native FWPay call receives ConfigInfo.JuBaoYunID along
        // with the amount, user, order number and goods name from the reply.
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("areaid", ConfigInfo.AreaID + string.Empty));
        param.Add(new Parameter("agentid", TSingleton<User>.Instance.UserInfo.agentid + string.Empty));      //渠道代理
        param.Add(new Parameter("uid", TSingleton<User>.Instance.UserInfo.uiUserID.ToString()));
        param.Add(new Parameter("mid", mI_PayID.ToString()));
        param.Add(new Parameter("username", "test"));
        param.Add(new Parameter("paytype", 6.ToString()));
        param.Add(new Parameter("itime", CommonManager.DateTimeToStamp().ToString() + string.Empty));
        param.Add(new Parameter("code", (CommonManager.GenMd5CheckCode((uint)(TSingleton<User>.Instance.UserInfo.uiUserID), CommonManager.DateTimeToStamp(), "our-secret") + string.Empty)));

        string webUrl = ConfigInfo.WEB_SERVICE_URL + "create_pay_order/" + ParameterUtils.GetParamesQuery_JJHall(param);

        Debug.Log("发送请求下单 " + webUrl);
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Order"));
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log("www.error == " + www.error);
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Order_Failure"), 0.5f);
        }
        else
        {
            string dataStr = www.text;
            Debug.Log("dataStr:" + dataStr);
            JsonData jd = JsonMapper.ToObject(dataStr);
            string code = jd["retcode"].ToString();
            string msg = jd["retmsg"].ToString();
            Debug.Log("  @@@@@@@@@ dataStr:" + dataStr + "code == " + code);
            if (code.Equals("0") && msg.Equals("succeed"))
            {

                string money = jd["money"].ToString();
                string goodsname = jd["goodsname"].ToString();
                string userid = jd["userid"].ToString();
                string orderNo = jd["order_no"].ToString();
                PayConfigInfo.Current_orderId = orderNo;
                // Needs mCheckPayItem from a tile click and a numeric order number within int
                // range.
                mCheckPayItem.m_unOrderID = Int32.Parse(orderNo);
                Debug.Log("money  |" + money + "goodsname  |" + goodsname + "userid  |" + userid + "orderNo  |" + orderNo);

                JavaManager.Instance.FWPay(ConfigInfo.JuBaoYunID, money, userid, orderNo, goodsname);
                // Arms the one-shot payment check for when the app regains focus.
                mIs_ToGame = true;
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Send_Request_Order_Error") + msg, 0.5f);
            }
        }
    }

    //俊付通
    public IEnumerator SendRequiredCreateOrderByJTPay()
    {
        // Order request with paytype 7, used by both the Android shared button and the two iOS
        // buttons regardless of PayType.
        List<Parameter> param = new List<Parameter>();
        param.Add(new Parameter("areaid", ConfigInfo.AreaID + string.Empty));
        param.Add(new Parameter("agentid", TSingleton<User>.Instance.UserInfo.agentid + string.Empty));      //渠道代理
        param.Add(new Parameter("uid", TSingleton<User>.Instance.UserInfo.uiUserID.ToString()));
        param.Add(new Parameter("mid", mI_PayID.ToString()));
        param.Add(new Parameter("username", "test"));
        //7 俊付通  6 聚宝云   2   充值卡
        param.Add(new Parameter("paytype", 7.ToString()));
        param.Add(new Parameter("itime", CommonManager.DateTimeToStamp().ToString() + string.Empty));
        param.Add(new Parameter("code", (CommonManager.GenMd5CheckCode((uint)(TSingleton<User>.Instance.UserInfo.uiUserID), CommonManager.DateTimeToStamp(), "our-secret") + string.Empty)));

        string webUrl = ConfigInfo.WEB_SERVICE_URL + "create_pay_order/" + ParameterUtils.GetParamesQuery_JJHall(param);

        Debug.Log("发送请求下单 " + webUrl);
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Order"));
        webUrl = webUrl.Replace(" ", string.Empty);
        WWW www = new WWW(webUrl);
        yield return www;

        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg);

        if (!string.IsNullOrEmpty(www.error))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Request_Order_Failure"), 0.5f);
        }
        else
        {
            string dataStr = www.text;
            JsonData jd = JsonMapper.ToObject(dataStr);
            string code = jd["retcode"].ToString();
            string msg = jd["retmsg"].ToString();
            Debug.Log("  @@@@@@@@@ code == " + code);
            if (code.Equals("0") && msg.Equals("succeed"))
            {

                // These keys must be present: a missing one makes the LitJson indexer throw and
                // ends the coroutine before Pay is called. Only orderNo is used after the log
                // line.
                string userid = jd["userid"].ToString();
                string appid = jd["APPID"].ToString();
                string key = jd["KEY"].ToString();
                string orderNo = jd["order_no"].ToString();
                PayConfigInfo.Current_orderId = orderNo;
                mCheckPayItem.m_unOrderID = Int32.Parse(orderNo);
                Debug.Log("userid  |" + userid + "appid  |" + appid + "orderNo  |" + orderNo);

                // Forwards the entire raw reply body to the native bridge rather than the
                // individual fields.
                JavaManager.Instance.Pay(dataStr);
                mIs_ToGame = true;
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Send_Request_Order_Error") + msg, 0.5f);
            }
        }
    }
    #endregion

    #region 后台 检查充值

    /// <summary>
    /// Unity calls this when the application gains or loses focus. On regaining focus with a
    /// payment pending, it clears the flag first so the check runs only once per order.
    /// </summary>
    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        {
            if (mIs_ToGame)
            {
                mIs_ToGame = false;
                CheckPayment();
            }
        }
    }

    /// <summary>
    /// Requires mCheckPayItem to be non-null. It returns the view to the main list and asks
    /// NetController to verify the payment using the user, order ID and amount gathered earlier.
    /// </summary>
    public void CheckPayment()
    {
        Debug.Log("面额：" + mCheckPayItem.m_unAmount + "订单号：" + mCheckPayItem.m_unOrderID + "用户：" + mCheckPayItem.m_unUin);
        Close_PayItem(gameObject);
        NetController.Instance.ReqCheckPayment(mCheckPayItem.m_unUin, mCheckPayItem.m_unOrderID, mCheckPayItem.m_unAmount);
    }

    #endregion

}
