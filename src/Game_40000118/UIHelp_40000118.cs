/*
 * Help panel whose first two toggles show or hide the control and fish pages. The third toggle
 * stores whether help opens on start, both in PlayerPrefs and in GameSet. Closing fades the panel
 * out in reverse and hands the object to GameManager_40000118 for destruction, and OnDestroy
 * unloads the asset bundle.
 */
namespace Game_40000118{
public class UIHelp_40000118 : UnityEngine.MonoBehaviour
{
	
	public UnityEngine.GameObject FishBG;
	public UnityEngine.GameObject ControlBG;
	
	public UIButton UIBtn_Close;
	
	public UIToggle UIToggle_Control;
	public UIToggle UIToggle_Key;
	public UIToggle UIToggle_IsStartOpen;
	public UnityEngine.AssetBundle assetBundle;

	// Use this for initialization
	void Start ()
	{
		if(this.UIBtn_Close)
		{
			EventDelegate.Set(this.UIBtn_Close.onClick,OnBtnClosePress);
		}
		
		if(this.UIToggle_Control)
		{
			EventDelegate.Set(this.UIToggle_Control.onChange,OnToggleControlChange);
		}
		
		if(this.UIToggle_Key)
		{
			EventDelegate.Set(this.UIToggle_Key.onChange,OnToggleFishChange);
		}
		
		if(UIToggle_IsStartOpen)
		{
			EventDelegate.Set(this.UIToggle_IsStartOpen.onChange,OnToggleStartOpenChange);
		}
		
		if(UIToggle_IsStartOpen)
		{
			// Shows the stored preference; the change handler wired above is already in place when
			// this value is set.
			UIToggle_IsStartOpen.value = GameSet.IsOpenHelpOnStart;
		}
	}

	public void DestroyGameObject()
	{
		GameManager_40000118.Instance.DestroyGameObject(this.gameObject);
	}

	public void OnBtnClosePress()
	{
		this.GetComponent<TweenAlpha>().PlayReverse();
		this.GetComponent<TweenAlpha>().SetOnFinished(this.DestroyGameObject);
	}
	
	void OnToggleControlChange()
	{
		if (UIToggle_Control.value)
			ControlBG.SetActive(true);
		else
			ControlBG.SetActive(false);
	}
	
	void OnToggleFishChange()
	{
		if (UIToggle_Key.value)
			FishBG.SetActive(true);
		else
			FishBG.SetActive(false);
	}
	
	void OnToggleStartOpenChange()
	{
		// Stored as 1 or 0 because PlayerPrefs has no bool type.
		UnityEngine.PlayerPrefs.SetInt(GameSet.Key_IsOpenHelpOnStart, UIToggle_IsStartOpen.value ? 1 : 0);
		GameSet.IsOpenHelpOnStart = UIToggle_IsStartOpen.value;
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
