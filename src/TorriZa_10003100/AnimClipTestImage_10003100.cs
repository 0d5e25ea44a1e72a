/*
 * At Start, loads every sprite under LoadPath from Resources and plays them on the
 * AnimClipSpriteRander_10003100 on Contain, adding that component if it is absent. Speed is the
 * per-frame time, and NamePrefix filters frames by name.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TorriZa_10003100
{
    public class AnimClipTestImage_10003100 : MonoBehaviour
    {

        public bool IsLoop = false;
        public GameObject Contain;
        public string LoadPath = "Fish/Fish_Dragon_2";
        public float Speed = 0.1f;
        public string NamePrefix = string.Empty;
    	// Use this for initialization
    	void Start () {

    	    List<Sprite> SpriteList = new List<Sprite>();
            Sprite[] sprites = Resources.LoadAll<Sprite>(LoadPath);

    	    SpriteList.AddRange(sprites);


    	    AnimClipSpriteRander_10003100 temp = NGUITools.AddMissingComponent<AnimClipSpriteRander_10003100>(Contain);
    	    if (temp)
    	    {
    	        temp.Play(SpriteList, Speed, IsLoop, NamePrefix);
    	    }
    	   
    	}
    }
}
