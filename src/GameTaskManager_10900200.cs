/*
 * Handles the client side of daily tasks by building request structs, serializing them with
 * DataParse.StructToBytes and sending them through GameManager_10900200 under main ID 118 with an
 * assistant ID from ass_taskdaily_child_protocol_type. Replies are passed to HandleTaskData, which
 * branches on dwAssistantID, stores the current task and user record, sets CUR_TASK_CODE from
 * dwHandleCode and refreshes GameUIManager_10900200. ReceiveTaskDaily and GetTaskDailyAward read
 * ids from those stored fields, so they rely on an earlier current-task reply. A successful award
 * reply calls RequstCurTaskDaily again, which restarts the cycle.
 */
using System;
using UnityEngine;
using Game_10900200;
using Game_10900500;
using MSG_TaskDailyInfo = Game_10306600.MSG_TaskDailyInfo;

/// <summary>组件
/// 每日任务
/// </summary>
public class GameTaskManager_10900200 : MonoBehaviour
{

    /// <summary>
    /// Set only by the ASS_GL_TASKDAILY_CUR_SUCC reply in this class, and ReceiveTaskDaily takes
    /// its TaskDailyID from here.
    /// </summary>
    [HideInInspector]
    public MSG_TaskDailyInfo  TaskDailyInfo;//当前任务

    /// <summary>
    /// Replaced by both the current-task reply and every ASS_GR_TASKDAILY_UPDATE reply, and
    /// GetTaskDailyAward takes its TaskDailyID from here.
    /// </summary>
    [HideInInspector]
    public MSG_GR_TaskUserRecord TaskUserRecord;//用户任务数据
    
    /// <summary>
    /// Holds the status taken from the dwHandleCode of the last reply that changed it, and it can
    /// keep an older value when a reply's code is not recognised.
    /// </summary>
    [HideInInspector]
    public TASKDAILY_CUR_TASK_CODE CUR_TASK_CODE;

    /// <summary>
    /// Cache behind the Instance property.
    /// </summary>
    private static GameTaskManager_10900200 myInstance; 


    void Start()
    {
         
    }

    /// <summary>请求当前的奖励任务 ASS_GR_TASKDAILY_CUR_REQ
    /// </summary>
    public void RequstCurTaskDaily()
    {
        // The request carries only the user id from the player info held by GameManager_10900200.
        MSG_GR_C_TaskDailyCurReq userInfo = new MSG_GR_C_TaskDailyCurReq();
        userInfo.iUserID = GameManager_10900200.Instance.MyUserInfo.uiUserID;
        byte[] ms = DataParse.StructToBytes(userInfo);
        GameManager_10900200.Instance.SendGameData(ms, 118, (byte)(ass_taskdaily_child_protocol_type.ASS_GR_TASKDAILY_CUR_REQ));
    }

    /// <summary>请求接受新任务任务 ASS_GR_TASKDAILY_RECV_NEW
    /// </summary>
    public void ReceiveTaskDaily()
    {
        // The id comes from the last current-task reply, so RequstCurTaskDaily should have been
        // answered before this is called.
        Int32 id = this.TaskDailyInfo.TaskDailyID;
        MSG_GR_C_TaskDailyRecvNew tempMsg = new MSG_GR_C_TaskDailyRecvNew();
        tempMsg.iTaskDailyID = id;
        byte[] ms = DataParse.StructToBytes(tempMsg);
        GameManager_10900200.Instance.SendGameData(ms,
             118, (byte)(ass_taskdaily_child_protocol_type.ASS_GR_TASKDAILY_RECV_NEW));
    }

    /// <summary>请求领取任务奖励 ASS_GR_TASKDAILY_GET_AWARD
    /// </summary>
    public void GetTaskDailyAward()
    {
        // The award is claimed for the task in the user record, which may have been refreshed by
        // an UPDATE reply since the task was received.
        Int32 id = this.TaskUserRecord.TaskDailyID;
        MSG_GR_C_TaskDailyGetAward tempMsg = new MSG_GR_C_TaskDailyGetAward();
        tempMsg.iTaskDailyID = id;
        byte[] ms = DataParse.StructToBytes(tempMsg);
        GameManager_10900200.Instance.SendGameData(ms,
             118, (byte)(ass_taskdaily_child_protocol_type.ASS_GR_TASKDAILY_GET_AWARD));
    }


