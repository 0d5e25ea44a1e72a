/*
 * Loads and holds client-side data. On first initialization it starts the text, name and
 * game-settings managers, parses loading-screen tips from a bundled CSV resource, and reads the
 * user's quick phrases from a text file in persistent storage. Quick phrases live in one
 * dictionary keyed by int, and callers read, add and delete entries through it. SaveQuickPharses
 * writes the whole dictionary back on a background thread, and a version counter makes sure only
 * the newest pending save reaches the file.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class LoadingTipData
{
    public int id;
    public string des;
}

public class QuickPharseData
{
    public string message;
    public int msgType;
}


public class DataCenterMgr : TSingleton<DataCenterMgr> {

    private bool mIsInit = false;
    private List<LoadingTipData> mLoadingTipList = new List<LoadingTipData>();
    /// <summary>
    /// Index of the tip returned last, or -1 before any. GetRandomTip uses it to avoid repeating
    /// the previous tip.
    /// </summary>
    private int TipIndex = -1;

    private Dictionary<int, QuickPharseData> mQuickPhasesDic = new Dictionary<int, QuickPharseData>();
    /// <summary>
    /// File read by ReadQuickPharses and written by SaveQuickPharses, with one "message,msgType"
    /// line per phrase.
    /// </summary>
    private string mPharsePath = Application.persistentDataPath + "/quickpharses.txt";
    /// <summary>
    /// Guards mSaveVersion, which is read and written by both the calling thread and each writer
    /// thread.
    /// </summary>
    private readonly object mSaveLock = new object();
    private int mSaveVersion = 0;


    /// <summary>
    /// 数据初始化
    /// </summary>
    public void Initilize()
    {
        if (!mIsInit)
        {
            // The flag is set before the init calls run, so a repeated call returns at once even
            // if one of those calls threw.
            mIsInit = true;
            TextManager.Instance.Init();
            NameManager.Instance.Init();
            GameSet.Initilize();
            ReadLoadingTip();
            ReadQuickPharses();
        }
    }

    private void ReadLoadingTip()
    {
        mLoadingTipList.Clear();
        string path = "Phone/LoadingTips";
        TextAsset dataText = Resources.Load<TextAsset>(path);
        string readData = dataText.text;
        string[] rows = readData.Split('\n');
        if (rows.Length < 2)
        {
            Debug.LogError("The LoadingTips Data is Error !!! ");
            return;
        }
        // Row 0 is a header and is skipped. Rows of length 0 or 1, such as the empty piece after a
        // trailing newline, are ignored too.
        for (int i = 1; i < rows.Length; i++)
        {
            if (rows[i].Length > 1)
            {
                // Stripping \r handles CRLF files. Only the first two fields are read, so a
                // description that contains a comma is cut at that comma.
                string[] splitData = rows[i].Replace("\r", string.Empty).Split(',');
                LoadingTipData tipdata = new LoadingTipData();
                tipdata.id = int.Parse(splitData[0]);
                tipdata.des = splitData[1];
                mLoadingTipList.Add(tipdata);
            }
        }
    }

    /// <summary>
    /// 返回每日提示
    /// </summary>
    /// <returns>The tip.</returns>
    public string GetRandomTip()
    {
        int total = mLoadingTipList.Count;
        int randomIndex = 0;

        if (total == 0)
        {
            return string.Empty;
        }
        else if (total == 1)
        {
            // With a single tip, that tip is returned every time and TipIndex is left unchanged.
            randomIndex = 0;
        }
        else
        {
            // Rerolls until the index differs from the last one returned. With 3 tips and TipIndex
            // 2, a roll of 2 is rejected and 0 or 1 is kept. Range's upper bound is exclusive, so
            // results span 0 to total-1.
            while (true)
            {
                randomIndex = UnityEngine.Random.Range(0, total);
                if (TipIndex != randomIndex)
                {
                    TipIndex = randomIndex;
                    break;
                }
            }
        }
        return mLoadingTipList[randomIndex].des;
    }

    public void ReadQuickPharses()
    {
        mQuickPhasesDic.Clear();

        // A missing file leaves the dictionary empty.
        if (File.Exists(mPharsePath))
        {
            StreamReader sr = new StreamReader(mPharsePath);
            string line;
            int index = 1;

            while ((line = sr.ReadLine()) != null)
            {
                if (string.IsNullOrEmpty(line))
                    continue;
                string[] splilines = line.Split(',');
                if (splilines.Length < 2)
                    continue;

                // A msgType that fails int.Parse throws before index++, so the line is logged and
                // skipped without using up a key.
                try
                {
                    QuickPharseData data = new QuickPharseData();
                    data.message = splilines[0];
                    data.msgType = int.Parse(splilines[1]);
                    int key = 0;
                    // Every type 1 phrase goes to key 11, so when there are several the last one
                    // read wins. Other phrases get keys 1, 2, 3 in file order. Example: lines
                    // "a,0", "b,1", "c,0" give keys 1, 11, 2.
                    if (data.msgType == 1)
                    {
                        key = 11;
                    }
                    else
                    {
                        key = index++;
                    }
                    AddQuickPharses(key, data);

                }
                catch (Exception ex)
                {
                    Debug.LogError("快捷短语读取数据出错!!!" + ex.Message);
                }

            }
            sr.Close();
        }
    }

    public void AddQuickPharses(int key, QuickPharseData data)
    {
        // Uses indexer assignment, so an existing key is overwritten rather than throwing.
        mQuickPhasesDic[key] = data;
       
    }

    /// <summary>
    /// Returns the first msgType 1 entry in dictionary enumeration order, together with its key. If
    /// there is none, it returns null and replykey stays 1.
    /// </summary>
    public QuickPharseData GetReplyAutoQuickPharse(out int replykey)
    {
        replykey = 1;
        foreach (var item in mQuickPhasesDic.Keys)
        {
            if (mQuickPhasesDic[item].msgType == 1)
            {
                replykey = item;
                return mQuickPhasesDic[item];
            }
        }
        return null;
    }

    public void DeleteQuickPharses(int key)
    {
        if (mQuickPhasesDic.ContainsKey(key))
        {
            mQuickPhasesDic.Remove(key);
            SaveQuickPharses();
        }
    }

    public QuickPharseData GetQuickPharse(int key)
    {
        if (mQuickPhasesDic.ContainsKey(key))
        {
            return mQuickPhasesDic[key];
        }
        return null;
    }

    public void SaveQuickPharses()
    {
        QuickPharseData qData = null;
        StringBuilder sb = new StringBuilder();
        foreach (int key in mQuickPhasesDic.Keys)
        {
            qData = mQuickPhasesDic[key];
            if (!string.IsNullOrEmpty(qData.message))
            {
                // Commas in the message become full-width commas, so the split on ',' in
                // ReadQuickPharses still yields the whole message as field 0. Entries with empty
                // messages are not written.
                sb.Append(qData.message.Replace(",", "，") + ",");
                sb.AppendLine(qData.msgType + string.Empty);
            }
        }
        // The content is snapshotted on the calling thread, so dictionary changes made afterwards
        // do not affect this save.
        string content = sb.ToString();
        int version;
        lock (mSaveLock)
        {
            // Each call takes a new version. A writer thread whose version is no longer current
            // when it gets the lock returns without writing. Example: calls 1 and 2 fire in quick
            // succession; if thread 1 gets the lock after call 2 has raised the counter to 2,
            // thread 1 skips and only thread 2 writes.
            version = ++mSaveVersion;
        }
        System.Threading.ThreadStart ParStart = new System.Threading.ThreadStart(() =>
       {
           lock (mSaveLock)
           {
               if (version != mSaveVersion)
                   return;
               StreamWriter sw = new StreamWriter(mPharsePath);
               sw.Write(content);
               sw.Flush();
               sw.Close();
           }
       });
        System.Threading.Thread ParThread = new System.Threading.Thread(ParStart);
        ParThread.Start();
    }

    public Dictionary<int, QuickPharseData> GetQuickPhasesDic()
    {
        // Returns the live dictionary, so edits made by the caller change what the next
        // SaveQuickPharses writes.
        return mQuickPhasesDic;
    }
}
