/*
 * Turns a button click into a gun change: the left button sends true and the right sends false to
 * the UI manager, and only when the parent player group is this client's own.
 */
namespace Game_40000118{
public class ChangeGunShoot_40000118 : UnityEngine.MonoBehaviour
{
	
	public enum ButtonStyle{leftbutton,rightbutton};
	private UIPlayerGroup_40000118 MyUIPlayerGroup;
	public ButtonStyle button_type;
	
	public void OnClick()	
	{
		// The parent's player group is looked up on the first click and reused after that.
		if(!MyUIPlayerGroup)
			this.MyUIPlayerGroup = this.transform.parent.GetComponent<UIPlayerGroup_40000118>();
			
		if(MyUIPlayerGroup.IsMyGroup)
		{
			switch (button_type)
			{
				case ButtonStyle.leftbutton:
					GameUIManager_40000118.Instance.ChangGunCode(true);
				break;
			
				case ButtonStyle.rightbutton:
					GameUIManager_40000118.Instance.ChangGunCode(false);
				break;
			
			}
		}
	}
}
}
