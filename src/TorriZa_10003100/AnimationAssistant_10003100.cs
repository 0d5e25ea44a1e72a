/*
 * Plays Animation clips by a name prefix plus an optional two-digit index. Start makes sure an
 * Animation component exists. When PrexName is empty, Start takes it from the default clip's name
 * up to the first underscore. PlayClip then builds the full clip name and plays it.
 */
using UnityEngine;
using System;

namespace TorriZa_10003100
{
    /// <summary>
    /// 动画辅助类，操作方便
    /// prexname是生成动画名字的前缀,在unity3d中对美术资源进行动画制作时候，给动画重命名加了前缀的。
    /// </summary>
    public class AnimationAssistant_10003100 : MonoBehaviour {
        public Animation anim;
        public string PrexName;    
        
    	// Use this for initialization
    	void Start () {
            anim = gameObject.GetComponent<Animation>();
            if (anim == null)
            {
                gameObject.AddComponent<Animation>();
            }
            // The prefix is derived only when anim was found on the object and no prefix was set
            // in the inspector.
            if(anim!=null && string.IsNullOrEmpty(PrexName))
            {
                if (anim.clip == null)
                {
                    Debug.LogError("anim.clip is null");
                    return;
                }

                // A clip named "card_01" splits into "card" and "01", so PrexName becomes "card";
                // a name without an underscore leaves PrexName empty.
                var name = anim.clip.name.Split('_');
                if (name.Length>=2)
                {
                    PrexName = name[0];
                }
            }
    	}
        /// <summary>
        /// 播放动画，如果index==0，表示动画名字没有索引，如果index大于0，表示动画后面带有索引，是成组的动画。
        /// </summary>
        /// <param name="index"></param>
        public void PlayClip(int index = 0)
        {
            Play(PrexName, index);
        }

        private void Play(string prexName,int index)
        {
            if (anim)
            {
                // Builds names like "card_03". Index 0 gives the bare prefix, which may be
                // empty.
                string animationName = index == 0 ? prexName : string.Format("{0}_{1:d2}", prexName, index);
                // An empty name is logged and skipped. This happens for index 0 when no prefix was
                // set or derived.
                if (string.IsNullOrEmpty(animationName))
                {
                    Debug.Log("animationName is NULL");
                    return;
                }

                anim.Play(animationName);
            }
            else
            {
                Debug.LogError("PlayCard anim is NULL");
            }        
        }

    }
}
