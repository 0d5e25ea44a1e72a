// Music, effects and loops of the car-logo wheel (GameMainView_12200100) and the line slot's bank sound (GameUIBank_12300100): AudioManager plays named clips on the sources of Game_12200100._AudioManager.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each Play method takes a source from _AudioManager, sets its clip, loop flag and GameSet volume,
/// and plays it. In PlayLoopAudio the name chooses which source is used.
/// </summary>
public static class AudioManager
{
    public static void PlayBGM(string name, AudioClip clip)
    {
        // Instance creates the manager on first use. Music always goes through the single BGM
        // source, so a new track replaces the one playing.
        AudioSource source = Game_12200100._AudioManager.Instance.BGMSource;
        source.clip = clip;
        source.loop = true;
        source.volume = GameSet.BGMusicVolume;
        source.Play();
    }

    public static void StopBGM()
    {
        // Exists is checked instead of Instance, so stopping music never creates a manager just to
        // stop it.
        if (Game_12200100._AudioManager.Exists)
        {
            Game_12200100._AudioManager.Instance.BGMSource.Stop();
        }
    }

    public static void PlayEffectAudio(string name, AudioClip clip)
    {
        // A null clip returns before a source is taken, so the effect pool does not grow for
        // nothing.
        if (null == clip)
        {
            return;
        }
        // Overlapping effects each get their own source: the first idle one is reused, and a new
        // one is added only if all are busy.
        AudioSource source = Game_12200100._AudioManager.Instance.GetFreeSource();
        source.clip = clip;
        source.loop = false;
        source.volume = GameSet.GameMusicVolume;
        source.Play();
    }

    public static void PlayLoopAudio(string name, AudioClip clip)
    {
        // The same name always maps to the same source. Playing a loop again under that name
        // replaces its clip instead of stacking a second loop.
        AudioSource source = Game_12200100._AudioManager.Instance.GetLoopSource(name);
        source.clip = clip;
        source.loop = true;
        source.volume = GameSet.GameMusicVolume;
        source.Play();
    }

    /// <summary>
    /// 设置改变后更新音量
    /// </summary>
    public static void ChangeMusicVolume()
    {
        if (Game_12200100._AudioManager.Exists)
        {
            Game_12200100._AudioManager.Instance.UpdateVolume();
        }
    }
}

namespace Game_12200100
{
    /// <summary>
    /// Owns every audio source as a component on its own GameObject. The static AudioManager class
    /// reaches it through Instance and Exists.
    /// </summary>
    public class _AudioManager : MonoBehaviour
    {
        private static _AudioManager instance;

        public static bool Exists
        {
            get { return instance != null; }
        }

        public static _AudioManager Instance
        {
            get
            {
                if (instance == null)
                {
                    // After OnDestroy clears instance, the next access builds a fresh object with
                    // empty pools.
                    instance = new GameObject("_AudioManager").AddComponent<_AudioManager>();
                }
                return instance;
            }
        }

        private AudioSource mBGMSource;
        private List<AudioSource> mEffectSources = new List<AudioSource>();
        private Dictionary<string, AudioSource> mLoopSources = new Dictionary<string, AudioSource>();

        public AudioSource BGMSource
        {
            get
            {
                // Added lazily. The null test is also true after the component was destroyed, so a
                // new source is added then.
                if (null == mBGMSource)
                {
                    mBGMSource = gameObject.AddComponent<AudioSource>();
                }
                return mBGMSource;
            }
        }

        public AudioSource GetFreeSource()
        {
            // Linear scan. The pool only grows: three effects playing at once leave three sources,
            // and all three are reused later.
            for (int i = 0; i < mEffectSources.Count; i++)
            {
                if (!mEffectSources[i].isPlaying)
                {
                    return mEffectSources[i];
                }
            }
            AudioSource source = gameObject.AddComponent<AudioSource>();
            mEffectSources.Add(source);
            return source;
        }

        public AudioSource GetLoopSource(string name)
        {
            AudioSource source;
            if (!mLoopSources.TryGetValue(name, out source))
            {
                source = gameObject.AddComponent<AudioSource>();
                mLoopSources[name] = source;
            }
            return source;
        }

        /// <summary>
        /// Music uses BGMusicVolume, effects and loops use GameMusicVolume. Sources are changed in
        /// place, so sounds that are already playing change at once.
        /// </summary>
        public void UpdateVolume()
        {
            BGMSource.volume = GameSet.BGMusicVolume;
            foreach (AudioSource source in mEffectSources)
            {
                source.volume = GameSet.GameMusicVolume;
            }
            foreach (AudioSource source in mLoopSources.Values)
            {
                source.volume = GameSet.GameMusicVolume;
            }
        }

        /// <summary>
        /// 停止音效与循环音（背景音乐由 AudioManager.StopBGM 停止）
        /// </summary>
        public static void StopAllSound()
        {
            // Static and guarded, so calling it with no manager neither creates one nor throws.
            if (instance == null)
            {
                return;
            }
            foreach (AudioSource source in instance.mEffectSources)
            {
                source.Stop();
            }
            foreach (AudioSource source in instance.mLoopSources.Values)
            {
                source.Stop();
            }
        }

        void OnDestroy()
        {
            // Cleared so Exists reports false and Instance builds anew.
            instance = null;
        }
    }
}
