/*
 * Detail panel that closes itself: Awake binds the child Button_Close to OnBtnClosePress, which
 * destroys the panel's whole GameObject.
 */
using UnityEngine;

/// <summary>
/// 捕鱼鱼详细信息界面。
/// </summary>
public class FishGameFishBase : MonoBehaviour {

    private UIButton _closeBtn;

    private void Awake ()
    {
        _closeBtn = transform.FindChild("Button_Close").GetComponent<UIButton>();

        EventDelegate.Set(_closeBtn.onClick, OnBtnClosePress);
	}
	
	private void Start () {
	}

    public void OnBtnClosePress()
    {
        Destroy(gameObject);
    }
}
