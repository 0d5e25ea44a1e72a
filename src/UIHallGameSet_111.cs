/*
 * Settings panel variant that finds its title, music toggles and sound buttons and binds their
 * click handlers. It fills the panel on show and writes localized labels.
 */
using System;
using UnityEngine;

public class UIHallGameSet_111 : UIHallGameSet
{
	/// <summary>
	/// Base InitUI is not called. Each path must exist, because FindChild returns null and reading
	/// .gameObject or GetComponent would then throw.
	/// </summary>
	protected override void InitUI ()
	{
        mLabel_Title = mTran.FindChild("Content/Title/Label_Title").GetComponent<UILabel>();

        mButton_BGMusic1 = mTran.FindChild("Content/MusicToggle/Music_1").gameObject;
        mButton_BGMusic2 = mTran.FindChild("Content/MusicToggle/Music_2").gameObject;
        mButton_BGMusic3 = mTran.FindChild("Content/MusicToggle/Music_3").gameObject;
        mButton_Music = mTran.FindChild("Content/Buttons/Button_Music").gameObject;
        mButton_Audio = mTran.FindChild("Content/Buttons/Button_Audio").gameObject;

        UIEventListener.Get(mButton_Music).onClick = Button_Music;
        UIEventListener.Get(mButton_Audio).onClick = Button_Audio;

        // All three background music toggles share OnButton_BGMusic, which receives the clicked
        // object.
        UIEventListener.Get(mButton_BGMusic1).onClick = OnButton_BGMusic;
        UIEventListener.Get(mButton_BGMusic2).onClick = OnButton_BGMusic;
        UIEventListener.Get(mButton_BGMusic3).onClick = OnButton_BGMusic;

        GameObject go = mTran.FindChild("Content/Button_Close").gameObject;
        UIEventListener.Get(go).onClick = OnButton_Close;
    }

    public override void ShowPanel(Action action = null)
    {
        // Replaces the base show: it fills the panel, makes it visible, then runs the callback if
        // one is given.
        SetPanelInfo();
        SetVisible(true);
        if (action != null)
        {
            action();
        }
    }

    public override void OnLanguageChanged()
    {
        // Each label is fetched from its button's Label child on every call; Music and Sound get a
        // trailing colon.
        mLabel_Title.text = TextManager.GetTextByKey("Setting");

        mButton_BGMusic1.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("BGMusic01");
        mButton_BGMusic2.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("BGMusic02");
        mButton_BGMusic3.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("BGMusic03");

        mButton_Music.transform.FindChild("Label").GetComponent<UILabel>().text =
            TextManager.GetTextByKey("Music") + ":";
        mButton_Audio.transform.FindChild("Label").GetComponent<UILabel>().text =
            TextManager.GetTextByKey("Sound") + ":";
    }

}
