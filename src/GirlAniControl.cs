/*
 * Replays the child "BQ" sprite animation once per interval, adding frame time in Update and
 * restarting the non-looping animation whenever the count passes five seconds.
 */
using UnityEngine;

public class GirlAniControl : MonoBehaviour {

    private  UISpriteAnimation mAni;

    private float mcountTime=0;
    private float mplayTime=5f;

	// Use this for initialization
	void Awake () {
	    mAni = transform.FindChild("BQ").GetComponent<UISpriteAnimation>();
	    mcountTime = 0;
        mAni.loop=false;
    }
    
    void Start()
    {
        
    }

	// Update is called once per frame
	void Update () {

	    mcountTime += Time.deltaTime;
        if (mcountTime>mplayTime)
        {
            mcountTime = 0;
            mAni.Play();
        }
	}
}
