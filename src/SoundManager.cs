/*
 * Plays game audio. SoundDefine maps background-music IDs to asset bundle paths. SoundManager is a
 * self-creating, scene-persistent component that owns one looping background AudioSource with a
 * per-ID clip cache, and spawns a child object for each one-shot sound. One-shot sources sit in
 * two lists, normal sounds and friend chat voices, and Update destroys each source once it stops.
 * Playing a friend voice pauses background music, which resumes from the paused position, outside
 * the Game scene, when the last voice ends or is stopped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 游戏声音定义
/// </summary>
public class SoundDefine
{
    /// <summary>
    /// 游戏背景音乐ID定义
    /// </summary>
    public enum BGSoundID
    {
        /// <summary>
        /// None has no path entry, so GetBGSoundPath returns an empty string for it.
        /// </summary>
        None = 0,
        BGMusic01 = 1,
        BGMusic02 = 2,
        BGMusic03 = 3,
    }

    /// <summary>
    /// 游戏BGM路径
    /// Key:BGM ID
    /// </summary>
    private static Dictionary<BGSoundID, string> mBGSoundPath = new Dictionary<BGSoundID, string>()
    {
        {BGSoundID.BGMusic01,"/Sounds/BGM1.u3d" }, 
        {BGSoundID.BGMusic02,"/Sounds/BGM2.u3d" }, 
        {BGSoundID.BGMusic03,"/Sounds/BGM3.u3d" }, 
    };

    /// <summary>
    /// 根据SoundID获取游戏BGM
    /// </summary>
    /// <param name="soundID">SoundID</param>
    /// <returns>背景音乐的路径</returns>
    public static string GetBGSoundPath(BGSoundID soundID)
    {
        // Any ID without a path yields an empty string, which the loaders treat as nothing to
        // load.
        if (mBGSoundPath.ContainsKey(soundID))
        {
            return mBGSoundPath[soundID];
        }
        return string.Empty;
    }
}

/// <summary>
/// 声音管理器
/// </summary>
public class SoundManager : MonoBehaviour
{
    private Transform mTran;
    private AudioListener listeners;
    private AudioSource mBGAudioSource;
    /// <summary>
    /// Background-music position saved by PauseBGMusic, then restored and zeroed by ResumeBGMusic.
    /// </summary>
    private float mPlayTime;
    /// <summary>
    /// Scratch fields shared by both per-frame prune loops.
    /// </summary>
    private AudioSource mSoundSource;
    private int mSoundIndex;
    /// <summary>
    /// Cache of loaded background clips by ID. It is filled by ReadyLoadMusic and PreLoadSound and
    /// checked by PrePlaySound.
    /// </summary>
    private Dictionary<SoundDefine.BGSoundID, AudioClip> mBgMusicDic = new Dictionary<SoundDefine.BGSoundID, AudioClip>();
    /// <summary>
    /// Sources started with isNormal true, pruned each frame once they stop.
    /// </summary>
    private List<AudioSource> mSoundList = new List<AudioSource>();
    /// <summary>
    /// Friend chat voice sources. When this list empties, background music resumes outside the Game
    /// scene.
    /// </summary>
    private List<AudioSource> mFriendSoundList = new List<AudioSource>();

    /// <summary>
    /// 声音管理器实例
    /// </summary>
    private static SoundManager mInstance = null;
    public static SoundManager Instance
    {
        get
        {
            // AddComponent runs Awake at once, which stores mInstance and marks the object to
            // survive scene loads. Initilize then sets up the transform and the audio source. An
            // instance created any other way must have Initilize called before it plays anything.
            if (null == mInstance)
            {
                mInstance = new GameObject("SoundManager").AddComponent<SoundManager>();
                mInstance.Initilize();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Initilize()
    {
        this.mTran = this.transform;
        listeners = FindObjectOfType(typeof(AudioListener)) as AudioListener;
        // A listener is added only when the scene has none, since Unity expects a single active
        // AudioListener.
        if (null == listeners)
        {
            this.gameObject.AddComponent<AudioListener>();
        }
        // An AudioSource already on the object is reused as the background source; otherwise one
        // is added.
        mBGAudioSource = this.mTran.GetComponent<AudioSource>();
        if (null == mBGAudioSource)
        {
            mBGAudioSource = this.gameObject.AddComponent<AudioSource>();
        }
        mBgMusicDic.Clear();
    }
    /// <summary>
    /// 将声音实例设为当前实例,并且不销毁
    /// </summary>
    void Awake()
    {
        mInstance = this;
        DontDestroyOnLoad(this.gameObject);
    }
    /// <summary>
    /// 启动
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// 更新方法
    /// </summary>
    void Update()
    {
        UpdateAudioSource();
        UpdateFriendAudioSource();
    }

    /// <summary>
    /// 更新声音音频源
    /// </summary>
    private void UpdateAudioSource()
    {
        if (mSoundList.Count > 0)
        {
            // The index advances only when the current entry is kept, because RemoveAt shifts
            // later entries down into that slot. Sources destroyed elsewhere compare equal to null
            // in Unity and are simply dropped from the list.
            for (mSoundIndex = 0; mSoundIndex < mSoundList.Count; )
            {
                mSoundSource = mSoundList[mSoundIndex];
                if (mSoundSource == null)
                {
                    mSoundList.RemoveAt(mSoundIndex);
                    continue;
                }
                else if (!mSoundSource.isPlaying)
                {
                    // The whole GameObject of a finished one-shot sound is destroyed, not just its
                    // source.
                    Destroy(mSoundSource.gameObject);
                    mSoundList.RemoveAt(mSoundIndex);
                    continue;
                }
                mSoundIndex++;
            }
        }
    }

    /// <summary>
    /// 预播放音乐
    /// </summary>
    /// <param name="soundID">音乐编号</param>
    public void PrePlaySound(SoundDefine.BGSoundID soundID, System.Action onFinish = null)
    {
        // With background music turned off, nothing loads and onFinish runs at once.
        if (!GameSet.IsBGMusicOff)
        {
            if (mBgMusicDic.ContainsKey(soundID))
            {
                PlayBGMusic(mBgMusicDic[soundID]);
                if (onFinish != null)
                {
                    onFinish();
                }
            }
            else
            {
                // The clip is not cached yet, so a coroutine on CoroutineMgr loads it, then plays
                // it and calls onFinish. For an ID with no path, the coroutine ends without doing
                // either.
                System.Action<AudioClip> ahandler = (clip) =>
                {
                    PlayBGMusic(clip);
                    if (onFinish != null)
                    {
                        onFinish();
                    }
                };
                CoroutineMgr.Instance.StartCoroutine(ReadyLoadMusic(soundID, ahandler));
            }
        }
        else
        {
            if (onFinish != null)
            {
                onFinish();
            }
        }
    }

    private IEnumerator ReadyLoadMusic(SoundDefine.BGSoundID soundID, System.Action<AudioClip> action = null)
    {
        string path = SoundDefine.GetBGSoundPath(soundID);
        if (!string.IsNullOrEmpty(path))
        {
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(0, false, path));
            // Yielding the request suspends the coroutine until the bundle has loaded.
            yield return assets;
            if (assets.isDone)
            {
                AudioClip go = assets.assetBundle.mainAsset as AudioClip;
                // The check keeps Dictionary.Add from throwing when two loads of the same ID
                // overlap. The earliest clip stays cached, but each caller still plays the clip it
                // loaded.
                if (!mBgMusicDic.ContainsKey(soundID))
                {
                    mBgMusicDic.Add(soundID, go);
                }
                if (action != null)
                {
                    action(go);
                }
            }
        }
    }

    /// <summary>
    /// 预加载音乐声音
    /// </summary>
    /// <param name="soundID">音乐编号</param>
    /// <param name="gameID">游戏ID</param>
    /// <param name="onComplete">加载完成委托</param>
    private void PreLoadSound(SoundDefine.BGSoundID soundID, uint gameID = 0, System.Action<AudioClip> onComplete = null)
    {
        string path = SoundDefine.GetBGSoundPath(soundID);
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        CommonManager.CreateAudioFromAssetBundleImmediate(false, path, (clip) =>
        {
            // Add throws if soundID is already cached, so this path suits only IDs that are not
            // loaded yet.
            mBgMusicDic.Add(soundID, clip);
            if (onComplete != null)
            {
                onComplete(clip);
            }
        }, gameID);
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="music">背景音乐</param>
    public void PlayBGMusic(AudioClip music)
    {
        if (!GameSet.IsBGMusicOff)
        {
            // Background clips always loop, and assigning a new clip replaces whatever was
            // playing.
            mBGAudioSource.loop = true;
            mBGAudioSource.clip = music;
            mBGAudioSource.Play();
        }
    }

    /// <summary>
    /// 恢复背景声音
    /// </summary>
    public void ResumeBGMusic()
    {
        if (!GameSet.IsBGMusicOff)
        {
            if (IsHaveMusic())
            {
                // Seeks back to the position saved by PauseBGMusic (a pause at 42.5 seconds
                // resumes at 42.5), then zeroes the saved value.
                mBGAudioSource.time = this.mPlayTime;
                mBGAudioSource.Play();
                this.mPlayTime = 0;
            }
            else
            {
                // With no clip loaded, the configured background music is loaded and played from
                // the start.
                Instance.PrePlaySound((SoundDefine.BGSoundID)GameSet.BGMusic, null);
            }
        }
    }

    /// <summary>
    /// 暂停背景音乐
    /// </summary>
    public void PauseBGMusic()
    {
        // The position is saved even when background music is turned off.
        mPlayTime = mBGAudioSource.time;
        mBGAudioSource.Pause();
    }

    /// <summary>
    /// 停止背景播放背景音乐
    /// </summary>
    public void StopBGMusic()
    {
        // Stop leaves mPlayTime as it was, so a later ResumeBGMusic seeks to that value.
        mBGAudioSource.Stop();
    }

    /// <summary>
    /// 是否含背景音乐
    /// </summary>
    /// <returns>是返回真,否则返回假</returns>
    public bool IsHaveMusic()
    {
        return this.mBGAudioSource.clip != null ? true : false;
    }

    /// <summary>
    /// 停止播放声音
    /// </summary>
    /// <param name="sour"></param>
    public void StopPlaySound(AudioSource sour)
    {
        // Only sources in the normal list are affected; friend voices are ignored here.
        if (mSoundList.Contains(sour))
        {
            this.mSoundList.Remove(sour);
            Destroy(sour.gameObject);
        }
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="soundName">声音名</param>
    public void PlaySound(string soundName)
    {
        // Only this name overload checks the setting; the AudioClip overloads play regardless.
        if (!GameSet.IsGameMusicOff)
        {
            if (!string.IsNullOrEmpty(soundName))
            {
                // Loaded from Resources under "Sounds/". A missing file yields null, which the
                // inner overload turns into a null return.
                var clip = Resources.Load("Sounds/" + soundName) as AudioClip;
                PlaySound(clip);
            }
        }
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="clip">音频剪辑</param>
    /// <param name="isNormal"></param>
    public AudioSource PlaySound(AudioClip clip, bool isNormal = true)
    {
        return PlaySound(clip, 1.0f, 1.0f, false, isNormal);
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="clip">音频剪辑</param>
    /// <param name="volume">音量</param>
    /// <param name="isNormal"></param>
    public AudioSource PlaySound(AudioClip clip, float volume, bool isNormal = true)
    {
        return PlaySound(clip, volume, 1.0f, false, isNormal);
    }

    private AudioSource PlaySound(AudioClip clip, float volume, float pitch, bool isLoop = false, bool isNormal = true)
    {
        if (clip == null)
        {
            return null;
        }

        // Each sound gets its own child GameObject at the manager's origin, so several sounds can
        // overlap and each is cleaned up on its own.
        GameObject go = new GameObject(clip.name);
        go.transform.parent = mTran;
        go.transform.localPosition = Vector3.zero;

        AudioSource source = go.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        // The public overloads pass isLoop as false, so every sound eventually stops and gets
        // pruned.
        source.loop = isLoop;
        source.Play();

        // isNormal picks the list, and the list decides whether the sound finishing affects
        // background music.
        if (isNormal)
        {
            mSoundList.Add(source);
        }
        else
        {
            mFriendSoundList.Add(source);
        }
        return source;
    }

    /// <summary>
    /// 更新好友聊天音频
    /// </summary>
    private void UpdateFriendAudioSource()
    {
        if (mFriendSoundList.Count > 0)
        {
            for (mSoundIndex = 0; mSoundIndex < mFriendSoundList.Count;)
            {
                mSoundSource = mFriendSoundList[mSoundIndex];
                if (mSoundSource == null)
                {
                    mFriendSoundList.RemoveAt(mSoundIndex);
                    continue;
                }
                else if (!mSoundSource.isPlaying)
                {
                    Destroy(mSoundSource.gameObject);
                    mFriendSoundList.RemoveAt(mSoundIndex);
                    continue;
                }
                mSoundIndex++;
            }
            // Reached only if the list held sources at the start of this frame. So music resumes
            // once, in the frame the last voice ends, and never in the Game scene.
            if (mFriendSoundList.Count == 0 && UIManager.Instance.SceneType != UIPanelDefine.SceneType.Game)
            {
                Instance.ResumeBGMusic();
            }
        }
    }

    /// <summary>
    /// 播放好友聊天语音
    /// </summary>
    /// <param name="clip">聊天语音</param>
    /// <returns>音频数据源</returns>
    public AudioSource PlayFriendSound(AudioClip clip)
    {
        for (int i = 0; i < mFriendSoundList.Count; i++)
        {
            // Any voice still playing is destroyed first, so only one friend voice plays at a
            // time.
            Destroy(mFriendSoundList[i].gameObject);
        }
        this.mFriendSoundList.Clear();
        // Background music pauses for the voice and later resumes from the same spot.
        Instance.PauseBGMusic();
        return PlaySound(clip, false);
    }



    /// <summary>
    /// 停止播放好友聊天语音
    /// </summary>
    /// <param name="sour">音频数据源</param>
    public void StopPlayFriendSound(AudioSource sour)
    {
        for (int i = 0; i < mFriendSoundList.Count; i++)
        {
            // Every friend voice source is destroyed.
            Destroy(mFriendSoundList[i].gameObject);
        }
        // Clearing the list now means the next Update finds it empty, so UpdateFriendAudioSource
        // does not resume music a second time.
        this.mFriendSoundList.Clear();
        if (UIManager.Instance.SceneType != UIPanelDefine.SceneType.Game)
        {
            Instance.ResumeBGMusic();
        }
    }
}
