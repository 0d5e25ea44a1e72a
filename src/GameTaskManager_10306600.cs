/*
 * Keeps daily task data on one scene component and exposes that component through a static
 * accessor that searches the scene on first use.
 */
using UnityEngine;
using Game_10306600;
public class GameTaskManager_10306600 : MonoBehaviour
{
    [HideInInspector]
    public MSG_TaskDailyInfo TaskDailyInfo;
    [HideInInspector]
    public MSG_GR_TaskUserRecord TaskUserRecord;
	[HideInInspector]
	public TASKDAILY_CUR_TASK_CODE CUR_TASK_CODE;

	private static GameTaskManager_10306600 myInstance;

	public static GameTaskManager_10306600 Instance{
		get {
			// Unity makes a destroyed component compare equal to null, so a destroyed instance
			// causes a new scene search.
			if(myInstance==null){
				// Gives null when no active instance exists; the cached value stays null, so the
				// next read searches again.
				myInstance = FindObjectOfType(typeof(GameTaskManager_10306600)) as GameTaskManager_10306600;
			}
			return myInstance;
		}

	}
	
	void Start () {
		
	}

    /// <summary>
    /// 窗口——请求当日任务
    /// </summary>
    public void RequstCurTaskDaily()
    {
    }

    /// <summary>
    /// 窗口——接任务
    /// </summary>
    public void ReceiveTaskDaily()
    {
    }
    /// <summary>
    /// 窗口——领取奖励（当日任务完成后）
    /// </summary>
    public void GetTaskDailyAward()
    {
    }

    /// <summary>
    /// manager——任务信息处理
    /// </summary>
    public void HandleTaskData(NetMessageHead headStruct, byte[] mainMsg)
    {
    }

}
