/*
 * Drives a simulated loading bar. PlayLoading resets the slider to zero and works out a fixed step
 * per frame. Update then adds that step every frame until the slider reaches 1, and at that point
 * the finish callback runs once.
 */
using UnityEngine;

namespace Game_12205500
{
    public class BaseUILoading : MonoBehaviour
    {
        public UISlider Progress;
        private float _currV;
        private float _isAdd;
        private bool _isUpdateProgress;
        EventDelegate.Callback _onFinish;
        public void PlayLoading(EventDelegate.Callback onFinish, float time = 1, int count = 100)
        {
            _currV = 0;
            _isUpdateProgress = true;
            // The step per Update call is (1 / count) / time. With the defaults (count 100, time
            // 1) that is 0.01, so the bar fills in about 100 frames. Setting time to 2 halves the
            // step and doubles the frame count.
            _isAdd = (1 - _currV) / count;
            _isAdd = _isAdd / time;
            _onFinish = onFinish;
            if (Progress != null)
            {
                Progress.gameObject.SetActive(true);
                Progress.value = _currV;
            }

        }
        public virtual void Update()
        {
            if (_isUpdateProgress)
            {
                _currV = _currV + _isAdd;
                if (Progress != null)
                {
                    Progress.value = _currV;
                    if (Progress.value >= 1)
                    {
                        _isUpdateProgress = false;
                        if (_onFinish != null)
                        {
                            _onFinish();
                        }
                    }
                }
            }
        }

        public virtual void OnDestory()
        {
            Resources.UnloadUnusedAssets(); 
        } 
    }
}
