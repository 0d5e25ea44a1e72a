// One car icon of the wheel's ring: its light on, off or blinking (BlinkController, CommonTool, GameMainView_12200100).
using UnityEngine;

namespace Game_12200100
{
    public class BlinkCarIcon : MonoBehaviour
    {
        public GameObject Light;

        /// <summary>
        /// 剩余的亮灭次数，-1为一直闪烁
        /// </summary>
        private int mBlinkCount;

        public void SetLight(bool bLight)
        {
            Light.SetActive(bLight);
        }

        /// <summary>
        /// 闪烁count次（-1为一直闪烁），每次亮或灭time秒，delay秒后开始
        /// </summary>
        public void PlayIconBlink(int count, float time, float delay)
        {
            StopIconBlink();
            mBlinkCount = count < 0 ? -1 : count * 2;
            SetLight(true);
            InvokeRepeating("Blink", delay + time, time);
        }

        public void StopIconBlink()
        {
            CancelInvoke("Blink");
            SetLight(false);
        }

        private void Blink()
        {
            SetLight(!Light.activeSelf);
            if (mBlinkCount > 0 && --mBlinkCount == 0)
            {
                CancelInvoke("Blink");
                SetLight(true);
            }
        }
    }
}
