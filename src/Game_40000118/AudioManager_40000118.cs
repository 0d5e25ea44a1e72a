/*
 * Central sound player for the fish game. Most AudioSources are assigned in the inspector, while
 * the double-hit, countdown and reward sources are looked up by child name in Start, which also
 * starts the first background track. Callers reach it through the lazily found Instance and call
 * one Play method per event. Each method sets the source's volume from GameSet just before
 * playing, so a volume change takes effect from the next play. The background tracks and the
 * scene-change wave sound exclude each other, and PlayBGMusic switches between them.
 */
using UnityEngine;

using System.Collections.Generic;

namespace Game_40000118
{
    public class AudioManager_40000118 : MonoBehaviour
    {
        public List<AudioSource> BgList;
        public AudioSource shotGun;
        public AudioSource hitFish16;
        public AudioSource hitFish17;
        public AudioSource hitFish17_02;
        public AudioSource hitFish18;
        public List<AudioSource> hitFishRandomList;
        public AudioSource effectFish26;
        public AudioSource effectFish27;
        public AudioSource effectFish28;
        public AudioSource effectFish29_ShaiZi;
        public AudioSource effectFish29_Gold;
        public AudioSource effectFish30_ZTP_Move;
        public AudioSource effectFish30_Bomb;
        public AudioSource effectFishRed;
        public AudioSource changeGunRate;
        public AudioSource changeSceneWave;
        public AudioSource goldCreate;
        public AudioSource goldMove;
        private AudioSource audioCountDown;
        private AudioSource audioCompetitionReward;
        /// <summary>
        /// Filled in Start with DoubleHit_2 to DoubleHit_8, so entry i holds the clip for count i +
        /// 2.
        /// </summary>
        List<AudioSource> doubleHitList = new List<AudioSource>();

        /// <summary>
        /// Starts at 0, so the first random pick made from Start can never be track 0.
        /// </summary>
        private int _curPlayBGIndex = 0;

