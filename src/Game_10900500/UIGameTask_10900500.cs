/*
 * Shows the daily task panel and keeps it current. ShowTaskInfo runs once in Start and then every
 * second. It branches on the task manager's CUR_TASK_CODE: the not-yet-taken state shows the task
 * description, the success state shows the goal and progress, and any other state closes the
 * panel. Accepting the task calls ReceiveTaskDaily and then closes the panel, as OK, Refuse and
 * Close also do.
 */
using UnityEngine;

namespace Game_10900500
{
    public class UIGameTask_10900500 : MonoBehaviour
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

        private GameTaskManager_10900500 m_TaskManager;

        void Start()
        {
            m_TaskManager = GameTaskManager_10900500.Instance;

            // 绑定按钮事件
            EventDelegate.Set(UIBtn_OK.onClick, OnClosePress);
            EventDelegate.Set(UIBtn_Refuse.onClick, OnClosePress);
            EventDelegate.Set(UIBtn_Close.onClick, OnClosePress);
            EventDelegate.Set(UIBtn_Receive.onClick, OnBtnReceivePress);

            // 显示任务信息
            ShowTaskInfo();
            // InvokeRepeating calls the method by name, first after 1 second and then every
            // second, so progress text keeps refreshing for as long as this object exists.
            InvokeRepeating("ShowTaskInfo", 1, 1);
        }

        /// <summary>
        /// 显示任务的相关信息
        /// </summary>
        public void ShowTaskInfo()
        {
            // In the not-yet-taken state the OK button and the in-progress marker are hidden,
            // leaving the Receive and Refuse buttons.
            if (m_TaskManager.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET)
            {
                this.UIBtn_OK.gameObject.SetActive(false);
                this.Obj_TaskIsGoing.SetActive(false);

                this.TaskDetail.text = CommonManager.ByteArrayToString(m_TaskManager.TaskDailyInfo.Detail).Trim();
                this.TaskJinDu.text = "未领取";
            }
            else if (m_TaskManager.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC)
            {
                this.UIBtn_Refuse.gameObject.SetActive(false);
                this.UIBtn_Receive.gameObject.SetActive(false);

                // Each "%d" in the templates is replaced with a count. For example, a goal
                // template with iTotalCount 10 shows 10, and the progress line is filled with
                // iFinishCount in the same way.
                this.TaskDetail.text = CommonManager.ByteArrayToString(m_TaskManager.TaskDailyInfo.szCondationDetail).Trim().Replace("%d", m_TaskManager.TaskDailyInfo.iTotalCount.ToString());
                this.TaskJinDu.text = CommonManager.ByteArrayToString(m_TaskManager.TaskDailyInfo.szJinduDetail).Trim().Replace("%d", m_TaskManager.TaskUserRecord.iFinishCount.ToString());
            }
            else
            {
                // Nothing returns here, so the reward and time text below are still written during
                // this call.
                OnClosePress();
            }

            // 奖励
            string award = string.Empty;
            // The reward text depends on which amounts are positive. Gold 500 with 3 bills gives
            // "500金币，3奖券", only one positive amount gives just that part, and neither gives an
            // empty label.
            if (m_TaskManager.TaskDailyInfo.Gold > 0 && m_TaskManager.TaskDailyInfo.iExchangeBill > 0)
            {
                award = m_TaskManager.TaskDailyInfo.Gold + "金币，" + m_TaskManager.TaskDailyInfo.iExchangeBill + "奖券";
            }
            else
            {
                if (m_TaskManager.TaskDailyInfo.Gold > 0)
                {
                    award = m_TaskManager.TaskDailyInfo.Gold + "金币";
                }
                else if (m_TaskManager.TaskDailyInfo.iExchangeBill > 0)
                {
                    award = m_TaskManager.TaskDailyInfo.iExchangeBill + "奖券";
                }
            }
            this.TaskAward.text = award;

            // 任务时限
            this.TaskTime.text = m_TaskManager.TaskDailyInfo.iTaskTimes.ToString() + "分钟";
        }

        /// <summary>
        /// 领取每日任务
        /// </summary>
        void OnBtnReceivePress()
        {
            m_TaskManager.ReceiveTaskDaily();
            OnClosePress();
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        void OnClosePress()
        {
            GameManager_10900500.Instance.DestroyGameObject(this.gameObject);
        }
    }
}
