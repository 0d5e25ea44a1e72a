/*
 * Lights the "Light" child while the pointer hovers, and turns it off each time the object is
 * enabled so that no old highlight remains.
 */
using UnityEngine;

public class UIRoomItemHover : MonoBehaviour
{
	public GameObject Obj_Light;

    void Awake()
    {
		Obj_Light = transform.FindChild("Light").gameObject;
    }

    void Start()
    {

    }
	
	void OnHover(bool isHover)
	{
		Obj_Light.SetActive(isHover);
	}

    #region 显示&隐藏
    void OnEnable()
    {
        OnHover(false);
    }
    #endregion
}
