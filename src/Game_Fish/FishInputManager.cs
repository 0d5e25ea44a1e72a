/*
 * Turns pointer input into game events, polling a single touch each LateUpdate through
 * CheckPhoneInput. On a press it raycasts the UI layer first. Hits on the turret base or the
 * retract button record the start point, so the release can be read as a swipe. Every press except
 * one on the shoot-touch object counts as UI and stops there. Presses on the shoot-touch object
 * that miss fish feed the tap timing for EventFastTouch, and holding one for over five seconds
 * raises EventLongTouch. Init supplies the three UI objects, and ResetFastTouch makes the next tap
 * restart the timing.
 */
using System;
using UnityEngine;
namespace Game_Fish
{
    public class FishInputManager : MonoBehaviour
    {
        /// <summary>
        /// Minimum swipe length in screen pixels along the dominant axis; a move of exactly 20 px
        /// or less fires nothing.
        /// </summary>
        const int Valisd_Slide_Distance = 20;
         
        /// <summary>
        /// True from a press that reached the tap logic until release or until EventLongTouch
        /// fires; hold time only accrues while it is set.
        /// </summary>
        bool is_mouse_down = false;
        Vector3 mouse_down_pos = Vector3.zero;
        /// <summary>
        /// Seconds held since such a press; reset on release and after EventLongTouch.
        /// </summary>
        public float touch_time = 0.0f;
        /// <summary>
        /// Realtime of the previous counted tap, where 0 means no tap is pending; the next tap
        /// measures its gap from it.
        /// </summary>
        public float last_touch_time = 0.0f;
        /// <summary>
        /// Set by IsTouchUI when a press hits a direct child of the turret base, and cleared after
        /// the vertical swipe check on release.
        /// </summary>
        bool is_touch_pao_zuo = false;
        bool is_touch_retract = false; // 收缩按钮
        GameObject pao_zuo;
        GameObject retract_btn_obj; // 收炮按钮
        GameObject shoot_touch_obj; // 触碰射击
        /// <summary>
        /// When set, the next tap only clears last_touch_time and raises no event, and then the
        /// flag resets.
        /// </summary>
        bool need_reset_fast_touch = false;
        /// <summary>
        /// 触摸事件 如炮座滑动
        /// </summary>
        public event Action<bool> EventTouchMove;
        /// <summary>
        /// Raised once after a tap-path press is held for more than five seconds.
        /// </summary>
        public event Action EventLongTouch;
        /// <summary>
        /// Raised with true when two taps come less than 0.2 s apart and with false when less than
        /// 3 s apart. While it has no subscriber, no tap timing is recorded at all.
        /// </summary>
        public event Action<bool> EventFastTouch;
        /// <summary>
        /// Raised with true for a leftward swipe and false for a rightward one that started on the
        /// retract button.
        /// </summary>
        public event Action<bool> EventTouchRetract;

        public void Init(GameObject _pao_zuo, GameObject _retract_btn_obj, GameObject _shoot_touch_obj)
        {
            pao_zuo = _pao_zuo;
            retract_btn_obj = _retract_btn_obj;
            shoot_touch_obj = _shoot_touch_obj;
        }
        public void ResetFastTouch()
        {
            // Only sets a flag; the actual reset happens on the next tap that reaches the timing
            // code.
            need_reset_fast_touch = true;
        }
        void LateUpdate()
        {
            CheckPhoneInput();
        }
        public bool IsTouchUI()
        {
			// Uses Input.mousePosition on the touch path too, relying on Unity's default mouse
			// simulation from the first touch.
			Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Only colliders on the Game_UI layer within 3000 units count.
            if (Physics.Raycast(ray, out hit, 3000, 1 << LayerMask.NameToLayer("Game_UI")))
            {
                // The shoot-touch area is the one UI hit treated as not-UI, which lets presses on
                // it go on to the fish and tap checks.
                if (hit.collider.gameObject == shoot_touch_obj)
                {
                    return false;
                }
                // Until Init supplies the turret base, any UI hit returns true without setting the
                // swipe flags.
                if (pao_zuo == null) // 此时UI层不完善
                {
                    return true;
                }
                // Only direct children of the turret base match; deeper descendants do not set the
                // flag.
                if (hit.collider.transform.parent == pao_zuo.transform)//炮座
                {
                    is_touch_pao_zuo = true;
                }
                if (hit.collider.transform == retract_btn_obj.transform) // 收炮按钮
                {
                    is_touch_retract = true;
                }
            }
            // Reached both after a UI hit and when the ray hits no Game_UI collider, so a press on
            // empty space also counts as UI.
            return true;
        }

