/*
 * Turns holding a bet button into repeated bets. Pressing calls OnBetBtnPress at once, and while
 * the button is held Update calls it again each time 0.22 s accumulates, so a 0.5 s hold gives
 * three bets.
 */
using UnityEngine;
using System.Timers;

public class UIXiaZhu_11301800 : MonoBehaviour
{
    float mPressTime = 0.22f;      //按压时间
    bool mPress;      //是否按压
    float mCurTime;    //当前累加时间
    GameUIManager_11301800 _gameUI;	//押注脚本

    void Start()
    {
        _gameUI = GameUIManager_11301800.Instance;
    }

    void Update()
    {
        if (mPress)
        {
            mCurTime += Time.deltaTime;
            if (mPressTime <= mCurTime)
            {
                if (_gameUI)
                {
                    _gameUI.OnBetBtnPress(this.gameObject);
                }
                // Resetting the timer after each call keeps the repeat interval at mPressTime.
                mCurTime = 0;
            }
        }
    }

    //按压回调
    void OnPress(bool bPress)
    {
        mPress = bPress;
        if (mPress)
        {
            mCurTime = 0;
            if (_gameUI)
            {
                _gameUI.OnBetBtnPress(this.gameObject);
            }
        }
        else
        {
            mCurTime = 0;
        }
    }
}
