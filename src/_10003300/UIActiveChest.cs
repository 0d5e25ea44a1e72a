/*
 * Shows active chest progress as a slider and a total/max label.
 */
using UnityEngine;

namespace _10003300
{
    public class UIActiveChest : MonoBehaviour
    {
        public UISlider Slider_Progress;
        public UILabel Lbl_Progress;

        public void InitActiveChest()
        {
            Slider_Progress.value = 0f;
            Lbl_Progress.text = string.Empty;
        }

        public void UpdateActiveProgress(float fCurAdd, float fCurTotal, int iMaxActiveVal)
        {
            // A max of zero or below shows an empty bar instead of dividing by zero. For example,
            // 30 of 120 gives 0.25 and the label 30/120, and totals above the max clamp to a full
            // bar.
            Slider_Progress.value = iMaxActiveVal > 0 ? Mathf.Clamp01(fCurTotal / iMaxActiveVal) : 0f;
            Lbl_Progress.text = (int)fCurTotal + "/" + iMaxActiveVal;
        }
    }
}
