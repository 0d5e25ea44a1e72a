/*
 * Tweens this transform's z rotation from its current angle to a target angle, using a curve over
 * a set duration. Play starts each run. A zero duration snaps to the target and fires onFinished.
 * A negative duration snaps silently. A positive duration interpolates until the time factor
 * reaches 1, then fires onFinished. The component disables itself after each run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game_10905800
{
    public class UITurnTable : MonoBehaviour
    {
        [HideInInspector]
        public Vector3 from;
        [HideInInspector]
        public Vector3 to;
        [HideInInspector]
        public float duration = 1.0f;
        [HideInInspector]
        public AnimationCurve animationCurve = new AnimationCurve(
            new Keyframe(0f, 0f, 0f, 1f),
            new Keyframe(1f, 1f, 1f, 0f)
        );

        private float mFactor = 0;

        private Transform mTrans;

        [HideInInspector]
        public List<EventDelegate> onFinished = new List<EventDelegate>();

        public void SetOnFinished(EventDelegate.Callback del)
        {
            EventDelegate.Set(onFinished, del);
        }

        private void Awake()
        {
            mTrans = transform;
        }
        private void Update()
        {
            if (duration <= 0.0f)
            {
                // Only z is compared, but the snap writes all three target angles.
                if (mTrans.localRotation.eulerAngles.z!=to.z)
                {
                    mTrans.localRotation = Quaternion.Euler(to.x, to.y, to.z);                
                }
                // Only an exact zero duration fires the callbacks, so callers use -1 to re-align
                // without triggering a finish.
                if (null != onFinished && duration== 0.0f)
                {
                    EventDelegate.Execute(onFinished);
                }
                enabled = false;
                return;
            }
            mFactor +=RealTime.deltaTime*1.0f / duration;
            if (mFactor >= 1.0f)
            {
                mFactor = 0;
                if (null != onFinished)
                {
                    EventDelegate.Execute(onFinished);
                }
                enabled = false;
                return;
            }
            // Targets may exceed 360; for example, a start of 30 and a target of -1020 make Lerp
            // turn through 1050 degrees backwards, giving multi-lap spins.
            float eval = animationCurve.Evaluate(Mathf.Clamp01(mFactor));
            mTrans.localRotation = Quaternion.Euler(new Vector3(
                Mathf.Lerp(from.x, to.x, eval),
                Mathf.Lerp(from.y, to.y, eval),
                Mathf.Lerp(from.z, to.z, eval)
                ));
        }

        public void Play(float overtime,float endPos)
        {
            duration = overtime;
            // eulerAngles returns 0..360, so the start angle is normalised while the target is
            // not.
            from.z = mTrans.localRotation.eulerAngles.z;
            to.z = endPos;
            mFactor = 0f;
            enabled = true;
            Update();

        }
    }
}
