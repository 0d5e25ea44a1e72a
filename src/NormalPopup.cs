/*
 * A reusable yes/no dialog that locates its title, message and two buttons under "Content" once,
 * then refills them from a ShowBoxData on each SetPanelData call. Init runs either from Awake or
 * lazily from SetPanelData, guarded by mIsInit, and also measures the two buttons' authored
 * positions so one- and two-button layouts can be applied later. Clicking either button
 * deactivates the popup's GameObject, then invokes the matching callback stored by the latest
 * SetPanelData.
 */
using UnityEngine;

/// <summary>
/// 通用弹出框
/// </summary>
public class NormalPopup : MonoBehaviour {

    private UILabel mLabel_Title;                           //标题Label
    private UILabel mLabel_Message;                         //内容Label
    protected GameObject mGO_Yes;                                //是按钮
    protected GameObject mGO_NO;                              //否按钮

    private NGUIButtonEvent.ButtonEvent mAction_Yes;        //是回调
    private NGUIButtonEvent.ButtonEvent mAction_NO;         //否回调

    private bool mIsInit;

    /// <summary>
    /// Placeholder layout; Init overwrites all three with positions measured from the prefab's
    /// buttons.
    /// </summary>
    private Vector3 mLeftButtonPos = new Vector3(-100, -59, 0);     //左侧按钮位置 
    private Vector3 mRightButtonPos = new Vector3(100, -59, 0);     //右侧按钮位置 
    private Vector3 mCenterButtonPos = new Vector3(0, -59, 0);       //中间位置 

    void Awake()
    {
        // Awake runs only when the GameObject first becomes active, so SetPanelData also checks
        // mIsInit to allow filling a popup that has never been shown.
        if (!mIsInit)
        {
            Init();
        }
    }

    // Use this for initialization
    void Start()
    {
    
    }
    
    // Update is called once per frame
    void Update()
    {
    
    }

    /// <summary>
    /// Child lookups use fixed paths; if a child is missing, FindChild returns null and the chained
    /// call throws.
    /// </summary>
    public virtual void Init()
    {
        Transform tempTran = transform;

        mLabel_Title = tempTran.FindChild("Content/Label_Title").GetComponent<UILabel>();
        mLabel_Message = tempTran.FindChild("Content/Label_Message").GetComponent<UILabel>();
        mGO_Yes = tempTran.FindChild("Content/Button_Yes").gameObject;
        mGO_NO = tempTran.FindChild("Content/Button_No").gameObject;

        // Assigning onClick replaces any earlier handler, so calling Init twice does not make a
        // click fire twice.
        UIEventListener.Get(mGO_Yes).onClick = Button_Yes;
        UIEventListener.Get(mGO_NO).onClick = Button_No;

        mIsInit = true;

        //记录是左右按钮位置
        Vector3 tempPos1 = mGO_Yes.transform.localPosition;
        Vector3 tempPos2 = mGO_NO.transform.localPosition;
        // Sorting the buttons by x means SetPanelData always puts Yes on the left and No on the
        // right, even if the prefab has them the other way round.
        if (tempPos2.x > tempPos1.x)
        {
            mRightButtonPos = tempPos2;
            mLeftButtonPos = tempPos1;
        }
        else
        { 
            mRightButtonPos = tempPos1;
            mLeftButtonPos = tempPos2;
        }
        // Midpoint of the two buttons: for example, (-100,-59,0) and (100,-59,0) give (0,-59,0),
        // where Yes is placed when No is hidden.
        mCenterButtonPos = (tempPos2 + tempPos1) / 2;
    }

    public void Button_Yes(GameObject go = null)
    {
        // The popup hides itself before the callback runs, so a callback that reopens this popup
        // with new data keeps it shown.
        ShowOrHide(false);
        if (mAction_Yes != null)
        {
            mAction_Yes();
        }
    }

    public void Button_No(GameObject go = null)
    {
        ShowOrHide(false);
        if (mAction_NO != null)
        {
            mAction_NO();
        }
    }

    private void ShowOrHide(bool val)
    {
        gameObject.SetActive(val);
    }

    /// <summary>
    /// 设置通用弹出框数据
    /// </summary>
    /// <param name="common"></param>
    public void SetPanelData(ShowBoxData common)
    {
        // Null data returns early, leaving the popup's visibility and contents unchanged.
        if (common == null)
        {
            return;
        }

        if (!mIsInit)
        {
            Init();
        }

        // On a first show, activating the popup triggers Awake, which finds mIsInit already true
        // and skips Init.
        ShowOrHide(true);
        mAction_Yes = null;
        mAction_NO = null;

        mLabel_Title.text = common.title;
        mLabel_Message.text = common.message;
        // Button captions come from a child named Label under each button, looked up again on
        // every call.
        UILabel temLabel = mGO_Yes.transform.FindChild("Label").GetComponent<UILabel>();
        temLabel.text = common.buttonYesName;
        UILabel temLabel2 = mGO_NO.transform.FindChild("Label").GetComponent<UILabel>();
        temLabel2.text = common.buttonNoName;
        mAction_Yes = common.actionYes;
        mAction_NO = common.actionNo;

        //如果只显示一个按钮则，现实在中间
        if (common.isShowNo)
        {
            mGO_Yes.SetActive(true);
            mGO_NO.SetActive(true);
            mGO_Yes.transform.localPosition = mLeftButtonPos;
            mGO_NO.transform.localPosition = mRightButtonPos;
        }
        else 
        {
            mGO_Yes.SetActive(true);
            mGO_NO.SetActive(false);
            mGO_Yes.transform.localPosition = mCenterButtonPos;
        }
    }
}
