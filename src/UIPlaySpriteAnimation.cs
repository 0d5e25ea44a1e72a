/*
 * Lets other code start or pause the UISpriteAnimation on the same object, which Awake looks up
 * once, so calling Play before Awake has no animation to use.
 */
using UnityEngine;

public class UIPlaySpriteAnimation : MonoBehaviour
{
    private UISpriteAnimation mSpriteAnimation;

    void Awake()
    {
        mSpriteAnimation = GetComponent<UISpriteAnimation>();
    }

    public void Play()
    {
        mSpriteAnimation.Play();
    }

    public void End()
    {
        mSpriteAnimation.Pause();
    }
}
