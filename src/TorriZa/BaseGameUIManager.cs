/* 所有UI管理器的基类 
 * 自己有管理自己所需的子Layer 
 * 负责统一管理所有ui模块构建的assetbuedle对象 
 * */

using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorriZa
{
    /// <summary>
    /// Keeps two caches keyed by shortPath: assets loaded from asset bundles in
    /// _prefabObjectManager, and scene instances made from them in _gameObjectManager.
    /// GetGameObject and PlayAnimation go through both, and DestoryAllAnimations and
    /// RemoveGameObject empty them.
    /// </summary>
    public class BaseGameUIManager : MonoSingleton<BaseGameUIManager>
    {
        // 下层的所有ui
        /// <summary>
        /// 最底层显示
        /// </summary>
        public Transform MainUI;
        /// <summary>
        /// Parents indexed by the layer byte of SetLayer; while empty, every SetLayer call logs an
        /// error and does nothing.
        /// </summary>
        public GameObject[] Layers = new GameObject[0];


        /// <summary>
        /// Prefab对象管理器
        /// key shortpath
        /// </summary>
        private readonly Dictionary<string, UnityEngine.Object> _prefabObjectManager = new Dictionary<string, UnityEngine.Object>();

        /// <summary>
        /// UnityEngine.GameObject管理器
        /// key shortpath
        /// </summary>
        private readonly Dictionary<string, GameObject> _gameObjectManager = new Dictionary<string, GameObject>();

        /// <summary>
        /// 资源唯一成员ID
        /// </summary>
        public static uint Uid = 0;

        /// <summary>
        /// 自身初始化相关
        /// </summary>
        public virtual void InitUI()
        { }

        /// <summary>
        /// A null manager logs and returns; otherwise its own GameObject is moved.
        /// </summary>
        public virtual void SetLayer(BaseGameUIManager ui, byte layer = 0)
        {

            if (ui == null)
            {

                Debuger.LogError("LogError");
                return;
            }

            SetLayer(ui.gameObject, layer);
        }


        public virtual void SetLayer(GameObject go, byte layer)
        {
            // Indexes past the end of Layers are rejected before the lookup, and a null layer or
            // object logs instead of moving.
            if (layer >= Layers.Length)
            {
                Debuger.LogError("LogError");
                return;
            }

            GameObject _layer = Layers[layer];
            if (_layer != null && go != null)
            {
                // Setting transform.parent keeps the world position, so local position and scale
                // are reset to place the object at the layer's origin at unit scale.
                go.transform.parent = _layer.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
            }
            else
            {
                Debuger.LogError("LogError");
            }
        }


        /// <summary>
        /// 加载Prefab对象
        /// </summary>
        /// <param name="shortPath">短路径</param>
        /// <returns>Object对象</returns>
        private UnityEngine.Object LoadPrefabObject(string shortPath)
        {
            if (_prefabObjectManager == null)
            {
                return null;
            }
            UnityEngine.Object prefabObject = null;
            try
            {
                prefabObject = new UnityEngine.Object();
                // Builds the bundle synchronously from the bytes CommonManager.UnPackFile returns
                // for Uid and the path. Unload(false) then frees the bundle while its main asset
                // stays usable.
                AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(Uid, true, shortPath));
                prefabObject = ab.mainAsset;
                // The first asset stored for a path is kept, and the ContainsKey check avoids the
                // exception Add throws on a duplicate key.
                if (!_prefabObjectManager.ContainsKey(shortPath))
                {
                    _prefabObjectManager.Add(shortPath, prefabObject);
                }
                ab.Unload(false);
            }
            catch (Exception e)
            {
                Debuger.LogError(Uid + "解析u3d包出错=" + shortPath + " msg:" + e.Message);
            }
            return prefabObject;
        }

        /// <summary>
        /// 获取Prefab对象
        /// </summary>
        /// <param name="shortPath">短路径</param>
        /// <returns>Object对象</returns>
        private UnityEngine.Object GetPrefabObject(string shortPath)
        {
            UnityEngine.Object prefabObject = null;
            // Asks the bundle only on a cache miss, so each path is unpacked once while loading
            // succeeds.
            if (_prefabObjectManager.ContainsKey(shortPath))
            {
                prefabObject = _prefabObjectManager[shortPath];
            }
            else
            {
                prefabObject = LoadPrefabObject(shortPath);
            }
            return prefabObject;
        }

        /// <summary>
        /// 加载游戏对象
        /// </summary>
        /// <param name="shortPath">短路径</param>
        /// <returns>游戏对象</returns>
        public virtual GameObject LoadGameObject(string shortPath, Transform parent = null)
        {
            if (_gameObjectManager == null)
            {
                return null;
            }
            GameObject go = null;
            try
            {
                if (parent == null)
                {
                    // With no parent given, new instances go under MainUI.
                    parent = MainUI;
                }
                // Always creates a new instance; only the first instance per path enters the
                // cache, so RemoveGameObject and DestoryAllAnimations do not reach later ones.
                go = UICommonHelp.InstantiateGameObject(GetPrefabObject(shortPath), parent);
                if (!_gameObjectManager.ContainsKey(shortPath))
                {
                    _gameObjectManager.Add(shortPath, go);
                }
            }
            catch (Exception e)
            {
                Debuger.LogError(Uid + "解析u3d包出错=" + shortPath + " msg:" + e.Message);
            }
            return go;
        }

        /// <summary>
        /// 获取游戏对象
        /// </summary>
        /// <param name="shortPath">短路径</param>
        /// <returns>游戏对象</returns>
        public virtual GameObject GetGameObject(string shortPath, Transform parent = null)
        {
            if (_gameObjectManager == null)
            {
                return null;
            }
            GameObject go = null;
            try
            {
                if (_gameObjectManager.TryGetValue(shortPath, out go))
                {
                    // Unity reports a destroyed object as false here; its entry is removed and a
                    // fresh instance is made. The parent argument matters only when an instance is
                    // created.
                    if (!go)
                    {
                        _gameObjectManager.Remove(shortPath);
                        go = LoadGameObject(shortPath, parent);
                    }
                }
                else
                {
                    go = LoadGameObject(shortPath, parent);
                }
            }
            catch (Exception e)
            {
                Debuger.LogError(Uid + "获取资源对象失败=" + shortPath + " msg:" + e.Message);
            }
            return go;
        }

        /// <summary>
        /// 删除游戏对象
        /// </summary>
        /// <param name="shortPath">短路径</param>
        public virtual void RemoveGameObject(string shortPath)
        {
            if (_gameObjectManager == null)
            {
                return;
            }
            GameObject go = null;
            try
            {
                if (_gameObjectManager.ContainsKey(shortPath))
                {
                    go = _gameObjectManager[shortPath];
                    // Destroys the cached instance at once and forgets the path; the loaded asset
                    // stays in _prefabObjectManager.
                    DestroyImmediate(go);
                    _gameObjectManager.Remove(shortPath);
                }
            }
            catch (Exception e)
            {
                Debuger.LogError(Uid + "获取资源对象失败=" + shortPath + " msg:" + e.Message);
            }
        }

        public virtual UISpriteAnimation PlayAnimation(string shortPath, string namePrefix = "", int playTime = -1, UIClock.TimeOutEvent onTimeOut = null, Transform parent = null)
        {
            UISpriteAnimation retAnim = null;
            // Reuses a cached instance when it is still alive, so repeated calls restart the same
            // object.
            GameObject go = GetGameObject(shortPath, parent);

            Debuger.Log("PlayAnimation  shortPath=" + shortPath);

            UICommonHelp.SetActiveStatus(true, go);

            if (go != null)
            {
                if (!_gameObjectManager.ContainsKey(shortPath))
                {
                    _gameObjectManager.Add(shortPath, go);
                }

                retAnim = go.GetComponent<UISpriteAnimation>();

                if (retAnim != null)
                {
                    retAnim.namePrefix = namePrefix;

                    // A playTime of -1 or lower makes the animation loop. Otherwise a UIClock,
                    // added on first use, runs for playTime and calls onTimeOut; loop is not
                    // touched then and keeps its previous value.
                    if (playTime <= -1)
                    {
                        retAnim.loop = true;
                    }
                    else
                    {
                        UIClock uiClock = go.GetComponent<UIClock>();
                        if (uiClock == null)
                        {
                            uiClock = go.AddComponent<UIClock>();
                        }
                        uiClock.StartClock(playTime, onTimeOut, false);
                    }
                    retAnim.enabled = true;

                    // Restarts the frames from the first, even on a reused instance.
                    retAnim.ResetToBeginning();
                }
                else
                {
                    Debuger.LogError("can't find UISpriteAnimation in go.name=" + go.name);
                }
            }
            else
            {
                Debuger.LogError("Instanitate animation is failed!");
            }
            return retAnim;
        }

        /// <summary>
        /// 删除所有的特效
        /// </summary>
        public virtual void DestoryAllAnimations()
        {
            BetterList<KeyValuePair<string, UnityEngine.Object>> list = new BetterList<KeyValuePair<string, UnityEngine.Object>>();
            // The instance entries are copied into a list first, because removing from a
            // Dictionary while enumerating it throws InvalidOperationException.
            foreach (var go in _gameObjectManager)
            {
                list.Add(new KeyValuePair<string, UnityEngine.Object>(go.Key, go.Value));
            }
            int temp = list.size;

            // list.size grows inside this loop. Each instance path that is also an asset key
            // appends an entry named path_N for the same instance, with N counting up from the
            // original size. Example: instances "a" and "b" with "a" also an asset give N = 3 and
            // add "a_3".
            for (int i = 0; i < list.size; i++)
            {
                KeyValuePair<string, UnityEngine.Object> kv = list[i];
                foreach (var prefab in _prefabObjectManager)
                {
                    if (prefab.Key.Equals(kv.Key))
                    {
                        temp += 1;
                        list.Add(new KeyValuePair<string, UnityEngine.Object>(string.Format("{0}_{1}", kv.Key, temp), kv.Value));
                        break;
                    }
                }
            }

            // Removes every listed key from both caches, so assets sharing a path with an instance
            // are dropped from the cache too, though only instances are destroyed.
            foreach (var d in list)
            {
                _prefabObjectManager.Remove(d.Key);
                _gameObjectManager.Remove(d.Key);
                if (d.Value != null)
                {
                    // An instance listed twice is destroyed once; after DestroyImmediate it
                    // compares equal to null.
                    DestroyImmediate(d.Value);
                }
            }
        }


        public virtual void PlaySound(string shortPath, AudioSource audioSource, bool isCoverOldAudio = true, bool isLoop = false, float volume = -1)
        {
            // Audio keys start with "/", so clips and bundle assets of the same short path do not
            // share a cache entry.
            shortPath = "/" + shortPath;
            // A volume of -1 or lower means GameSet.GameMusicVolume.
            float tempVolume = volume <= -1 ? GameSet.GameMusicVolume : volume;
            if (_prefabObjectManager.ContainsKey(shortPath))
            {
                AudioClip _tmpClip = _prefabObjectManager[shortPath] as AudioClip;
                if (null != _tmpClip && null != audioSource)
                {
                    PlayAudio(audioSource, _tmpClip, tempVolume, isCoverOldAudio, isLoop);
                }
            }
            else
            {
                // On a cache miss the clip is created through
                // CommonManager.CreateAudioFromAssetsBundleImmediate, and the callback stores it
                // only if PlayAudio returned true.
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, shortPath, audioClip =>
                {
                    if (PlayAudio(audioSource, audioClip, tempVolume, isCoverOldAudio, isLoop))
                    {
                        _prefabObjectManager.Add(shortPath, audioClip);
                    }
                }, byte.MaxValue);
            }
        }

        private bool PlayAudio(AudioSource audioSource, AudioClip audioClip, float volume, bool isCoverOldAudio = true, bool isLoop = false)
        {
            if (audioSource == null || audioClip == null)
            {
                return false;
            }
            // With isCoverOldAudio false the clip plays only when the source is idle, but the
            // method still returns true, so a skipped clip is cached as well.
            if (isCoverOldAudio)
            {
                audioSource.volume = volume;
                audioSource.loop = isLoop;
                // A looping clip replaces the source's clip. A one-shot plays over whatever is
                // playing, while loop is still set to false on the source.
                if (isLoop)
                {
                    audioSource.clip = audioClip;
                    audioSource.Play();
                }
                else
                {
                    audioSource.PlayOneShot(audioClip);
                }
            }
            else
            {
                if (audioSource.isPlaying == false)
                {
                    audioSource.volume = volume;
                    audioSource.loop = isLoop;
                    if (isLoop)
                    {
                        audioSource.clip = audioClip;
                        audioSource.Play();
                    }
                    else
                    {
                        audioSource.PlayOneShot(audioClip);
                    }
                }
            }
            return true;
        }

        public virtual void Collection()
        {
            Array.Clear(Layers, 0, 0);
            // Clearing only drops references to loaded assets; the instances in _gameObjectManager
            // are left as they are.
            _prefabObjectManager.Clear();
            System.GC.Collect();
        }

        void OnDestroy()
        {
            Debuger.LogTip("Collection is Trigger");
            // Unity calls OnDestroy when this manager is destroyed, so its asset cache is released
            // with it.
            Collection();
        }

    }
}
