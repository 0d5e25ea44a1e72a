/*
 * Keeps at most one FishGameButton bar, reached through the lazily created Instance, and forwards
 * calls to it; it also plays the lucky bomb effects. ShowButtonUI destroys any old bar,
 * instantiates the prefab, attaches FishGameButton, registers the caller's callbacks and then sets
 * the starting toggle states. The lucky bomb is a round trip: the bar sends op type 1, this reply
 * flies a bullet, the end of the bullet's tween sends op type 2, and the second reply plays the
 * explosion and re-enables the button. The effect bundles are loaded synchronously on first use
 * and kept in fields.
 */
using UnityEngine;

/// <summary>
/// 捕鱼按钮管控类。
/// </summary>
public class FishGameButtonManager
{
    //返回键按钮监听
    public delegate void BtnClickHandlerGo(FishGameUISettlement settlement);

    //提供按键操作响应回调
    public delegate void BtnClickHandler(bool isTrue);

    /// <summary>
    /// Null when no bar is shown. Every accessor and forwarding method checks it with Unity's null
    /// test, which also treats a destroyed bar as absent.
    /// </summary>
    private FishGameButton _fishGameButton;

    //幸运炸弹
    private AssetBundle _luckBoomBulletAB;
    private AssetBundle _luckBoomParticleAB;
    private AssetBundle _luckBoomMoneyAB;

    private static FishGameButtonManager myInstance;

    /// <summary>
    /// 线控按钮的GameObject。
    /// </summary>
    public GameObject Button_Turn
    {
        get
        {
            if (_fishGameButton)
            {
                // Looked up by name on every access rather than cached.
                return _fishGameButton.transform.Find("Button_Turn").gameObject;
            }

            return null;
        }
    }

    /// <summary>
    /// 好友按钮的GameObject。
    /// </summary>
    public GameObject Button_Friend
    {
        get
        {
            if (_fishGameButton)
            {
                return _fishGameButton.friendBtn.gameObject;
            }

            return null;
        }
    }

    /// <summary>
    /// 打开竞赛房的按钮。
    /// </summary>
    public UIButton Button_Competition
    {
        get
        {
            if (_fishGameButton)
            {
                return _fishGameButton.competitionBtn;
            }

            return null;
        }
    }

    private FishGameButtonManager() { }
    
    /// <summary>
    /// 显示捕鱼的按钮界面。
    /// </summary>
    /// <param name="parentTrans">界面根节点。</param>
    /// <param name="returnHandler">提供给外界插入的处理函数。</param>
    /// <param name="autoHandler">提供给外界插入的处理函数。</param>
    /// <param name="speedHandler">提供给外界插入的处理函数。</param>
    /// <param name="lockHandler">提供给外界插入的处理函数。</param>
    /// <param name="isAdjustPos">是否调整位置。</param>
    public void ShowButtonUI(Transform parentTrans, FishGameButtonManager.BtnClickHandlerGo returnHandler,
        FishGameButtonManager.BtnClickHandler autoHandler, FishGameButtonManager.BtnClickHandler speedHandler, FishGameButtonManager.BtnClickHandler lockHandler, bool isAdjustPos = false)
    {
        // Removing the previous bar first keeps only one bar in existence.
        CloseButtonUI();

        string path = "/Prefabs/FishGameButton.u3d";
        GameObject go = TSingleton<UIManager>.Instance.CreateUI(path, true, parentTrans);

        go.transform.localPosition = new Vector3(0.0f, 0.0f, -2050.0f);
        go.transform.localScale = Vector3.one;

        _fishGameButton = go.AddComponent<FishGameButton>();
        // The callbacks are registered before InitButtonUI so that the starting toggle calls are
        // reported to them.
        _fishGameButton.SetCallBack(returnHandler, autoHandler, speedHandler, lockHandler);

        InitButtonUI();

        //显示好友跟消息提示
        GameManager.Instance.GameShowFriendMessagePrompt();

        if (isAdjustPos)
        {
            _fishGameButton.AdjustPosition();
        }
    }

