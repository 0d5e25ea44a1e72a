/*
 * Volume settings popup with two NGUI sliders backed by the GameSet values. When a slider drag
 * ends or OK is pressed, both values are saved to PlayerPrefs and copied into GameSet, and the
 * popup fades out. OnClosePress then deactivates it and rewinds both tweens, so ShowGameSet can
 * replay the scale-in.
 */
using UnityEngine;
using System.Collections;

public class UIGameSet_old : MonoBehaviour
{

    public UISlider Slider_GameMusic;
    /// <summary>
    /// 音量Slider
    /// </summary>	
    public UISlider Slider_BGMusic;

    public UIButton UIBtn_BackGround;
    public UIButton UIBtn_Ok;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null whenever no live instance exists.
    /// </summary>
    public static UIGameSet_old instance;
    private TweenAlpha mTweenAlpha;
    private TweenScale mTweenScale;


    void Awake()
    {
        instance = this;
        mTweenAlpha = this.transform.GetComponent<TweenAlpha>();
        mTweenScale = this.transform.GetComponent<TweenScale>();
    }
    void OnDestroy()
    {
        instance = null;
    }
    IEnumerator Start()
    {

        // Button and slider wiring waits until the end of the first frame; the sliders start from
        // the current GameSet volumes.
        yield return new WaitForEndOfFrame();
        if (UIBtn_BackGround)
        {
            // Tapping the background closes at once, with no save and no fade.
            EventDelegate.Set(UIBtn_BackGround.onClick, OnClosePress);
        }
        if (UIBtn_Ok)
        {
            EventDelegate.Set(UIBtn_Ok.onClick, OnBtnConfirm);
        }
        Debug.LogError("   GameMusicVolume:" + GameSet.GameMusicVolume + "  BGMusicVolume:" + GameSet.BGMusicVolume);
        Slider_GameMusic.value = GameSet.GameMusicVolume;
        Slider_BGMusic.value = GameSet.BGMusicVolume;

        // Saving happens only when a drag ends, not while the knob moves.
        Slider_GameMusic.onDragFinished = OnSliderGameMusicFinish;
        Slider_BGMusic.onDragFinished = OnSliderMusicFinish;
    }

    void OnSliderGameMusicFinish()
    {

        OnBtnConfirm();
    }

    void OnSliderMusicFinish()
    {
        OnBtnConfirm();
    }

    void OnBtnConfirm()
    {

        // Both volumes are written together even when only one slider changed.
        PlayerPrefs.SetFloat(GameSet.Key_GameMusicVolume, Slider_GameMusic.value);
        PlayerPrefs.SetFloat(GameSet.Key_BGMusicVolume, Slider_BGMusic.value);
        GameSet.BGMusicVolume = Slider_BGMusic.value;
        GameSet.GameMusicVolume = Slider_GameMusic.value;

        Debug.LogError("   GameMusicVolume:" + GameSet.GameMusicVolume + "  BGMusicVolume:" + GameSet.BGMusicVolume);
        mTweenAlpha.PlayReverse();
        // Closing is chained to the end of the fade, so the object stays active until the fade
        // completes.
        mTweenAlpha.SetOnFinished(OnClosePress);
    }
    void OnClosePress()
    {
        this.gameObject.SetActive(false);
        // Rewinding both tweens here lets the next ShowGameSet play the scale from its start.
        mTweenAlpha.ResetToBeginning();
        mTweenScale.ResetToBeginning();
    }




    public void ShowGameSet()
    {

        this.gameObject.SetActive(true);
        mTweenScale.PlayForward();
    }
}
