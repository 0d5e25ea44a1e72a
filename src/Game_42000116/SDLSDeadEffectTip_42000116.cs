/*
 * Shows a tip with a base rate and a marker that moves to each reported world position, numbering
 * the reports. ShowScore fades in the score, and three seconds later the whole tip starts to fade.
 */
using UnityEngine;

namespace Game_42000116
{
    public class SDLSDeadEffectTip_42000116 : MonoBehaviour
    {
        public UILabel baseRateTxt;
        public UILabel scoreTxt;
        public TweenAlpha scoreTA;
        public TweenAlpha thisTA;
        public TweenAlpha tipsTA;
        public UILabel tipsTxt;
        private int tipsCount = 0;
        void Start()
        {
            // Adds a fire effect at a fixed offset under the base-rate label's parent.
            Transform firePrefab = Instantiate(GamePoolManager_42000116.Instance.SDLS_Fire_0Prefab) as Transform;
            firePrefab.parent = baseRateTxt.transform.parent;
            firePrefab.localPosition = new Vector3(2, 148, 0);
            firePrefab.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            firePrefab.localEulerAngles = Vector3.zero;
        }

        void Update()
        {

        }

        public void Show(int baseRate)
        {
            baseRateTxt.text = baseRate.ToString();
            // Resetting the count makes the first SetTipLocation call show 1.
            tipsCount = 0;
        }

        public void ShowScore(int score)
        {
            scoreTA.enabled = true;
            scoreTxt.text = score.ToString();
            Invoke("HideThis", 3f);
        }

        void HideThis()
        {
            thisTA.enabled = true;
        }

        public void SetTipLocation(Vector3 pos)
        {
            // Converts the world position into this tip's local space before placing the marker.
            tipsTA.transform.localPosition = transform.InverseTransformPoint(pos);
            tipsCount += 1;
            tipsTxt.text = tipsCount.ToString();
        }
        public void HideTips()
        {
            tipsTA.enabled = true;
        }
    }
}
