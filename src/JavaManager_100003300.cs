/*
 * Bridges to the Android activity through UnityPlayer.currentActivity, which is fetched in Awake,
 * and survives scene loads. Start passes the hall launch extras to HallManager_100003300 when one
 * exists. GetExtrasValue and StartWebView both use the activity, so Awake must have run before
 * either is called.
 */
using UnityEngine;

public class JavaManager_100003300 : MonoBehaviour
{
    /// <summary>
    /// 大厅启动本应用时带的参数: "账号=ID=密码&IP%端口=IP%端口&场次&断线重连&大厅包名"
    /// </summary>
    public const string Key_PhoneHallExtras = "phoneHallExtrasValue";
    /// <summary>
    /// 中心服务器地址 "IP:端口"
    /// </summary>
    public const string Key_BServerAddress = "bServerAddress";

    private AndroidJavaClass JC;
    private AndroidJavaObject JO;

    private static JavaManager_100003300 myInstance;
    public static JavaManager_100003300 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(JavaManager_100003300)) as JavaManager_100003300;
                if (myInstance == null)
                {
                    // When the scene has none, a new GameObject gets the component, and its Awake
                    // then captures the activity.
                    myInstance = new GameObject("JavaManager_100003300").AddComponent<JavaManager_100003300>();
                }
            }
            return myInstance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        JC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        JO = JC.GetStatic<AndroidJavaObject>("currentActivity");
    }

    void Start()
    {
        if (HallManager_100003300.Instance != null)
        {
            HallManager_100003300.Instance.GetExtrasSuccess(GetExtrasValue(Key_PhoneHallExtras));
        }
    }

    //启动网页
    public void StartWebView(string url)
    {
        JO.Call("StartWebView", url);
    }

    public string GetExtrasValue(string key)
    {
        // Reads a string extra from the intent that launched the activity; Android returns null
        // when the key is absent.
        return JO.Call<AndroidJavaObject>("getIntent").Call<string>("getStringExtra", key);
    }
}
