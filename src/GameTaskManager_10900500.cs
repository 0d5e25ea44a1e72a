/*
 * Client side of a daily-task exchange: it sends requests to fetch the current task, accept it and
 * claim its reward, and turns the server's replies into shared fields plus UI updates. The request
 * methods read TaskDailyInfo and TaskUserRecord, which are filled in by HandleTaskData when a
 * current-task reply arrives, so accepting or claiming relies on that reply having come first.
 * HandleTaskData dispatches on the assistant ID, maps the handle code onto CUR_TASK_CODE and calls
 * the UI manager. A successful award claim requests the current task again, which starts the cycle
 * over.
 */
using UnityEngine;
using Game_10900500;
using MSG_TaskDailyInfo = Game_10306600.MSG_TaskDailyInfo;


public class GameTaskManager_10900500 : MonoBehaviour {

    /// <summary>
    /// Task definition from the last current-task reply; supplies the ID for accepting and the
    /// timer length after acceptance.
    /// </summary>
    [HideInInspector]
    public MSG_TaskDailyInfo TaskDailyInfo;
    /// <summary>
    /// Player's record for the task, replaced by both current-task replies and update pushes.
    /// </summary>
    [HideInInspector]
    public MSG_GR_TaskUserRecord TaskUserRecord;
    [HideInInspector]
    public TASKDAILY_CUR_TASK_CODE CUR_TASK_CODE;

    //任务倒计时只在任务进行中(SUCC)走
    public enum CODE_TASK
    {
        /// <summary>
        /// Has the same numeric value as the success state code.
        /// </summary>
        CODE_INVALID = (int)TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC,
    }

    private static GameTaskManager_10900500 myInstance;
    public static GameTaskManager_10900500 Instance
    {
              get
        {
                   // The scene is searched only while no instance is cached; if none exists,
                   // FindObjectOfType yields null and every later access searches again.
                   if(myInstance == null)
            {
                       myInstance = FindObjectOfType(typeof(GameTaskManager_10900500)) as GameTaskManager_10900500;
                   }
                   return myInstance;
               }
    }
    void Start() { }

    /// <summary>
    /// 申请任务
    /// </summary>
    public void RequstCurTaskDaily()
    {
        ///每日任务请求
        MSG_GR_C_TaskDailyCurReq req = new MSG_GR_C_TaskDailyCurReq();
        req.iUserID = GameManager_10900500.Instance.MyUserInfo.uiUserID;
        // The request struct is serialized to bytes, then sent under the daily-task main ID and
        // the assistant ID that names the request.
        byte[] cgByte = DataParse.StructToBytes(req);

        GameManager_10900500.Instance.SendGameData(cgByte, (int)Game_10900500.MDM_GR_TaskDaily.MainID, (int)Game_10900500.MDM_GR_TaskDaily.ID.ASS_GR_CUR_TASKDAILY);

    }

    /// <summary>
    /// 领取任务
    /// </summary>
    public void ReceiveTaskDaily()
    {
        // Reads the cached task info, so a current-task reply must already have set it.
        int taskID = TaskDailyInfo.TaskDailyID;
        //任务ID
        MSG_GR_C_TaskDailyRecvNew mainMsg = new MSG_GR_C_TaskDailyRecvNew();
        mainMsg.iTaskDailyID = taskID;
        byte[] cgByte = DataParse.StructToBytes(mainMsg);

        GameManager_10900500.Instance.SendGameData(cgByte, (int)Game_10900500.MDM_GR_TaskDaily.MainID, (int)Game_10900500.MDM_GR_TaskDaily.ID.ASS_GR_TASKDAILY_RECV_NEW);

    }

    /// <summary>
    /// 领奖
    /// </summary>
    public void GetTaskDailyAward()
    {
        // The ID comes from the user record rather than the task info, because update pushes can
        // refresh the record on its own.
        int taskId = TaskUserRecord.TaskDailyID;
        MSG_GR_C_TaskDailyGetAward mainMsg = new MSG_GR_C_TaskDailyGetAward();
        mainMsg.iTaskDailyID = taskId;
        byte[] cgByte = DataParse.StructToBytes(mainMsg);
        GameManager_10900500.Instance.SendGameData(cgByte, (int)Game_10900500.MDM_GR_TaskDaily.MainID, (int)Game_10900500.MDM_GR_TaskDaily.ID.ASS_GR_TASKDAILY_GET_AWARD);
    }


