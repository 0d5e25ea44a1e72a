/*
 * Message box that shows text, runs a caller's confirm handler from the OK button and hides itself
 * afterwards.
 */
using UnityEngine;

//提示框对象
public class UIShowBox_100003300 : MonoBehaviour 
{
    public UILabel UILbl_NoteMsg;
    public UIButton UIBtn_Close;
    public UIButton UIBtn_BlackClose;
    public NGUIButtonEvent NGUIBtn_OK;
    void Start () 
    {
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
    }

    public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent ,bool isOnlyConfirm)
    {
        NGUIBtn_OK.OnActived = confirmEvent;//设置确认按钮的响应事件
        NGUIBtn_OK.OnTriggerActivedAfter = delegate() { OnBtnClosePress();};
        UILbl_NoteMsg.text=msg;
        if (isOnlyConfirm)//只能确认，此时禁用关闭按钮
        {
            UIBtn_Close.gameObject.SetActive(false);
        }
        else//可以关闭窗口
        {
            // Only this branch binds the backdrop, and the close button hidden by a confirm-only
            // call is never turned back on here.
            EventDelegate.Set(UIBtn_BlackClose.onClick, OnBtnClosePress);
        }
    }

    //UI关闭操作
    private void OnBtnClosePress()
    {
        this.gameObject.SetActive(false);
    }

}
