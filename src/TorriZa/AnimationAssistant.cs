/*
 * Plays clips on the object's Animation component by a name prefix and a numeric index. Start
 * makes sure an Animation exists and, when PrexName is empty, takes the prefix from the default
 * clip's name. PlayClip then builds the clip name from PrexName and the index.
 */
using UnityEngine;
using System;

namespace TorriZa
{
    public class AnimationAssistant : MonoBehaviour
    {
        public Animation anim;
        public string PrexName;

        void Start()
        {
            anim = gameObject.GetComponent<Animation>();
            if (anim == null)
            {
                anim = gameObject.AddComponent<Animation>();
            }

            if (anim != null && String.IsNullOrEmpty(PrexName))
            {
                if (anim.clip == null)
                {
                    Debug.LogError("anim.clip is null");
                    return;
                }

                // Only a name with at least one '_' sets the prefix, taken from before the first
                // '_'. Example: "win_01" gives "win", while "idle" leaves PrexName empty.
                string[] arrStr = anim.clip.name.Split('_');
                if (arrStr.Length >= 2)
                {
                    PrexName = arrStr[0];
                }
            }
        }

        public void PlayClip(int index = 0)
        {
            Play(PrexName, index);
        }

        private void Play(string prexName, int index)
        {
            // Unity's bool conversion is also false for a destroyed component.
            if (anim)
            {
                // Index 0 plays the prefix itself, and other indexes add a two-digit suffix.
                // Example: "win" with 3 gives "win_03", and with 12 gives "win_12".
                string animationName = index == 0 ? prexName : string.Format("{0}_{1:d2}", prexName, index);

                // Empty only for index 0 with an empty prefix; an empty prefix with index 3 gives
                // "_03", which is still played.
                if (String.IsNullOrEmpty(animationName))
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
