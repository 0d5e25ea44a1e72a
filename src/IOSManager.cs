/*
 * Unity bridge to native iOS code. The extern methods are resolved from the app binary through
 * "__Internal" and called straight from C#. The public instance methods take a single string, the
 * form in which native code sends messages to this object. Start keeps the object alive across
 * scene loads, so these callbacks always have a receiver. WiFiChange starts or stops DownLoad's
 * background download, and HandleUrl stores a value from a launch URL in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using Ionic.Zlib;

public class IOSManager : MonoBehaviour
{
    [DllImport("__Internal")]
    public static extern bool CheckIsInstall(string packageName);
    [DllImport("__Internal")]
    public static extern bool CheckIsInstallWeiXin();
    [DllImport("__Internal")]
    public static extern bool CheckIsInstallQQ();
    [DllImport("__Internal")]
    public static extern bool GetWiFiConnect();
    [DllImport("__Internal")]
    public static extern void StartApp(string packageName, string cparams);

    [DllImport("__Internal")]
    public static extern int GetIntVersion();

    [DllImport("__Internal")]
    public static extern string ReadPlist(string fileName);

    [DllImport("__Internal")]
    public static extern string GetIDFA();

    [DllImport("__Internal")]
    public static extern int ClipDataToClipboard(string texts);

    [DllImport("__Internal")]
    public static extern void StartWeiXin();

    [DllImport("__Internal")]
    public static extern void StartQQ(string qq);


    [DllImport("__Internal")]
    public static extern void PayByWeixin(string appid, string noncestr, string WXpackage, string partnerid, string prepayid, string timestamp, string sign, string orderNo);

    [DllImport("__Internal")]
    public static extern void PayByAlipay(string ResUrl);

    [DllImport("__Internal")]
    public static extern void FWPay_Request(string appid, string money, string playerId, string noNum, string goodName);

    [DllImport("__Internal")]
    public static extern void JTPay_Request(string APPID, string key, string iv, string token, string orderno, string goodname, string money, string payType);

    string ExtraStr = string.Empty;

    void Start()
    {
        // Without this the object would be destroyed on the next scene load, and native callbacks
        // would have no receiver.
        DontDestroyOnLoad(gameObject);
    }

    public void OnResume(String str)
    {

    }

    public void WiFiChange(string isConnect)
    {
        // Does nothing until a DownLoad instance exists.
        if (DownLoad.Instance != null)
        {
            // Only the exact text "1" starts the download; any other value, including "0", stops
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

    public void HandleUrl(string query)
    {
        ExtraStr += query;
        if (!string.IsNullOrEmpty(query))
        {
            // Expects one "key=number" pair: "room=3" stores the int 3 under "room". A value that
            // is not an integer makes int.Parse throw, and text with no "=" fails on paramsArr[1].
            string[] paramsArr = query.Split('=');
            PlayerPrefs.SetInt(paramsArr[0], int.Parse(paramsArr[1]));
        }
    }
}
