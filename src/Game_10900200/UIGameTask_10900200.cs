/*
 * Shows the daily task dialog and keeps it up to date. Start draws it once and then redraws it
 * every second. A task that was never taken shows its description and "未领取" along with the receive
 * and refuse buttons. A task in progress shows condition and progress texts with "%d" filled in.
 * Any other state closes the dialog. Reward and time labels are drawn from TaskDailyInfo in every
 * state. Receiving a task and every close button end by destroying the dialog through the game
 * manager.
 */
using UnityEngine;
using Game_10900200;
using Game_10900500;

namespace Game_10900200 
{
    public class UIGameTask_10900200 : MonoBehaviour
    {
        public UILabel TaskDetail;
        public UILabel TaskAward;
        public UILabel TaskTime;
        public UILabel TaskJinDu;

        public UIButton UIBtn_Receive;
        public UIButton UIBtn_Refuse;
        public UIButton UIBtn_OK;
        public UIButton UIBtn_Close;

        public GameObject Obj_TaskIsGoing;
        
        private GameTaskManager_10900200 m_TaskManager;

        void Start()
        {
            m_TaskManager = GameTaskManager_10900200.Instance;

            EventDelegate.Set(UIBtn_OK.onClick, OnClosePress);
            EventDelegate.Set(UIBtn_Refuse.onClick, OnClosePress);
            EventDelegate.Set(UIBtn_Close.onClick, OnClosePress);
            EventDelegate.Set(UIBtn_Receive.onClick, OnBtnReceivePress);

            ShowTaskInfo();
            // The first call above fills the labels right away. This repeat keeps the progress
            // count current until the dialog is destroyed.
            InvokeRepeating("ShowTaskInfo", 1, 1);
        }

        //显示任务信息
        public void ShowTaskInfo()
        {
            //如果玩家从来没有领受任务
            if (m_TaskManager.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET)
            {
                UIBtn_OK.gameObject.SetActive(false);
                Obj_TaskIsGoing.SetActive(false);

                TaskDetail.text = CommonManager.ByteArrayToString(m_TaskManager.TaskDailyInfo.Detail).Trim();
                TaskJinDu.text = "未领取";

            }
            //如果玩家正在进行任务
            else if (m_TaskManager.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC)
            {
                UIBtn_Refuse.gameObject.SetActive(false);
                UIBtn_Receive.gameObject.SetActive(false);
                // "%d" in the condition text becomes the task's total count. For example, with
                // iTotalCount 10, "%d" becomes "10".
                TaskDetail.text = CommonManager.ByteArrayToString(m_TaskManager.TaskDailyInfo.szCondationDetail)
                    .Trim().Replace("%d", "" + m_TaskManager.TaskDailyInfo.iTotalCount);
                TaskJinDu.text = CommonManager.ByteArrayToString(m_TaskManager.TaskDailyInfo.szJinduDetail)
                    .Trim().Replace("%d", "" + m_TaskManager.TaskUserRecord.iFinishCount);
            }
            else // 如果任务已经完成，则关掉此页面
            {
                // Destroy is deferred, so the reward and time labels below are still written
                // during this call.
                OnClosePress();
            }


            //显示奖励
            string awardStr = string.Empty;
            // Gold 100 and iExchangeBill 5 give "100金币，5奖券". If both are zero, the label is
            // cleared.
            if (m_TaskManager.TaskDailyInfo.Gold > 0 && m_TaskManager.TaskDailyInfo.iExchangeBill > 0)
            {
                awardStr = m_TaskManager.TaskDailyInfo.Gold + "金币，" + m_TaskManager.TaskDailyInfo.iExchangeBill + "奖券";
            }
            else if (m_TaskManager.TaskDailyInfo.Gold > 0)
            {
                awardStr = m_TaskManager.TaskDailyInfo.Gold + "金币";
            }
            else if (m_TaskManager.TaskDailyInfo.iExchangeBill > 0)
            {
                awardStr = m_TaskManager.TaskDailyInfo.iExchangeBill + "奖券";
            }
            TaskAward.text = awardStr;

            //显示任务时间
            TaskTime.text = m_TaskManager.TaskDailyInfo.iTaskTimes + "分钟";

        }

        void OnBtnReceivePress()
        {
            // The request is sent and the dialog closes at once, without waiting for the task
            // state to change.
            m_TaskManager.ReceiveTaskDaily();
            OnClosePress();
        }

        void OnClosePress()
        {
            GameManager_10900200.Instance.DestroyGameObject(this.gameObject);
        }
    }
}
