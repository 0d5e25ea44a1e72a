/*
 * Drives a settings panel. Awake finds the child widgets by fixed paths under "content", sets both
 * switch sprites from GameSet's background-music and game-sound flags, and wires the click
 * handlers through UIEventListener. Each toggle handler flips its GameSet flag, redraws its switch
 * sprite and calls GameSet.SaveSetting. The music toggle also calls the game base manager's
 * background-volume reset. The rate button loads a Fish_Base prefab from an unpacked asset bundle
 * in a coroutine and places it beside this panel, and closing destroys the panel object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FishGameSet : MonoBehaviour
{
    private UISprite _yingYueSprite;
    private UISprite _yingXiaoSprite;

    private GameObject _obj_bk_close;
    private GameObject _obj_Close;
    private GameObject _obj_Yingyue;
    private GameObject _obj_Yingxiao;
    private GameObject _obj_NewPlayer;
    private GameObject _obj_FishBeiLV;
    private GameObject _obj_CallService;

    private UILabel _lab_Set;
    private UILabel _lab_YingYue;
    private UILabel _lab_YingXiao;
    private UILabel _lab_NewPlayer;
    private UILabel _lab_FishBeiLv;
    private UILabel _lab_CallService;

	void Awake () {
        _yingYueSprite = transform.Find("content/yingyue/Sprite_Btn").GetComponent<UISprite>();
        _yingXiaoSprite = transform.Find("content/yingxiao/Sprite_Btn").GetComponent<UISprite>();
        // Switch_1 shows while a flag says off and Switch_0 while it says on; Change_YingYue and
        // Change_YingXiao use the same mapping, so all three lines must change together.
        _yingYueSprite.spriteName = GameSet.IsBGMusicOff ? "Button_Switch_1" : "Button_Switch_0";
        _yingXiaoSprite.spriteName = GameSet.IsGameMusicOff ? "Button_Switch_1" : "Button_Switch_0";
        _obj_bk_close = transform.Find("content/boxCollider").gameObject;
        _obj_Close = transform.Find("content/Sprite_close").gameObject;
        _obj_Yingyue = transform.Find("content/yingyue").gameObject;
        _obj_Yingxiao = transform.Find("content/yingxiao").gameObject;
        _obj_NewPlayer = transform.Find("content/Sprite_btn_New").gameObject;
        _obj_FishBeiLV = transform.Find("content/Sprite_btn_BeiLv").gameObject;
        _obj_CallService = transform.Find("content/Sprite_btn_Call").gameObject;
        // Assigning onClick with = replaces any handler already on the listener rather than adding
        // another.
        UIEventListener.Get(_obj_Close).onClick = Close_GameSet;
        UIEventListener.Get(_obj_Yingyue).onClick = Change_YingYue;
        UIEventListener.Get(_obj_Yingxiao).onClick = Change_YingXiao;
        UIEventListener.Get(_obj_NewPlayer).onClick = Click_NewPlayer;
        UIEventListener.Get(_obj_FishBeiLV).onClick = Click_ShowFishBeiLV;
        UIEventListener.Get(_obj_CallService).onClick = Click_CallServer;

        _lab_Set = transform.Find("content/top/Label").GetComponent<UILabel>();
        _lab_YingYue = transform.Find("content/yingyue/Label").GetComponent<UILabel>();
        _lab_YingXiao = transform.Find("content/yingxiao/Label").GetComponent<UILabel>();
        _lab_NewPlayer = transform.Find("content/Sprite_btn_New/Label").GetComponent<UILabel>();
        _lab_FishBeiLv = transform.Find("content/Sprite_btn_BeiLv/Label").GetComponent<UILabel>();
        _lab_CallService = transform.Find("content/Sprite_btn_Call/Label").GetComponent<UILabel>();
	}
    public void Close_GameSet(GameObject obj)
    {
        // Destroys the panel's own GameObject; the clicked object passed in is ignored.
        Destroy(gameObject);
    }
    public void Change_YingYue(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // The flag is flipped first, so the sprite below and the volume reset both run after the
        // new value is in place.
        GameSet.IsBGMusicOff = !GameSet.IsBGMusicOff;
        _yingYueSprite.spriteName = GameSet.IsBGMusicOff ? "Button_Switch_1" : "Button_Switch_0";
        GameManager.Instance.GameBaseManager.Action_ResetBGVolume();
        // Every click writes the settings, right after the flag and sprite change.
        GameSet.SaveSetting();
    }
    public void Change_YingXiao(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // Unlike the music toggle, no volume reset is called here; only the flag, the sprite and
        // the saved settings change.
        GameSet.IsGameMusicOff = !GameSet.IsGameMusicOff;
        _yingXiaoSprite.spriteName = GameSet.IsGameMusicOff ? "Button_Switch_1" : "Button_Switch_0";
        GameSet.SaveSetting();
    }

    public void Click_NewPlayer(GameObject obj)
    {
        Debug.Log("Click_NewPlayer");
    }
    public void Click_ShowFishBeiLV(GameObject obj)
    {
        Debug.Log("Click_ShowFishBeiLV");
        // The load runs as a coroutine on this component, so destroying the panel before it
        // finishes stops it.
        StartCoroutine(LoadFishBase());
    }
    IEnumerator LoadFishBase()
    {
        // The bundle bytes come from CommonManager.UnPackFile for the current room's uNameID, and
        // CreateFromMemory returns a request that loads asynchronously.
        var assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID, true, "/Prefab/NGUI/Fish_Base.u3d"));
        // Yielding the request waits until the bundle has loaded, so assets.assetBundle is ready
        // on the next line.
        yield return assets;
        GameObject baseGO = Instantiate(assets.assetBundle.Load("Fish_Base")) as GameObject;
        // Unload(false) releases the bundle itself but keeps the already instantiated object and
        // the assets it loaded.
        assets.assetBundle.Unload(false);
        // Parenting to this panel's parent makes the new view a sibling, so it outlives
        // Close_GameSet. The zero position and unit scale reset the transform values that
        // reparenting keeps.
        baseGO.transform.parent = this.transform.parent;
        baseGO.transform.localPosition = Vector3.zero;
        baseGO.transform.localScale = Vector3.one;
        // Added only after the object is placed, so the component starts up with its final parent
        // and transform.
        baseGO.AddComponent<FishGameFishBase>();
    }
    public void Click_CallServer(GameObject obj)
    {
        Debug.Log("Click_CallServer");
        //提示-暂未开放
        TSingleton<UIManager>.Instance.ShowNoteMessage("暂未开放", 0.5f);
    }
}
