/*
 * One quick-phrase row with an editable message and an auto-reply toggle. SetQuickPharseInfo loads
 * a phrase into the input and copies the global GameSet.IsReplyAuto into the toggle. Changing the
 * toggle writes back to GameSet and saves it, and taking focus away from the input asks the Friend
 * panel to save its phrases. The input starts with its collider off until ColliderEnable(true) is
 * called.
 */
using UnityEngine;

public class UIReplyAutoQuickPharse : BaseUIGrid
{
    private UIToggle mToggle_ReplyAuto;
    private UIInput mInput_ReplyAuto;
    public int Key { get; set; }
    /// <summary>
    /// 输入的消息内容
    /// </summary>
    public string MessageValue
    {
        // Returns the trimmed text, or an empty string when there is no input widget.
        get { return mInput_ReplyAuto ? mInput_ReplyAuto.value.Trim() : string.Empty; }
    }
    /// <summary>
    /// 是否自动回复
    /// </summary>
    public bool IsReplyAuto
    {
        get { return mToggle_ReplyAuto ? mToggle_ReplyAuto.value : false; }
    }
    /// <summary>
    /// 存储的快捷语数据项
    /// </summary>
    public QuickPharseData mQuickPharseData { get; set; }

    protected override void InitUI()
    {
        base.InitUI();
        mToggle_ReplyAuto = mTran.FindChild("Toggle_ReplyAuto").GetComponent<UIToggle>();
        mInput_ReplyAuto = mTran.FindChild("Input").GetComponent<UIInput>();
        //点击自动回复开关，保存
        EventDelegate.Set(mToggle_ReplyAuto.onChange, OnChange_ReplyAuto);
        //文本编辑框编辑事件，保存
        UIInputSelectAction input = mInput_ReplyAuto.GetComponent<UIInputSelectAction>();
        input.onDeSelectAction = OnInputNoSelect;
        input.onSelectAction = OnInputYesSelect;
        // The input cannot be clicked until ColliderEnable turns it on.
        mInput_ReplyAuto.GetComponent<BoxCollider>().enabled = false;
    }

    public void SetQuickPharseInfo(int key, QuickPharseData data)
    {
        Key = key;
        mQuickPharseData = data;
        // Null data clears the input.
        if (data != null)
        {
            mInput_ReplyAuto.value = data.message;
        }
        else
        {
            mInput_ReplyAuto.value = string.Empty;
        }

        // The toggle shows one global setting that every row shares. Any change event this fires
        // is filtered out by the comparison in OnChange_ReplyAuto, so it does not cause another
        // save.
        mToggle_ReplyAuto.value = GameSet.IsReplyAuto;
    }
    /// <summary>
    /// 碰撞器使能控制
    /// </summary>
    public void ColliderEnable(bool isEditor)
    {
        // Turns both the input and the toggle on or off together.
        BoxCollider box = mInput_ReplyAuto.GetComponent<BoxCollider>();
        box.enabled = isEditor;
        mToggle_ReplyAuto.collider.enabled = isEditor;
    }
    //文本框获得焦点
    private void OnInputYesSelect()
    {
    }
    //文本框失去焦点
    private void OnInputNoSelect()
    {
        UIFriendPanel fridenPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        // When the Friend panel cannot be found, nothing is saved.
        if (fridenPanel != null)
        {
            fridenPanel.SaveQuickPharase();
        }
    }
    //改变自动回复的开关
    private void OnChange_ReplyAuto()
    {
        // Compares first, so it saves only when the value really changes.
        if (GameSet.IsReplyAuto != mToggle_ReplyAuto.value)
        {
            //保存自动回复的设置
            GameSet.IsReplyAuto = mToggle_ReplyAuto.value;
            GameSet.SaveReplyAuto();
        }
    }
    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        mInput_ReplyAuto.label.text = TextManager.GetTextByKey("Pls_Input_ReplyAuto_TxT");
    }
    protected override void OnDoubleClick()
    {
        // Double-clicking gives the input keyboard focus by making it NGUI's selected object.
        UICamera.selectedObject = mInput_ReplyAuto.gameObject;
    }
}
