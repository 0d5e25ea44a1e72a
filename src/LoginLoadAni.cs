/*
 * Login loading panel that registers itself with the UI manager on awake and drives a slider from
 * load progress. It animates trailing dots after the prompt text and swaps in a random tip every
 * few seconds. SetLable starts the dot animation and HidePanel stops it. AddLoadCount records
 * finished panel loads, and SetPregress adds that count to the current fraction.
 */
using System;
using System.Text;
using UnityEngine;

public class LoginLoadAni : BaseUIPanel
{

    #region 成员变量

    protected UILabel mLabel_ResName;
    protected UILabel mLabel_Prompt;
    protected UILabel mLabel_LoadingTip;
    protected UISlider mSliderProgress;
    protected string mTxt;
    /// <summary>
    /// Count of finished preloads. SetPregress treats each one as a whole unit of progress.
    /// </summary>
    protected int m_DoLoadPanel = 0;

    #endregion

    #region 生命周期

    protected override void OnAwake()
    {
        base.OnAwake();
        PanelID = UIPanelDefine.PanelID.LoginLoad;
        mPanelType = UIPanelDefine.PanelType.Prompt;
        TSingleton<UIManager>.Instance.UIPanelHand(PanelID, this);
        SetVisible(false);
    }

    protected override void InitUI()
    {
        base.InitUI();
        mSliderProgress = mTran.FindChild("Ani").GetComponent<UISlider>();
        mLabel_Prompt = mTran.FindChild("Ani/Label").GetComponent<UILabel>();
        mLabel_ResName = mTran.FindChild("Label_ResName").GetComponent<UILabel>();
        mLabel_LoadingTip = mTran.FindChild("Label_LoadingTip").GetComponent<UILabel>();

        mSliderProgress.value = 0;
        m_DoLoadPanel = 0;
    }

    private bool mIsAni;
    private float mCurTime;
    private int mPointCount;
    private float mDisTime = 0.2f;//3个点动画时间间隔
    /// <summary>
    /// Starts equal to mRandomTipTime, so the first Update shows a tip right away instead of after
    /// three seconds.
    /// </summary>
    private float mCurRandom = 3f;
    private float mRandomTipTime = 3f;//随机提示间隔
    private void Update()
    {
        float deltaTime = Time.deltaTime;
        //等待文字动态加点。。。。
        if (mIsAni)
        {
            mCurTime += deltaTime;
            // Dots cycle through 0 to 3. With mDisTime at 0.2, an mCurTime of 0.9 gives 4
            // intervals and 4 % 4 = 0 dots, and 1.0 gives 5 % 4 = 1 dot.
            mPointCount = (int)(mCurTime / mDisTime);
            mPointCount = mPointCount % 4;
            StringBuilder mStr = new StringBuilder();
            mStr.Append(mTxt);
            for (int i = 0; i < mPointCount; i++)
            {
                mStr.Append(".");
            }
            mLabel_Prompt.text = mStr.ToString();
        }

        mCurRandom += deltaTime;
        if (mCurRandom >= mRandomTipTime)
        {
            SetRandomTip();
            mCurRandom = 0;
        }
    }

    #endregion

    #region API

    public void AddLoadCount()
    {
        m_DoLoadPanel++;
    }

    /// <summary>
    /// 进度条
    /// </summary>
    /// <param name="mpregress"></param>
    public virtual void SetPregress(float mpregress,bool isLoadHallAsset = false)
    {
        if (mpregress > 1.0f || mpregress < 0.0f)
        {
            return;
        }

        // Without isLoadHallAsset, the slider spans all preload entries. With 4 entries in
        // mUIPreLoad, 2 finished and 0.5 done on the current one, it shows 2.5 / 4 = 0.625.
        if (isLoadHallAsset)
        {
            mSliderProgress.value = mpregress;
        }
        else
            mSliderProgress.value = (mpregress + m_DoLoadPanel) / (TSingleton<PreLoadMgr>.Instance.mUIPreLoad.Count + 0.0f);
    }

    /// <summary>
    /// 文字
    /// </summary>
    public void SetLable(string str, string loadResName = "")
    {
        mLabel_Prompt.pivot = UIWidget.Pivot.Center;
        mTxt = str;
        mLabel_Prompt.text = mTxt;
        mLabel_ResName.text = loadResName;
        // Turns on the dot animation in Update. mCurTime is not reset here, so the dot phase
        // continues from where it was unless HidePanel ran first.
        mIsAni = true;
        mLabel_Prompt.pivot = UIWidget.Pivot.Left;;
    }

    #endregion

    #region override

    public override void HidePanel(System.Action action = null)
    {
        // Stops the dots and resets their phase, so the next SetLable starts with no dots.
        mIsAni = false;
        mCurTime = 0;
        base.HidePanel(action);
    }


    public override void ShowPanel(System.Action action = null)
    {
        // Guards against the slider not yet having been found by InitUI.
        if(mSliderProgress)
            mSliderProgress.value = 0;
        base.ShowPanel(action);
    }

    #endregion

    #region 私有方法

    private void SetRandomTip()
    {
        // The tip is a text key that TextManager resolves into the displayed string.
        string mTip = TSingleton<DataCenterMgr>.Instance.GetRandomTip();
        mLabel_LoadingTip.text = TextManager.GetTextByKey(mTip);
    }

    #endregion

}
