/*
 * Awake stores the latest instance in a static field and caches the effects object under
 * Content/BG/Effects, which Show activates.
 */
using UnityEngine;

public class LoginParticle : MonoBehaviour {
    GameObject LoginPartile;
    public static LoginParticle instance;
    void Awake()
    {
        instance = this;
        LoginPartile = transform.FindChild("Content/BG/Effects").gameObject;               // 登录页面激活粒子特效
    }

	void Start () {
	
	}

    public void Show()
    {
        LoginPartile.SetActive(true);
    }

	void Update () {
        
	}
}
