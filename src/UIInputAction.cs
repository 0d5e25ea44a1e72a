/*
 * Slides the assigned tween between two configured positions, forward on select and back along the
 * same path on deselect.
 */
using UnityEngine;

public class UIInputAction : MonoBehaviour
{
    public TweenPosition MoveTarget;
    public Vector3 vec3_Begin;
    public Vector3 vec3_End;

    void Start()
    {
        if (MoveTarget)
        {
            // Fixes every slide at 0.4 seconds, overriding the tween's own duration.
            MoveTarget.duration = 0.4f;
        }
    }

    public void OnSelectEvent()
    {
        if (MoveTarget)
        {
            MoveTarget.from = vec3_Begin;
            MoveTarget.to = vec3_End;
            MoveTarget.PlayForward();
        }
    }

    public void OnDeselectEvent()
    {
        if (MoveTarget)
        {
            MoveTarget.PlayReverse();
        }
    }
}
