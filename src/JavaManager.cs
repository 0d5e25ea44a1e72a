/*
 * Unity bridge to the Android activity. Start fetches the current activity from UnityPlayer, and
 * every later call forwards by method name to a Java method on that activity. The parameterless
 * public methods and those taking one string are the targets the Java side calls back, for payment
 * results, WiFi changes, resume and a picked photo. Instance finds the component in the scene on
 * first use and caches it. Any forwarding call made before Start has run meets a null JO.
 */
using UnityEngine;
using System;

public class JavaManager :MonoBehaviour
{

    private AndroidJavaClass JC;
    private AndroidJavaObject JO;

    private static JavaManager myInstance;
    public static JavaManager Instance
    {
        get
        {
            if (myInstance == null)
            {
                // FindObjectOfType returns null if no JavaManager is in the scene, and the search
                // then repeats on every access until one is found.
                myInstance = FindObjectOfType(typeof(JavaManager)) as JavaManager;
            }
            return myInstance;
        }
    }

    void Start()
    {
        // Survives scene loads so the cached Instance stays valid and Java callbacks keep a
        // receiver.
        DontDestroyOnLoad(this.gameObject);
        JC = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // Every Call below goes to the Java method on this activity with the same name and
        // matching argument types.
        JO = JC.GetStatic<AndroidJavaObject>("currentActivity");
    }
    //启动网页
    public void StartWebView(string url)
    {
        JO.Call("StartWebView", url);
    }

    public void InstallApk(String packageName, String apkPath)
    {
        Debug.Log("清除本地数据");
        // Every locally saved PlayerPrefs value is wiped before the installer is started, so saved
        // settings fall back to their defaults on the next run.
        PlayerPrefs.DeleteAll();
        JO.Call("InstallApk", packageName, apkPath);
    }

    public string GetVersionInfo(string packageName)
    {
        return JO.Call<string>("GetVersionInfo", packageName);
    }

    //启动其他应用
    public void StartApk(string packageName, string packageInfo)
    {
        // The StartApk overloads pass one, two or five strings to the same Java name; the Java
        // method is chosen by argument count and types.
        JO.Call("StartApk", packageName, packageInfo);
    }

    public void reStartApk()
    {
        JO.Call("ReStartApk");
    }

    public void FWPay(string appid, string money, string playerId, string noNum, string goodName)
    {
        JO.Call("FWPay", appid, money, playerId, noNum, goodName);
    }

    //启动其他应用
    public void StartApk(string packageName, string unpwd, string zServerIPs, string roomLevel, string reconnect)
    {
        JO.Call("StartApk", packageName, unpwd, zServerIPs, roomLevel, reconnect);
    }

    #region 启动分享功能
    public void StartOtherApk(string actionname, string packagename, string classname, string paramsInfo)
    {
        JO.Call("StartOtherApk", actionname, packagename, classname, paramsInfo);
    }
    #endregion



    //启动游戏应用
    public void StartApk(string packageName)
    {
        JO.Call("StartApk", packageName);
    }

    public string GetMyPackagerName()
    {
        return JO.Call<string>("GetPackagerName");
    }

    public void ClipDataToClipboard(string texts)
    {
        // The array is passed as the argument list, so Java receives a single string. The success
        // note appears as soon as the call returns, because this Call gives back no result to
        // check.
        JO.Call("ClipDataToClipboard", new object[] { texts });
        TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Copy_Success"), 0.5f);
    }

    public void StartWeiXin()
    {
        JO.Call("StartWeiXin");
    }

    public void StartQQ(string qq)
    {
        JO.Call("StartQQ", new object[]{ qq });
    }

    public void PayByWeixin(string appid, string noncestr, string WXpackage, string partnerid, string prepayid, string timestamp, string sign, string orderNo)
    {
        // The eight strings reach Java in this order, so the Java method must take them in the
        // same order.
        JO.Call("PayByWeixin", new object[] { appid, noncestr, WXpackage, partnerid, prepayid, timestamp, sign, orderNo });
    }

    public void PayByAlipayFromWeb(string ResUrl)
    {
        JO.Call("PayByAlipayFromWeb", new object[] { ResUrl });
    }

