/*
 * A countdown label that ticks once a second through Invoke, calls the stored handler on reaching
 * zero and then hides itself. Example: StartClock(3, h) shows 3, 2, 1 and 0, calls h and
 * deactivates.
 */
using UnityEngine;

public class UIClock_10301800 : MonoBehaviour {

    public delegate void TimeOutEvent();
    TimeOutEvent OnTimeOut;

    private int ClockTime;
    [SerializeField]
    UILabel Label_ClockTime;

	// Use this for initialization
	void Start () {

	}

    public void ResetTimeOutEvent()
    {
        OnTimeOut = null;
    }

    public void StartClock(int time, TimeOutEvent timeOutEvent)
    {
        Label_ClockTime.text = time.ToString();
        ClockTime = time ;
        // Restarting cancels any running countdown and drops the old handler, so only the latest
        // handler can fire.
        CancelInvoke("ReduceTime");
        OnTimeOut = null;

        if (timeOutEvent != null)
            OnTimeOut = timeOutEvent;
        Invoke("ReduceTime", 1);
    }

    void ReduceTime()
    {
        --ClockTime;
        Label_ClockTime.text = ClockTime.ToString();
        if (ClockTime > 0)
        {
            Invoke("ReduceTime", 1);
        }
        else
        {
            if (OnTimeOut != null)
                OnTimeOut();
            gameObject.SetActive(false);
        }
    }
	
}
