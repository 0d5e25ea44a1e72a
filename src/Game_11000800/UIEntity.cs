using UnityEngine;

namespace Game_11000800
{
    /// <summary>
    /// A lamp is its background and its light. The run lights and darkens lamps, the winning
    /// lamp keeps blinking with the lamp's TweenAlpha, and the next round shows only backgrounds.
    /// </summary>
    public class UIEntity : MonoBehaviour
    {
        public UISprite Spr_BG;      //灯底
        public UISprite Spr_Light;   //灯光

        public void Flash_Show(bool bShow)
        {
            Spr_BG.gameObject.SetActive(true);
            Spr_Light.gameObject.SetActive(bShow);
        }

        public void PlayLoop()
        {
            Spr_Light.gameObject.SetActive(true);
            TweenAlpha alpha = GetComponent<TweenAlpha>();
            alpha.style = UITweener.Style.PingPong;
            alpha.ResetToBeginning();
            alpha.enabled = true;
        }

        public void OnlyShowBG()
        {
            GetComponent<TweenAlpha>().enabled = false;
            Spr_Light.gameObject.SetActive(false);
            Spr_BG.gameObject.SetActive(true);
        }
    }
}
