/*
 * Chat list entry for a voice message from another player. InitUI finds the child widgets and
 * binds a click on the bubble. InitDara sets the sender's portrait and shows the clip length. A
 * click toggles playback through SoundManager together with the sprite animation. The update hook
 * ends the animation once the audio source stops. mAudioSource and mIsPlayAnimation are the state
 * shared between the click handler and that update check.
 */
using UnityEngine;

public class FriendVoiceItem : ChatInterface
{
    UISprite mSpr_Portrait = null;
    UISprite mSpr_TextBk = null;
    GameObject mObj_PlaySound = null;
    GameObject mObj_CheckPoint = null;
    UILabel mLab_Text = null;

    AudioClip mClip = null;
    AudioSource mAudioSource = null;
    bool mIsPlayAnimation = false;
    UIPlaySpriteAnimation mSpriteAnimation = null;

	protected override void InitUI()
	{
        base.InitUI();

        // The base class uses mTalkType to tell the entry kinds apart; this entry is audio.
        mTalkType = _talk_content_type_e.E_TALK_CONTENT_TYPE_AUDIO;
        mSpr_Portrait = mTran.FindChild("Sprite_portrait").GetComponent<UISprite>();
        mSpr_TextBk = mTran.FindChild("Sprite_Labbk").GetComponent<UISprite>();
        mObj_PlaySound = mTran.FindChild("Sprite_PlaySound").gameObject;
        // The check marker stays visible until the first time the clip is played.
        mObj_CheckPoint = mTran.FindChild("Sprite_Check").gameObject;
        mLab_Text = mTran.FindChild("Label").GetComponent<UILabel>();

        mSpriteAnimation = mObj_PlaySound.GetComponent<UIPlaySpriteAnimation>();
        UIEventListener.Get(mSpr_TextBk.gameObject).onClick = ChatContontClick;
	}

    public override void InitDara(ChartContent mChartContent)
    {
        base.InitDara(mChartContent);

        // The portrait is set only when the sender is found in the User cache; otherwise the
        // prefab's sprite stays.
        TUserInfo mOtherPlayerInfo = TSingleton<User>.Instance.GetTUserInfoByID(mChartContent.Uin);
        if (mOtherPlayerInfo != null)
        {
            // 图片设置
            GlobleConst.SetUserHeadPortaitUnique(mSpr_Portrait.gameObject, mOtherPlayerInfo.m_ucImageNo);
        }

        // 语音时长
        mClip = mChartContent.mClip;
        if (null != mClip) 
        {
            // Whole seconds rounded up by truncating and adding one: 2.3 s shows 3, and an exact
            // 2.0 s also shows 3.
            int length = (int)mClip.length + 1;
            mLab_Text.text = length.ToString();
        }
    }

    public override void ChatContontClick(GameObject obj)
    {
        if (mClip != null) 
        {
            // A finished source reports isPlaying false, so the next click starts the clip again
            // instead of stopping it.
            if (mAudioSource == null || !mAudioSource.isPlaying)
            {
                mAudioSource = SoundManager.Instance.PlayFriendSound(mClip);
                // Hides the check marker from the first playback on.
                mObj_CheckPoint.SetActive(false);

                mIsPlayAnimation = true;
                mSpriteAnimation.Play();
            }
            else
            {
                SoundManager.Instance.StopPlayFriendSound(mAudioSource);

                mIsPlayAnimation = false;
                mSpriteAnimation.End();
            }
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
            // This catches playback that ended on its own, which the click handler never sees, so
            // the animation does not keep running.
            if (null == mAudioSource || !mAudioSource.isPlaying) 
            {
                mSpriteAnimation.End();
                mIsPlayAnimation = false;
            }
        }
    }
}
