/*
 * Persistent Unity scene object that shows the loading overlay, short notices and a confirmation
 * box, and checks a remote version file for updates. Other code reaches it through the static
 * Instance, which finds the object on first use. ShowLoadingMsg starts a 12-second timeout that
 * HideLoadingMsg or ShowNoteMsg cancels; when it fires, the stored timeout text goes to
 * ShowBoxMsg. GetWebConfig is a coroutine that compares the remote version data with the bundled
 * version and may block further scene loads through IsCanLoadLevel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Define_100003300;
using System.Security;
using Mono.Xml;
using Library_100003300;

public class Loading_100003300 : MonoBehaviour
{


    #region 页面组件
    public AudioSource Audio_CommonButton; //UI点击声音

    public Transform Parent_SystemBox;//放置系统消息栏

    public GameObject Obj_LoadingMsg; //读取加载等待页面

    public GameObject Obj_NoteMsg; //播放提示警告系统消息

    private string LoadingOutTimeMsg;

    private GameObject Obj_BoxMsg;

    #endregion

    //声明这个类是我们能用这个类的实例调用Instance这个类成员
    //要实现单例模式，这个变量一定是static静态的，通俗来说就是：保证他们只属于唯一一个类，而不属于类的实例！
    //要实现单例模式，这个变量最好是私有的，不让其它类的方法来访问！
    //要实现单例模式，还要使调用这个变量的方法是全局可访问的，用一个属性来换成！声明属性时不用static

    static Loading_100003300 myInstance;
    /// <summary>
    /// Looks the component up in the scene on first access and caches it; returns null if none
    /// exists.
    /// </summary>
    public static Loading_100003300 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = (Loading_100003300)FindObjectOfType(typeof(Loading_100003300));
            }
            return myInstance;
        }
    }
    /// <summary>
    /// Within this class, only the forced-update branch of GetWebConfig sets this to false.
    /// </summary>
    public bool IsCanLoadLevel = true;//是否可读取下一个场景


    void Start()
    {
        //游戏运行的帧数限制
        Application.targetFrameRate = 30;
        //设置游戏对象在加载过程中不被释放
        DontDestroyOnLoad(this.gameObject);

        CommonBase_100003300.InitGameSet();

        AdaptUI();

        Obj_NoteMsg.SetActive(false);
        Obj_LoadingMsg.SetActive(false);
        Application.runInBackground = true;

        // -1 is SleepTimeout.NeverSleep, which keeps the screen from dimming.
        Screen.sleepTimeout = -1;

    }

    #region 客户端提示信息

    public void ShowLoadingMsg(string tishiMsg, string outTimeMst)
    {
        // Cancelling first means each call restarts the full 12-second timeout instead of
        // scheduling a second one.
        if (IsInvoking("OnLoadingOutTimeEvent"))
        {
            CancelInvoke("OnLoadingOutTimeEvent");
        }
        Obj_LoadingMsg.SetActive(true);

        Obj_LoadingMsg.transform.FindChild("Lbl_Msg").GetComponent<UILabel>().text = tishiMsg;

        // Stored for OnLoadingOutTimeEvent, which Invoke calls later by method name.
        LoadingOutTimeMsg = outTimeMst;
        Invoke("OnLoadingOutTimeEvent", 12);
    }

    void OnLoadingOutTimeEvent()
    {
        Obj_LoadingMsg.SetActive(false);
        // The confirm callback does nothing, and both buttons are offered because isOnlyConfirm is
        // false.
        ShowBoxMsg(LoadingOutTimeMsg, delegate {
            return;
        }, false);
    }

    public void HideLoadingMsg()
    {
        if (IsInvoking("OnLoadingOutTimeEvent"))
        {
            CancelInvoke("OnLoadingOutTimeEvent");
        }

        Obj_LoadingMsg.SetActive(false);
    }

    public void ShowNoteMsg(string msg)
    {
        // A notice replaces the loading overlay and cancels its pending timeout.
        HideLoadingMsg();

        Obj_NoteMsg.SetActive(true);

        Obj_NoteMsg.transform.FindChild("Lbl_Msg").GetComponent<UILabel>().text = msg;

        if (IsInvoking("HideNoteMsg"))
        {
            CancelInvoke("HideNoteMsg");
        }
        // The same cancel-then-invoke pattern restarts the 2-second hide timer on every new
        // notice.
        Invoke("HideNoteMsg", 2f);
    }

    void HideNoteMsg()
    {
        Obj_NoteMsg.SetActive(false);
    }
    #endregion

    #region 
    public void DestroyGameObject(GameObject destroyGO)
    {
        Destroy(destroyGO);
        // Destroy takes effect at the end of the frame; UnloadUnusedAssets then releases assets
        // that nothing references any more.
        Resources.UnloadUnusedAssets();
    }
    public void HideBoxMsg()
    {
        // Finds one active box anywhere in the scene; destroying it makes Obj_BoxMsg compare equal
        // to null, so the next ShowBoxMsg builds a new box.
        UIShowBox_100003300 hideObj = FindObjectOfType(typeof(UIShowBox_100003300)) as UIShowBox_100003300;

        if (hideObj != null)
        {
            DestroyGameObject(hideObj.gameObject);
        }
    }
    #endregion


    #region 获取web端的Config.xml文件以及检测版本问题
    public IEnumerator GetWebConfig()
    {
        string url = ConfigInfo.WEB_SERVER_URL + "/GuangZhou/ddzconfig.xml";

        WWW getData = new WWW(url);

        yield return getData;

        // On a download error the coroutine only logs and ends, leaving IsCanLoadLevel unchanged.
        if (!string.IsNullOrEmpty(getData.error))
        {
            //出现异常
            Debug.LogError("  GetWebConfig error:" + getData.error);
        }
        else
        {
            // 解析配置文件 看是否需要重新加载 进入游戏
            string xmlData = getData.text.Trim();
            SecurityParser sp = new SecurityParser();
            sp.LoadXml(xmlData);
            SecurityElement SE = sp.ToXml();
            int webServerVersion = 0;

            string androidUrl = string.Empty;
            string iphoneUrl = string.Empty;

            List<Version> versionList = new List<Version>();
            foreach (SecurityElement item in SE.Children)
            {
                if (item.Tag.Equals("version"))
                {

                    int.TryParse(item.Text.Trim(), out webServerVersion);
                    Debug.Log("  webServerVersion:" + webServerVersion);
                }
                else if (item.Tag.Equals("verItem"))
                {
                    foreach (SecurityElement versionSE in item.Children)
                    {
                        int versionNum = 0;
                        int update = 0;
                        // Every child of verItem must carry num and update attributes; an update
                        // value of 1 marks that version as required.
                        int.TryParse(versionSE.Attribute("num").Trim(), out versionNum);
                        int.TryParse(versionSE.Attribute("update").Trim(), out update);
                        Version versionItem = new Version();
                        versionItem.Num = versionNum;
                        versionItem.Update = update == 1 ? true : false;
                        versionList.Add(versionItem);
                    }
                }
                else if (item.Tag.Equals("androidUrl"))
                {

                    androidUrl = item.Text.Trim();
                    Debug.Log("  androidUrl:" + androidUrl);
                }
                else if (item.Tag.Equals("iphoneUrl"))
                {

                    iphoneUrl = item.Text.Trim();
                    Debug.Log("  iphoneUrl:" + iphoneUrl);
                }
            }
            #region 版本更新
            string downloadUrl = string.Empty;


            // downloadUrl is always the Android address.
            downloadUrl = androidUrl;



            // The local version comes from the bundled Xml/version resource; int.Parse throws if
            // its version text is not a number.
            sp.LoadXml(Resources.Load("Xml/version").ToString());
            SE = sp.ToXml();
            int currentVersion = 0;
            foreach (SecurityElement item in SE.Children)
            {
                if (item.Tag.Equals("version"))
                {

                    currentVersion = int.Parse(item.Text.Trim());
                    Debug.Log("  webServerVersion:" + currentVersion);
                    break;
                }
            }

            bool isNeedToUpdate = false;
            // For example, remote 14 and local 10 skip this branch, but a listed version 13 with
            // update 1 still forces an update in the loop below.
            if (webServerVersion - currentVersion >= 5)// 跨越5个版本以上 需要强制更新
            {
                isNeedToUpdate = true;
            }
            else
            {
                //按照版本信息来判断
                for (int i = 0; i < versionList.Count; i++)
                {
                    if (versionList[i].Num > currentVersion)//超过当前更新的版本
                    {
                        if (versionList[i].Update)//需要更新版本
                        {
                            isNeedToUpdate = true;
                            break;
                        }
                    }
                }

            }
            // Counts launches that found a newer optional version; the counter is reset to 0 when
            // the user follows the download link.
            string key = "key_versionupdatenum";

            if (isNeedToUpdate)// 版本必须强制更新
            {
                IsCanLoadLevel = false;
                // A confirm-only box, so the user's only choice is to open the download page.
                ShowBoxMsg("", () =>
                {
                    PlayerPrefs.SetInt(key, 0);
                    Application.OpenURL(downloadUrl);
                }, true);
            }
            else if (currentVersion < webServerVersion)// 需要更新的 大于自己的版本号
            {

                Debug.Log("版本不相同 webServerVersion:" + webServerVersion + " currentVersion:" + currentVersion);

                int startNum = 0;
                if (PlayerPrefs.HasKey(key))
                {
                    startNum = PlayerPrefs.GetInt(key);
                }
                // The prompt shows while the counter is 0 or 1 and stays hidden for values 2 to
                // 100; after the counter passes 100 it returns to 0, so two prompts appear per 101
                // such launches.
                if (startNum < 2)
                {
                    ShowBoxMsg("", () =>
                    {
                        PlayerPrefs.SetInt(key, 0);
                        Application.OpenURL(downloadUrl);
                    }, false);
                }
                startNum++;
                PlayerPrefs.SetInt(key, startNum);
                if (startNum > 100)
                {
                    PlayerPrefs.SetInt(key, 0);
                }

            }
            #endregion


        }
    }


    /// <summary>
    /// One verItem entry: its version number and whether that version requires an update.
    /// </summary>
    private class Version
    {
        public int Num;

        public bool Update;
    }
    #endregion

    #region 适配界面
    public void AdaptUI()
    {

    }
    #endregion

    #region 系统提示信息
    public void ShowBoxMsg(string msg, NGUIButtonEvent.ButtonEvent confirmEvent, bool isOnlyConfirm)
    {
        if (Obj_BoxMsg == null)
        {
            // Built only once: the box prefab is loaded from an unpacked asset bundle and
            // instantiated, then the bundle is unloaded with false so the instance keeps its
            // assets.
            AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(10003300, true, "/Prefab/NGUI/ShowMsgBox.u3d"));

            Obj_BoxMsg = Instantiate(ab.mainAsset) as GameObject;
            ab.Unload(false);

            // Parented under Parent_SystemBox with zeroed position and unit scale, so the box sits
            // at the container's origin at normal size.
            Obj_BoxMsg.transform.parent = Parent_SystemBox;
            Obj_BoxMsg.transform.localPosition = Vector3.zero;
            Obj_BoxMsg.transform.localScale = Vector3.one;
        }
        Obj_BoxMsg.SetActive(true);
        // The text, button mode and confirm callback are passed to the box component on every
        // call, including reuse of an existing box.
        Obj_BoxMsg.GetComponent<UIShowBox_100003300>().ShowBoxMsg(msg, confirmEvent, isOnlyConfirm);
    }
    #endregion

}
