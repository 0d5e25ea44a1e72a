/*
 * Worker-thread job that installs one downloaded zip through UpdateInstall, then records its game
 * ID in the owner's DownLoadDoneList; exceptions are logged, not rethrown.
 */
using System;
using UnityEngine;

internal class ThreadInstall
{
	private string FilePath;

	private uint GameID;

	private DownLoad LoadingManager;

	public ThreadInstall(string filePath, uint gameID, DownLoad loadingManager)
	{
		FilePath = filePath;
		GameID = gameID;
		LoadingManager = loadingManager;
	}

	public void Intall()
	{
		try
		{
			UpdateInstall install = new UpdateInstall(FilePath);
			install.Install();
			// ID 1 is the config package from updateXml, never recorded.
			if (GameID != 1)
			{
				LoadingManager.DownLoadDoneList.Add(GameID);
			}
		}
		catch (Exception ex)
		{
			Debug.LogError("安装出错！ ex:" + ex.ToString());
		}
	}
}
