// One box of the gem game's score column: the gem, the count and the points, moved along the column (GameUIManager_12000100).
using UnityEngine;

public class UIUserScore : MonoBehaviour
{
    public UISprite Sprite_Gem;
    public UILabel Label_Num;
    public UILabel Label_Score;

    /// <summary>
    /// 每段移动所用时间
    /// </summary>
    public float MoveTime = 0.3f;

    /// <summary>
    /// mBegin and mEnd bound the current leg; mOther is the second leg, taken only while mHasOther
    /// is set.
    /// </summary>
    private Vector3 mBegin;
    private Vector3 mEnd;
    private Vector3 mOther;
    private bool mHasOther;
    private float mMoveTime;
    private bool mMoving;

    /// <summary>
    /// 移出显示区后交回管理器
    /// </summary>
    private bool mCanDelete;

    /// <summary>
    /// Clears mCanDelete, so a reused box is not handed back after its next move unless
    /// SetCanDelete is called again.
    /// </summary>
    public void Init(string strSpriteName, string strNum, string strScore)
    {
        Sprite_Gem.spriteName = strSpriteName;
        Label_Num.text = strNum;
        Label_Score.text = strScore;
        mCanDelete = false;
        gameObject.SetActive(true);
    }

    public void SetCanDelete(bool bCanDelete)
    {
        mCanDelete = bCanDelete;
    }

    public void UpdateObjPos(Vector3 vBegin, Vector3 vEnd)
    {
        mHasOther = false;
        StartMove(vBegin, vEnd);
    }

    /// <summary>
    /// 先移到vEnd，再移到vOther
    /// </summary>
    public void UpdateObjPos(Vector3 vBegin, Vector3 vEnd, Vector3 vOther)
    {
        // mOther and mHasOther are set before StartMove, so the first leg already knows it has a
        // second leg to follow.
        mOther = vOther;
        mHasOther = true;
        StartMove(vBegin, vEnd);
    }

    private void StartMove(Vector3 vBegin, Vector3 vEnd)
    {
        mBegin = vBegin;
        mEnd = vEnd;
        mMoveTime = 0;
        mMoving = true;
        // The box jumps to the start at once, and Update then moves it.
        transform.position = vBegin;
    }

    void Update()
    {
        if (!mMoving)
        {
            return;
        }
        mMoveTime += Time.deltaTime;
        // Motion is linear in elapsed time: with MoveTime 0.3 and 0.15 s gone, the box is halfway.
        // A MoveTime of 0 or less skips straight to the end, so there is no division by zero.
        if (mMoveTime < MoveTime)
        {
            transform.position = Vector3.Lerp(mBegin, mEnd, mMoveTime / MoveTime);
            return;
        }
        transform.position = mEnd;
        if (mHasOther)
        {
            // The flag is cleared first, so the second leg ends the move instead of repeating.
            mHasOther = false;
            StartMove(mEnd, mOther);
            return;
        }
        mMoving = false;
        // The box is handed back to the manager only when the last leg finishes.
        if (mCanDelete)
        {
            GameUIManager_12000100.Instance.DeleteUserScore(this);
        }
    }
}
