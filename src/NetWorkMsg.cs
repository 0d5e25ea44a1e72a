/*
 * Network prompt panel. ShowNotMsg sets the text, a timeout, a follow-up note and a callback.
 * Update then keeps the panel shown and counts time; once the timeout passes, it hides the panel,
 * shows the note for half a second and runs the callback. A timeout of zero or below, which is the
 * default, keeps the prompt up until HidePanel is called.
 */
using UnityEngine;

// 这是一个提示文本类，俗称的提示
public class NetWorkMsg : BaseUIPanel
{

    // UI控件

    private UILabel lab_Msg;

    private bool IsShowed;

    private float showTime;

    private float countTime;

    // 当目标解除之前，向他播放的消息
    private string mNoteMessage;

    private BackAction DoAction;

    protected override void OnAwake()
    {
        base.OnAwake();
        PanelID = UIPanelDefine.PanelID.NetWorkMsg;
        mPanelType = UIPanelDefine.PanelType.Prompt;
        TSingleton<UIManager>.Instance.UIPanelHand(PanelID, this);
        SetVisible(false);
    }

    protected override void InitUI()
    {
        base.InitUI();
        lab_Msg = mTran.FindChild("Label_Msg").GetComponent<UILabel>();
    }


    // Update is called once per frame
    void Update()
    {
        if (IsShowed)
        {
            // Shows the panel again if it was deactivated while a prompt is still pending.
            if (!gameObject.activeSelf)
            {

                ShowPanel();
            }
            countTime += Time.deltaTime;
            // 当目标显示时间退出，并且指定时间大于0时退出界面
            if (showTime > 0 && countTime > showTime)
            {
                TSingleton<UIManager>.Instance.HidePanel(PanelID);
                TSingleton<UIManager>.Instance.ShowNoteMessage(mNoteMessage, 0.5f);
                // Clearing the flag makes this timeout branch run only once per ShowNotMsg call.
                IsShowed = false;
                if (DoAction != null)
                {
                    DoAction();
                }
            }
        }
    }

    /// <summary>
    /// 显示提示，第二个参数是显示时间，第三个是之后显示的消息
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="showingTime"></param>
    /// <param name="noteMessage"></param>
    public void ShowNotMsg(string msg, float showingTime = -1, string noteMessage = "",BackAction action=null)
    {

        lab_Msg.text = msg;
        showTime = showingTime;
        IsShowed = true;
        countTime = 0;
        mNoteMessage = noteMessage;
        DoAction = action;
    }

    public override void HidePanel(System.Action action = null)
    {
        IsShowed = false;
        countTime = 0;
        // Resets the text and timing, so Update does nothing until the next ShowNotMsg.
        lab_Msg.text = string.Empty;
        showTime = 0;
        base.HidePanel(action);
    }

    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);
    }

}
