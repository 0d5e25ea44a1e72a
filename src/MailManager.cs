/*
 * Keeps the player's mail in memory and in a per-user text file under persistentDataPath.
 * Initilize must run first: it clears both dictionaries, builds the file path from the user id,
 * and loads unexpired lines into mLocalMailDic and mMailDic. Server summaries and details are
 * merged into mMailDic by id, and the first copy of an id wins. SaveMail writes mMailDic back as
 * seven comma-separated fields per line on a background thread. GetNewMailCount counts unread
 * entries and also pushes that count to the hall panel's red dot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

public class MailManager : TSingleton<MailManager>
{

    /// <summary>
    /// Working set keyed by mail id; every add, update, delete and save goes through this
    /// dictionary.
    /// </summary>
    private Dictionary<int, TUserEmailDetail> mMailDic;                     // 邮件的详细信息          
    private string filePath;
    private string baseFilePath = Application.persistentDataPath + "/";
    private char[] mChar_Mail = new char[] { ',' };
    /// <summary>
    /// Held by each writer thread so two saves never write the file at the same time.
    /// </summary>
    private readonly object mSaveLock = new object();
    /// <summary>
    /// Raised once per SaveMail call; a writer thread whose number is lower than this skips its
    /// write.
    /// </summary>
    private int mSaveVersion;

    /// <summary>
    /// 本地的邮件信息
    /// </summary>
    private Dictionary<int, TUserEmailDetail> mLocalMailDic;

    public MailManager()
    {
        mMailDic = new Dictionary<int, TUserEmailDetail>();
        mLocalMailDic = new Dictionary<int, TUserEmailDetail>();
    }

    /// <summary>
    /// 读取上次登录保存的邮件
    /// </summary>
    /// <param name="userID"></param>
    public void Initilize(int userID)
    {
        mMailDic.Clear();
        mLocalMailDic.Clear();
        // For example, user 1001 gives persistentDataPath + "/mail1001.txt".
        filePath = baseFilePath + "mail" + userID + ".txt";
        ReadMail(filePath);

        Debug.Log("初始化邮件");
    }

    /// <summary>
    /// 读取本地的邮件 
    /// </summary>
    private void ReadMail(string path)
    {
        if (File.Exists(path))
        {
            StreamReader read = new StreamReader(path);
            string temp;
            while ((temp = read.ReadLine()) != null)
            {
                string[] strs = temp.Split(mChar_Mail);
                // Fields in order: id, time, status, title length, title, content length, content.
                // Lines with fewer than seven fields are skipped silently, and any extra fields
                // are ignored.
                if (strs.Length >= 7)
                {
                    // A value that fails to parse drops only that line and logs the error; reading
                    // goes on with the next line.
                    try
                    {
                        TUserEmailDetail mailDetail = new TUserEmailDetail();                         
                        mailDetail.m_unEmailId = Int32.Parse(strs[0]);
                        mailDetail.m_unTime = Int32.Parse(strs[1]);
                        mailDetail.m_ucEmailStatus = Byte.Parse(strs[2]);

                        mailDetail.m_usTitleLength = Int16.Parse(strs[3]);
                        mailDetail.m_szTitle = strs[4];

                        mailDetail.m_usContentLength = Int16.Parse(strs[5]);
                        mailDetail.m_szContent = strs[6];

                        if (TimeClock(mailDetail))  //小于15天的邮件
                        {
                            // If an id appears twice in the file, the first line is kept in both
                            // dictionaries.
                            if (!mLocalMailDic.ContainsKey(mailDetail.m_unEmailId))
                            {
                                mLocalMailDic.Add(mailDetail.m_unEmailId, mailDetail);
                            }

                            AddMaiDetaillDic(mailDetail);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("邮件 错误 " + e.Message);
                    }
                }
            }

            read.Close();
        }
    }

    /// <summary>
    /// 保存邮件
    /// </summary>
    public void SaveMail()
    {
        // Nothing is saved before Initilize has set filePath, or while there is no UserInfo.
        if (!string.IsNullOrEmpty(filePath) && TSingleton<User>.Instance.UserInfo != null)
        {
            // The text is built on the main thread; only the file is written on a background thread,
            // one save at a time, and an older save never overwrites a newer one.
            string path = filePath;
            StringBuilder build = new StringBuilder();

            foreach (int id in mMailDic.Keys)
            {
                TUserEmailDetail detai = mMailDic[id];

                build.Append(detai.m_unEmailId + ",");
                build.Append(detai.m_unTime + ",");
                build.Append(detai.m_ucEmailStatus + ",");

                build.Append(detai.m_usTitleLength + ",");
                // Commas in the title and body are swapped for full-width commas, and line breaks for
                // spaces, so that the seven fields split cleanly when read back; the swap stays after reload.
                build.Append(detai.m_szTitle.Replace(",", "，").Replace("\r", " ").Replace("\n", " ") + ",");

                build.Append(detai.m_usContentLength + ",");
                build.AppendLine((detai.m_szContent ?? "").Replace(",", "，").Replace("\r", " ").Replace("\n", " "));
            }

            string text = build.ToString();
            // Example: saves 1 and 2 start close together; if thread 1 gets the lock after save 2
            // has taken its number, it sees 1 < 2 and returns, and thread 2 writes the newer text.
            int version = Interlocked.Increment(ref mSaveVersion);

            System.Threading.ThreadStart ts = new ThreadStart(delegate()
            {
                lock (mSaveLock)
                {
                    if (version < mSaveVersion) return;

                    StreamWriter write = new StreamWriter(path);
                    write.Write(text);
                    write.Flush();
                    write.Close();
                }
            });

            Thread thr = new Thread(ts);
            thr.Start();
        }
    }

    /// <summary>
    /// 仅清除缓存的邮件，本地的不清除
    /// </summary>
    public void ClearMail()
    {
        // After this, a SaveMail while filePath is still set writes an empty file.
        mMailDic.Clear();
        mLocalMailDic.Clear();
    }

    /// <summary>
    /// 更新邮件的详细信息
    /// </summary>
    /// <param name="mailDetail"></param>
    public bool AddMaiDetaillDic(TUserEmailDetail mailDetail)
    {
        // Returns true only when the id was new; an existing entry is never replaced here, so
        // UpdateMail is the way to change one.
        if (mailDetail == null) return false;

        if (!mMailDic.ContainsKey(mailDetail.m_unEmailId))
        {
            mMailDic.Add(mailDetail.m_unEmailId, mailDetail);
            return true;
        }

        return false;
    }

    public bool IsContainKey(TUserEmailDetail mail)
    {
        if (mail == null) return false;

        return mMailDic.ContainsKey(mail.m_unEmailId);
    }

    /// <summary>
    /// 邮件是否未过期
    /// </summary>
    /// <param name="mail"></param>
    /// <returns></returns>
    private bool TimeClock(TUserEmailDetail mail)
    {
        if (mail == null) return false;

        DateTime now = DateTime.Now;
        // A mail counts as current until 15 days after its time: one received on day 1 at 00:00 is
        // kept until day 16 at 00:00, by local clock.
        DateTime recTime = CommonManager.TimeUnitToDateTime(mail.m_unTime);

        recTime = recTime.AddDays(15);
        if ((recTime - now).TotalSeconds > 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 添加邮件的概要信息
    /// </summary>
    /// <param name="mailSummary">邮件的概要信息</param>
    /// <returns></returns>
    public bool AddMailSummary(TUserEmailSummary mailSummary)
    {
        if (mailSummary == null) return false;

        if (!mMailDic.ContainsKey(mailSummary.m_unEmailId))
        {
            // The detail built from a summary has empty content and leaves m_usContentLength at
            // its default.
            TUserEmailDetail detail = GetMailDetailBySummary(mailSummary);

            return AddMaiDetaillDic(detail);
        }

        return false;
    }

    /// <summary>
    /// 根据概要信息获取邮件的详细信息
    /// </summary>
    /// <param name="mailSummary">邮件的概要信息</param>
    /// <returns></returns>
    public TUserEmailDetail GetMailDetailBySummary(TUserEmailSummary mailSummary)
    {
        TUserEmailDetail detail = new TUserEmailDetail();
        detail.m_unEmailId = mailSummary.m_unEmailId;
        detail.m_unTime = mailSummary.m_unTime;
        detail.m_ucEmailStatus = mailSummary.m_ucEmailStatus;
        detail.m_usTitleLength = mailSummary.m_usTitleLength;
        detail.m_szTitle = mailSummary.m_szTitle;
        detail.m_szContent = string.Empty;
        return detail;
    }

    /// <summary>
    /// 根据id删除数据
    /// </summary>
    public void DeleteMailByID(int m_unEmailId)
    {
        // Unknown ids are ignored. Removal does not touch mLocalMailDic, so the local list still
        // holds the mail.
        if (mMailDic.ContainsKey(m_unEmailId))
        {
            mMailDic.Remove(m_unEmailId);
        }
    }

    /// <summary>
    /// 根据id,获取邮件的数据
    /// </summary>
    /// <param name="m_unEmailId"></param>
    /// <returns></returns>
    public TUserEmailDetail GetMailByID(int m_unEmailId)
    {
        if (mMailDic.ContainsKey(m_unEmailId))
        {
            return mMailDic[m_unEmailId];
        }

        return null;
    }

    /// <summary>
    /// 更新邮件的数据
    /// </summary>
    /// <param name="detail"></param>
    public void UpdateMail(TUserEmailDetail detail)
    {
        if (detail == null) return;

        TUserEmailDetail mail = GetMailByID(detail.m_unEmailId);
        // Only an unread entry (status 0) is overwritten. Once its status is non-zero, later
        // details are ignored. Fields are copied into the existing object, so references held
        // elsewhere see the change.
        if (mail != null && mail.m_ucEmailStatus == 0)
        {
            mail.m_unEmailId = detail.m_unEmailId;
            mail.m_unTime = detail.m_unTime;
            mail.m_ucEmailStatus = detail.m_ucEmailStatus;

            mail.m_usTitleLength = detail.m_usTitleLength;
            mail.m_szTitle = detail.m_szTitle;

            mail.m_usContentLength = detail.m_usContentLength;
            mail.m_szContent = detail.m_szContent;
        }
    }

    public List<TUserEmailDetail> GetLocalMailList()
    {
        // A new list each call; the mail objects themselves are shared, not copied.
        return new List<TUserEmailDetail>(mLocalMailDic.Values);
    }

    public TUserEmailDetail[] GetLocalMailArray()
    {
        // The array order follows the dictionary's enumeration order.
        TUserEmailDetail[] mail = new TUserEmailDetail[mLocalMailDic.Count];

        int index = 0;
        foreach (var item in mLocalMailDic.Values)
        {
            mail[index] = item;
            index++;
        }
        return mail;
    }

    public int GetNewMailCount()
    {
        int newCount = 0;

        if (mMailDic.Count > 0)
        {
            foreach (var item in mMailDic.Values)
            {
                if (item.m_ucEmailStatus == 0)
                {
                    newCount++;
                }
            }
        }

        // Counting also refreshes the hall red dot. If the panel is not a Hall_GroupPanel, the
        // cast gives null and the dot is left alone.
        var sence = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        if (null != sence)
        {
            sence.MailRedPoint(true, newCount);
        }

        return newCount;
    }
}
