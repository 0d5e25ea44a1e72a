/*
 * Handles the settings panel for background music and sound effects. Each toggle flips its GameSet
 * flag, swaps the button's normal and background sprites to the ON or OFF image, and saves the
 * settings. SetPanelInfo paints both buttons from the saved flags and re-selects the stored music
 * track.
 */
using UnityEngine;


/// <summary>
/// 大厅设置界面
/// </summary>
public class UIHallGameSet_113 : UIHallGameSet
{
    /// <summary>
    /// 背景音乐开关
    /// </summary>
    /// <param name="go"></param>
    protected override void Button_Music(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // The sprites below read the flipped value, so they show the new state.
        GameSet.IsBGMusicOff = !GameSet.IsBGMusicOff;

        mButton_Music.GetComponent<UIButton>().normalSprite = !GameSet.IsBGMusicOff ? "UI_Set_ON_Music" : "UI_Set_OFF_Music";
        mButton_Music.transform.FindChild("Background").GetComponent<UISprite>().spriteName = !GameSet.IsBGMusicOff ? "UI_Set_ON_Music" : "UI_Set_OFF_Music";

        // Turning music off stops it, and turning it back on resumes it.
        if (GameSet.IsBGMusicOff)
        {
            SoundManager.Instance.StopBGMusic();

        }
        else
        {
            SoundManager.Instance.ResumeBGMusic();
        }
        GameSet.SaveSetting();
    }

    /// <summary>
    /// 游戏音效开关
    /// </summary>
    /// <param name="go"></param>
    protected override void Button_Audio(GameObject go)
    {
        // Only the flag and the sprites change here; no playback call is made for effects.
        GameSet.IsGameMusicOff = !GameSet.IsGameMusicOff;
        SoundManager.Instance.PlaySound("ButtonClick");

        mButton_Audio.GetComponent<UIButton>().normalSprite = !GameSet.IsGameMusicOff ? "UI_Set_ON_Voice" : "UI_Set_OFF_Voice";
        mButton_Audio.transform.FindChild("Background").GetComponent<UISprite>().spriteName = !GameSet.IsGameMusicOff ? "UI_Set_ON_Voice" : "UI_Set_OFF_Voice";

        GameSet.SaveSetting();
    }

    /// <summary>
    /// 设置界面信息
    /// </summary>
    public override void SetPanelInfo()
    {
        // mPlayMusic is false while the stored track's button is re-selected and is set back to
        // true afterward.
        mPlayMusic = false;
        // Track numbers 1 to 3 select a button, and any other value selects none.
        if (GameSet.BGMusic == 1)
        {
            OnButton_BGMusic(mButton_BGMusic1);
        }
        else if (GameSet.BGMusic == 2)
        {
            OnButton_BGMusic(mButton_BGMusic2);
        }
        else if (GameSet.BGMusic == 3)
        {
            OnButton_BGMusic(mButton_BGMusic3);
        }
        mPlayMusic = true;
        // The sprites are set from the saved flags without flipping them.
        mButton_Music.GetComponent<UIButton>().normalSprite = !GameSet.IsBGMusicOff ? "UI_Set_ON_Music" : "UI_Set_OFF_Music";
        mButton_Music.transform.FindChild("Background").GetComponent<UISprite>().spriteName = !GameSet.IsBGMusicOff ? "UI_Set_ON_Music" : "UI_Set_OFF_Music";

        mButton_Audio.GetComponent<UIButton>().normalSprite = !GameSet.IsGameMusicOff ? "UI_Set_ON_Voice" : "UI_Set_OFF_Voice";
        mButton_Audio.transform.FindChild("Background").GetComponent<UISprite>().spriteName = !GameSet.IsGameMusicOff ? "UI_Set_ON_Voice" : "UI_Set_OFF_Voice";
    }
}
