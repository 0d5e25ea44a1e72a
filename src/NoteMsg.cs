/*
 * Short toast panel. ShowNotMsg activates the object, sets the text and a display time, and Update
 * hides the panel through the UI manager once that time has passed.
 */
using UnityEngine;
using System;

// 这是一个提示文本类，俗称的提示
public class NoteMsg : BaseUIPanel
{

    // UI控件

    private UILabel lab_Msg;

    private bool IsShowed;

    private float showTime;

    private float countTime;

    protected override void OnAwake()
    {
        base.OnAwake();
        PanelID = UIPanelDefine.PanelID.NoteMsg;
        mPanelType = UIPanelDefine.PanelType.Prompt;
        TSingleton<UIManager>.Instance.UIPanelHand(PanelID, this);
        SetVisible(false);
    }

    protected override void InitUI()
    {
        base.InitUI();
        lab_Msg = transform.FindChild("Label_Msg").GetComponent<UILabel>();

    }

    protected override void OnDynamicBindAtlas()
    {
        base.OnDynamicBindAtlas();
    }


	// Update is called once per frame
	void Update () 
    {
        if (IsShowed)
        {
            countTime += Time.deltaTime;

            // With the default 0.5 s, the panel hides on the first frame after half a second. A
            // showingTime of 0 or less hides it on the next frame, since countTime is already
            // above it.
            if (countTime > showTime)//within time,hide it
            {
                TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NoteMsg);
            }
        }
	}

    /// <summary>
    /// 显示提示，第二个参数是显示时间
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="showingTime"></param>
    public void ShowNotMsg(string msg, float showingTime = 0.5f)
    {
        gameObject.SetActive(true);
        lab_Msg.text = msg;
        showTime = showingTime;
        IsShowed = true;
        countTime = 0;
    }

    public override void HidePanel(System.Action action = null)
    {
        lab_Msg.text = string.Empty;
        // Clearing IsShowed stops Update's countdown until the next ShowNotMsg.
        IsShowed = false;
        showTime = 0;
        base.HidePanel(action);
    }
}
