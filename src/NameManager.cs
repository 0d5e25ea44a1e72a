/*
 * Builds random player names from two CSV resources: a prefix list, and a suffix list tagged with
 * a sex value. Init loads both once. A name is a random prefix key plus a random suffix key, each
 * translated through TextManager. TextManager returns an empty string for unknown keys, so it has
 * to be initialised for names to appear.
 */
using UnityEngine;

/// <summary>
/// One suffix row: the text key from column 1 and the sex value from column 2.
/// </summary>
public class NameSuffixTable
{
    public string name;
    public int sex;
}

public class NameManager : TSingleton<NameManager>
{
    bool mIsInit                            = false;
    BetterList<string> NamePrefix           = new BetterList<string>();
    BetterList<NameSuffixTable> NameSuffix  = new BetterList<NameSuffixTable>();

    public NameManager()
    {

    }

    public void Init()
    {
        if (!mIsInit)
        {
            // The && stops the suffix file from being read when the prefix file fails, and mIsInit
            // stays false, so a later Init call retries both.
            if (ReadCSVPrefix() && ReadCSVSuffix() == true)
            {
                mIsInit = true;
            }
        }
    }

    /// <summary>
    /// 从CSV中读取信息[NamePrefix]
    /// </summary>
    /// <returns></returns>
    private bool ReadCSVPrefix()
    {
        NamePrefix.Clear();
        string filePath = "Phone/NamePrefix";
        TextAsset mText = Resources.Load<TextAsset>(filePath);
        string text = mText.text;
        string[] strSplit = text.Split('\n');
        // The first line is a header, so fewer than two lines means there is no data.
        if (strSplit.Length < 2) { Debug.LogError("The NamePrefix Data is Error !!! "); return false; }

        for (int i = 1; i < strSplit.Length; i++)
        {
            // Lines of one character or less, such as the empty piece after a final newline, are
            // skipped.
            if (strSplit[i].Length > 1)
            {
                // Column 0 is ignored; for a row "3,abc" the prefix key stored is "abc".
                string[] strArr = strSplit[i].Replace("\r", string.Empty).Split(',');
                NamePrefix.Add(strArr[1]);
            }
        }

        return true;
    }

    /// <summary>
    /// 从CSV中读取信息[NameSuffix]
    /// </summary>
    /// <returns></returns>
    private bool ReadCSVSuffix()
    {
        NameSuffix.Clear();
        string filePath = "Phone/NameSuffix";
        TextAsset mText = Resources.Load<TextAsset>(filePath);
        string text = mText.text;
        string[] strSplit = text.Split('\n');
        if (strSplit.Length < 2) { Debug.LogError("The NameSuffix Data is Error !!! "); return false; }

        for (int i = 1; i < strSplit.Length; i++)
        {
            if (strSplit[i].Length > 1)
            {
                string[] strArr = strSplit[i].Replace("\r", string.Empty).Split(',');
                NameSuffixTable mNameSuffix = new NameSuffixTable();
                mNameSuffix.name = strArr[1];
                // int.Parse throws if the sex column is not a number, and that aborts Init.
                mNameSuffix.sex = int.Parse(strArr[2]);
                NameSuffix.Add(mNameSuffix);
            }
        }

        return true;
    }

    // 获取性别随机名字
    public string GetRandomName(int sex)
    {
        // Random.Range with int arguments excludes the maximum, so the index runs from 0 to size -
        // 1.
        int prefixRandom = Random.Range(0, NamePrefix.size);

        BetterList<NameSuffixTable> SuffixArray = GetSexName(sex);
        int suffixRandom = Random.Range(0, SuffixArray.size);

        return TextManager.GetTextByKey(NamePrefix[prefixRandom]) + TextManager.GetTextByKey(SuffixArray[suffixRandom].name);
    }

    // 获取性别的名字信息
    private BetterList<NameSuffixTable> GetSexName(int sex)
    {
        // The list is rebuilt from NameSuffix on every call; only suffixes whose sex matches
        // exactly are kept.
        BetterList<NameSuffixTable> newArr = new BetterList<NameSuffixTable>();

        for (int i = 0; i < NameSuffix.size; i++)
        {
            if (NameSuffix[i].sex == sex)
            {
                newArr.Add(NameSuffix[i]);
            }
        }
        
        return newArr;
    }

    // 获取随机名字
    public string GetRandomName()
    {
        int prefixRandom = Random.Range(0, NamePrefix.size);
        int suffixRandom = Random.Range(0, NameSuffix.size);
        return TextManager.GetTextByKey(NamePrefix[prefixRandom]) + TextManager.GetTextByKey(NameSuffix[suffixRandom].name);
    }
}
