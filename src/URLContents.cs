/*
 * Caches WWW downloads by URL. AddWWW starts a low-priority request only for a URL it has not seen
 * and otherwise returns the existing request. Repeated calls therefore share one download until
 * StopWWW or DestroyAll disposes it and drops it from the cache.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 用于下载URL文件的动态库,存储到缓存中.
/// </summary>
public static class URLContents
{
    private static Dictionary<string, WWW> m_contentsList = new Dictionary<string, WWW>();

   

    public static WWW AddWWW(string url)
    {
        WWW www = GetWWW(url);
        if (www == null)
        {
            www = new WWW(url);
            www.threadPriority = UnityEngine.ThreadPriority.Low;
            // Add would throw on a duplicate URL, but GetWWW has just shown the URL is absent.
            m_contentsList.Add(url, www);
        }
        return www;
    }

    public static WWW GetWWW(string url)
    {
        WWW www = null;
        m_contentsList.TryGetValue(url, out www);
        return www;
    }

    public static void StopWWW(WWW www)
    {
        m_contentsList.Remove(www.url);
        www.Dispose();
    }

    public static void DestroyAll()
    {
        // Every request is disposed first and the map is cleared afterwards, since removing
        // entries inside the foreach would break the enumeration.
        foreach (KeyValuePair<string, WWW> item in m_contentsList)
        {
            item.Value.Dispose();
        }

        m_contentsList.Clear();
    }
}
