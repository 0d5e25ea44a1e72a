/*
 * Settings panel that binds its title, three background-music options, the music and sound buttons
 * and a close button by child path, and fills their labels from the text table. InitUI does not
 * call the base setup, so these lookups and click bindings are all the wiring done here.
 * OnLanguageChanged reads the fields set in InitUI, so it needs InitUI to have run first.
 */
using UnityEngine;

public class UIHallGameSet_106 : UIHallGameSet
{
    protected override void InitUI()
    {
        mLabel_Title = mTran.FindChild("Content/Title/Label_Title").GetComponent<UILabel>();

        mButton_BGMusic1 = mTran.FindChild("Content/MusicToggle/Music_1").gameObject;
        mButton_BGMusic2 = mTran.FindChild("Content/MusicToggle/Music_2").gameObject;
        mButton_BGMusic3 = mTran.FindChild("Content/MusicToggle/Music_3").gameObject;
        mButton_Music = mTran.FindChild("Content/Buttons/Button_Music").gameObject;
        mButton_Audio = mTran.FindChild("Content/Buttons/Button_Audio").gameObject;

        UIEventListener.Get(mButton_Music).onClick = Button_Music;
        UIEventListener.Get(mButton_Audio).onClick = Button_Audio;

        // All three music options share one click handler, which receives the clicked object.
        UIEventListener.Get(mButton_BGMusic1).onClick = OnButton_BGMusic;
        UIEventListener.Get(mButton_BGMusic2).onClick = OnButton_BGMusic;
        UIEventListener.Get(mButton_BGMusic3).onClick = OnButton_BGMusic;

        // The close button is held only in a local, since nothing but its click binding is needed.
        GameObject mButton_Close = mTran.FindChild("Content/Button_Close").gameObject;
        UIEventListener.Get(mButton_Close).onClick = OnButton_Close;
    }

    public override void OnLanguageChanged()
    {
        mLabel_Title.text = TextManager.GetTextByKey("Setting");
        mButton_BGMusic1.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("BGMusic01");
        mButton_BGMusic2.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("BGMusic02");
        mButton_BGMusic3.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("BGMusic03");

        // The music and sound labels show the looked-up text followed by a colon.
        mButton_Music.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Music") + ":";
        mButton_Audio.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sound") + ":";
    }
}
