/*
 * Lets the player set background music and sound volumes, kept in GameSet and saved to
 * PlayerPrefs. Start waits for the end of the first frame and then wires the close, confirm,
 * slider and on/off buttons. The sliders save both volumes when a drag finishes. Each on/off pair
 * sets one volume to 0 or 1, swaps which button is visible and saves only that key. Closing fades
 * the panel if a TweenAlpha is present and then destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game_Fish;

namespace Game_42000106
{
    public class UIGameSet_42000106 : MonoBehaviour
    {
        public UISlider Slider_GameMusic;
        public UISlider Slider_BGMusic;

        public UIButton UIBtn_BackGround;
        public UIButton UIBtn_Close;
        public UIButton UIBtn_Ok;

        public UIButton btn_music_close;
        public UIButton btn_music_open;
        public UIButton btn_sound_close;
        public UIButton btn_sound_open;

        /// <summary>
        /// As a coroutine, Start sets nothing up until the end of the first frame.
        /// </summary>
        IEnumerator Start()
        {
            yield return new WaitForEndOfFrame();
            if (UIBtn_BackGround)
            {
                EventDelegate.Set(UIBtn_BackGround.onClick, OnClosePress);
            }
            if (UIBtn_Close)
            {
                EventDelegate.Set(UIBtn_Close.onClick, OnClosePress);
            }

            if (UIBtn_Ok)
            {
                EventDelegate.Set(UIBtn_Ok.onClick, OnBtnConfirm);
            }

            // The sliders are optional. They receive the stored volumes before those are snapped
            // to 0 or 1 below.
            if (Slider_BGMusic != null && Slider_GameMusic != null)
            {
                Debug.LogError("   GameMusicVolume:" + GameSet.GameMusicVolume + "  BGMusicVolume:" + GameSet.BGMusicVolume);

                Slider_GameMusic.value =  GameSet.GameMusicVolume ;
                Slider_BGMusic.value = GameSet.BGMusicVolume ;

                Slider_GameMusic.onDragFinished = OnSliderGameMusicFinish;
                Slider_BGMusic.onDragFinished = OnSliderMusicFinish;

            }
            if (btn_music_close != null)
            {
                EventDelegate.Set(btn_music_close.onClick, Click_CloseMusic);
            }
            if (btn_music_open != null)
            {
                EventDelegate.Set(btn_music_open.onClick, Click_OpenMusic);
            }
            if (btn_sound_close != null)
            {
                EventDelegate.Set(btn_sound_close.onClick, Click_CloseSound);
            }
            if (btn_sound_open != null)
            {
                EventDelegate.Set(btn_sound_open.onClick, Click_OpenSound);
            }
            // Snaps each volume to on or off: 0.4 becomes 1 and 0 stays 0. The snapped values are
            // not written to PlayerPrefs here.
            GameSet.GameMusicVolume = GameSet.GameMusicVolume > 0 ? 1 : 0;
            GameSet.BGMusicVolume = GameSet.BGMusicVolume > 0 ? 1 : 0;

            // Shows the on/off button pairs for both channels.
            RefreshUI(true);
            RefreshUI(false);
        }


        private void OnSliderGameMusicFinish()
        {
            OnBtnConfirm();
        }

        private void OnSliderMusicFinish()
        {
            OnBtnConfirm();
        }

        /// <summary>
        /// 选择确定按钮
        /// </summary>
        private void OnBtnConfirm()
        {
            // Reads both sliders, so both must be assigned. It saves both keys and copies the
            // slider values, which may be fractional, into GameSet.
            PlayerPrefs.SetFloat(GameSet.Key_GameMusicVolume, Slider_GameMusic.value);
            PlayerPrefs.SetFloat(GameSet.Key_BGMusicVolume, Slider_BGMusic.value);
            GameSet.BGMusicVolume = Slider_BGMusic.value;
            GameSet.GameMusicVolume = Slider_GameMusic.value;

            Debug.LogError("   GameMusicVolume:" + GameSet.GameMusicVolume + "  BGMusicVolume:" + GameSet.BGMusicVolume);
        }


        /// <summary>
        /// 按关闭按钮
        /// </summary>
        public void OnClosePress()
        {
            // Without a TweenAlpha the panel is destroyed at once.
            TweenAlpha ta = GetComponent<TweenAlpha>();
            if (ta != null)
            {
                ta.PlayReverse();
                // SetOnFinished replaces earlier callbacks, so pressing close twice does not stack
                // destroy calls.
                ta.SetOnFinished(delegate
                {
                    Destroy(gameObject);
                });
            }
            else
            {
                Destroy(gameObject);
            }
        }

        private void Click_CloseMusic()
        {
            GameSet.BGMusicVolume = 0;
            RefreshUI(true);
			SaveData (true);
        }

        private void Click_OpenMusic()
        {
            GameSet.BGMusicVolume = 1;
            RefreshUI(true);
			SaveData (true);
        }

        private void Click_CloseSound()
        {
            GameSet.GameMusicVolume = 0;
            RefreshUI(false);
			SaveData (false);
        }

        private void Click_OpenSound()
        {
            GameSet.GameMusicVolume = 1;
            RefreshUI(false);
			SaveData (false);
        }
        
        /// <summary>
        /// Uses all four toggle buttons directly, so they must be assigned. A volume of 0 shows the
        /// open button and 1 shows the close button. Any other value hides both buttons of the
        /// pair.
        /// </summary>
        private void RefreshUI(bool _is_music)
        {
            if (_is_music)
            {
                btn_music_close.gameObject.SetActive(GameSet.BGMusicVolume == 1);
                btn_music_open.gameObject.SetActive(GameSet.BGMusicVolume == 0);
            }
            else
            {
                btn_sound_close.gameObject.SetActive(GameSet.GameMusicVolume == 1);
                btn_sound_open.gameObject.SetActive(GameSet.GameMusicVolume == 0);
            }
        }

		/// <summary>
		/// Saves only the key for the channel that was toggled.
		/// </summary>
		private void SaveData(bool _is_music)
		{
			if (_is_music)
			{
				PlayerPrefs.SetFloat(GameSet.Key_BGMusicVolume, GameSet.BGMusicVolume);
			}
			else
			{
				PlayerPrefs.SetFloat(GameSet.Key_GameMusicVolume, GameSet.GameMusicVolume);
			}
		}
    }
}
