/*
 * Turns a held press into repeated calls. The callback fires once on press and then every 0.22
 * seconds while the press is held, so holding for half a second fires it three times. Nothing
 * fires until Init supplies the callback.
 */
using UnityEngine;

public class UIXiaZhu_10901800 : MonoBehaviour
{
    private bool mPress = false;
    private float mCurTime = 0.0f;
    private float mPressTime = 0.22f;
    public delegate void PressOnCallBack();
    private PressOnCallBack _callBack = null;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (mPress)
        {
            mCurTime += Time.deltaTime;
            if (mPressTime <= mCurTime)
            {
                if (_callBack != null) { _callBack(); }
                mCurTime = 0.0f;
            }
        }
    }

    void OnPress(bool bPress)
    {
        mPress = bPress;
        if (mPress)
        {
            mCurTime = 0.0f;
            if (_callBack != null) { _callBack(); }
        }
        else { mCurTime = 0.0f; }
    }

    public void Init(PressOnCallBack callBack)
    {
        _callBack = callBack;
    }
}
