/*
 * RoomAnimationInfo holds a scale and position snapshot. UIRoomAniItem is a room grid cell: Init
 * caches its child widgets once and records its starting transform. SetGridData fills the name,
 * icon and label style by room level. StartMove tweens scale and position linearly in Update, then
 * un-highlights the cell and calls the completion callback. GetRoomAniInfo and SetRoomAniInfo save
 * and restore the recorded start state.
 */
using UnityEngine;

public class RoomAnimationInfo
{
    public Vector3 mScale; 
    public Vector3 mPosition;
}

public class UIRoomAniItem : BaseUIGrid {

    protected UISprite mSprite_RoomBox;
    protected UISprite mSprite_RoomIcon;
    protected UILabel mLabel_RoomName;
    /// <summary>
    /// The label styles for the three room-level tiers that SetGridData chooses between.
    /// </summary>
    public UIGameDefine.LabelData mRoomLevelData1;
    public UIGameDefine.LabelData mRoomLevelData2;
    public UIGameDefine.LabelData mRoomLevelData3;


    //动画变量
    private float mCurTime = 0f;
    private bool isAni = false;
    /// <summary>
    /// This default is overwritten by each StartMove.
    /// </summary>
    private float mDurationTime = 0.4f;

    private float mDeltaTime = 0f;
    private float mRatio = 0f;
    private Vector3 mLocalScale;
    private Vector3 mLocalPosition;

    protected Vector3 mInitScale;
    protected Vector3 mInitPosition = Vector3.zero;

    private Vector3 mTargetScale = Vector3.one;
    private Vector3 mTaregtPosition = Vector3.one;
    private System.Action<UIRoomAniItem> mComplete ;


    protected RoomInfo m_RoomInfo;
    public bool mIsFinish { get; set; }
    protected bool mIsInit = false;
    #region 生命周期
    public virtual void Init()
    {
        // The guard makes Init run only once, whether it is reached through InitUI or called
        // directly.
        if (!mIsInit)
        {
            mIsInit = true;
            mIsFinish = true;

            mSprite_RoomBox = transform.FindChild("Sprite_RoomBox").GetComponent<UISprite>();
            mSprite_RoomIcon = transform.FindChild("Sprite_RoomIcon").GetComponent<UISprite>();
            mLabel_RoomName = transform.FindChild("Label_RoomName").GetComponent<UILabel>();
            // The first Init records the start transform, which GetRoomAniInfo later returns.
            mInitScale = transform.localScale;
            mInitPosition = transform.localPosition;
            
            SetHighLight(false);
        }
    }
	protected override void InitUI () {
        Init();
	}

    /// <summary>
    /// Starts from the current transform, so a call made mid-animation continues from where the
    /// cell is and replaces the earlier callback.
    /// </summary>
    public void StartMove(float durTime, Vector3 scale, Vector3 pos, System.Action<UIRoomAniItem> action = null)
    {
        mIsFinish = false;
        isAni = true;
        mCurTime = 0f;
        mDurationTime = durTime;
        mTargetScale = scale;
        mTaregtPosition = pos;

        mLocalScale = mTran.localScale;
        mLocalPosition = mTran.localPosition;
        mComplete = action;
    }

    #endregion

    #region 外接接口
    public override void SetGridData(object obj)
    {
        // The cast throws if obj is not a RoomInfo.
        m_RoomInfo = (RoomInfo)obj;

        mLabel_RoomName.text = GameManager.Instance.GetRoomName(m_RoomInfo);

        // Level 1 or 2 uses tier 1, level 3 uses tier 2, and higher levels use tier 3 (for
        // example, 4 gives Hall_RoomName2). At 0 or below, the icon gets an empty sprite name and
        // the label style is left alone.
        int levelIndex =  GameManager.Instance.GetRoomLevelIndex(m_RoomInfo.iRoomLevel);
        string roomSprite = string.Empty;
        if (levelIndex > 0)
        {
            if (levelIndex < 3)
            {
                roomSprite = "Hall_RoomName0";
                Debug.LogError(GameManager.Instance.GetRoomName(m_RoomInfo) + " level " + 1);
                UIGameDefine.SetLabelData(mLabel_RoomName, mRoomLevelData1);
            }
            else if (levelIndex == 3)
            {
                roomSprite = "Hall_RoomName1";
                UIGameDefine.SetLabelData(mLabel_RoomName, mRoomLevelData2);
                Debug.LogError(GameManager.Instance.GetRoomName(m_RoomInfo) + " level " + 2);
            }
            else
            {
                roomSprite = "Hall_RoomName2";
                UIGameDefine.SetLabelData(mLabel_RoomName,mRoomLevelData3);
                Debug.LogError(GameManager.Instance.GetRoomName(m_RoomInfo) + " level "+ 3);
            }
            
        }
        mSprite_RoomIcon.spriteName = roomSprite;
        mSprite_RoomIcon.MakePixelPerfect();
        
    }
    #endregion
    #region 游戏组件接口
    public override void SetHighLight(bool isHigh)
    {
        // Highlighted cells draw in white and others in gray.
        mSprite_RoomBox.color = isHigh ? Color.white : Color.gray;
        mSprite_RoomIcon.color =isHigh ? Color.white : Color.gray;
    }
    void AnimationFinish()
    {
        SetHighLight(false);
    }
    #endregion
    #region 

    void Update()
    {
        if (isAni)
        {
            mDeltaTime = Time.deltaTime;
            mCurTime += mDeltaTime;
            // Example: with a duration of 0.4, the ratio is 0.5 after 0.2 s, so the cell is
            // halfway. Vector3.Lerp clamps the ratio, so any overshoot lands exactly on the
            // target.
            mRatio = mCurTime / mDurationTime;

            mTran.localScale = Vector3.Lerp(mLocalScale, mTargetScale, mRatio);
            mTran.localPosition = Vector3.Lerp(mLocalPosition, mTaregtPosition, mRatio);
            
            // When finished, the cell is un-highlighted before the callback receives this item.
            if (mRatio >= 1f)
            {
                isAni = false;
                mIsFinish = true;
                 AnimationFinish();
                if (mComplete != null)
                {
                    mComplete(this);
                }
            }
        }
    }

    public RoomAnimationInfo GetRoomAniInfo()
    {
        
        // Returns the transform recorded at the first Init, not the current one.
        return new RoomAnimationInfo()
        {
            mScale = mInitScale,
            mPosition = mInitPosition
        };
    }

    /// <summary>
    /// Applies the snapshot at once, with no tween, and leaves any running animation untouched.
    /// </summary>
    public void SetRoomAniInfo(RoomAnimationInfo info)
    {
        mTran.localScale = info.mScale;
        mTran.localPosition = info.mPosition;
    }
    #endregion
}
