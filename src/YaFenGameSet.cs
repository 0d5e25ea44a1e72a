/*
 * Settings popup that toggles background music and sound effects. Start shows each switch from the
 * GameSet flags and binds three clickable objects through UIEventListener. Each toggle flips its
 * flag, updates the icon and saves; closing destroys the popup's GameObject.
 */
using UnityEngine;

public class YaFenGameSet : MonoBehaviour {

    /// <summary>
    /// 音乐ICON
    /// </summary>
    public UISprite yingYueSprite;
    /// <summary>
    /// 音效ICON
    /// </summary>
    public UISprite yingXiaoSprite;

    /// <summary>
    /// 关闭设置
    /// </summary>
    public GameObject closeGo;

    /// <summary>
    /// 音乐GameObject
    /// </summary>
    public GameObject yinYueGo;
    /// <summary>
    /// 音效GameObject
    /// </summary>
    public GameObject yinXiaoGo;

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
        // Button_Switch_1 marks the off state and Button_Switch_0 the on state, matching the
        // toggle handlers below.
        yingYueSprite.spriteName = GameSet.IsBGMusicOff ? "Button_Switch_1" : "Button_Switch_0";
        yingXiaoSprite.spriteName = GameSet.IsGameMusicOff ? "Button_Switch_1" : "Button_Switch_0";
        UIEventListener.Get(closeGo).onClick = Close_GameSet;
        UIEventListener.Get(yinYueGo).onClick = Change_YingYue;
        UIEventListener.Get(yinXiaoGo).onClick = Change_YingXiao;

        //字体设置
        gameObject.AddComponent<AssignDefaultFont>();
    }

    /// <summary>
    /// 关闭设置
    /// </summary>
    public void Close_GameSet(GameObject obj = null)
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// 修改音乐状态
    /// </summary>
    /// <param name="obj"></param>
    public void Change_YingYue(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // Unlike the sound-effect toggle, the music change also calls Action_ResetBGVolume on the
        // game's base manager.
        GameSet.IsBGMusicOff = !GameSet.IsBGMusicOff;
        yingYueSprite.spriteName = GameSet.IsBGMusicOff ? "Button_Switch_1" : "Button_Switch_0";

        GameManager.Instance.GameBaseManager.Action_ResetBGVolume();

        GameSet.SaveSetting();
    }

    /// <summary>
    /// 修改音效状态
    /// </summary>
    /// <param name="obj"></param>
    public void Change_YingXiao(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        GameSet.IsGameMusicOff = !GameSet.IsGameMusicOff;
        yingXiaoSprite.spriteName = GameSet.IsGameMusicOff ? "Button_Switch_1" : "Button_Switch_0";
        // Each toggle is saved immediately, so closing the popup needs no separate save step.
        GameSet.SaveSetting();
    }
}
