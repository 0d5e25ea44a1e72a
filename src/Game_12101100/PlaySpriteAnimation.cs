/*
 * Plays the UISpriteAnimation on the same GameObject, either endlessly or for a set number of
 * cycles, and hides the object when it stops. For a counted play the animation loops and a timed
 * Invoke pauses it and deactivates the object once enough cycles have passed.
 */
using UnityEngine;

namespace Game_12101100
{
    //特效播放
    public class PlaySpriteAnimation : MonoBehaviour 
    {
        // Use this for initialization
        void Start () 
        {
        
        }
        
        // Update is called once per frame
        void Update () 
        {
        
        }
        
        public void Play(int PlayCount, bool bPlay = true)
        {
            UISpriteAnimation Anim = gameObject.GetComponent<UISpriteAnimation>();
            if (bPlay){
                // The frame list is rebuilt when it is empty so that frames holds a real count
                // before GetAnimationDelta uses it.
                if (0 == Anim.frames){
                    Anim.RebuildSpriteList();
                }
                
                if (PlayCount <= 0){
                    Anim.loop = true;
                    Anim.ResetToBeginning();
                    Anim.Play();
                }else{
                    Anim.loop = true;
                    Anim.ResetToBeginning();
                    Anim.Play();
                    
                    // The animation loops, and PlayAnimation cuts it off after PlayCount cycles
                    // plus 0.1 s. Example: 12 frames at 24 fps gives 0.5 s per cycle, so PlayCount
                    // 3 stops it after 1.6 s.
                    Invoke("PlayAnimation", GetAnimationDelta() * PlayCount + 0.1f);
                }
                gameObject.SetActive(true);
            }
            else{
                Stop();
            }
        }
        
        void Stop()
        {
            UISpriteAnimation Anim = gameObject.GetComponent<UISpriteAnimation>();
            Anim.Pause();
            
            gameObject.SetActive(false);
        }
        
        /// <summary>
        /// Returns the length of one animation cycle in seconds, worked out as frame count divided
        /// by frames per second, or 0 when no UISpriteAnimation is attached.
        /// </summary>
        float GetAnimationDelta()
        {
            UISpriteAnimation Anim = gameObject.GetComponent<UISpriteAnimation>();
            if (null == Anim)
                return 0.0f;
            
            return (Anim.frames*1.0f/Anim.framesPerSecond);
        }
        
        /// <summary>
        /// Target of the delayed Invoke from Play; it pauses the animation and hides the object,
        /// the same end state that Stop gives.
        /// </summary>
        void PlayAnimation()
        {
            UISpriteAnimation Anim = gameObject.GetComponent<UISpriteAnimation>();
            if (null == Anim)
                return;
            
            Anim.Pause();
            gameObject.SetActive(false);
        }
    }
}
