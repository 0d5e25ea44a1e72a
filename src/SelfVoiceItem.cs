/*
 * Chat entry for a voice message the local player sent. InitUI finds the widgets, binds the bubble
 * click and wires the sending and failed markers to ReSend. InitDara shows the player's own
 * portrait and the clip length. A click toggles playback through SoundManager together with the
 * sprite animation. The update hook ends the animation after playback stops, using the shared
 * mAudioSource and mIsPlayAnimation.
 */
using UnityEngine;

public class SelfVoiceItem : ChatInterface_S
{
    UISprite mSpr_Portrait = null;
    UISprite mSpr_TextBk = null;
    GameObject mObj_PlaySound = null;
    UILabel mLab_Text = null;
    AudioClip mClip = null;

    AudioSource mAudioSource = null;
    bool mIsPlayAnimation = false;
    UIPlaySpriteAnimation mSpriteAnimation = null;

	protected override void InitUI()
	{
        base.InitUI();

        mTalkType = _talk_content_type_e.E_TALK_CONTENT_TYPE_AUDIO;
        // Own messages take the portrait from the local UserInfo rather than the sender id.
        mSpr_Portrait = mTran.FindChild("Sprite_portrait").GetComponent<UISprite>();
        mSpr_TextBk = mTran.FindChild("Sprite_Labbk").GetComponent<UISprite>();
        mObj_PlaySound = mTran.FindChild("Sprite_PlaySound").gameObject;
        mLab_Text = mTran.FindChild("Label").GetComponent<UILabel>();

        UIEventListener.Get(mSpr_TextBk.gameObject).onClick = ChatContontClick;

        mObj_Sending = mTran.FindChild("Sprite_State").gameObject;
        mObj_SendError = mTran.FindChild("Sprite_Fail").gameObject;
        UIEventListener.Get(mObj_SendError).onClick = ReSend;

        mSpriteAnimation = mObj_PlaySound.GetComponent<UIPlaySpriteAnimation>();
        mObj_Sending.SetActive(false);
        mObj_SendError.SetActive(false);
	}

    public override void InitDara(ChartContent mChartContent)
    {
        base.InitDara(mChartContent);

        // 图片设置
        GlobleConst.SetUserHeadPortaitUnique(mSpr_Portrait.gameObject, (int)TSingleton<User>.Instance.UserInfo.iImageNO);

        // 语音时长
        mClip = mChartContent.mClip;
        if (null != mClip) 
        {
            // The value is whole seconds plus one, so the float still prints as an integer: a 2.3
            // s clip shows 3.
            float length = (int)mClip.length + 1;
            mLab_Text.text = length.ToString();
        }
	}

    protected override void OnProcessUpdate()
    {
        ProcessVoiceAnimation();
    }

    void ProcessVoiceAnimation()
    {
        if (mIsPlayAnimation)
        {
            // This ends the animation when the clip finishes on its own, which the click handler
            // does not notice.
            if (null == mAudioSource || !mAudioSource.isPlaying)
            {
                mSpriteAnimation.End();
                mIsPlayAnimation = false;
            }
        }
    }

    public override void ChatContontClick(GameObject obj)
    {
        if (mClip != null) 
        {
            // isPlaying is false once a clip ends, so the next click plays it again rather than
            // stopping it.
            if (mAudioSource == null || !mAudioSource.isPlaying)
            {
                mAudioSource = SoundManager.Instance.PlayFriendSound(mClip);

                mIsPlayAnimation = true;
                mSpriteAnimation.Play();
            }
            else
            {
                // Stopping through SoundManager keeps the source reference, so the next click
                // finds it not playing and restarts the clip.
                SoundManager.Instance.StopPlayFriendSound(mAudioSource);

                mIsPlayAnimation = false;
                mSpriteAnimation.End();
            }
        }
    }
}
