// Daily-task manager of game 10901500, missing from the sources: written from its callers in the shape of GameTaskManager_10900500.
using UnityEngine;
using Game_10901500;
using MSG_TaskDailyInfo = Game_10306600.MSG_TaskDailyInfo;
using MDM_GR_TaskDaily = Game_10900500.MDM_GR_TaskDaily;

public class GameTaskManager_10901500 : MonoBehaviour
{
    /// <summary>
    /// TaskDailyInfo must hold the current task before ReceiveTaskDaily runs, because that request
    /// sends its TaskDailyID; nothing in this class fills it.
    /// </summary>
    [HideInInspector]
    public MSG_TaskDailyInfo TaskDailyInfo;
    [HideInInspector]
    public MSG_GR_TaskUserRecord TaskUserRecord;
    [HideInInspector]
    public TASKDAILY_CUR_TASK_CODE CUR_TASK_CODE;

    private static GameTaskManager_10901500 myInstance;
    /// <summary>
    /// Found by scene lookup on first use; returns null if no such object exists.
    /// </summary>
    public static GameTaskManager_10901500 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameTaskManager_10901500)) as GameTaskManager_10901500;
            }
            return myInstance;
        }
    }

    /// <summary>
    /// 申请任务
    /// </summary>
    public void RequstCurTaskDaily()
    {
        MSG_GR_C_TaskDailyCurReq req = new MSG_GR_C_TaskDailyCurReq();
        // The request carries only my user id, read from GameManager_10901500, so that manager
        // must already have entered the game.
        req.iUserID = GameManager_10901500.Instance.MyUserInfo.uiUserID;
        // The struct is turned into bytes and sent under the daily-task main ID with the
        // current-task sub ID.
        GameManager_10901500.Instance.SendGameData(DataParse.StructToBytes(req), MDM_GR_TaskDaily.MainID, (int)MDM_GR_TaskDaily.ID.ASS_GR_CUR_TASKDAILY);
    }

    /// <summary>
    /// 领取任务
    /// </summary>
    public void ReceiveTaskDaily()
    {
        MSG_GR_C_TaskDailyRecvNew req = new MSG_GR_C_TaskDailyRecvNew();
        // If TaskDailyInfo was never filled, the request sends its default id.
        req.iTaskDailyID = TaskDailyInfo.TaskDailyID;
        GameManager_10901500.Instance.SendGameData(DataParse.StructToBytes(req), MDM_GR_TaskDaily.MainID, (int)MDM_GR_TaskDaily.ID.ASS_GR_TASKDAILY_RECV_NEW);
    }
}
