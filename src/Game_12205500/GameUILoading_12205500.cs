/*
 * Loading screen that swaps the progress slider and a tip object: showing the tip hides the
 * slider, and hiding it shows the slider.
 */
using UnityEngine;

namespace Game_12205500
{
    public class GameUILoading_12205500 : BaseUILoading
    {
        public GameObject Tip;

        public void UpdateActiveStateTip(bool isActive)
        {
            if (Progress != null)
            {
                Progress.gameObject.SetActive(!isActive);
            }
            UICommonHelp.SetActiveStatus(isActive, Tip);
        }
    }
}
