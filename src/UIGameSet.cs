/*
 * Settings panel built on BaseUIPanel. InitUI looks up its buttons and labels by fixed child paths
 * under "content" and attaches NGUI click listeners to them. Both the background collider and the
 * close sprite call Close_GameSet, which hides the panel through the base HidePanel. The music,
 * sound-effect, tutorial, odds and customer-service handlers each write one log line.
 */
using UnityEngine;
using System;

public class UIGameSet : BaseUIPanel
{
    /// <summary>
    /// Full-size collider behind the content; clicking it closes the panel the same way as the
    /// close sprite.
    /// </summary>
    private GameObject mObj_bk_close;
    private GameObject mObj_Close;
    /// <summary>
    /// 音乐开关按钮
    /// </summary>
    private GameObject mObj_Yingyue;
    /// <summary>
    /// Sound-effect toggle button, wired to Change_YingXiao.
    /// </summary>
    private GameObject mObj_Yingxiao;
    /// <summary>
    /// 新手按钮
    /// </summary>
    private GameObject mObj_NewPlayer;
    /// <summary>
    /// 查看捕获概率按钮
    /// </summary>
    private GameObject mObj_FishBeiLV;
    /// <summary>
    /// 呼叫客服按钮
    /// </summary>
    private GameObject mObj_CallService;
    /// <summary>
    /// Text labels for the title and each button, found under the matching button paths in InitUI.
    /// </summary>
    private UILabel mLab_Set;
    private UILabel mLab_YingYue;
    private UILabel mLab_YingXiao;
    private UILabel mLab_NewPlayer;
    private UILabel mLab_FishBeiLv;
    private UILabel mLab_CallService;
    protected override void InitUI()
    {
        // Base setup runs first. Each lookup assumes the child exists: a missing path makes
        // FindChild return null, and the .gameObject or GetComponent after it throws.
        base.InitUI();
        this.mObj_bk_close = this.transform.FindChild("content/boxCollider").gameObject;
        this.mObj_Close = this.transform.FindChild("content/Sprite_close").gameObject;
        this.mObj_Yingyue = this.transform.FindChild("content/yingyue").gameObject;
        this.mObj_Yingxiao = this.transform.FindChild("content/yingxiao").gameObject;
        this.mObj_NewPlayer = this.transform.FindChild("content/Sprite_btn_New").gameObject;
        this.mObj_FishBeiLV = this.transform.FindChild("content/Sprite_btn_BeiLv").gameObject;
        this.mObj_CallService = this.transform.FindChild("content/Sprite_btn_Call").gameObject;
        // UIEventListener.Get adds or reuses a listener on the object, and assigning onClick with
        // = replaces any earlier handler, so repeated setup does not stack clicks.
        UIEventListener.Get(mObj_bk_close).onClick = Close_GameSet;
        UIEventListener.Get(mObj_Close).onClick = Close_GameSet;
        UIEventListener.Get(mObj_Yingyue).onClick = Change_YingYue;
        UIEventListener.Get(mObj_Yingxiao).onClick = Change_YingXiao;
        UIEventListener.Get(mObj_NewPlayer).onClick = Click_NewPlayer;
        UIEventListener.Get(mObj_FishBeiLV).onClick = Click_ShowFishBeiLV;
        UIEventListener.Get(mObj_CallService).onClick = Click_CallServer;

        mLab_Set = this.transform.FindChild("content/top/Label").GetComponent<UILabel>();
        mLab_YingYue = this.transform.FindChild("content/yingyue/Label").GetComponent<UILabel>();
        mLab_YingXiao = this.transform.FindChild("content/yingxiao/Label").GetComponent<UILabel>();
        mLab_NewPlayer = this.transform.FindChild("content/Sprite_btn_New/Label").GetComponent<UILabel>();
        mLab_FishBeiLv = this.transform.FindChild("content/Sprite_btn_BeiLv/Label").GetComponent<UILabel>();
        mLab_CallService = this.transform.FindChild("content/Sprite_btn_Call/Label").GetComponent<UILabel>();
    }
    /// <summary>
    /// 显示UI界面
    /// </summary>
    public override void ShowPanel(System.Action action = null)
    {
        // ShowPanel, HidePanel and OnLanguageChanged pass their calls to the base class unchanged.
        base.ShowPanel(action);
    }
    /// <summary>
    /// 隐藏UI界面
    /// </summary>
    public override void HidePanel(Action action = null)
    {
        base.HidePanel(action);
    }
    /// <summary>
    /// 语言发生变化
    /// </summary>
    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
    }

    //--------------------------按钮事件-------------------------
    /// <summary>
    /// 关闭游戏设置界面
    /// </summary>
    /// <param name="obj"></param>
    public void Close_GameSet(GameObject obj)
    {
        // Hides with no completion callback.
        HidePanel();
    }
    /// <summary>
    /// 改变背景音乐
    /// </summary>
    /// <param name="obj"></param>
    public void Change_YingYue(GameObject obj)
    {
        Debug.Log("Change_YingYue");
    }

    /// <summary>
    /// 改变游戏音效
    /// </summary>
    /// <param name="obj"></param>
    public void Change_YingXiao(GameObject obj)
    {
        Debug.Log("Change_YingXiao");
    }
    /// <summary>
    /// 点击进入新手界面
    /// </summary>
    /// <param name="obj"></param>
    public void Click_NewPlayer(GameObject obj)
    {
  
        Debug.Log("Click_NewPlayer");
    }

    /// <summary>
    /// 点击查看 鱼类概率界面
    /// </summary>
    /// <param name="obj"></param>
    public void Click_ShowFishBeiLV(GameObject obj)
    {
        Debug.Log("Click_ShowFishBeiLV");
    }

    /// <summary>
    /// 点击呼叫客服界面
    /// </summary>
    /// <param name="obj"></param>
    public void Click_CallServer(GameObject obj)
    {
        Debug.Log("Click_CallServer");
    }
}
