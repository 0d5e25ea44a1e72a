/*
 * Loads a localisation CSV into a key-to-row map and returns the column for the current language.
 * Init reads the file once and then takes the language index from ConfigInfo.MLanguage. The static
 * GetTextByKey reads through the singleton and returns an empty string for empty or unknown keys.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextTable
{
    public string Key;
    public string ChineseSimple;
    public string ChineseTradition;
    public string English;
}

public class TextManager : TSingleton<TextManager>
{
    bool mIsInit                                    = false;
    private string filePath                         = "Phone/LocalizeText";
    /// <summary>
    /// Column index into each row; column 0 is the key, so 1 is the first text column.
    /// </summary>
    private int mLanguageType                       = 1;

    private Dictionary<string, string[]> textDic    = new Dictionary<string, string[]>();
    
    public TextManager()
    {
    }

    public void Init()
    {
        if (!mIsInit)
        {
            // If reading fails, mIsInit stays false and the language is not applied, so a later
            // Init call tries again.
            if (ReadCSV())
            {
                mIsInit = true;
                mLanguageType = ConfigInfo.MLanguage;
                SetLanguageType(mLanguageType);
            }
        }
    }

    private bool ReadCSV()
    {
        textDic.Clear();
        TextAsset mText = Resources.Load<TextAsset>(filePath);
        string text = mText.text;

        if (string.IsNullOrEmpty(text))
        {
            return false;
        }

        string[] strSplit = text.Split('\n');

        // The first line is a header, so at least one more line is needed.
        if (strSplit.Length < 2) { Debug.LogError("The LocalizeText Data is Error !!! "); return false; }

        for (int i = 1; i < strSplit.Length; i++)
        {
            if (strSplit[i].Length > 1)
            {
                // Rows are split on plain commas, so a text containing a comma spreads into extra
                // columns and shifts the later languages.
                string[] strArr = strSplit[i].Replace("\r", string.Empty).Split(',');

                // For a duplicate key, the first row is kept and each later one is logged.
                if (textDic.ContainsKey(strArr[0])) { Debug.LogError("LocalizeText Data  Key " + strArr[0] + " have existed!!! "); }
                else
                {
                    textDic.Add(strArr[0], strArr);
                }
            }
        }

        return true;
    }

    // 根据key返回语言文本
    private string GetLanguageStr(string key)
    {
        if (textDic.ContainsKey(key))
        {
            // With language type 2, the third element of the row is returned.
            return textDic[key][mLanguageType];
        }

        return string.Empty;
    }

    // 更改语言
    public void SetLanguageType(int type) 
    {
        // The new language applies to the next lookup; existing UI is only refreshed through the
        // broadcast below.
        mLanguageType = type;
    }

    void BroadCastOnLanguageChanged()
    {
        GameObject mRootObj = GameObject.Find("UI Root");
        if (null != mRootObj)
        {
            // Every object under "UI Root" that has an OnLanguageChanged method receives the call,
            // and objects without one are skipped without an error.
            mRootObj.transform.BroadcastMessage("OnLanguageChanged", SendMessageOptions.DontRequireReceiver);
        }
    }

    // 静态函数,通过key获取翻译值
    public static string GetTextByKey(string key)
    {
        if (!string.IsNullOrEmpty(key) && TSingleton<TextManager>.Instance.textDic.ContainsKey(key))
        {
            return TSingleton<TextManager>.Instance.textDic[key][TSingleton<TextManager>.Instance.mLanguageType];
        }

        return string.Empty;
    }
}
