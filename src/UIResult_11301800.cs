/*
 * Shows the result of a bet as a sliding panel. Init sets the text and PlayForward slides the
 * panel in; Confirm plays the slide back and then asks GameUIManager_11301800 to destroy the
 * dialog.
 */
using UnityEngine;
using System.Timers;

public class UIResult_11301800 : MonoBehaviour
{
    public UIButton UIButton_BGround;
    public UIButton UIButton_Confirm;
    public UILabel UILabel_Info;
    public UILabel UILabel_Money;

	// Use this for initialization
	void Start ()
	{
		EventDelegate.Set(UIButton_Confirm.onClick, PlayReverse);
        this.gameObject.AddComponent<AssignDefaultFont>();
	}

    public void Init(long nMoney)
    {
        UILabel_Info.text = nMoney >= 0 ? "押注所得" : "押注失去";
        // Non-negative amounts get a + prefix; negative ones already carry a minus sign from
        // ToString.
        UILabel_Money.text = (nMoney >= 0 ? "+" : string.Empty) + nMoney.ToString();
    }

    public void PlayForward()
    {
        TweenPosition tween = GetComponent<TweenPosition>();
        if (null != tween)
        {
            tween.enabled = true;
            tween.PlayForward();
        }
    }

    public void PlayReverse()
    {
        TweenPosition tween = GetComponent<TweenPosition>();
        if (null != tween)
        {
            tween.enabled = true;
            // The dialog is destroyed only when the reverse slide finishes.
            tween.SetOnFinished(OnClosePress);
            tween.PlayReverse();
        }
    }

	//窗口关闭处理
	void OnClosePress()
	{
		GameUIManager_11301800.Instance.DestroyResultDlg();
	}
}
