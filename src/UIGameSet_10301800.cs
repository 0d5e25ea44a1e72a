/*
 * A settings panel with two volume sliders. Each slider change is saved to PlayerPrefs, stored in
 * GameSet and applied to the matching audio source. The background, close and OK buttons all
 * confirm, which saves both values again and destroys the panel.
 */
using UnityEngine;

public class UIGameSet_10301800 : MonoBehaviour {

    public UISlider Slider_GameMusic;
    public UISlider Slider_BGMusic;
    public UIButton UIBtn_BackGround;
    public UIButton UIBtn_Close;
    public UIButton UIBtn_Ok;


	// Use this for initialization
	void Start () {

        //确定按钮
        EventDelegate.Set(UIBtn_BackGround.onClick, OnBtnConfirm);
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnConfirm);
        EventDelegate.Set(UIBtn_Ok.onClick, OnBtnConfirm);

        Slider_GameMusic.value = GameSet.GameMusicVolume;
        Slider_BGMusic.value = GameSet.BGMusicVolume;

        //游戏音效设定事件
        EventDelegate.Set(Slider_GameMusic.onChange, OnGameMusicValueChange);
        //背景音乐 事件
        EventDelegate.Set(Slider_BGMusic.onChange, OnBGMusicValueChange);
	}

    void OnGameMusicValueChange()
    {
        PlayerPrefs.SetFloat(GameSet.Key_GameMusic, Slider_GameMusic.value);
        GameSet.GameMusicVolume = Slider_GameMusic.value;
        // The game UI manager may be absent; the saved value still updates, and the live volume
        // changes only when an instance exists.
        if (GameUIManager_10301800.Instance != null)
        {
            GameUIManager_10301800.Instance.Audio_Game.volume = GameSet.GameMusicVolume;
        }
    }

    void OnBGMusicValueChange()
    {
        PlayerPrefs.SetFloat(GameSet.Key_BGMusic, Slider_BGMusic.value);
        GameSet.BGMusicVolume = Slider_BGMusic.value;
        if (GameUIManager_10301800.Instance != null)
        {
            GameUIManager_10301800.Instance.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
    }
	
	void OnBtnConfirm()
    {
        Debug.Log("OnBtnConfirm");
        PlayerPrefs.SetFloat(GameSet.Key_GameMusic, Slider_GameMusic.value);
        PlayerPrefs.SetFloat(GameSet.Key_BGMusic, Slider_BGMusic.value);
        GameSet.BGMusicVolume = Slider_BGMusic.value;
        GameSet.GameMusicVolume = Slider_GameMusic.value;

        // Confirm applies only the background volume live; the game-sound volume was already
        // applied by its change handler when the slider moved.
        if (GameUIManager_10301800.Instance != null)
        {
            GameUIManager_10301800.Instance.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
        OnClosePress();
    }
    void OnClosePress()
    {
        Destroy(gameObject);
    }
}