    public bool RecodeIsPermission()
    {
        Debug.Log("NeedGetRecodePermission");
        // Returns Java's answer unchanged; GetAudioPermission is the separate call that actually
        // requests the permission.
        return JO.Call<bool>("NeedGetRecodePermission");
    }
    public void GetAudioPermission()
    {
        Debug.Log("GetAudioPermission");
        JO.Call("onRecordingPermission");
    }
    public bool StorageIsPermission()
    {
        Debug.Log("NeedGetStoragePermission");
        return JO.Call<bool>("NeedGetStoragePermission");
    }

    public void GetStoragePermission()
    {
        Debug.Log("onStoragePermission");
        JO.Call("onStoragePermission");
    }

    public void recordingBack(string jsonData)
    {
    }
    public void photoBack(string jsonData)
    {
    }

    public void OnPayByWXReq(string msg)
    {
        switch (msg)
        {
            case "0":
                //支付成功
                break;
            case "-1":
                //支付失败
                break;
            case "-2":
                //用户取消
                break;
            default:
                break;
        }
    }
    public void OnAliPay_ResultStatus(string resultStatus)
    {
        switch (resultStatus)
        {
            // Only "9000" makes the recharge panel check the payment; "8000" and every other code
            // only log.
            case "9000":
                Debug.LogWarning("支付宝支付结果回调:支付成功");
                // The cast uses "as", so if the panel is of another type rePay is null and
                // CheckPayment throws.
                ReChargePanel rePay = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.ReCharge, true) as ReChargePanel;
                rePay.CheckPayment();
                break;
            case "8000":
                Debug.LogWarning("支付确认中，支付成功后直接到账");
                break;
            default:
                Debug.LogWarning("支付失败，未知错误:" + resultStatus);
                break;
        }
    }

    /// <summary>
    /// 应用暂停
    /// </summary>
    public void OnPause()
    {
        Debug.Log("OnPause");
    }

    /// <summary>
    /// 检测WiFi环境
    /// </summary>
    /// <returns></returns>
    public bool GetWiFiConnect()
    {
        // Java returns an int here, and only 1 counts as connected.
        int st = JO.Call<int>("GetWiFiConnect");
        if (st == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Wifi检测改变
    /// </summary>
    /// <param name="isConnect"></param>
    public void WiFiChange(string isConnect)
    {
        if (DownLoad.Instance != null)
        {
            // Same rule as on iOS: only "1" starts the background download, anything else stops
            // it.
            if (isConnect.Equals("1"))
            {
                DownLoad.Instance.DownLoadGameInBackGround();
            }
            else
            {
                DownLoad.Instance.StopBackGroundDownLoad();
            }
        }
    }
    /// <summary>
    /// onResume()
    /// </summary>
    public void OnResume()
    {

        Debug.Log("OnResume");
        // Fetches the user's money again each time the app returns to the foreground.
        GameManager.Instance.RequestGetUserMoney();
    }

    public void GetImageFromAlum()
    {
        Debug.Log("GetImageFromAlum");
        // The chosen image does not come back from this call; Java later passes its path to
        // GetAndroidPhoto.
        JO.Call("GetImageFromAlum");
    }

    public void GetAndroidPhoto(string imagePaht)
    {
        string resultImagePath = imagePaht;
        Debug.Log("返回地址:" + resultImagePath);
        // The coroutine is started on this object, so it keeps running as long as this persistent
        // object is active, not the panel.
        UIFriendPanel friendPanel=TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend,true)as UIFriendPanel;
        //参数： 图片本地地址
        StartCoroutine(friendPanel.LoadAlbumPhoto(imagePaht));
    }

    /// <summary>
    /// 检测包名
    /// </summary>
    /// <param name="packageName"></param>
    /// <returns></returns>
    public bool CheckIsInstallApk(String packageName)
    {
        // Only a result of 1 means the package is installed.
        int st = JO.Call<int>("CheckIsInstall", packageName);
        if(st==1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public string GetExtrasValue()
    {
       return JO.Call<string>("GetExtrasValue");
    }

    // 向系统扫描文件
    public void ScanMyFile(String filePath)
    {
        JO.Call("ScanMyFile", filePath);
    }

    //获取IMEI机器码
    public string GetPhoneIMEI()
    {
        return JO.Call<string>("GetPhoneIMEI");
    }

    public string GetMetaData(string dataName)
    {
        return JO.Call<string>("GetMetaData", dataName);
    }

    public void Pay(String jsondata)
    {
        Debug.Log("俊付通支付");
        // The JSON text is sent to Java unchanged as a single argument.
        JO.Call("Pay", new object[] { jsondata });
    }
}
