/*
 * Generic confirm-and-cancel dialog. Callers fill a ShowBoxData and pass it to ShowMessage, which
 * sets the texts, shows one or two buttons and binds each button to the caller's callback followed
 * by closing. OnAwake registers the panel with UIManager as the MessageBox prompt and hides it.
 * InitUI finds the children and reads the OK and Cancel positions from the layout, giving the
 * left, right and center slots used to place the buttons.
 */
using UnityEngine;

/// <summary>
/// Settings for one dialog: isShowNo picks two buttons, isRotate turns the box, and the button
/// names default to the confirm and cancel captions.
/// </summary>
public class ShowBoxData
{
    public string title;
    public string message;
    public NGUIButtonEvent.ButtonEvent actionYes;
    public NGUIButtonEvent.ButtonEvent actionNo;
    public bool isShowNo;
    public bool isRotate = false;
    public bool isShowPanelClose = false;
    public string buttonYesName = "确定";
    public string buttonNoName = "取消";
}

public class UIShowBox : BaseUIPanel
{
    private UILabel mLabel_Title;
    private UILabel UILbl_NoteMsg;

    private NGUIButtonEvent NGUIBtn_OK;
    private UILabel mLab_Ok;
    private NGUIButtonEvent UIBtn_Cancle;
    private UILabel mLab_Cancle;
    private NGUIButtonEvent NGUIBtn_Copy;
    private UILabel mLab_Copy;
    private NGUIButtonEvent Current_Btn;
    private GameObject Obj_BK;
    protected GameObject mGO_Close;
    protected NGUIButtonEvent UIBtn_Close;

    /// <summary>
    /// Starting values only; InitUI replaces all three from the real button positions.
    /// </summary>
    protected Vector3 mVec_Center = new Vector3(0, -59, 0);
    protected Vector3 mVec_Right = new Vector3(100, -59, 0);
    protected Vector3 mVec_Left = new Vector3(-100, -59, 0);

    protected override void OnAwake()
    {
        base.OnAwake();

        PanelID = UIPanelDefine.PanelID.MessageBox;
        mPanelType = UIPanelDefine.PanelType.Prompt;
        TSingleton<UIManager>.Instance.UIPanelHand(PanelID, this);
        SetVisible(false);
    }
    protected override void InitUI()
    {
        base.InitUI();

        // The title label is optional; the message label and the OK and Cancel buttons are used
        // without such a check.
        if (mTran.FindChild("Label_Title"))
        {
            mLabel_Title = mTran.FindChild("Label_Title").GetComponent<UILabel>();
        }

        UILbl_NoteMsg = transform.FindChild("Label_Msg").GetComponent<UILabel>();

        Transform tranOk = transform.FindChild("Button_OK");
        if (null != tranOk)
        {
            NGUIBtn_OK = tranOk.gameObject.GetComponent<NGUIButtonEvent>();
            mLab_Ok = tranOk.FindChild("Label").GetComponent<UILabel>();
        }

        Transform tranCancle = transform.FindChild("Button_Cancle");
        if (null != tranCancle)
        {
            UIBtn_Cancle = tranCancle.gameObject.GetComponent<NGUIButtonEvent>();
            mLab_Cancle = tranCancle.FindChild("Label").GetComponent<UILabel>();
        }

        Transform tranClose = transform.FindChild("Button_Close");
        if (tranClose != null)
        {
            mGO_Close = tranClose.gameObject;
            UIBtn_Close = tranClose.GetComponent<NGUIButtonEvent>();
            // A close button without NGUIButtonEvent gets one added so callbacks can be bound to
            // it; it starts hidden.
            if (UIBtn_Close == null) { UIBtn_Close = tranClose.gameObject.AddComponent<NGUIButtonEvent>(); }
            mGO_Close.SetActive(false);
        }

        Vector3 vecOk = tranOk.transform.localPosition;
        Vector3 vecCancle = tranCancle.transform.localPosition;
        // Whichever button is further right takes the right slot. Example: OK at x=-100 and Cancel
        // at x=100 give left=OK and right=Cancel, with center at their midpoint, x=0.
        if (vecCancle.x > vecOk.x)
        {
            mVec_Right = vecCancle;
            mVec_Left = vecOk;
        }
        else
        {
            mVec_Right = vecOk;
            mVec_Left = vecCancle;
        }
        mVec_Center = (vecCancle + vecOk) / 2;
    }

    public void ShowMessage(ShowBoxData data)
    {

        // Null data just closes the box.
        if (data == null) { OnBtnClosePress(); return; }
        if (mLabel_Title)
        {
            mLabel_Title.text = data.title;
        }
        UILbl_NoteMsg.text = data.message;

        mLab_Ok.text = data.buttonYesName;
        mLab_Cancle.text = data.buttonNoName;

        // Turns the whole box 90 degrees about z, or resets it, so a rotation from an earlier
        // message never carries over.
        transform.localEulerAngles = data.isRotate ? new Vector3(0, 0, 90) : Vector3.zero;

        if (data.isShowNo)
        {
            NGUIBtn_OK.gameObject.SetActive(true);
            UIBtn_Cancle.gameObject.SetActive(true);

            // With two buttons, OK always takes the left slot and Cancel the right, whatever their
            // order in the layout.
            NGUIBtn_OK.transform.localPosition = mVec_Left;
            UIBtn_Cancle.transform.localPosition = mVec_Right;
        }
        else
        {
            NGUIBtn_OK.gameObject.SetActive(true);
            UIBtn_Cancle.gameObject.SetActive(false);

            NGUIBtn_OK.transform.localPosition = mVec_Center;
        }

        // Plain assignment first drops callbacks left by an earlier ShowMessage, then the close
        // action is appended, so each press runs the caller's action and then hides the box.
        NGUIBtn_OK.OnActived = data.actionYes;
        NGUIBtn_OK.OnActived += () => { OnBtnClosePress(); };

        UIBtn_Cancle.OnActived = data.actionNo;
        UIBtn_Cancle.OnActived += () => { OnBtnClosePress(); };

        if (mGO_Close != null)
        {
            mGO_Close.SetActive(data.isShowPanelClose);
            // The corner close button runs the same actionNo callback as Cancel.
            UIBtn_Close.OnActived = data.actionNo;
            UIBtn_Close.OnActived += () => { OnBtnClosePress(); };
        }
    }

    public void OnBtnClosePress()
    {
        // Every close path plays the click sound and hides the panel through UIManager by PanelID.
        SoundManager.Instance.PlaySound("ButtonClick");
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }

    public void OnBtnBkPress(GameObject obj)
    {
        OnBtnClosePress();
    }
}
