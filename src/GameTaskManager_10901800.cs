/*
 * Gives scene-wide access to one task component through Instance, found in the scene on first use
 * and cached; Start and HandleTaskData have empty bodies, so task messages passed in cause no
 * effect.
 */
using UnityEngine;
public class GameTaskManager_10901800 : MonoBehaviour
{
    private static GameTaskManager_10901800 myInstance = null;
    public static GameTaskManager_10901800 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameTaskManager_10901800)) as GameTaskManager_10901800;
            }
            return myInstance;
        }
    }

    void Start()
    {

    }

    public void HandleTaskData(NetMessageHead headStruct, byte[] mainMsg)
    {

    }

}