    /// <summary>
    /// 显示或隐藏捕鱼的按钮界面。
    /// </summary>
    /// <param name="isShow">是否显示。</param>
    public void ShowOrHideButtonUI(bool isShow)
    {
        if (_fishGameButton)
        {
            _fishGameButton.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// 按钮控制模块初始化操作。
    /// </summary>
    public void InitButtonUI()
    {
        // Lock starts with Button_Lock showing and its callback told true. Speed and auto start
        // with their cancel buttons showing and their callbacks told false.
        LockChangeHandler(true);
        SpeedChangeHandler(false);
        AutoChangeHandler(false);
    }

    /// <summary>
    /// 关闭捕鱼界面。
    /// </summary>
    public void CloseButtonUI()
    {
        if (_fishGameButton)
        {
            // Destroy only takes effect at the end of the frame, so the field is cleared at once
            // and later calls treat the bar as gone.
            GameObject.Destroy(_fishGameButton.gameObject);
        }

        _fishGameButton = null;
    }

    /// <summary>
    /// 切换自动状态（供外界调用）。
    /// </summary>
    public void AutoChangeHandler(bool isAuto)
    {
        // true goes to the cancel handler and false to the auto handler, so the argument equals
        // both the value reported to the callback and whether Button_Auto ends up visible.
        if (_fishGameButton)
        {
            if (isAuto)
            {
                _fishGameButton.CancelAutoBtnClickHandler();
            }
            else
            {
                _fishGameButton.AutoBtnClickHandler();
            }
        }
    }

    /// <summary>
    /// 切换极速状态（供外界调用）。
    /// </summary>
    public void SpeedChangeHandler(bool isSpeed)
    {
        // Uses the same mapping as AutoChangeHandler.
        if (_fishGameButton)
        {
            if (isSpeed)
            {
                _fishGameButton.CancelSpeedBtnClickHandler();
            }
            else
            {
                _fishGameButton.SpeedBtnClickHandler();
            }
        }
    }

    /// <summary>
    /// 切换锁定状态（供外界调用）。
    /// </summary>
    public void LockChangeHandler(bool isLock)
    {
        if (_fishGameButton)
        {
            if (isLock)
            {
                _fishGameButton.CancelLockBtnClickHandler();
            }
            else
            {
                _fishGameButton.LockBtnClickHandler();
            }
        }
    }

    /// <summary>
    /// 退出捕鱼场的响应（供外界调用）。
    /// </summary>
    public void ReturnBtnClickHandler()
    {
        if (_fishGameButton)
        {
            _fishGameButton.ReturnBtnClickHandler();
        }
    }

    /// <summary>
    /// 幸运炸弹响应操作。
    /// </summary>
    /// <param name="mainData">数据包。</param>
    /// <param name="parentTrans">根节点。</param>
    /// <param name="startPos">起始点。</param>
    /// <param name="endPos">终点。</param>
    public void LuckBoomResponseHandler(byte[] mainData, Transform parentTrans, Vector3 startPos, Vector3 endPos)
    {
        CMD_S_LUCK_BOMB_RES_OPERATE data = DataParse.BytesToStruct<CMD_S_LUCK_BOMB_RES_OPERATE>(mainData, null);
        
        // The remaining count is stored on the user before byCode is checked, so it is updated on
        // failure too.
        TSingleton<User>.Instance.UserInfo.iLuckyBomb = data.iLeftBombCount;

        // byCode 0 means success. Example: an op type 1 reply with iLeftBombCount 3 starts the
        // bullet and shows 2 on a disabled button; the op type 2 reply then shows its own
        // iLeftBombCount and re-enables the button. Other op types only change the stored count.
        if (data.byCode == 0)
        {
            switch(data.byOpType)
            {
                case 1:
                    //使用幸运炸弹
                    LuckBoomClickResponseHandler(parentTrans, startPos, endPos);

                    RefreshLuckBoomStatus(data.iLeftBombCount - 1, false);
                    break;
                case 2:
                    //爆炸效果.
                    LuckBoomBoomResponseHandler(parentTrans, endPos, CommonManager.GoldRateSToC(data.iRecvMoney).ToString());

                    RefreshLuckBoomStatus(data.iLeftBombCount, true);
                    break;
            }
        }
        else
        {
            // Any nonzero code re-enables the button with the reported count. Code 255 does this
            // silently; other codes also show a short failure note.
            if (data.byCode != 255)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("使用失败", 0.5f);
            }

            RefreshLuckBoomStatus(data.iLeftBombCount, true);
        }
    }

    /// <summary>
    /// 更新幸运炸弹状态。
    /// </summary>
    /// <param name="count">数量。</param>
    /// <param name="isEnable">可用状态。</param>
    private void RefreshLuckBoomStatus(int count, bool isEnable)
    {
        if (_fishGameButton)
        {
            _fishGameButton.RefreshLuckBoomStatus(count, isEnable);
        }
    }

    /// <summary>
    /// 幸运炸弹点击效果。
    /// </summary>
    /// <param name="parentTrans">根节点。</param>
    /// <param name="startPos">起始点。</param>
    /// <param name="endPos">终点。</param>
    public void LuckBoomClickResponseHandler(Transform parentTrans, Vector3 startPos, Vector3 endPos)
    {
        // Loaded synchronously on first use; later calls reuse the cached bundle.
        if (!_luckBoomBulletAB)
        {
            string path = "/Prefabs/FishGameLuckBoomBullet.u3d";
            byte[] data = CommonManager.UnPackFile(0, true, path);
            _luckBoomBulletAB = AssetBundle.CreateFromMemoryImmediate(data);
        }
        
        Transform tmp = (GameObject.Instantiate(_luckBoomBulletAB.mainAsset) as GameObject).transform;
        tmp.parent = parentTrans;
        tmp.localPosition = startPos;
        tmp.localScale = Vector3.one;

        // The direction ignores depth. Vector3.Angle returns 0 to 180, and b above 90 means v
        // points upward, in which case a is negated. Example: v = (0, 1) gives a = 90 and b = 180,
        // so a = -90; v = (0, -1) keeps a = 90; v = (1, 0) gives 0.
        Vector3 v = endPos - startPos;
        v.z = 0;

        float a = Vector3.Angle(v, Vector3.right);
        float b = Vector3.Angle(v, Vector3.down);
        if (b > 90)
        {
            a = -a;
        }

        tmp.localEulerAngles = new Vector3(a, 90, 0);

        // Over one second the bullet eases from startPos to endPos. When the tween finishes, it
        // sends op type 2 if GameBaseManager exists and removes the bullet in either case.
        TweenPosition tweenPosition = tmp.gameObject.AddComponent<TweenPosition>();
        tweenPosition.from = startPos;
        tweenPosition.to = endPos;
        tweenPosition.duration = 1.0f;
        tweenPosition.method = UITweener.Method.EaseOut;
        tweenPosition.AddOnFinished(delegate() {
            if (GameManager.Instance.GameBaseManager)
            {
                CMD_C_LUCK_BOMB_REQ_OPERATE data = new CMD_C_LUCK_BOMB_REQ_OPERATE();
                data.byOpType = 2;

                GameManager.Instance.GameBaseManager.SendGameData<CMD_C_LUCK_BOMB_REQ_OPERATE>(data, 180, 285212673);
            }

            GameObject.Destroy(tmp.gameObject);
        });
    }

    /// <summary>
    /// 幸运炸弹爆炸效果。
    /// </summary>
    /// <param name="parentTrans">根节点。</param>
    /// <param name="pos">爆炸位置。</param>
    /// <param name="moneyStr">爆炸获取的金额。</param>
    public void LuckBoomBoomResponseHandler(Transform parentTrans, Vector3 pos, string moneyStr)
    {
        if (!_luckBoomParticleAB)
        {
            string path = "/Prefabs/FishGameLuckBoomParticle.u3d";
            byte[] data = CommonManager.UnPackFile(0, true, path);
            _luckBoomParticleAB = AssetBundle.CreateFromMemoryImmediate(data);
        }

        Transform tmp = (GameObject.Instantiate(_luckBoomParticleAB.mainAsset) as GameObject).transform;
        tmp.parent = parentTrans;
        tmp.localPosition = pos;
        tmp.localScale = Vector3.one;

        // The particle object is destroyed after 5 seconds and the money object after 3. Because
        // Destroy is delayed, the label is still usable for the text set below.
        GameObject.Destroy(tmp.gameObject, 5);

        if (!_luckBoomMoneyAB)
        {
            string path = "/Prefabs/FishGameLuckBoomMoney.u3d";
            byte[] data = CommonManager.UnPackFile(0, true, path);
            _luckBoomMoneyAB = AssetBundle.CreateFromMemoryImmediate(data);
        }

        Transform moneyPoolTrans = (GameObject.Instantiate(_luckBoomMoneyAB.mainAsset) as GameObject).transform;
        moneyPoolTrans.parent = parentTrans;
        moneyPoolTrans.localPosition = pos;
        moneyPoolTrans.localScale = Vector3.one;

        GameObject.Destroy(moneyPoolTrans.gameObject, 3);

        // The first child of the money prefab must carry the UILabel that shows the amount.
        moneyPoolTrans.GetChild(0).GetComponent<UILabel>().text = moneyStr;
    }
    
    public static FishGameButtonManager Instance
    {
        //function:Instance
        //return:FishGameButtonManager.
        //note:建立单件对象。
        get
        {
            // Created on first access; since the constructor is private, this is the only place an
            // instance comes from.
            if (myInstance == null)
                myInstance = new FishGameButtonManager();

            return myInstance;
        }
    }
}