        void Start()
        {
            // Runs seven times, and each child DoubleHit_2 to DoubleHit_8 must exist or the
            // GetComponent call fails on a null transform.
            for (int i = 2; i <= 8; i++)
            {
                Transform dHit = transform.FindChild("DoubleHit_" + i);
                doubleHitList.Add(dHit.GetComponent<AudioSource>());    
            }
            audioCountDown = transform.FindChild("CountDown").GetComponent<AudioSource>();
            audioCompetitionReward = transform.FindChild("CompetitionReward").GetComponent<AudioSource>();
            PlayBGMusic(false);
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// With isWave true, every background track stops and the wave sound plays at the
        /// GameSet.BGMusicVolume level. With false, a random track different from the last one
        /// plays and the wave sound stops.
        /// </summary>
        public void PlayBGMusic(bool isWave = false)
        {
            if (isWave)
            {
                int bgCount = BgList.Count;
                for (int i = 0; i < bgCount; i++)
                {
                    BgList[i].Stop();
                }
                changeSceneWave.volume = GameSet.BGMusicVolume;
                changeSceneWave.Play();
            }
            else
            {
                // Random.Range with ints excludes the upper bound, so index is 0 to 3 and BgList
                // needs at least four entries. The loop redraws until the pick differs from the
                // last track; for example, after track 2 it yields 0, 1 or 3.
                int index = Random.Range(0, 4);
                while (index == _curPlayBGIndex)
                {
                    index = Random.Range(0, 4);
                }
                _curPlayBGIndex = index;
                
                int bgCount = BgList.Count;
                for (int i = 0; i < bgCount; i++)
                {
                    if (i == _curPlayBGIndex)
                    {
                        // The background level is capped: a setting of 0.95 plays at 0.5, while
                        // 0.8 plays at 0.8. The wave sound gets no such cap.
                        BgList[i].volume = GameSet.BGMusicVolume > 0.9f ? 0.5f : GameSet.BGMusicVolume;
                        BgList[i].Play();
                    }
                    else
                    {
                        BgList[i].Stop();
                    }
                }
                changeSceneWave.Stop();
            }
        }

        /// <summary>
        /// Levels are read from GameSet.BGMusicVolume, so this must run after that setting is
        /// stored. The same 0.9 cap as in PlayBGMusic applies to the tracks.
        /// </summary>
        public void ChangeBGMusicVolume(float value)
        {
            int bgCount = BgList.Count;
            for (int i = 0; i < bgCount; i++)
            {
                BgList[i].volume = GameSet.BGMusicVolume > 0.9f ? 0.5f : GameSet.BGMusicVolume;
            }
            changeSceneWave.volume = GameSet.BGMusicVolume;
        }

        public void PlayShotGun(int gunStatus)
        {
            shotGun.volume = GameSet.GameMusicVolume;
            shotGun.Play();
        }

        /// <summary>
        /// Maps fish ids to hit sounds. Ids with no case here, and the empty cases 26 and 28, play
        /// nothing.
        /// </summary>
        public void PlayHitFishById(int fishId)
        {
            switch (fishId)
            {
                case 16:
                    {
                        hitFish16.volume = GameSet.GameMusicVolume;
                        hitFish16.Play();
                    }
                    break;
                case 17:
                    {
                        // temp is 0 or 1. The first clip also plays whenever the alternate is
                        // still sounding, so the alternate is never restarted mid-play.
                        int temp = Random.Range(0, 2); 
                        if (temp == 0 || hitFish17_02.isPlaying)
                        {
                            hitFish17.volume = GameSet.GameMusicVolume;
                            hitFish17.Play();
                        }
                        else
                        {
                            hitFish17_02.volume = GameSet.GameMusicVolume;
                            hitFish17_02.Play();
                        }
                       
                    }
                    break;
                case 18:
                    {
                        hitFish18.volume = GameSet.GameMusicVolume;
                        hitFish18.Play();
                    }
                    break;
                case 19:
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                    {
                        // Picks any clip in the list with equal chance. The list must not be
                        // empty, because Random.Range(0, 0) returns 0 and index 0 would then be
                        // out of range.
                        int UpLimit = hitFishRandomList.Count;
                        int Index = Random.Range(0, UpLimit);

                        hitFishRandomList[Index].volume = GameSet.GameMusicVolume;
                        hitFishRandomList[Index].Play();
                    }
                    break;
                case 26:
                    {
                    }
                    break;
               
                case 28:
                    {
                       
                    }
                    break;
              
            }
        }

        public void PlayEffectFishRed()
        {
            effectFishRed.volume = GameSet.GameMusicVolume;
            effectFishRed.Play();
        }

        public void PlayEffectFish30_Bomb()
        {
            effectFish30_Bomb.volume = GameSet.GameMusicVolume;
            effectFish30_Bomb.Play();
        }

        public void PlayEffectFish30_ZTP_Move()
        {
            effectFish30_ZTP_Move.volume = GameSet.GameMusicVolume;
            effectFish30_ZTP_Move.Play();
        }

        public void PlayEffectFish29_Gold()
        {
            effectFish29_Gold.volume = GameSet.GameMusicVolume;
            effectFish29_Gold.Play();
        }

        public void PlayEffectFish29_ShaiZi()
        {
            effectFish29_ShaiZi.volume = GameSet.GameMusicVolume;
            effectFish29_ShaiZi.Play();
        }

        public void StopEffectFish29_ShaiZi()
        {
            effectFish29_ShaiZi.Stop();
        }

        public void PlayEffectFish28()
        {
            effectFish28.volume = GameSet.GameMusicVolume;
            effectFish28.Play();
        }

        public void PlayEffectFish27()
        {
            effectFish27.volume = GameSet.GameMusicVolume;
            effectFish27.Play();
        }

        public void PlayEffectFish26()
        {
            effectFish26.volume = GameSet.GameMusicVolume;
            effectFish26.Play();
        }

        public void PlayGoldCreate()
        {
            goldCreate.volume = GameSet.GameMusicVolume;
            goldCreate.Play();
        }

        public void PlayGoldMove()
        {
            goldMove.volume = GameSet.GameMusicVolume;
            goldMove.Play();
        }

        public void PlayChangeGunRate()
        {
            changeGunRate.volume = GameSet.GameMusicVolume;
            changeGunRate.Play();
        }

        public void PlayCountDown()
        {
            audioCountDown.volume = GameSet.GameMusicVolume;
            audioCountDown.Play();
        }

        public void PlayCompetitionReward()
        {
            audioCompetitionReward.volume = GameSet.GameMusicVolume;
            audioCompetitionReward.Play();
        }

        /// <summary>
        /// Only counts 2, 6 and 10 make a sound. Count 2 plays doubleHitList[0], 6 plays [4], and
        /// 10 is clamped to 8 and plays [6], the DoubleHit_8 clip. Any other count is ignored.
        /// </summary>
        public void PlayDoubleHit(int _count)
        {
            if (_count == 2 || _count == 6 || _count == 10)
            {
                if (_count > 8)
                {
                    _count = 8;
                }
                doubleHitList[_count - 2].volume = GameSet.GameMusicVolume;
                doubleHitList[_count - 2].Play();
            }         
        }

        void OnDestroy()
        {
            // Clearing the cache makes the next Instance access search the scene again instead of
            // returning a destroyed object.
            myInstance = null;
        }

        private static AudioManager_40000118 myInstance;
        /// <summary>
        /// Finds the component once with FindObjectOfType and caches it. It returns null while no
        /// instance exists in the scene.
        /// </summary>
        public static AudioManager_40000118 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(AudioManager_40000118)) as AudioManager_40000118;
                }

                return myInstance;
            }
        }
    }
}
