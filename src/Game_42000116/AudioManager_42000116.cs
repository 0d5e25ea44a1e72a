/*
 * Plays every sound in the game from one scene object: a set of background tracks, many
 * single-purpose effect sources assigned in the Inspector, and the combo and competition sources
 * it finds among its own children at Start. Callers reach it through the Instance property and
 * call one Play method per event. Each Play method copies the current volume from GameSet onto its
 * source right before Play, so a change in settings takes effect on the next play without any
 * notification. Background tracks use GameSet.BGMusicVolume and effects use
 * GameSet.GameMusicVolume. Numeric selectors such as fish kind, gun status or tag pick a source,
 * and values with no case stay silent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game_42000116
{
    /// <summary>
    /// 30300001 游戏音乐管理
    /// </summary>
    public class AudioManager_42000116 : MonoBehaviour
    {
        ////游戏背景音乐相关
        public List<AudioSource> BgList;

        //子弹音效相关
        public AudioSource shotGun;             //发射音效
        public AudioSource shotGun2;            //发射音效 for 能量炮
        public AudioSource switchGunSpeed;      //发射速度升挡
        /// <summary>
        /// Holds the combo sources for counts 2 through 8 in order, so element k plays for count k
        /// + 2; only Start fills it.
        /// </summary>
        private List<AudioSource> doubleHitList = new List<AudioSource>();	//连线击杀
        public AudioSource hitFishMiddle;             //鱼受击音效(不同鱼受击不同)
        public AudioSource hitFish18;                   //鱼受击音效(特殊1)
        public AudioSource hitFish18_02;                   //鱼受击音效(特殊1_2)
        public AudioSource hitFish19;                   //鱼受击音效(特殊2)
        public AudioSource hitFishBoss;                 //鱼受击音效(Boss)
        public AudioSource hitFish26;                   //鱼受击音效(乌龟)
        public AudioSource hitFish28;                   //鱼受击音效(天尊)
        public AudioSource hitFish28_02;                   //鱼受击音效(天尊_2)
        public AudioSource lyfbStart;                   //鱼阵_开始、准备
        public AudioSource lyfbHurryUp;                 //鱼阵_时间即将耗尽
        public AudioSource lyfbTip;                 //鱼阵_提醒
        public AudioSource lyfbTip2;                 //鱼阵_提醒_2
        public AudioSource lyfbEnd;                     //鱼阵_结束
        public AudioSource bomb;					//炸弹
        public AudioSource bombEndWin;					//特殊结束_中榜
        /// <summary>
        /// This source and the next are found in Start as the children "CountDown" and
        /// "CompetitionReward" rather than assigned in the Inspector.
        /// </summary>
        private AudioSource audioCountDown;                       //比赛倒计时
        private AudioSource audioCompetitionReward;              //比赛奖励

        public AudioSource juEAttack;				//巨鳄攻击
        public AudioSource changeGunRate;			//升挡音效

        public List<AudioSource> numDynamicChange;	//数字跳字播放源
        public AudioSource numChangeUp;				//财富积分升级加特效音
        public AudioSource fishScoreGet;			//鱼加统计分数到财富统计累计中
        public AudioSource goldCreate;				//时间奖励_贝壳
        public AudioSource goldCreate2;				//时间奖励_银币
        private static AudioManager_42000116 myInstance;

        /// <summary>
        /// Looks the manager up in the scene on first access and caches it; OnDestroy clears the
        /// cache, so a later access searches again instead of returning a destroyed object.
        /// </summary>
        public static AudioManager_42000116 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(AudioManager_42000116)) as AudioManager_42000116;
                }
                return myInstance;
            }
        }


        // Use this for initialization
        void Start()
        {
            // Requires children named DoubleHit_2 through DoubleHit_8; the seven lookups fill
            // doubleHitList in count order for PlayDoubleHit.
            for (int i = 2; i <= 8; i++)
            {
                Transform temp = transform.FindChild("DoubleHit_" + i);
                doubleHitList.Add(temp.GetComponent<AudioSource>());
            }
            audioCountDown = transform.FindChild("CountDown").GetComponent<AudioSource>();
            audioCompetitionReward = transform.FindChild("CompetitionReward").GetComponent<AudioSource>();
            // Background track 0 starts as soon as the object starts.
            this.PlayBGMusic(0);
        }

        // Update is called once per frame
        void Update()
        {

        }


        /// <summary>
        /// 播放背景音乐
        /// </summary>
        /// <param name="index"></param>
        public void PlayBGMusic(int index)
        {
            // Only one track plays: the one at index restarts with the current volume and every
            // other one is stopped; an index outside the list stops all of them.
            for (int i = BgList.Count, j = 0; j < i; j++)
            {
                if (j == index)
                {
                    BgList[j].volume = GameSet.BGMusicVolume;
                    BgList[j].Play();
                }
                else
                {
                    BgList[j].Stop();
                }
            }
        }

        /// <summary>
        /// 改变背景音乐大小
        /// </summary>
        /// <param name="value"></param>
        public void ChangeBGMusicVolume(float value)
        {
            // Re-applies the stored GameSet.BGMusicVolume to every track, whether it is playing or
            // stopped.
            for (int i = BgList.Count, j = 0; j < i; j++)
            {
                BgList[j].volume = GameSet.BGMusicVolume;
            }
        }

        /// <summary>
        /// 子弹音效
        /// </summary>
        public void PlayShotGun(int gunStatus)
        {
            // Normal and Big shots share one sound, Energy uses its own, and any other status
            // plays nothing.
            if (gunStatus == (int)GunStatus.GunStatus_Normal || gunStatus == (int)GunStatus.GunStatus_Big)
            {
                shotGun.volume = GameSet.GameMusicVolume;
                shotGun.Play();
            }
            else if (gunStatus == (int)GunStatus.GunStatus_Energy)
            {
                shotGun2.volume = GameSet.GameMusicVolume;
                shotGun2.Play();
            }
        }

        /// <summary>
        /// 发射速度升降挡音效
        /// </summary>
        public void PlaySwitchGunSpeed()
        {
            switchGunSpeed.volume = GameSet.GameMusicVolume;
            switchGunSpeed.Play();
        }

        /// <summary>
        /// 根据鱼ID播放音效
        /// </summary>
        /// <param name="fishId"></param>
        public void PlayHitFishById(int fishId)
        {
            // Kinds 14 to 17 share one hit sound and 20 to 25 share the boss sound; 27 and any
            // other kind not listed play nothing.
            switch (fishId)
            {
                case 14:
                case 15:
                case 16:
                case 17:
                    hitFishMiddle.volume = GameSet.GameMusicVolume;
                    hitFishMiddle.Play();
                    break;
                case 18:
                    // Range with integer bounds excludes the upper bound, so this yields 0 or 1
                    // with even odds. The second variant starts only on 1 and only while it is
                    // idle; otherwise the first variant plays, restarting if it was already
                    // playing.
                    int tmpRandom = UnityEngine.Random.Range(0, 2);
                    if (tmpRandom == 0 || hitFish18_02.isPlaying)
                    {
                        hitFish18.volume = GameSet.GameMusicVolume;
                        hitFish18.Play();
                    }
                    else
                    {
                        hitFish18_02.volume = GameSet.GameMusicVolume;
                        hitFish18_02.Play();
                    }
                    break;
                case 19:
                    hitFish19.volume = GameSet.GameMusicVolume;
                    hitFish19.Play();
                    break;
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                    hitFishBoss.volume = GameSet.GameMusicVolume;
                    hitFishBoss.Play();
                    break;
                case 26:
                    hitFish26.volume = GameSet.GameMusicVolume;
                    hitFish26.Play();
                    break;
                case 28:
                    // Same two-variant choice as kind 18.
                    int tmpRandom2 = UnityEngine.Random.Range(0, 2);
                    if (tmpRandom2 == 0 || hitFish28_02.isPlaying)
                    {
                        hitFish28.volume = GameSet.GameMusicVolume;
                        hitFish28.Play();
                    }
                    else
                    {
                        hitFish28_02.volume = GameSet.GameMusicVolume;
                        hitFish28_02.Play();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 鱼阵音效
        /// </summary>
        public void PlayLYFBByTag(int tag)
        {
            // Tags 1 to 5 map to the formation's start, hurry-up, two tip sounds and end; other
            // tags are ignored.
            switch (tag)
            {
                case 1:
                    lyfbStart.volume = GameSet.GameMusicVolume;
                    lyfbStart.Play();
                    break;
                case 2:
                    lyfbHurryUp.volume = GameSet.GameMusicVolume;
                    lyfbHurryUp.Play();
                    break;
                case 3:
                    lyfbTip.volume = GameSet.GameMusicVolume;
                    lyfbTip.Play();
                    break;
                case 4:
                    lyfbTip2.volume = GameSet.GameMusicVolume;
                    lyfbTip2.Play();
                    break;
                case 5:
                    lyfbEnd.volume = GameSet.GameMusicVolume;
                    lyfbEnd.Play();
                    break;
            }
        }

        /// <summary>
        /// 炸弹音乐
        /// </summary>
        public void PlayBomb()
        {
            bomb.volume = GameSet.GameMusicVolume;
            bomb.Play();
        }

        /// <summary>
        /// 特殊结束_中榜
        /// </summary>
        public void PlayBombEndWin()
        {
            bombEndWin.volume = GameSet.GameMusicVolume;
            bombEndWin.Play();
        }

        /// <summary>
        /// 数值跳动
        /// </summary>
        public int PlayNumDynamicChange()
        {
            // The default 0 is also returned when every source is busy, in which case nothing new
            // plays.
            int tmpResult = 0;
            // Takes the first idle source so several counters can tick at once; the returned index
            // lets PlayNumChangeUp stop that same source later.
            for (int i = numDynamicChange.Count, j = 0; j < i; j++)
            {
                if (!numDynamicChange[j].isPlaying)
                {
                    numDynamicChange[j].volume = GameSet.GameMusicVolume;
                    numDynamicChange[j].Play();
                    tmpResult = j;
                    break;
                }
            }
            return tmpResult;
        }

        /// <summary>
        /// 财富等级积分升级
        /// </summary>
        public void PlayNumChangeUp(int index)
        {
            // index is meant to be the value PlayNumDynamicChange returned, so that counter's tick
            // stops before the upgrade sound plays.
            numDynamicChange[index].Stop();
            numChangeUp.volume = GameSet.GameMusicVolume;
            numChangeUp.Play();
        }

        /// <summary>
        /// 鱼分数加入统计
        /// </summary>
        public void PlayFishScoreGet()
        {
            fishScoreGet.volume = GameSet.GameMusicVolume;
            fishScoreGet.Play();
        }

        /// <summary>
        /// 播放金币创建音效
        /// </summary>
        public void PlayGoldCreateByTag(int tag)
        {
            // Tag 1 plays the shell reward and tag 2 the silver coin reward; other tags are
            // ignored.
            switch (tag)
            {
                case 1:
                    goldCreate.volume = GameSet.GameMusicVolume;
                    goldCreate.Play();
                    break;
                case 2:
                    goldCreate2.volume = GameSet.GameMusicVolume;
                    goldCreate2.Play();
                    break;
            }
        }

        /// <summary>
        /// 巨鳄攻击音效
        /// </summary>
        public void PlayJuEAttack()
        {
            juEAttack.volume = GameSet.GameMusicVolume;
            juEAttack.Play();
        }

        /// <summary>
        /// 换挡音乐
        /// </summary>
        public void PlayChangeGunRate()
        {
            changeGunRate.volume = GameSet.GameMusicVolume;
            changeGunRate.Play();
        }

        /// <summary>
        /// 播放比赛倒计时
        /// </summary>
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
        /// 连击播放音效
        /// </summary>
        public void PlayDoubleHit(int _count)
        {
            // Only combos of 2, 6 and 10 make a sound. 10 is clamped to 8, the last entry, so the
            // three counts use elements 0, 4 and 6; for example, 6 gives 6 - 2 = 4, the
            // DoubleHit_6 source.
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
            myInstance = null;
        }
    }
}
