/*
 * Feedback panel: the send button checks the trimmed text by its byte length from
 * CommonManager.StringToByteArray, then packs a fixed title and the text into fixed-size byte
 * fields and sends a suggestion message on NetController_100003300.ZServerSocket. All three close
 * buttons destroy the panel through HallManager_100003300.DestroyGameObject.
 */
using UnityEngine;
using System;

public class UIFeedBack_100003300 : MonoBehaviour
{
    public UIInput UIInput_Content;
    public UIButton UIBtn_Close;
    public UIButton UIBtn_BackClose;
    public UIButton UIBtn_Send;
    public UIButton UIBtn_BtnClose;

    void Start()
    {
        EventDelegate.Set(UIBtn_Close.onClick, this.OnBtnClosePress);
        EventDelegate.Set(UIBtn_BackClose.onClick, this.OnBtnClosePress);
        EventDelegate.Set(UIBtn_BtnClose.onClick, this.OnBtnClosePress);
        EventDelegate.Set(UIBtn_Send.onClick, this.OnBtnSendPress);
    }

    public void OnBtnClosePress()
    {
        HallManager_100003300.Instance.DestroyGameObject(gameObject);
    }

    void OnBtnSendPress()
    {
        string szMsg = UIInput_Content.value.Trim();

        byte[] cbBuffer = CommonManager.StringToByteArray(szMsg);

        // Limits count bytes, not characters, so text with multi-byte characters can hit them
        // sooner than its visible length suggests.
        if (cbBuffer.Length < 10)
        {
            Loading_100003300.Instance.ShowNoteMsg("建议信息太短，字符串长度最少为 10！");
            return;
        }

        if (cbBuffer.Length > 200)
        {
            Loading_100003300.Instance.ShowNoteMsg("建议信息太长，字符串长度最大为 200！");
            return;
        }

        string title = "手机端建议反馈";
        byte[] titleByteArry = CommonManager.StringToByteArray(title, 50);
        // 201 bytes fit the 200-byte maximum plus at least one trailing zero byte, and the limit
        // checked above means the copy always fits.
        byte[] content = new byte[201];
        Array.Copy(cbBuffer, content, cbBuffer.Length);
        Game_12101100.C_USER_SUGGESTION suggestionData = new Game_12101100.C_USER_SUGGESTION(0);
        suggestionData.szTitle = titleByteArry;
        suggestionData.szUserSuggestion = content;
        // The panel stays open after sending; it closes only through its close buttons.
        NetController_100003300.Instance.ZServerSocket.SendData<Game_12101100.C_USER_SUGGESTION>(suggestionData, 121, 8);

    }
}