    //==========================处理数据==================================
    /// <summary>处理数据
    /// </summary>
    /// <param name="headStruct"></param>
    /// <param name="mainMsg"></param>
    public void HandleTaskData(NetMessageHead headStruct, byte[] mainMsg)
    {
        // Assistant IDs that match none of the four branches fall through, and nothing is done
        // with them.
        if ((ass_taskdaily_child_protocol_type)headStruct.dwAssistantID == ass_taskdaily_child_protocol_type.ASS_GL_TASKDAILY_CUR_SUCC)
        { 
            MSG_GR_S_CurDailyTask c = DataParse.BytesToStruct<MSG_GR_S_CurDailyTask>(mainMsg);
            this.TaskDailyInfo = c.TaskInfo;
            this.TaskUserRecord = c.Done;
            // Guards the cast, so an unknown code is logged and CUR_TASK_CODE keeps its previous
            // value, but the task info and record above have already been replaced.
            if (Enum.IsDefined(typeof(TASKDAILY_CUR_TASK_CODE), (int)headStruct.dwHandleCode))
            {
                // Parses the decimal text of the code, so a handle code of 2 maps to the enum
                // member whose value is 2.
                CUR_TASK_CODE = (TASKDAILY_CUR_TASK_CODE)Enum.Parse(typeof(TASKDAILY_CUR_TASK_CODE), headStruct.dwHandleCode.ToString());
            }
            else
            {
                Debug.LogError("[GameTaskManager]==> HandleTaskData TASKDAILY_CUR_TASK_CODE error !!! ");
            }            
             
            Debug.Log("  获取当前任务  CUR_TASK_CODE:" + CUR_TASK_CODE); 

            // Runs after both fields are stored, so the UI calls see the new data.
            GameUIManager_10900200.Instance.FlashGameTaskTime();
            GameUIManager_10900200.Instance.InitGameTask();

        }
        else if ((ass_taskdaily_child_protocol_type)headStruct.dwAssistantID == ass_taskdaily_child_protocol_type.ASS_GR_TASKDAILY_UPDATE)
        { 
            Debug.Log("  每日任务状态更新 ASS_GR_TASKDAILY_UPDATE ");
            // The record is replaced before the handle code is examined, whatever that code turns
            // out to be.
            TaskUserRecord = DataParse.BytesToStruct<MSG_GR_TaskUserRecord>(mainMsg);
            // A code that matches none of these five leaves CUR_TASK_CODE unchanged, and only
            // WAITAWARD also shows a prompt box.
            if ((TASKDAILY_CUR_TASK_CODE)headStruct.dwHandleCode == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC)
            {
                //所有的任务都是成功的
                this.CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC;
            }
            else if ((TASKDAILY_CUR_TASK_CODE)headStruct.dwHandleCode == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP)
            {
                //本轮所有的任务都完成了
                this.CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP;
            }
            else if ((TASKDAILY_CUR_TASK_CODE)headStruct.dwHandleCode == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR)
            {
                //获取任务出错了
                this.CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR;
            }
            else if ((TASKDAILY_CUR_TASK_CODE)headStruct.dwHandleCode == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET)
            {
                //用户没有拿到任务
                this.CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET;
            }
            else if ((TASKDAILY_CUR_TASK_CODE)headStruct.dwHandleCode == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD)
            {
                this.CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD;
                GameUIManager_10900200.Instance.ShowTaskBox("任务完成，点击领奖！");
            }

            // Runs for every UPDATE reply, whichever branch above matched.
            GameUIManager_10900200.Instance.FlashGameTaskTime();
        }
        else if ((ass_taskdaily_child_protocol_type)headStruct.dwAssistantID == ass_taskdaily_child_protocol_type.ASS_GR_TASKDAILY_RECV_NEW)
        {
            Debug.Log(" 接收任务 ASS_GR_TASKDAILY_RECV_NEW dwHandleCode:" + headStruct.dwHandleCode);

            // Zero means success and any other value sets the ERROR status, and this branch makes
            // no UI call.
            if (headStruct.dwHandleCode == 0)
            {
                this.CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC;
            }
            else
            {
                this.CUR_TASK_CODE = TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR;
            }

        }
        else if ((ass_taskdaily_child_protocol_type)headStruct.dwAssistantID == ass_taskdaily_child_protocol_type.ASS_GR_TASKDAILY_GET_AWARD)
        {
            Debug.Log(" 领奖任务 ASS_GR_TASKDAILY_GET_AWARD dwHandleCode:" + headStruct.dwHandleCode);
            // On zero the current task is requested again, so the fields are refilled by the
            // current-task branch.
            if (headStruct.dwHandleCode == 0)
            {
                GameUIManager_10900200.Instance.ShowTaskBox("领奖成功！");
                RequstCurTaskDaily();
            }
            else
            {
                GameUIManager_10900200.Instance.ShowTaskBox("领奖失败！");
            }
        }
    }

    public static GameTaskManager_10900200 Instance
    {
        get
        {
            // FindObjectOfType returns null when no active instance exists, so the lookup is tried
            // again on the next access.
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameTaskManager_10900200)) as GameTaskManager_10900200;
            }

            return myInstance;
        }
    }

}
