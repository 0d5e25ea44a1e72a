// Stand-in for the missing voice-message animation (FriendVoiceItem, SelfVoiceItem): plays the NGUI sprite animation beside it while a voice message plays.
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
