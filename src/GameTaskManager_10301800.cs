using UnityEngine;

public class GameTaskManager_10301800 : MonoBehaviour {
	
	// переменные для реализации паттерна "одиночка"
	private static GameTaskManager_10301800 myInstance;
	public static GameTaskManager_10301800 Instance {
		get {
			// Caches the first loaded instance found in the scene; while none exists this returns
			// null and repeats the search on every access.
			if (myInstance == null) {
				myInstance = FindObjectOfType(typeof(GameTaskManager_10301800)) as GameTaskManager_10301800;
			}
			return myInstance;
		}
	}
	
	private void Start() {
		
    }

    public void HandleTaskData(NetMessageHead headStruct, byte[] mainMsg){
        
    }

    
}
