/*
 * Plays the loading-screen music once when the object starts and exposes the component through a
 * lazily found static instance. The clip is loaded from Resources by path, and its volume is read
 * from GameSet at play time.
 */
using UnityEngine;

namespace Game_12101100
{
    public class GameLoading : MonoBehaviour 
    {
        public TweenAlpha LoadingTweenAlpha;
        
        private AsyncOperation async = null;
        public AudioSource Audio_GameBG;
        void Start()
        {
            PlayLoadingMusic();
        }
        
        static GameLoading myInstance;
        public static GameLoading Instance
        {
            get
            {
                if (myInstance == null)
                {
                    // Looks up the scene object only on the first access after myInstance is null,
                    // then reuses the cached reference.
                    myInstance = FindObjectOfType(typeof(GameLoading)) as GameLoading;
                }
                return myInstance;
            }
        }
        
        void DestroyGameObject(){
            Debug.Log("Loading  DestroyGameObject");
        }
        
        public void PlayLoadingMusic(){
            AudioClip clip =  Resources.Load("Music/loading") as AudioClip;
            Audio_GameBG.clip = clip;
            Audio_GameBG.volume = GameSet.BGMusicVolume;
            // Looping is off, so the clip stops after a single play.
            Audio_GameBG.loop = false;
            Audio_GameBG.Play();
        }
        // Update is called once per frame
        void Update()
        {
            
        }
    }
}
