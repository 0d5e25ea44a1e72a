/*
 * Loads UI prefabs and audio clips from asset-bundle files on disk and places instances under
 * layer roots. It keeps two caches keyed by the same relative path: one of loaded prefab objects
 * and one of live instances. Requests flow GetGameObject, LoadGameObject, GetPrefabObject,
 * LoadPrefabObject, UnPackFile, with each level checking its cache before going down. The static
 * Uid picks the game folder that files are read from, so it must be set before loading.
 * RemoveGameObject, DestoryAllAnimations and Collection empty the caches in different ways, and
 * OnDestroy runs Collection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MessageIdentity = System.UInt32;

namespace TorriZa_Shuihu
{
    public class BaseGameUIManager : MonoSingleton<BaseGameUIManager>
    {
        #region UI Fields
        /// <summary>
        /// The values double as indexes into Layers, so Layers must hold at least three entries for
        /// Top to work.
        /// </summary>
        public enum LayerName : byte
        {
            Bottom = 0,   //底层>背景
            Middle = 1,   //中间层>管理中心
            Top = 2       //顶层>局部内容
        }

        //UITransform for adding ChildUI
        public Transform MainUI;

        /// <summary>
        /// Layer
        /// 0: 底层 Background
        /// 1: 中间层 MiddleCenter
        /// 2: 顶层 LocalConnent
        /// </summary>
        public GameObject[] Layers = new GameObject[0];

        //Prefab
        private readonly Dictionary<string, UnityEngine.Object> _prefabObjectManager =
            new Dictionary<string, UnityEngine.Object>();

        //GameObject
        private readonly Dictionary<string, GameObject> _gameObjectManager = new Dictionary<string, GameObject>();

        #endregion

        #region Public Fields
        /// <summary>
        /// 游戏ID
        /// </summary>
        public static uint Uid = 0;
        #endregion


        #region Virtual Methods
        /// <summary>
        /// 初始化UI对象
        /// </summary>
        public virtual void InitUI()
        {

        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Defaults to layer 0, the bottom layer, and forwards the component's GameObject to the
        /// byte overload.
        /// </summary>
        public virtual void SetLayer(BaseGameUIManager ui, byte layer = 0)
        {
            if (ui == null)
            {
                Debuger.LogError("LogError SetLayer");
                return;
            }
            SetLayer(ui.gameObject, layer);
        }

        public virtual void SetLayer(GameObject go, LayerName layerName)
        {
            if (go == null)
            {
                Debuger.LogError("LogError SetLayer");
                return;
            }

            SetLayer(go, (byte)layerName);
        }

        public virtual void SetLayer(GameObject go, byte layer)
        {
            // Any byte at or past Layers.Length is rejected with a log; while Layers is empty,
            // that means every layer.
            if (layer >= Layers.Length)
            {
                Debuger.LogError("LogError SetLayer");
                return;
            }

            GameObject parent = Layers[layer];
            if (parent != null && go != null)
            {
                // After reparenting, position and scale are reset so the child sits at its layer
                // root's origin at unit scale; rotation is left as it was.
                go.transform.parent = parent.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
            }
            else
            {
                Debuger.LogError("LogError");
            }
        }

        private UnityEngine.Object LoadPrefabObject(string shortPath, bool isNeedCacheObject = true)
        {
            if (_prefabObjectManager == null) return null;
            UnityEngine.Object obj = null;

            try
            {
                obj = new UnityEngine.Object();
                AssetBundle assetBundle = AssetBundle.CreateFromMemoryImmediate(UnPackFile(Uid, true, shortPath));
                // mainAsset is read before Unload(false), which frees the bundle's data but keeps
                // objects already loaded from it, so obj stays usable.
                obj = assetBundle.mainAsset;
                // The first object stored for a path wins; later loads of the same path are
                // returned but not cached.
                if (isNeedCacheObject && !_prefabObjectManager.ContainsKey(shortPath))
                {
                    _prefabObjectManager.Add(shortPath, obj);
                }
                assetBundle.Unload(false);
			}
			catch (Exception ex)
			{
				Debuger.LogError(Uid + "解析u3d包出错="+ shortPath +" msg:" + ex.Message);
			}
			return obj;
        }

        public static byte[] UnPackFile(uint gameID, bool isCommon, string relativePath)
        {
            // With gameID 12300100 and relativePath "/Prefab/ui/2000/Game_Set.u3d", this yields
            // AssetBundlePath() + "12300100/Common/Prefab/ui/2000/Game_Set.u3d"; gameID 0 uses
            // ConfigInfo.Name_Hall as the folder.
            string path =  CommonManager.AssetBundlePath() +
                        (gameID == 0 ? ConfigInfo.Name_Hall : gameID.ToString()) + "/Common" + relativePath;
                try
                {
	                System.IO.FileStream Fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
	                byte[] fileCache = new byte[Fs.Length];
	                Fs.Read(fileCache, 0, (int)Fs.Length);

                    // PackBytes gets the whole buffer and its length, and the array itself is
                    // returned, so only changes made inside the array reach the caller.
                    CommonManager.PackBytes(fileCache, fileCache.Length);
	                Fs.Close();

	                return fileCache;
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.LogError("读取资源"+path+"出错 ex:" + ex.ToString());
                }
                // Any failure, such as a missing file, is logged and yields an empty array rather
                // than null.
                return new byte[0];
        }

        private UnityEngine.Object GetPrefabObject(string shortPath, bool isNeedCacheObject = true)
        {
            UnityEngine.Object obj = null;
            // With caching off, the prefab cache is neither read nor written, so every call reads
            // and unpacks the file again.
            if (isNeedCacheObject)
            {
                if (_prefabObjectManager.ContainsKey(shortPath))
                {
                    obj = _prefabObjectManager[shortPath];
                }
                else
                {
                    obj = LoadPrefabObject(shortPath);
                }
            }
            else
            {
                obj = LoadPrefabObject(shortPath, false);
            }
            return obj;
        }

        /// <summary>
        /// 重新加载U3d资源
        /// </summary>
        /// <param name="shortPath"></param>
        /// <returns></returns>
        public virtual GameObject LoadGameObject(string shortPath, Transform parent = null, bool isNeedCacheObject = true)
        {
            // When parent is null the instance goes under MainUI. The instance is cached only if
            // the path has no live cached instance yet.
            if (_gameObjectManager == null) return null;

            GameObject obj = null;

            try
            {
                if (parent == null) parent = MainUI;
                obj = UICommonHelp.InstantiateGameObject(GetPrefabObject(shortPath, isNeedCacheObject), parent);
                // An entry is replaced only once its instance has been destroyed, because a
                // destroyed UnityEngine.Object tests false; a live cached instance keeps its slot,
                // and this new one is returned uncached.
                if (isNeedCacheObject && (!_gameObjectManager.ContainsKey(shortPath) || !_gameObjectManager[shortPath]))
                {
                    _gameObjectManager[shortPath] = obj;
                }
            }
            catch (Exception ex)
            {
                Debuger.LogError(Uid + "解析u3d包出错=" + shortPath + " msg:" + ex.Message);
            }
            return obj;
        }

        /// <summary>
        /// 重新加载U3d资源
        /// </summary>
        /// <param name="shortPath"></param>
        /// <returns></returns>
        public virtual GameObject GetGameObject(string shortPath, Transform parent = null, bool isNeedCacheObject = true)
        {
            if (_gameObjectManager == null) return null;

            GameObject obj = null;
            try
            {
                if (isNeedCacheObject)
                {
                    // A cached live instance is returned as is: parent is ignored and the object
                    // is not moved.
                    if (_gameObjectManager.ContainsKey(shortPath) && _gameObjectManager[shortPath])
                    {
                        obj = _gameObjectManager[shortPath];
                    }
                    else
                    {
                        obj = LoadGameObject(shortPath, parent);
                    }

                }
                else
                {
                    // Uncached requests always make a fresh instance that no cache records, so
                    // RemoveGameObject cannot find it and the caller owns it.
                    obj = LoadGameObject(shortPath, parent, false);
                }

            }
            catch (Exception ex)
            {
                Debuger.LogError(Uid + "获取资源对象失败=" + shortPath + " msg:" + ex.Message);

            }
            return obj;
        }

        public virtual void RemoveGameObject(string shortPath)
        {
            if (_gameObjectManager == null) return;
            GameObject obj = null;
            try
            {
                // Only the instance cache is touched; the prefab stays cached, so the next
                // GetGameObject instantiates from it without reading the file.
                if (_gameObjectManager.ContainsKey(shortPath))
                {
                    obj = _gameObjectManager[shortPath];
                    DestroyImmediate(obj);
                    _gameObjectManager.Remove(shortPath);
                }
            }
            catch (Exception ex)
            {
                Debuger.LogError(Uid + "获取资源对象失败=" + shortPath + " msg:" + ex.Message);

            }
        }

        /// <summary>
        /// A negative playTime makes the animation loop. Otherwise onTimeOut is scheduled after
        /// playTime, and loop is left at its current value. The instance is always fetched through
        /// the cache; parent is used only when a new instance is made.
        /// </summary>
        public virtual UISpriteAnimation PlaySpriteAnimation(string shortPath,
                                             string namePrefix = "",
                                             int playTime = -1,
                                             vp_Timer.Callback onTimeOut = null,
                                             Transform parent = null)
        {
            UISpriteAnimation result = null;
            // Goes through the instance cache, so repeated calls on one path reuse and restart the
            // same live instance instead of stacking copies.
            GameObject animation = GetGameObject(shortPath, parent, true);
            Debuger.Log("PlayAnimation  shortPath=" + shortPath);
            UICommonHelp.SetActiveStatus(true, animation);

            if (animation != null)
            {
                if (!_gameObjectManager.ContainsKey(shortPath))
                {
                    _gameObjectManager.Add(shortPath, animation);
                }
                result = animation.GetComponent<UISpriteAnimation>();
                if (result != null)
                {
                    result.namePrefix = namePrefix;
                    if (playTime <= -1)
                    {
                        result.loop = true;
                    }
                    else//定时
                    {
                        // vp_Timer.In schedules onTimeOut after playTime; nothing here stops the
                        // animation at that point, so that is left to the callback.
                        vp_Timer.In(playTime, onTimeOut);
                    }
                    result.enabled = true;
                    // Restarts from the first frame even when the instance was already playing.
                    result.ResetToBeginning();
                }
                else
                {
                    Debuger.LogError("can't find UISpriteAnimation in go.name=" + animation.name);
                }
            }
            else
            {
                Debuger.LogError("Instanitate animation is failed!");
            }
            return result;
        }

        public virtual void DestoryAllAnimations()
        {
            // Copies the instance cache into a list first, since both dictionaries are changed
            // below and a Dictionary cannot be modified while a foreach walks it.
            BetterList<KeyValuePair<string, UnityEngine.Object>> keyvalues = new BetterList<KeyValuePair<string, UnityEngine.Object>>();

            foreach (KeyValuePair<string, GameObject> key in _gameObjectManager)
            {
                keyvalues.Add(new KeyValuePair<string, UnityEngine.Object>(key.Key, key.Value));
            }

            int count = keyvalues.size;
            // The bound is re-read on each pass, so entries appended inside the loop are also
            // visited. For each path that also has a cached prefab, an extra entry "path_count"
            // holding the same instance is appended. E.g. instances {A, B} with prefab A cached:
            // count starts at 2, A adds "A_3", then B and "A_3" add nothing.
            for (int i = 0; i < keyvalues.size; i++)
            {
                KeyValuePair<string, UnityEngine.Object> keyv = keyvalues[i];
                foreach (KeyValuePair<string, UnityEngine.Object> pair in _prefabObjectManager)
                {
                    if (pair.Key.Equals(keyv.Key))
                    {
                        count++;
                        keyvalues.Add(new KeyValuePair<string, UnityEngine.Object>(string.Format("{0}_{1}", keyv.Key, count), keyv.Value));
                    }
                }

            }

            // Each key is removed from both caches, which drops cached prefabs whose path had an
            // instance; only the instances are destroyed. A value already destroyed earlier in
            // this loop compares equal to null under Unity's operator, so it is skipped.
            foreach (KeyValuePair<string, UnityEngine.Object> pair in keyvalues)
            {
                _prefabObjectManager.Remove(pair.Key);
                _gameObjectManager.Remove(pair.Key);
                if (pair.Value != null)
                {
                    DestroyImmediate(pair.Value);
                }
            }

        }

        public virtual void PlaySound(string shortPath, AudioSource audioSource, bool isCoverOldAudio = true, bool isLoop = false, float volume = -1, bool isNeedCacheObject = true)
        {
            // Any volume at or below -1 means use GameSet.GameMusicVolume; e.g. -1 picks the
            // setting, while 0.5 is used as given.
            float totalVolume = (volume <= -1 ? (GameSet.GameMusicVolume) : volume);
            // A cached entry that is not an AudioClip plays nothing, as does a null audioSource.
            if (_prefabObjectManager.ContainsKey(shortPath))
            {
                //如果现有情况下
                var obj = _prefabObjectManager[shortPath] as AudioClip;
                if (null != obj && null != audioSource)
                {
                    PlayAudio(audioSource, obj, totalVolume, isCoverOldAudio, isLoop);
                }
            }
            else
            {
                // On a miss the clip is loaded and, with isNeedCacheObject, cached even when
                // audioSource is null and nothing plays.
                var obj = LoadPrefabObject(shortPath, isNeedCacheObject);
                AudioClip completeObject = obj as AudioClip;
                if (completeObject != null)
                {
                    PlayAudio(audioSource, completeObject, totalVolume, isCoverOldAudio, isLoop);
                }
            }
        }

        /// <summary>
        /// With isCoverOldAudio false, nothing plays while the source is busy, and the volume
        /// argument is ignored. A looping request then plays audioClip.
        /// </summary>
        private bool PlayAudio(AudioSource audioSource, AudioClip audioClip, float volume, bool isCoverOldAudio = true, bool isLoop = false)
        {
            if (audioSource == null || audioClip == null)
            {
                return false;
            }
            if (isCoverOldAudio)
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
                    // PlayOneShot plays the clip over whatever the source is already playing and
                    // leaves its clip unchanged, so covering here means resetting volume and loop,
                    // not stopping old audio.
                    audioSource.PlayOneShot(audioClip);
                }

            }
            else
            {
                // A busy source skips the request entirely, whether or not it loops.
                if (!audioSource.isPlaying)
                {
                    audioSource.volume = GameSet.GameMusicVolume;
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
            // Only references are dropped: cached prefabs are not destroyed, and the instance
            // cache is left as it is.
            _prefabObjectManager.Clear();
            // Forces a full managed collection so the dropped references can be reclaimed at once.
            GC.Collect();
        }

        void OnDestroy()
        {
            Debuger.LogTip("Collection is Trigger");
            Collection();
        }

        public virtual void SetEventListener()
        {

        }

        public virtual void ResetUI()
        {

        }


        #endregion

    }
}
