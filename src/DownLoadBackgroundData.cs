/*
 * Holds the version flag and the state of one background WWW download: the server version text,
 * the local version file path, the target game ID, a completion delegate and a numeric state.
 * Several nested static classes and an enum each name state 0 so that different skins can refer to
 * it in their own way.
 */
using System;
using UnityEngine;

/// <summary>
/// 当前版本
/// </summary>
public class Version
{
    public int Num;
    public bool Update;
}


/// <summary>
/// 后台下载
/// </summary>
public class WWWDownLoad
{
    public string ServerVerStr;
    public string LocalVerFilePath;
    public WWW www;
    public int CurrentState;
    public uint GameID;
    public bool IsNewInstall;
    public delegate void ActionEvent();
    /// <summary>
    /// A plain delegate field, so it stays null until assigned and must be checked before it is
    /// invoked.
    /// </summary>
    public ActionEvent MyEvent;

    // CurrentState 0 is downloading, 1 installing (DownLoad.UpdateRes); the skins name state 0 these ways.
    public static class State
    {
        public const int Down = 0;
    }

    public static class DownloadState
    {
        public const int ToUseWWWNew = 0;
    }

    public static class DownLoadState
    {
        public const int DownLoadState_Download = 0;
    }
}

/// <summary>
/// WWWDownLoad.CurrentState, as UIGameItem_104 names it.
/// </summary>
public enum DownLoadState
{
    Download = 0,
}
