/*
 * Cycles three transforms through four vertical slots at y = -45, 0, 45 and 90. All three move
 * toward their target slot by a curve-scaled step each frame. Whenever the watched transform
 * (stopindex) arrives, all three shift up one slot, and the one leaving the top reappears at the
 * bottom. Once the time factor reaches 0.98 and the watched transform is in slot 1 (y = 0),
 * onFinished fires and the component disables itself. GameOpenPrize sets the watched transform and
 * the duration, then restarts the cycle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game_10905800
{
    public class UITurnCtrl : MonoBehaviour
    {
        public Transform[] mTrans;
        private float mFactor = 0.0f;
        [HideInInspector]
        public float duration = 1.0f;
        [HideInInspector]
        public AnimationCurve animationCurve = new AnimationCurve(
            new Keyframe(0f, 0f, 0f, 1f),
            new Keyframe(1f, 1f, 1f, 0f)
        );

        private int[] posindex = new int[3];
        private Vector3[] position = new Vector3[4];
        private int stopindex = -1;

        [HideInInspector]
        public List<EventDelegate> onFinished = new List<EventDelegate>();
        private float WaiteEnd = 6.5f;
        private float TurnTime = 3.5f;

        public void SetOnFinished(EventDelegate.Callback del)
        {
            EventDelegate.Set(onFinished, del);
        }

        private void Awake()
        {
            for (int i = 0; i < position.Length; ++i)
            {
                position[i] = new Vector3(0f, (i - 1) * 45f, 0f);
            }
            for (int i = 0; i < 3; ++i)
            {
                posindex[i] = i;
                mTrans[i].localPosition = position[posindex[i]];
            }
        }
        private void Update()
        {
            mFactor += RealTime.deltaTime * 1.0f / duration;
            // The factor is clamped to 0.98, and the curve value is scaled so each frame moves at
            // most 8 units.
            float delta = animationCurve.Evaluate(Mathf.Clamp(mFactor, 0.0f, 0.98f)) * 8;
            Vector3 vect;
            for (int i = 0; i < 3; ++i)
            {
                mTrans[i].localPosition = Vector3.MoveTowards(mTrans[i].localPosition, position[posindex[i]], delta);
            }

            bool finish = false;
            vect = position[posindex[stopindex]] - mTrans[stopindex].localPosition;
            if (vect.sqrMagnitude < 0.1f)
            {
                finish = (mFactor >= 0.98f && posindex[stopindex] == 1);
                for (int i = 0; i < 3;++i )
                {
                    mTrans[i].localPosition = position[posindex[i]];
                    // Slot 3 wraps to 0. That item is placed at y = -45 and then aimed at slot 1,
                    // so items travel upward and re-enter from below.
                    posindex[i] =  (posindex[i] += 1) % 4;
                    if ( posindex[i] == 0 )
                    {
                        mTrans[i].localPosition = position[posindex[i]];
                        posindex[i] = 1;
                    }
                }
            }
            if (finish)
            {
                if (onFinished != null)
                {
                    EventDelegate.Execute(onFinished);
                }
                enabled = false;
            }
        }
        public void GameOpenPrize(OpenPrise Prise)
        {
            stopindex = Mathf.Abs(Prise.chZXHIndex % 3);
            // For example, 20 s left gives 20 - 6.5 - 8 = 5.5 s. Anything over 7 s becomes 7 s,
            // and 3 s or less becomes 0.1 s.
            duration = Prise.iLeaveTime/1000 - WaiteEnd - 8f;

            if (7 < duration)
            {
                duration = 7.0f;
            }else if (duration <= 3)
            {
                duration = 0.1f;
            }
            mFactor = 0;
            enabled = true;
            // Update is called immediately so the first step happens in the same frame.
            Update();
        }
    }
}
