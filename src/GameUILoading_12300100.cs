/*
 * Animates a progress slider from 0 to 1 by a fixed step on every frame once PlayLoading starts
 * it. When the slider reaches 1 it stops and calls the stored finish callback once.
 */
using System;
using UnityEngine;

public class GameUILoading_12300100 : MonoBehaviour
{
    public UISlider Progress;

    private float            _currV;
    private float            _isAdd;
    private bool             _isUpdateProgress;
    private EventDelegate.Callback _onFinish;

    public void PlayLoading(EventDelegate.Callback onFinish ,float time = 1 , int count = 100)
    {
        _currV = 0;
        _isUpdateProgress = true;
        // The step is 1 / count / time per frame. With the defaults (count 100, time 1) it is
        // 0.01, so about 100 Update calls fill the slider; time 2 halves it to 0.005.
        _isAdd = ((1 - _currV)) / (count);
        _isAdd = _isAdd / (time);
        _onFinish = onFinish;
      
        if (Progress != null)
        {
            Progress.value = _currV;
        }
    }

    private void Update()
    {
        if (_isUpdateProgress)
        {
            _currV += (_isAdd);
            if (Progress != null)
            {
                Progress.value = _currV;
                if (Progress.value >= 1)
                {
                    // The flag is cleared before the callback runs, so the callback can call
                    // PlayLoading again without the step being added once more in this frame.
                    _isUpdateProgress = false;
                    if (_onFinish != null)
                        _onFinish();
                }
            }
           
        }
    }
}
