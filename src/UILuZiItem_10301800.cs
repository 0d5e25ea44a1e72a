using UnityEngine;

/// <summary>
/// Holds the sprites of one road-history entry.
/// </summary>
public class UILuZiItem_10301800 : MonoBehaviour {

    public UISprite[] UISprite_LuZi;

	// Use this for initialization
	void Start () {
	    
	}
	
	
}
