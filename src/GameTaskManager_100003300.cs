/*
 * Holds the current daily-task code for game 100003300 and gives access to its single scene
 * instance, which is found the first time Instance is read.
 */
using UnityEngine;
using Library_100003300;

public class GameTaskManager_100003300 : MonoBehaviour
{
	[HideInInspector]
	public TASKDAILY_CUR_TASK_CODE CUR_TASK_CODE;

	private static GameTaskManager_100003300 myInstance;

	public static GameTaskManager_100003300 Instance{
		get {
			if(myInstance==null){
				myInstance = FindObjectOfType(typeof(GameTaskManager_100003300)) as GameTaskManager_100003300;
			}
			return myInstance;
		}
	}
}
