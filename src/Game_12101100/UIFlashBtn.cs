/*
 * Makes a control flash by turning a ping-pong TweenAlpha on and off. The tween is found or added
 * on first use, and hovering over or pressing the control stops the flashing.
 */
using UnityEngine;

/***************可通过脚本调用停止闪烁 StopFlash()  StartFlash()***************/
// 按钮闪烁控件
// 这里只是控制TweenAlpha的开关已达到闪烁的目的.
namespace Game_12101100
{
    public class UIFlashBtn : MonoBehaviour {
        /// <summary>
        /// When this is assigned in the inspector, the Alpha getter returns it unchanged, so the
        /// defaults below are never applied to it.
        /// </summary>
        public TweenAlpha mAlpha;
        public TweenAlpha Alpha
        {
            get{
                if (null != mAlpha)
                {
                    return mAlpha;
                }
                // Only a tween found or added here gets the defaults: alpha 0.5 to 1 over 0.5 s,
                // ping-pong, which gives a 1 s full pulse.
                mAlpha = GetComponent<TweenAlpha>();
                if(null == mAlpha)
                {
                    mAlpha = gameObject.AddComponent<TweenAlpha>();
                }
                mAlpha.from = 0.5f;//初始化这些参数.
                mAlpha.to = 1f;
                mAlpha.duration = 0.5f;
                mAlpha.style = UITweener.Style.PingPong;	
                return mAlpha;
            }
        }
        #region override UI Method 重载UI事件，如果需要进入按钮就停止闪烁则重载.
        /// <summary>
        /// NGUI sends OnHover and OnPress to the object; the first hover or press turns the tween
        /// off until StartFlash is called.
        /// </summary>
        protected void OnHover(bool isOver){
            if(isOver){
                Alpha.enabled = false;
            }
        }
        protected void OnPress(bool isPressed){
            if(isPressed){
                Alpha.enabled = false;		  	
            }
        }
        #endregion
        /// <summary>
        /// 单独控制的 启用方法.
        /// </summary>
        public void StartFlash()
        {
            Alpha.enabled = true;
            // Restarting from the beginning makes each flash begin at the from alpha.
            Alpha.ResetToBeginning();
        }
        
        /// <summary>
        /// 禁用方法.
        /// </summary>
        public void StopFlash()
        {
            Alpha.enabled = false;
        }
    }
}
