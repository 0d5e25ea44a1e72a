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
    public ActionEvent MyEvent;
}