    /// <summary>
    /// 每日任务处理函数
    /// </summary>
    /// <param name="headStruct"></param>
    /// <param name="mainMsg"></param>
    public void HandleTaskData(NetMessageHead headStruct, byte[] mainMsg)
    {
        //获取当前任务
        if (headStruct.dwAssistantID == (uint)MDM_GR_TaskDaily.ID.ASS_GR_CUR_TASKDAILY)
        {
            MSG_GR_S_CurDailyTask data = DataParse.BytesToStruct<MSG_GR_S_CurDailyTask>(mainMsg);
            TaskDailyInfo = data.TaskInfo;
            TaskUserRecord = data.Done;
            // The handle code is checked against the enum before conversion; if it is undefined,
            // an error is logged and CUR_TASK_CODE keeps its previous value.
            if (System.Enum.IsDefined(typeof(TASKDAILY_CUR_TASK_CODE), (int)headStruct.dwHandleCode))
            {
                CUR_TASK_CODE = (TASKDAILY_CUR_TASK_CODE)System.Enum.Parse(typeof(TASKDAILY_CUR_TASK_CODE), headStruct.dwHandleCode.ToString());
            }
            else
            {
                Debug.LogError("[GameTaskManager]==> HandleTaskData TASKDAILY_CUR_TASK_CODE error !!! ");
            }
            
            Debug.Log("  获取当前任务  CUR_TASK_CODE:" + CUR_TASK_CODE);
            // The timer is refreshed before the task panel is rebuilt from the new fields.
            GameUIManager_10900500.Instance.FlashGameTaskTime();
            GameUIManager_10900500.Instance.InitGameTask();

          
        }
        else if (headStruct.dwAssistantID == (uint)MDM_GR_TaskDaily.ID.ASS_GR_TASKDAILY_UPDATE)
        {
            Debug.Log("  每日任务状态更新 ASS_GR_TASKDAILY_UPDATE ");
            // An update replaces only the record; TaskDailyInfo stays as last received.
            TaskUserRecord = DataParse.BytesToStruct<MSG_GR_TaskUserRecord>(mainMsg);
            // A handle code matching none of these branches leaves CUR_TASK_CODE unchanged, but
            // the timer is still refreshed below.
            if (headStruct.dwHandleCode == (uint)MDM_GR_TaskDaily.TaskCode.COMP_SUCC)
            {
                CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC;
            }
            else if (headStruct.dwHandleCode == (uint)MDM_GR_TaskDaily.TaskCode.COMP_ALL)
            {
                CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP;
            }
            else if (headStruct.dwHandleCode == (uint)MDM_GR_TaskDaily.TaskCode.COMP_ERROR)
            {
                CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR;
            }
            else if (headStruct.dwHandleCode == (uint)MDM_GR_TaskDaily.TaskCode.COMP_NOGET)
            {
                CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET;
            }
            else if (headStruct.dwHandleCode == (uint)MDM_GR_TaskDaily.TaskCode.COMP_WAITAWARD)
            {
                CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD;
                // This is the only update state that shows a prompt to the player.
                GameUIManager_10900500.Instance.ShowTaskBox("任务完成，点击领奖！");

            }

            GameUIManager_10900500.Instance.FlashGameTaskTime();

        }
          //领取任务
        else if (headStruct.dwAssistantID == (uint)MDM_GR_TaskDaily.ID.ASS_GR_TASKDAILY_RECV_NEW)
        {
            Debug.Log(" 接收任务 ASS_GR_TASKDAILY_RECV_NEW dwHandleCode:" + headStruct.dwHandleCode);
            if (headStruct.dwHandleCode == (uint)MDM_GR_TaskDaily.TaskRecvCode.RECV_NEW_SUCC)
            {
                CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC;
                // The max and remaining time are both reset so the countdown starts full; for
                // example, iTaskTimes 5 sets both to 300.
                GameUIManager_10900500.Instance.UITaskTime_Obj.MaxTime = TaskDailyInfo.iTaskTimes * 60;
                GameUIManager_10900500.Instance.UITaskTime_Obj.LeftTime = TaskDailyInfo.iTaskTimes * 60;
            }
            else
            {
                // Any code other than success marks the task state as an error.
                CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR;
            }
        }

        else if (headStruct.dwAssistantID == (uint)MDM_GR_TaskDaily.ID.ASS_GR_TASKDAILY_GET_AWARD)
        {
            Debug.Log(" 领奖任务 ASS_GR_TASKDAILY_GET_AWARD dwHandleCode:" + headStruct.dwHandleCode);
            if (headStruct.dwHandleCode == (uint)MDM_GR_TaskDaily.GetAwardCode.GETAWARD_SUCC)
            {
                GameUIManager_10900500.Instance.ShowTaskBox("领奖成功！");

                // After a successful claim the current task is fetched again, so the first branch
                // reloads the fields and the UI.
                this.RequstCurTaskDaily();
                //可以重新获取任务了
            }
            else
            {
                // A failed claim only shows a message; the task state and fields are left as they
                // were.
                GameUIManager_10900500.Instance.ShowTaskBox("领奖失败！");
            }
        }
        
    }

}
