/*
 * Shows the daily task popup using state from GameTaskManager. The popup fills its labels at Start
 * and refreshes them every second. What it shows depends on CUR_TASK_CODE: the not-yet-taken state
 * offers Receive and Refuse, and the in-progress state shows condition and progress text with the
 * OK button. Any other code closes the popup. Receive asks the task manager to accept the task and
 * then closes. Every button ends by asking the game manager to destroy this popup.
 */
using UnityEngine;

namespace Game_10901500{
	public class UIGameTask_10901500 : MonoBehaviour {
		/// <summary>
		/// 任务详细
		/// </summary>
		public UILabel	TaskDetail;
		/// <summary>
		/// 奖励内容
		/// </summary>
		public UILabel TaskAward;
		/// <summary>
		/// 任务时间
		/// </summary>
		public UILabel TaskTime;
		/// <summary>
		/// 任务进度
		/// </summary>
		public UILabel TaskJinDu;
		/// <summary>
		/// 领取按钮
		/// </summary>
		public UIButton UIBtn_Receive;
		/// <summary>
		/// 拒绝按钮
		/// </summary>
		public UIButton UIBtn_Refuse;
		/// <summary>
		/// 确定按钮
		/// </summary>
		public UIButton UIBtn_OK;
		/// <summary>
		/// 关闭按钮
		/// </summary>
		public UIButton UIBtn_Close;
		/// <summary>
		/// 任务正在执行中
		/// </summary>
		public GameObject Obj_TaskIsGoing;
		private  GameTaskManager_10901500 m_TaskManager;
		void Start () {
			m_TaskManager=GameTaskManager_10901500.Instance;
			EventDelegate.Set(UIBtn_OK.onClick,new EventDelegate.Callback(OnClosePress));
			EventDelegate.Set(UIBtn_Refuse.onClick,new EventDelegate.Callback(OnClosePress));
			EventDelegate.Set(UIBtn_Close.onClick,new EventDelegate.Callback(OnClosePress));
			EventDelegate.Set(UIBtn_Receive.onClick,new EventDelegate.Callback(OnBtnReceivePress));
			ShowTaskInfo();
			// The first repeat comes one second after the direct call above, then every second, so
			// the progress count stays current.
			this.InvokeRepeating("ShowTaskInfo",1,1);
		}
		/// <summary>
		/// 展示任务信息
		/// </summary>
		public void ShowTaskInfo()
		{
			// Both branches only hide objects and never show them again, so repeated refreshes
			// cannot bring back a button that has been hidden.
			if(m_TaskManager.CUR_TASK_CODE==TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET)
			{
				//未领取
				UIBtn_OK.gameObject.SetActive(false);
				Obj_TaskIsGoing.SetActive(false);
				
				TaskDetail.text=CommonManager.ByteArrayToString(m_TaskManager.TaskDailyInfo.Detail).Trim();
				TaskJinDu.text="未领取";
			}
			else if(m_TaskManager.CUR_TASK_CODE==TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC)
			{
				//任务正在进行中
				UIBtn_Refuse.gameObject.SetActive(false);
				UIBtn_Receive.gameObject.SetActive(false);
				// Every "%d" in the template is replaced by the count. iTotalCount fills the
				// condition text here, and iFinishCount fills the progress text below.
				TaskDetail.text=CommonManager.ByteArrayToString(m_TaskManager.TaskDailyInfo.szCondationDetail).Trim().Replace("%d",m_TaskManager.TaskDailyInfo.iTotalCount.ToString());
				TaskJinDu.text=CommonManager.ByteArrayToString(m_TaskManager.TaskDailyInfo.szJinduDetail).Trim().Replace("%d",m_TaskManager.TaskUserRecord.iFinishCount.ToString());
			}
			else{
				//任务已经完成了
				OnClosePress();
			}
			string taskAwardStr=string.Empty;
			// With Gold 100 and iExchangeBill 5 the text is "100金币，5奖券". With only one of them
			// positive only that one is shown, and with neither the label is empty.
			if(m_TaskManager.TaskDailyInfo.Gold>0&&m_TaskManager.TaskDailyInfo.iExchangeBill>0)
			{
				taskAwardStr=m_TaskManager.TaskDailyInfo.Gold+"金币，"+m_TaskManager.TaskDailyInfo.iExchangeBill+"奖券";
			}
			else if(m_TaskManager.TaskDailyInfo.Gold>0)
			{
				taskAwardStr=m_TaskManager.TaskDailyInfo.Gold+"金币";
			}
			else if(m_TaskManager.TaskDailyInfo.iExchangeBill>0){
				taskAwardStr=m_TaskManager.TaskDailyInfo.iExchangeBill+"奖券";
			}
			TaskAward.text=taskAwardStr;
			TaskTime.text=m_TaskManager.TaskDailyInfo.iTaskTimes.ToString()+"分钟";
		}
		/// <summary>
		/// 接收任务包
		/// </summary>
		void OnBtnReceivePress()
		{
			m_TaskManager.ReceiveTaskDaily();
			OnClosePress();
		}
		/// <summary>
		/// 关闭弹窗
		/// </summary>
		void OnClosePress()
		{
			GameManager_10901500.Instance.DestroyGameObject(this.gameObject);
		}

	}
}
