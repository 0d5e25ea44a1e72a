/*
 * Turns a held press on a bet area into repeated one-chip bets. OnPress, called with the press
 * state, bets at once and zeroes the timer. Update then adds frame time and bets again each time
 * the timer reaches mPressTime. Init must set the area first, or bets go to area 0.
 */
using UnityEngine;

namespace Game_11000800
{
    /// <summary>
    /// Bets one chip on its area on press, then again every mPressTime seconds while held.
    /// </summary>
    public class UIXiaZhu_11000800 : MonoBehaviour
    {
        float mPressTime = 0.22f;      //按压时间
        bool mPress;      //是否按压
        float mCurTime;    //当前累加时间
        int mAreaIndex;    //下注区域

        public void Init(int nAreaIndex)
        {
            mAreaIndex = nAreaIndex;
        }

        void Update()
        {
            if (mPress)
            {
                mCurTime += Time.deltaTime;
                // Holding for 0.5 s bets at 0, about 0.22 and about 0.44 s, three chips. The timer
                // is reset to 0 rather than reduced, so any overshoot in a frame is lost.
                if (mPressTime <= mCurTime)
                {
                    GameUIManager_11000800.Instance.OnBtnBetPress(mAreaIndex, 1);
                    mCurTime = 0;
                }
            }
        }

        //按压回调
        void OnPress(bool bPress)
        {
            mPress = bPress;
            mCurTime = 0;
            if (mPress)
            {
                GameUIManager_11000800.Instance.OnBtnBetPress(mAreaIndex, 1);
            }
        }
    }
}
