/*
 * Copies NGUI's press state on this widget into the UI manager's IsPressMouse flag.
 */
namespace Game_40000118{
public class UIPressMouse_40000118 : UnityEngine.MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	void OnPress(bool isPress)
	{
		GameUIManager_40000118.Instance.IsPressMouse = isPress;
	}
}
}
