/*
 * Runs a countdown on a label using Unity's Invoke: StartClock resets the count and schedules
 * ReduceTime, which reschedules itself each second until the count reaches zero, then calls the
 * stored callback and deactivates the object.
 */
using UnityEngine;

namespace Game_11000800
{
    /// <summary>
    /// Counts down once a second, plays the timer sound in the last five seconds and then hides
    /// itself.
    /// </summary>
    public class UIClock_11000800 : MonoBehaviour
    {
        public delegate void TimeOutEvent();
        TimeOutEvent OnTimeOut;

        int ClockTime;
        [SerializeField]
        UILabel Label_ClockTime;

        public void StartClock(int time, TimeOutEvent timeOutEvent)
        {
            Label_ClockTime.text = time.ToString();
            ClockTime = time;
            // Cancelling first means restarting mid-count leaves one chain of ticks, not two.
            CancelInvoke("ReduceTime");
            OnTimeOut = timeOutEvent;
            Invoke("ReduceTime", 1.0f);
        }

        void ReduceTime()
        {
            ClockTime--;

            // Example: StartClock(3) shows 3, then 2 and 1 with the sound on each tick, then at 0
            // it calls the callback and hides, so the label never shows 0. StartClock(0) times out
            // after one second.
            if (ClockTime > 0)
            {
                if (ClockTime <= 5)
                {
                    GameUIManager_11000800.Instance.TimeSound.Play();
                }
                Label_ClockTime.text = ClockTime.ToString();
                Invoke("ReduceTime", 1.0f);
            }
            else
            {
                if (null != OnTimeOut)
                {
                    OnTimeOut();
                }
                gameObject.SetActive(false);
            }
        }
    }
}
