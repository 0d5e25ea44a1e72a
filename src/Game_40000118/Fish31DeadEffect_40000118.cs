/*
 * Stretches a widget from its own position toward a target. It turns the object to face the
 * target, then tweens the widget's width from 0 to the distance over 0.4 seconds. The object
 * destroys itself 3 seconds later.
 */
using System.Linq;
using UnityEngine;

namespace Game_40000118
{
    public class Fish31DeadEffect_40000118 : MonoBehaviour
    {
        public TweenWidth thumbTW;

         void Start()
        {
        }
         void Update()
        {          
        }

        public void InitData(Vector3 targetPos)
        {
            Vector3 noramlMove = (targetPos - transform.localPosition).normalized;
            float rotateAngle = GetFishRotateAngle(noramlMove, transform.parent);

            transform.localEulerAngles = new Vector3(0, 0, rotateAngle);
            thumbTW.from = 0;
            // The distance is cast to int, so the fractional part is dropped.
            thumbTW.to = (int)Vector3.Distance(transform.localPosition, targetPos);
            thumbTW.duration = 0.4f;
            thumbTW.enabled = true;

            Destroy(gameObject, 3);
        }

        /// <summary>
        /// `Vector3.Angle` gives an unsigned 0..180 angle to the parent's right axis, and the angle
        /// to its up axis decides the sign. For example, a straight-down direction gives r = 90 and
        /// angY = 180, so the result is -90.
        /// </summary>
        public float GetFishRotateAngle(Vector3 moveDirection, Transform parentTrans)
        {

            float r = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.right));
            float angY = Vector3.Angle(moveDirection, parentTrans.InverseTransformDirection(Vector3.up));

            if (angY > 90)
            {
                r = -r;
            }

            return r;
        }
    }
}
