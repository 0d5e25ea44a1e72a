// Stands in for the task code UITaskTime_10901500 compares with: the countdown runs only while the accepted task is in progress (code SUCC, set on RECV_NEW_SUCC).
public static class TaskCodes
{
	public const Game_10901500.TASKDAILY_CUR_TASK_CODE BAIRENWANGJIA = Game_10901500.TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC;	//任务进行中
}
