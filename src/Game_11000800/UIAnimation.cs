using System.Collections;
using UnityEngine;

namespace Game_11000800
{
    /// <summary>
    /// Child "Animation_N" is the animation of bet area N (0..11), "Animation_12" the bonus one.
    /// StartAnimation shows it for the given seconds, hides it and then calls back; several may
    /// run at once.
    /// </summary>
    public class UIAnimation : MonoBehaviour
    {
        const int AnimationCount = 13;

        public void StartAnimation(int nIndex, int nTime, CBDelegate OnComplete)
        {
            StartCoroutine(PlayAnimation(nIndex, nTime, OnComplete));
        }

        IEnumerator PlayAnimation(int nIndex, int nTime, CBDelegate OnComplete)
        {
            GameObject obj = transform.FindChild("Animation_" + nIndex).gameObject;
            obj.SetActive(true);
            yield return new WaitForSeconds(nTime);
            obj.SetActive(false);
            if (OnComplete != null)
            {
                OnComplete();
            }
        }

        public void StopAnimation()
        {
            StopAllCoroutines();
            for (int i = 0; i < AnimationCount; i++)
            {
                transform.FindChild("Animation_" + i).gameObject.SetActive(false);
            }
        }
    }
}
