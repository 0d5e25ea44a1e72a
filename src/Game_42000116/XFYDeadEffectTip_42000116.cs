/*
 * Shows a fish death popup. Show fills in the base rate, score and fish sprite, and Start spawns a
 * vortex effect under the popup. When the fade tween finishes, the object is destroyed one second
 * later.
 */
using UnityEngine;
namespace Game_42000116
{
    /// <summary>
    /// 幸运鱼死亡展示
    /// </summary>
    public class XFYDeadEffectTip_42000116 : MonoBehaviour
    {
        public TweenAlpha thisTA;
        public UILabel baseRateTxt;
        public UILabel scoreTxt;
        public UISprite fishSprite;
        private void Start()
        {
            thisTA.SetOnFinished(DestroyThis);
            Transform vortex = Instantiate(GamePoolManager_42000116.Instance.XFY_VortexPrefab) as Transform;
            vortex.parent = transform;
            vortex.localPosition = Vector3.zero;
            vortex.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			// The vortex sits at this object's origin, scaled by 1.5 and turned 90 degrees about
			// z.
			vortex.localEulerAngles = new Vector3 (0f, 0f, 90);
        }
        private void Update()
        {
        }
        public void Show(int baseRate, int score, int fishId)
        {
            baseRateTxt.text = baseRate.ToString();
            scoreTxt.text = score.ToString();
            // The id is padded to at least two digits, so fish id 7 maps to UI_Game_Fish07.
            fishSprite.spriteName = "UI_Game_Fish" + fishId.ToString("00");
        }
        private void DestroyThis()
        {
            Destroy(gameObject,1);    
        }
    }
}
