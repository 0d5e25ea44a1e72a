/*
 * Shows an end-of-round settlement panel with a countdown. Awake collects the numbered fish labels
 * and caches the money and button widgets. It binds Continue and Close to a fade-out and Exit to
 * quitting the game, then starts InvokeClose once per second. When the countdown runs out, the
 * panel fades as if Continue were pressed and then destroys itself. ShowInfo fills the labels from
 * a settlement array, and ReSetMyMoney later rewrites only the total.
 */
using UnityEngine;

public class FishGameUISettlement : MonoBehaviour
{
    private UILabel[] UILbl_FishJieSuan;
    private UILabel UILbl_CloseTime;
    private UILabel UILbl_WinMoney;
    private UILabel UILbl_MyMoney;
    private UILabel UILbl_Waiting;
    private UIButton UIBtn_Continue;
    private UIButton UIBtn_Exit;
    private UIButton UIBtn_BackClose;
    private UIButton UIBtn_Close;

    /// <summary>
    /// Seconds left before auto-continue. The label shows 20 and InvokeClose lowers it once a
    /// second down to 0; the fade starts on the call after that, about 21 seconds after Awake.
    /// </summary>
    private int CloseTime = 20;
    /// <summary>
    /// Count of consecutive fish labels found; ShowInfo writes at most this many entries.
    /// </summary>
    private int _labelCount;

    void Awake()
    {
        _labelCount = 0;
        UILbl_FishJieSuan = new UILabel[40];
        // Names are probed as Label_Fish01 to Label_Fish40, and the search stops at the first
        // missing name. For example, with 01 to 05 and 07 present, _labelCount stays 5 and 07 is
        // never used.
        for (int i = 1; i <= 40; i++)
        {
            Transform label = transform.FindChild("Offset/Label_Fish" + i.ToString("00"));
            if (label)
            {
                UILbl_FishJieSuan[i - 1] = label.GetComponent<UILabel>();
                _labelCount++;
            }
            else
            {
                break;
            }
        }
        UILbl_CloseTime = transform.FindChild("Offset/Button_Continue/Label_Time").GetComponent<UILabel>();
        UILbl_WinMoney = transform.FindChild("Offset/Label_WinMoney").GetComponent<UILabel>();
        UILbl_MyMoney = transform.FindChild("Offset/Label_MyMoney").GetComponent<UILabel>();
        UILbl_Waiting = transform.FindChild("Offset/Label_Waiting").GetComponent<UILabel>();
        UIBtn_Continue = transform.FindChild("Offset/Button_Continue").GetComponent<UIButton>();
        UIBtn_Exit = transform.FindChild("Offset/Button_Exit").GetComponent<UIButton>();
        UIBtn_BackClose = transform.FindChild("Offset/bkcollider").GetComponent<UIButton>();
        UIBtn_Close = transform.FindChild("Offset/Button_Close").GetComponent<UIButton>();
        EventDelegate.Set(UIBtn_Continue.onClick, OnBtnContinue);
        EventDelegate.Set(UIBtn_Exit.onClick, OnBtnExitGame);
        // Close reuses OnBtnContinue, so both buttons fade the panel before destroying it.
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnContinue);

        UILbl_CloseTime.text = CloseTime.ToString();
        // First call one second after Awake, then every second until InvokeClose cancels it.
        InvokeRepeating("InvokeClose", 1f, 1f);
        gameObject.AddComponent<AssignDefaultFont>();
    }

    public void OnBtnClose()
    {
        Destroy(gameObject);
    }

    private void OnBtnExitGame()
    {
        GameManager.Instance.GameBaseManager.GameBase_QuitGame();
    }

    private void OnBtnContinue()
    {
        TweenAlpha ta = GetComponent<TweenAlpha>();
        // Needs a TweenAlpha on this object. Playing it in reverse runs the alpha tween back
        // toward its start, and OnBtnClose destroys the panel when it finishes.
        ta.PlayReverse();
        ta.SetOnFinished(OnBtnClose);
    }

    private void InvokeClose()
    {
        if (CloseTime <= 0)
        {
            // Cancelling before the fade stops further calls, so the fade starts only once.
            CancelInvoke("InvokeClose");
            OnBtnContinue();
        }
        else
        {
            CloseTime--;
            UILbl_CloseTime.text = CloseTime.ToString();
        }
    }

	public void ShowInfo(int winMoney, long mytotalMoney, uint[] settleInfos)
	{
        UILbl_WinMoney.text = winMoney.ToString();
        UILbl_MyMoney.text = mytotalMoney.ToString();
        // The waiting label hides once results arrive.
        UILbl_Waiting.gameObject.SetActive(false);
        // Only the first min(settleInfos.Length, _labelCount) entries are shown. For example, 50
        // values with 40 labels fill all 40, while 10 values leave labels 11 to 40 unchanged.
        var length=settleInfos.Length;
        var count=_labelCount;
        for (int i = 0; i < length && i<count; i++)
        {
			UILbl_FishJieSuan[i].text = settleInfos[i].ToString();
        }
    }
    public void ReSetMyMoney(long mytotalMoney)
    {
        UILbl_MyMoney.text = mytotalMoney.ToString();
    }
}