        /// <summary>
        /// Uses the same ray, but only the Fish layer. Presses that hit a fish return early, so the
        /// fish layer handles the shot and no tap timing runs.
        /// </summary>
        public bool IsTouchFish()
        {
			Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 3000, 1 << LayerMask.NameToLayer("Fish")))
            {
                return true;
            }
            return false;

        }
        private void Test()
        {
			Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 3000))
            {
                Debug.Log("触摸到的是：" + hit.collider.name);
            }
        }
        /// <summary>
        /// Mouse-button counterpart of CheckPhoneInput, with Fire1 down and up in place of touch
        /// Began and Ended; each step matches the touch version.
        /// </summary>
        void CheckEditorInput()
        {
            if (Input.GetButtonDown("Fire1"))
            {
                if (IsTouchUI())
                {
                    if (is_touch_pao_zuo)
                    {
                        //记录触控点 滑动方向
                        mouse_down_pos = Input.mousePosition;
                    }
                    if (is_touch_retract)
                    {
                        mouse_down_pos = Input.mousePosition;
                    }
                    return;
                }
                else
                {
                    if (IsTouchFish())
                    { // 鱼层射击交互
                        return;
                    }

                    is_mouse_down = true;
                    if (EventFastTouch != null)
                    {
                        if (need_reset_fast_touch)
                        {
                            last_touch_time = 0.0f;
                            need_reset_fast_touch = false;
                        }
                        else
                        {
                            float current_time = Time.realtimeSinceStartup;
                            float gap_time = current_time - last_touch_time;
                            // Same tap-gap rules as the touch path, traced there.
                            if (last_touch_time != 0.0f)
                            {
                                //连击检测
                                if (gap_time < 0.2f)
                                {
                                    last_touch_time = 0.0f;
                                    EventFastTouch(true);
                                }
                                else if (gap_time < 3.0f)
                                { // 单击检测 直接射击
                                    last_touch_time = 0.0f;
                                    EventFastTouch(false);
                                }
                                else
                                {
                                    last_touch_time = Time.realtimeSinceStartup;
                                }
                            }
                            else
                            {
                                last_touch_time = Time.realtimeSinceStartup;
                            }
                        }
                    }
                }
            }
            if (Input.GetButtonUp("Fire1"))
            {
                is_mouse_down = false;
                touch_time = 0.0f;
                // mouse_down_pos is only set by presses on the turret base or the retract button;
                // this gap is used only when one of those flags is set.
                Vector3 gap_pos = Input.mousePosition - mouse_down_pos;
                if (is_touch_pao_zuo)
                {
                    if (Mathf.Abs(gap_pos.x) < Mathf.Abs(gap_pos.y))//　上下滑动
                    {
                        if (EventTouchMove == null)
                        {
                            // Returning here also skips the flag reset below and the whole retract
                            // check for this release.
                            return;
                        }
                        if (gap_pos.y > Valisd_Slide_Distance)
                        {
                            EventTouchMove(false);
                        }
                        else if (gap_pos.y < -Valisd_Slide_Distance)
                        {
                            EventTouchMove(true);
                        }
                    }

                    is_touch_pao_zuo = false;
                }

                if (is_touch_retract)
                {
                    if (Mathf.Abs(gap_pos.x) > Mathf.Abs(gap_pos.y))//　左右滑动
                    {
                        if (EventTouchRetract == null)
                        {
                            return;
                        }
                        if (gap_pos.x > Valisd_Slide_Distance)
                        {
                            EventTouchRetract(false);
                        }
                        else if (gap_pos.x < -Valisd_Slide_Distance)
                        {
                            EventTouchRetract(true);
                        }
                    }


                    is_touch_retract = false;
                }
            }
            if (is_mouse_down)
            {
                if (EventLongTouch != null)
                {
                    touch_time += Time.deltaTime;
                    if (touch_time > 5.0f)
                    {
                        is_mouse_down = false;
                        touch_time = 0;
                        EventLongTouch(); // 射击
                    }
                }
            }

        }

        void CheckPhoneInput()
        {
            // Only single-finger input is handled. With zero or several touches nothing changes
            // this frame, hold timing included.
            if (Input.touchCount == 1)
            {
                // Began: the press is classified by the UI raycast first, then the fish raycast,
                // then the tap timing.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    if (IsTouchUI())
                    {
                        if (is_touch_pao_zuo)
                        {
                            // Start point for the swipe test on release.
                            mouse_down_pos = Input.GetTouch(0).position;
                        }
                        if (is_touch_retract)
                        {
                            mouse_down_pos = Input.GetTouch(0).position;
                        }
                        // UI presses never start hold timing or tap timing.
                        return;
                    }
                    else
                    {
                        if (IsTouchFish())
                        { // 鱼层射击交互
                            return;
                        }
                        is_mouse_down = true;
                        if (EventFastTouch != null)
                        {
                            // A pending reset uses up this tap: the reference time is cleared and
                            // no event fires, so timing starts over with the next tap.
                            if (need_reset_fast_touch)
                            {
                                last_touch_time = 0.0f;
                                need_reset_fast_touch = false;
                            }
                            else
                            {
                                float current_time = Time.realtimeSinceStartup;
                                float gap_time = current_time - last_touch_time;
                                // Example: with a previous tap at 10.0 s, a tap at 10.15 s gives a
                                // gap of 0.15 and raises EventFastTouch(true). A tap at 11.0 s
                                // raises false, and one at 14.0 s raises nothing and becomes the
                                // new reference. Each event clears the reference, so the tap after
                                // it only starts a new pair.
                                if (last_touch_time != 0.0f)
                                {
                                    //连击检测
                                    if (gap_time < 0.2f)
                                    {
                                        last_touch_time = 0.0f;
                                        EventFastTouch(true);
                                    }
                                    else if (gap_time < 3.0f)
                                    { // 单击检测 直接射击
                                        last_touch_time = 0.0f;
                                        EventFastTouch(false);
                                    }
                                    else
                                    {
                                        last_touch_time = Time.realtimeSinceStartup;
                                    }
                                }
                                else
                                {
                                    last_touch_time = Time.realtimeSinceStartup;
                                }
                            }
                        }
                    }
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Ended: hold timing stops, and a swipe that began on the turret base or the
                    // retract button is classified.
                    is_mouse_down = false;
                    touch_time = 0;
                    // The Vector2 touch position is widened to a Vector3 with z 0 so it can be
                    // subtracted from the stored start point.
                    Vector3 gap_pos = (Vector3)Input.GetTouch(0).position - mouse_down_pos;
                    if (is_touch_pao_zuo)
                    {
                        // Vertical only when the move in y exceeds the move in x, with screen y
                        // growing upward. For example, a gap of (5, -30) is a downward swipe and
                        // raises EventTouchMove(true), while (30, 25) fires nothing.
                        if (Mathf.Abs(gap_pos.x) < Mathf.Abs(gap_pos.y))//　上下滑动
                        {
                            if (EventTouchMove == null)
                            {
                                return;
                            }
                            if (gap_pos.y > Valisd_Slide_Distance)
                            {
                                EventTouchMove(false);
                            }
                            else if (gap_pos.y < -Valisd_Slide_Distance)
                            {
                                EventTouchMove(true);
                            }
                        }
                        // Cleared after every turret-base release, whether or not it was a swipe.
                        is_touch_pao_zuo = false;
                    }

                    if (is_touch_retract)
                    {
                        // Horizontal only when the move in x exceeds the move in y. For example, a
                        // gap of (-40, 10) raises EventTouchRetract(true).
                        if (Mathf.Abs(gap_pos.x) > Mathf.Abs(gap_pos.y))//　左右滑动
                        {
                            if (EventTouchRetract == null)
                            {
                                return;
                            }
                            if (gap_pos.x > Valisd_Slide_Distance)
                            {
                                EventTouchRetract(false);
                            }
                            else if (gap_pos.x < -Valisd_Slide_Distance)
                            {
                                EventTouchRetract(true);
                            }
                        }


                        is_touch_retract = false;
                    }
                }
                // This check sits inside touchCount == 1, so hold time pauses while a second
                // finger is down. Past 5 s the flag clears, so EventLongTouch fires once per
                // press.
                if (is_mouse_down)
                {

                    if (EventLongTouch != null)
                    {
                        touch_time += Time.deltaTime;
                        if (touch_time > 5.0f)
                        {
                            is_mouse_down = false;
                            touch_time = 0;
                            EventLongTouch(); // 射击
                        }
                    }
                }
            }

        }
    }
}
