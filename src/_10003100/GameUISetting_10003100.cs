/*
 * Settings panel for the _10003100 game with two volume sliders. ResetUI loads them from GameSet
 * and binds the handlers. Any change writes both volumes back to GameSet, saves them in
 * PlayerPrefs and raises SettingValChange.
 */
using UnityEngine;

namespace _10003100
{
    public class GameUISetting_10003100 : MonoBehaviour
    {
        public UISlider SldBGMusic;
        public UISlider SldGameMusic;
        public UIButton BtnClose;

        public void ResetUI()
        {
            SldBGMusic.value = GameSet.BGMusicVolume;
            SldGameMusic.value = GameSet.GameMusicVolume;
            EventDelegate.Set(SldBGMusic.onChange, new EventDelegate.Callback(OnSettingValChange));
            EventDelegate.Set(SldGameMusic.onChange, new EventDelegate.Callback(OnSettingValChange));
            EventDelegate.Set(BtnClose.onClick, new EventDelegate.Callback(OnBtnCloseCallback));
        }

        void OnSettingValChange()
        {
            // One handler serves both sliders, so both volumes are saved whichever slider moved.
            GameSet.BGMusicVolume = SldBGMusic.value;
            GameSet.GameMusicVolume = SldGameMusic.value;
            PlayerPrefs.SetFloat(GameSet.Key_BGMusic, GameSet.BGMusicVolume);
            PlayerPrefs.SetFloat(GameSet.Key_GameMusic, GameSet.GameMusicVolume);
            EventManager_10003100.Instance.Excute(GameLogicEvent.SettingValChange, this, null);
        }

        void OnBtnCloseCallback()
        {
            EventManager_10003100.Instance.Excute(GameLogicEvent.CloseUISetting, this, null);
        }
    }
}
