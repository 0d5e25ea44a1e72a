/*
 * Gives global access to this component, found by a scene search on first use, whose
 * HandleTaskData takes a message header and raw body bytes.
 */
using UnityEngine;

public class GameTaskManager_10903800 : MonoBehaviour
{
    //单例
    static GameTaskManager_10903800 myInstance;
    public static GameTaskManager_10903800 Instance
    {
        get
        {
            // The search runs only while nothing is cached, so with no such component in the scene
            // Instance returns null and retries on every read.
            if (myInstance == null)
                myInstance = FindObjectOfType(typeof(GameTaskManager_10903800)) as GameTaskManager_10903800;

            return myInstance;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    //任务相关的消息处理
    public void HandleTaskData(NetMessageHead headStruct, byte[] mainMsg)
    {
    }

}
