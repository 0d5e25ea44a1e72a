// A gem on the wall of the gem game: its picture, its fall into a cell and its drop when the wall is knocked down (GameUIManager_12000100).
using UnityEngine;

public class GemManager : MonoBehaviour
{
    /// <summary>
    /// 落到格子所用时间
    /// </summary>
    public float MoveTime = 0.2f;

    private Vector3 mBegin;
    private Vector3 mEnd;
    private float mMoveTime;
    private bool mMoving;

    /// <summary>
    /// 砸墙时的下落
    /// </summary>
    private GameCurve_12000100 mCurve;

    /// <summary>
    /// 设置宝石图片
    /// </summary>
    public void Init(int nFrameRate, string strGemPrefix, UIAtlas atlas)
    {
        UISprite sprite = GetComponent<UISprite>();
        sprite.atlas = atlas;
        sprite.spriteName = strGemPrefix + "01";
        UISpriteAnimation spriteAnimation = GetComponent<UISpriteAnimation>();
        if (null != spriteAnimation)
        {
            spriteAnimation.namePrefix = strGemPrefix;
            spriteAnimation.framesPerSecond = nFrameRate;
            spriteAnimation.enabled = nFrameRate > 0;
        }
    }

    /// <summary>
    /// 从vBegin落到vEnd，bMove为false时直接放到vEnd
    /// </summary>
    public void UpdateObjPos(Vector3 vBegin, Vector3 vEnd, bool bMove = true)
    {
        ClearForce();
        gameObject.SetActive(true);
        mBegin = vBegin;
        mEnd = vEnd;
        mMoveTime = 0;
        mMoving = bMove;
        transform.position = bMove ? vBegin : vEnd;
    }

    /// <summary>
    /// 砸墙：宝石向外掉落
    /// </summary>
    public void UpdateForceEx()
    {
        mMoving = false;
        ClearForce();
        mCurve = gameObject.AddComponent<GameCurve_12000100>();
        mCurve.Angle = Random.Range(-45f, 45f);
    }

    /// <summary>
    /// 回收到宝石池
    /// </summary>
    public void ResetStatus()
    {
        mMoving = false;
        ClearForce();
        gameObject.SetActive(false);
    }

    private void ClearForce()
    {
        if (null != mCurve)
        {
            Destroy(mCurve);
            mCurve = null;
        }
    }

    void Update()
    {
        if (!mMoving)
        {
            return;
        }
        mMoveTime += Time.deltaTime;
        if (mMoveTime >= MoveTime)
        {
            mMoving = false;
            transform.position = mEnd;
            return;
        }
        transform.position = Vector3.Lerp(mBegin, mEnd, mMoveTime / MoveTime);
    }
}
