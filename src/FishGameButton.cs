/*
 * Runs the in-game fishing control bar that FishGameButtonManager creates. InitUI finds the
 * buttons under Right/RT and Left/LF, then hides or moves them based on UIConfigMgr flags and the
 * current room level, and binds their clicks. Auto, speed and lock are each a pair of buttons with
 * one member visible; their handlers swap the pair and pass the new state to a callback set
 * through SetCallBack. Recharge, settings, friend and return clicks also force the auto pair
 * through AutoBtnClickHandler. The lucky bomb button sends a request, and RefreshLuckBoomStatus
 * later re-enables the button and updates its count.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 间接设置是否锁定、是否自动、是否加特技的界面。
/// </summary>
public class FishGameButton : BaseUI
{
    private UIButton _autoBtn;              //自动开启
    private UIButton _cancelAutoBtn;        //取消自动
    private UIButton _speedBtn;             //特技发射
    private UIButton _cancelSpeedBtn;       //取消特技
    private UIButton _lockBtn;              //鱼锁定
    private UIButton _cancelLockBtn;        //解除锁定

    private UIButton _competitionBtn;
    private UIButton _rechargeBtn;          //充值
    private UIButton _setBtn;               //设置
    private UIButton _friendBtn;            //好友
    private UIButton _returnBtn;            //返回

    private UIButton _luckBoomBtn;          //幸运炸弹
    private UILabel _luckBoomCountTxt;      //幸运炸弹数量

    /// <summary>
    /// ReturnBtnClickHandler sets this, and CreateJieSuan clears it once the bundle request has
    /// finished, so only one CreateJieSuan load runs at a time.
    /// </summary>
    private bool _isLoadingJieSuan;         //结算资源加载中

    /// <summary>
    /// Receives the FishGameUISettlement added to the instantiated Fish_JS object; when this is
    /// null, that object is destroyed instead.
    /// </summary>
    private FishGameButtonManager.BtnClickHandlerGo _returnHandler;     //提供给外界插入的处理函数
    /// <summary>
    /// Gets false when Button_Auto is clicked and true when Button_CancelAuto is clicked. The speed
    /// and lock callbacks below follow the same pattern.
    /// </summary>
    private FishGameButtonManager.BtnClickHandler _autoHandler;         //提供给外界插入的处理函数
    private FishGameButtonManager.BtnClickHandler _speedHandler;        //提供给外界插入的处理函数
    private FishGameButtonManager.BtnClickHandler _lockHandler;         //提供给外界插入的处理函数

    public UIButton competitionBtn { get { return _competitionBtn; } }
    public UIButton friendBtn { get { return _friendBtn; } }

    /// <summary>
    /// 调整按钮位置。
    /// </summary>
    public void AdjustPosition()
    {
        {
            // These are absolute positions, not offsets: the containers go to x = 80 and x = -80
            // and Button_Turn goes to (-601, -323), so repeated calls give the same layout.
            Transform rightTrans = transform.FindChild("Right/RT");
            rightTrans.localPosition = new Vector3(80f, 0.0f, 0.0f);
        }

        {
            Transform leftTrans = transform.FindChild("Left/LF");
            leftTrans.localPosition = new Vector3(-80f, 0.0f, 0.0f);
        }

        {
            Transform turnTrans = transform.FindChild("Button_Turn");
            turnTrans.localPosition = new Vector3(-601f, -323f, 0.0f);
        }
    }

    /// <summary>
    /// 初始化UI控件。
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();

        //右侧控制拖
        _autoBtn        = transform.FindChild("Right/RT/Button_Auto").GetComponent<UIButton>();
        _cancelAutoBtn  = transform.FindChild("Right/RT/Button_CancelAuto").GetComponent<UIButton>();
        _speedBtn       = transform.FindChild("Right/RT/Button_Speed").GetComponent<UIButton>();
        _cancelSpeedBtn = transform.FindChild("Right/RT/Button_CancelSpeed").GetComponent<UIButton>();
        _lockBtn        = transform.FindChild("Right/RT/Button_Lock").GetComponent<UIButton>();
        _cancelLockBtn  = transform.FindChild("Right/RT/Button_CancelLock").GetComponent<UIButton>();

        //左侧控制拖
        _competitionBtn = transform.FindChild("Left/LF/Button_Competition").GetComponent<UIButton>();
        _rechargeBtn    = transform.FindChild("Left/LF/Button_Recharge").GetComponent<UIButton>();
        _setBtn         = transform.FindChild("Left/LF/Button_Set").GetComponent<UIButton>();
        _friendBtn      = transform.FindChild("Left/LF/Button_Friend").GetComponent<UIButton>();
        _returnBtn      = transform.FindChild("Left/LF/Button_Return").GetComponent<UIButton>();
        if (!TSingleton<UIConfigMgr>.Instance.IsShowFriend)
        {
            _friendBtn.gameObject.SetActive(false);
        }

        if (!TSingleton<UIConfigMgr>.Instance.IsShowRecharge)
        {
            _rechargeBtn.gameObject.SetActive(false);

            // Moves Set, Friend and Return to y = 120, 0 and -120 to close the gap left by the
            // hidden recharge button. The friend button is moved even if it was hidden above.
            NoRechargeBtnLayout();
        }

        EventDelegate.Set(_autoBtn.onClick, AutoBtnClickHandler);
        EventDelegate.Set(_cancelAutoBtn.onClick, CancelAutoBtnClickHandler);
        EventDelegate.Set(_speedBtn.onClick, SpeedBtnClickHandler);
        EventDelegate.Set(_cancelSpeedBtn.onClick, CancelSpeedBtnClickHandler);
        EventDelegate.Set(_lockBtn.onClick, LockBtnClickHandler);
        EventDelegate.Set(_cancelLockBtn.onClick, CancelLockBtnClickHandler);

        EventDelegate.Set(_rechargeBtn.onClick, RechargeBtnClickHandler);
        EventDelegate.Set(_setBtn.onClick, SetBtnClickHandler);
        EventDelegate.Set(_friendBtn.onClick, FriendBtnClickHandler);
        EventDelegate.Set(_returnBtn.onClick, ReturnBtnClickHandler);

        gameObject.AddComponent<AssignDefaultFont>();

        {
            // The prefab may not have a lucky bomb button. In that case _luckBoomBtn stays null,
            // the layout is not changed here, and the later null checks skip it.
            if (transform.FindChild("Right/RT/Button_LuckBoom"))
            {
                _luckBoomBtn = transform.FindChild("Right/RT/Button_LuckBoom").GetComponent<UIButton>();
                if (TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom)
                {
                    // The count label is looked up only in this branch and starts from the user's
                    // iLuckyBomb. LuckBoomClickHandler later parses it to choose between opening
                    // recharge and sending a bomb request.
                    _luckBoomCountTxt = transform.FindChild("Right/RT/Button_LuckBoom/CountTxt").GetComponent<UILabel>();
                    _luckBoomCountTxt.text = TSingleton<User>.Instance.UserInfo.iLuckyBomb.ToString();

                    EventDelegate.Set(_luckBoomBtn.onClick, LuckBoomClickHandler);

                    _luckBoomBtn.gameObject.SetActive(true);
                }
                else
                {
                    _luckBoomBtn.gameObject.SetActive(false);

                    NoLuckBoomBtnLayout();
                }
            }
        }

        // If the room level has no entry in m_GameLevelInfo, the layout set above stays. When
        // m_nFlag is 1, recharge and lucky bomb are hidden whatever the UIConfigMgr flags say.
        // Both layout methods set absolute y values, so running them a second time gives the same
        // positions.
        if (GameManager.Instance.m_GameLevelInfo.ContainsKey(GameManager.Instance.CurrentRoomInfo.iRoomLevel))
        {
            LevelStruct tmp = GameManager.Instance.m_GameLevelInfo[GameManager.Instance.CurrentRoomInfo.iRoomLevel];
            if (tmp.m_nFlag == 1)
            {
                _rechargeBtn.gameObject.SetActive(false);

                if (_luckBoomBtn)
                {
                    // Only the object is hidden. _luckBoomCountTxt stays assigned if it was found,
                    // so RefreshLuckBoomStatus still writes to the hidden label.
                    _luckBoomBtn.gameObject.SetActive(false);
                }

                NoRechargeBtnLayout();
                NoLuckBoomBtnLayout();
            }
        }
    }

    /// <summary>
    /// 没有充值按钮的界面布局。
    /// </summary>
    private void NoRechargeBtnLayout()
    {
        _setBtn.transform.localPosition = new Vector3(_setBtn.transform.localPosition.x, 120.0f);
        _friendBtn.transform.localPosition = new Vector3(_friendBtn.transform.localPosition.x, 0.0f);
        _returnBtn.transform.localPosition = new Vector3(_returnBtn.transform.localPosition.x, -120.0f);
    }

    /// <summary>
    /// 没有幸运炸弹按钮的界面布局。
    /// </summary>
    private void NoLuckBoomBtnLayout()
    {
        // Both members of each toggle pair share one slot: auto at y = -120, speed at 0, lock at
        // 120. The two-argument Vector3 keeps x and sets z to 0.
        _autoBtn.transform.localPosition = new Vector3(_autoBtn.transform.localPosition.x, -120.0f);
        _cancelAutoBtn.transform.localPosition = new Vector3(_cancelAutoBtn.transform.localPosition.x, -120.0f);
        _speedBtn.transform.localPosition = new Vector3(_speedBtn.transform.localPosition.x, 0.0f);
        _cancelSpeedBtn.transform.localPosition = new Vector3(_cancelSpeedBtn.transform.localPosition.x, 0.0f);
        _lockBtn.transform.localPosition = new Vector3(_lockBtn.transform.localPosition.x, 120.0f);
        _cancelLockBtn.transform.localPosition = new Vector3(_cancelLockBtn.transform.localPosition.x, 120.0f);
    }

    /// <summary>
    /// 设置按钮的回调处理函数。
    /// </summary>
    /// <param name="returnHandler">返回按钮的回调。</param>
    /// <param name="autoHandler">自动按钮的回调。</param>
    /// <param name="speedHandler">加速按钮的回调。</param>
    /// <param name="lockHandler">锁定按钮的回调。</param>
    public void SetCallBack(FishGameButtonManager.BtnClickHandlerGo returnHandler,
        FishGameButtonManager.BtnClickHandler autoHandler, FishGameButtonManager.BtnClickHandler speedHandler, FishGameButtonManager.BtnClickHandler lockHandler)
    {
        _returnHandler = returnHandler;
        _autoHandler = autoHandler;
        _speedHandler = speedHandler;
        _lockHandler = lockHandler;
    }

    /// <summary>
    /// 自动按钮事件处理。
    /// </summary>
    public void AutoBtnClickHandler()
    {
        // Hides Button_Auto, shows Button_CancelAuto, then reports false. InitButtonUI reaches
        // this through AutoChangeHandler(false), so the bar starts with the cancel button showing.
        SetAutoBtnActive(false);

        if (_autoHandler != null)
        {
            _autoHandler.Invoke(false);
        }
    }

    /// <summary>
    /// 取消自动按钮事件处理。
    /// </summary>
    public void CancelAutoBtnClickHandler()
    {
        // Reverses AutoBtnClickHandler. In both handlers the value passed to the callback equals
        // whether Button_Auto is visible afterwards.
        SetAutoBtnActive(true);

        if (_autoHandler != null)
        {
            _autoHandler.Invoke(true);
        }
    }

    /// <summary>
    /// 改变自动按钮显示状态。
    /// </summary>
    /// <param name="isAuto">isAuto</param>
    private void SetAutoBtnActive(bool isAuto)
    {
        _autoBtn.gameObject.SetActive(isAuto);
        _cancelAutoBtn.gameObject.SetActive(!isAuto);
    }

    /// <summary>
    /// 加速按钮事件处理。
    /// </summary>
    public void SpeedBtnClickHandler()
    {
        // Works like the auto pair: the value reported equals whether Button_Speed is visible
        // after the swap.
        SetSpeedBtnActive(false);

        if (_speedHandler != null)
        {
            _speedHandler.Invoke(false);
        }
    }

    /// <summary>
    /// 取消加速按钮事件处理。
    /// </summary>
    public void CancelSpeedBtnClickHandler()
    {
        SetSpeedBtnActive(true);

        if (_speedHandler != null)
        {
            _speedHandler.Invoke(true);
        }
    }

    /// <summary>
    /// 改变加速按钮显示状态。
    /// </summary>
    /// <param name="isSpeed">isSpeed</param>
    private void SetSpeedBtnActive(bool isSpeed)
    {
        _speedBtn.gameObject.SetActive(isSpeed);
        _cancelSpeedBtn.gameObject.SetActive(!isSpeed);
    }

    /// <summary>
    /// 锁定按钮事件处理。
    /// </summary>
    public void LockBtnClickHandler()
    {
        SetLockBtnActive(false);

        if (_lockHandler != null)
        {
            _lockHandler.Invoke(false);
        }
    }

    /// <summary>
    /// 取消锁定按钮事件处理。
    /// </summary>
    public void CancelLockBtnClickHandler()
    {
        // InitButtonUI reaches this through LockChangeHandler(true), so the lock pair starts with
        // Button_Lock visible and the callback told true.
        SetLockBtnActive(true);

        if (_lockHandler != null)
        {
            _lockHandler.Invoke(true);
        }
    }

    /// <summary>
    /// 改变锁定按钮显示状态。
    /// </summary>
    /// <param name="isLock">isLock</param>
    private void SetLockBtnActive(bool isLock)
    {
        _lockBtn.gameObject.SetActive(isLock);
        _cancelLockBtn.gameObject.SetActive(!isLock);
    }

    /// <summary>
    /// 充值按钮事件处理。
    /// </summary>
    private void RechargeBtnClickHandler()
    {
        // Before the recharge panel opens, Button_Auto is hidden and the auto callback gets false.
        // LuckBoomClickHandler also ends up here when the count is zero.
        AutoBtnClickHandler();

        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.ReCharge);
    }

    /// <summary>
    /// 设置按钮事件处理。
    /// </summary>
    private void SetBtnClickHandler()
    {
        // Every click creates a new settings object under this bar's parent at z = -2050, the same
        // depth the manager gives the bar.
        string path = "/Prefabs/FishGameSet.u3d";
        GameObject go = TSingleton<UIManager>.Instance.CreateUI(path, true, transform.parent);
        go.transform.localPosition = new Vector3(0.0f, 0.0f, -2050.0f);
        go.AddComponent<FishGameSet>();
        go.AddComponent<AssignDefaultFont>();
        AutoBtnClickHandler();
    }

    /// <summary>
    /// 好友按钮事件处理。
    /// </summary>
    private void FriendBtnClickHandler()
    {
        AutoBtnClickHandler();

        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Friend);
    }

    /// <summary>
    /// 退出按钮事件处理。
    /// </summary>
    public void ReturnBtnClickHandler()
    {
        // Runs as a coroutine because the summary bundle loads asynchronously; a second click
        // before it finishes is ignored.
        if (_isLoadingJieSuan)
        {
            return;
        }
        _isLoadingJieSuan = true;
        StartCoroutine(CreateJieSuan());
    }

    /// <summary>
    /// 创建捕鱼结算UI。
    /// </summary>
    /// <returns></returns>
    private IEnumerator CreateJieSuan()
    {
        // UnPackFile returns the bytes for the current room's uNameID and path. CreateFromMemory
        // loads them asynchronously, and yielding the request pauses the coroutine until
        // assetBundle is ready.
        AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/NGUI/Fish_JS.u3d"));
        yield return assets;
        // The flag is cleared before the object is built, so a later return click can start
        // another load.
        _isLoadingJieSuan = false;
        GameObject jieSuanGO = Instantiate(assets.assetBundle.Load("Fish_JS")) as GameObject;
        // Unload(false) frees the bundle but keeps the instantiated object.
        assets.assetBundle.Unload(false);

        if (_returnHandler != null)
        {
            // From here on the callback owns the settlement object; the auto pair is then forced
            // to its auto-clicked state.
            _returnHandler.Invoke(jieSuanGO.AddComponent<FishGameUISettlement>());

            AutoBtnClickHandler();
        }
        else
        {
            Destroy(jieSuanGO);
        }
    }

    /// <summary>
    /// 幸运炸弹按钮事件处理。
    /// </summary>
    public void LuckBoomClickHandler()
    {
        // The label text holds the count: InitUI sets its first value and RefreshLuckBoomStatus
        // rewrites it. A count of 0 or less opens recharge instead of sending a request.
        if (int.Parse(_luckBoomCountTxt.text) <= 0)
        {
            RechargeBtnClickHandler();
        }
        else
        {
            // The button component stays disabled until RefreshLuckBoomStatus is called with
            // isEnable = true. The manager does that on the explosion reply or on a failure reply.
            _luckBoomBtn.enabled = false;

            if (GameManager.Instance.GameBaseManager)
            {
                CMD_C_LUCK_BOMB_REQ_OPERATE data = new CMD_C_LUCK_BOMB_REQ_OPERATE();
                // Op type 1 starts a bomb. The manager sends op type 2 when the bullet animation
                // ends.
                data.byOpType = 1;

                GameManager.Instance.GameBaseManager.SendGameData<CMD_C_LUCK_BOMB_REQ_OPERATE>(data, 180, 285212673);
            }
        }
    }

    /// <summary>
    /// 更新幸运炸弹状态。
    /// </summary>
    /// <param name="count">数量。</param>
    /// <param name="isEnable">可用状态。</param>
    public void RefreshLuckBoomStatus(int count, bool isEnable)
    {
        if (_luckBoomBtn && _luckBoomCountTxt)
        {
            // This guards both the button and the count label, which is found only when the
            // feature is shown.
            _luckBoomBtn.enabled = isEnable;
            _luckBoomCountTxt.text = count.ToString();
        }
    }
}
