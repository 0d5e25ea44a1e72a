/*
 * Sets up a LoopScrollView_ZX on the same GameObject with 100 items and logs clicked items, plays
 * an animation clip from a GUI button, and builds login check strings. Each login helper joins its
 * inputs with "|", passes the string to CommonManager.EncryptPwd and hex-encodes up to the first
 * 16 bytes returned. The dynamic password feeds the static one into a second round, adding the
 * salt and the halved time.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
public class test : MonoBehaviour
{
    public AnimationClip clip;
    private LoopScrollView_ZX m_scrollView;

    void Start()
    {
        m_scrollView = GetComponent<LoopScrollView_ZX>();
        m_scrollView.Init(true);
        m_scrollView.UpdateListItem(100);
        m_scrollView.SetDelegate(null, OnClickTest);
    }

    void OnClickTest(GameObject go, int i)
    {
        Debug.Log(go.name + "," + i);
    }

    void OnGUI()
    {

        if (GUI.Button(new Rect(100, 100, 100, 100), "TEST"))
        {
            animation.Play(clip.name);
        }
    }

    public string AssetBundlePass = "ASSET_BUNDLE_PASSWORD";

    #region 登陆验证相关
    public string GenMd5CheckCode(uint unUin, int iTime, string szSalt)
    {
        string mCheckCode = string.Empty;

        string sz = unUin + "|" + iTime + "|" + szSalt;

        byte[] CheckCode = CommonManager.EncryptPwd(sz);

        // Each byte becomes two lowercase hex characters, so the result holds at most 32
        // characters; for example, byte 10 gives "0a".
        for (int idx = 0; idx < 16 && idx < CheckCode.Length; idx++)
        {
            mCheckCode += CheckCode[idx].ToString("x2");
        }
        Debug.Log("mCheckCode:" + mCheckCode);
        return mCheckCode;
    }

    public int DateTimeToStamp()
    {
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)); // 当地时区
        // The cast to int drops the fractional seconds.
        int timeStamp = (int)(DateTime.Now - startTime).TotalSeconds; // 相差秒数
        Debug.Log("timeCount:" + timeStamp);
        return timeStamp;
    }

    public string GenMd5StaticPasswd(int unUin, string inputPassword, string szSalt)
    {
        string mPassword = string.Empty;
        // Integer division halves the uin toward zero, so 6 and 7 both give 3 and produce the same
        // input string.
        string sz = unUin / 2 + "|" + szSalt + "|" + inputPassword;
        byte[] Password = CommonManager.EncryptPwd(sz);
        for (int idx = 0; idx < 16 && idx < Password.Length; idx++)
        {
            mPassword += Password[idx].ToString("x2");
        }
        return mPassword;
    }

    public string GenMd5SDyPasswd(int mUin, int iTime, string inputPassword, string szSalt)
    {
        string staticPassword = GenMd5StaticPasswd(mUin, inputPassword, szSalt);
        string mPassword = string.Empty;
        // iTime / 2 makes pairs of times such as 100 and 101 yield the same input string and so
        // the same result.
        string sz = staticPassword + "|" + szSalt + "|" + iTime / 2;
        byte[] Password = CommonManager.EncryptPwd(sz);

        for (int idx = 0; idx < 16 && idx < Password.Length; idx++)
        {
            mPassword += Password[idx].ToString("x2");
        }
        return mPassword;
    }

    #endregion

    // Update is called once per frame
    void Update()
    {


    }
}
