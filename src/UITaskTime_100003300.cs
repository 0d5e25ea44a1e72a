/*
 * Each frame, reads the current task code from the GameTaskManager_100003300 singleton and writes
 * matching text into the UILabel on this same GameObject. Only the TIME state counts LeftTime down
 * by frame time and shows it as a clock. The other handled states zero LeftTime and show either
 * empty text or a fixed message. Any code not matched below leaves both the label and LeftTime
 * unchanged.
 */
using UnityEngine;
using Library_100003300;


    public class UITaskTime_100003300 : MonoBehaviour {

        public float LeftTime;

        void Start () {
        }
        void Update()
        {

            if (GameTaskManager_100003300.Instance.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR) //查询任务发生错误
            {
                LeftTime = 0;
                this.gameObject.GetComponent<UILabel>().text = string.Empty;
            }
            else if (GameTaskManager_100003300.Instance.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_TIME)
            {
                // Clamps at zero. The last subtraction can dip slightly below zero for one frame,
                // but the int cast then gives 0, so the label still reads 00:00:00.
                if (LeftTime > 0)
                {
                    LeftTime -= Time.deltaTime;
                }
                else
                {
                    LeftTime = 0;
                }

                // The value is truncated to whole seconds before dividing. Example: 3725.6 becomes
                // 3725, giving hor 1, min 2, sec 5, shown as "01:02:05". PadLeft only pads, so 100
                // or more hours shows three digits.
                int hor = (int)LeftTime / 3600;
                int min = ((int)LeftTime % 3600) / 60;
                int sec = ((int)LeftTime) % 60;
                this.gameObject.GetComponent<UILabel>().text = hor.ToString().PadLeft(2, '0') + ":" + min.ToString().PadLeft(2, '0') + ":" + sec.ToString().PadLeft(2, '0');
            }
            else if (GameTaskManager_100003300.Instance.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET) //正在领取该任务状态
            {
                LeftTime = 0;
                this.gameObject.GetComponent<UILabel>().text = string.Empty;
            }
            else if (GameTaskManager_100003300.Instance.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_NOTASK) //没有无任务状态，倒计时请隐藏或者置0
            {
                LeftTime = 0;
                this.gameObject.GetComponent<UILabel>().text = "没有任务";
            }
            else if (GameTaskManager_100003300.Instance.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD)
            {
                LeftTime = 0;
                this.gameObject.GetComponent<UILabel>().text = "领取奖品";
            }
            else if (GameTaskManager_100003300.Instance.CUR_TASK_CODE == TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP)
            {
                LeftTime = 0;
                this.gameObject.GetComponent<UILabel>().text = "任务完成";
            }
        }
    }
