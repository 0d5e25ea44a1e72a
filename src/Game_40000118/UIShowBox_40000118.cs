/*
 * Message box that sets its text and gives the OK button the caller's confirm event. After that
 * event runs, the box asks GameManager_40000118 to destroy it, which unloads its asset bundle.
 */
namespace Game_40000118{
public class UIShowBox_40000118 : UnityEngine.MonoBehaviour
{
	public UILabel UILbl_NoteMsg;
	
	public NGUIButtonEvent NGUIBtn_OK;
	public UnityEngine.AssetBundle assetBundle;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	public void ShowBoxMsg(string msg,NGUIButtonEvent.ButtonEvent confirmEvent,bool isOnlyConfirm)
	{	
		NGUIBtn_OK.OnActived = confirmEvent;
		NGUIBtn_OK.OnTriggerActivedAfter = delegate() {
			this.OnBtnClosePress();
		};
		UILbl_NoteMsg.text = msg;
	}
	
	void OnBtnClosePress()
	{
		GameManager_40000118.Instance.DestroyGameObject(this.gameObject);
	}
	
	void OnDestroy()
	{
		if(assetBundle)
		{
			assetBundle.Unload(true);
			assetBundle = null;
		}
	}
}
}
