/*
 * Loads UI prefabs and audio clips from asset bundle files on disk, keeps two caches keyed by the
 * same short path, parents new instances under layer roots, and plays sprite animations and
 * sounds. Loading runs GetGameObject → LoadGameObject → GetPrefabObject → LoadPrefabObject →
 * UnPackFile: file bytes become an AssetBundle, its mainAsset goes into _prefabObjectManager, and
 * the instance made from it goes into _gameObjectManager. The static Uid picks the game folder the
 * files are read from. DestoryAllAnimations, RemoveGameObject and Collection drop entries from
 * these caches and destroy objects, and OnDestroy runs Collection. Callers should assign Layers
 * and MainUI before they load or place UI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Game_12205500
{
    /// <summary>
    /// Ui管理类
    /// </summary>
    public class BaseGameUIManager : MonoSingleton<BaseGameUIManager>
    {
        //底层，中层，顶层
        public enum LayerName : byte
        {
            /// <summary>
            /// Bottom is 0 and the later members count up from it, so each member can be cast to
            /// byte and used as an index into Layers.
            /// </summary>
            Bottom = 0,
            Middle,
            Top,
        }

        /// <summary>
        /// Uid 与Item中的ItemUid手动保持一致;gameId默认大厅
        /// </summary>
        public static uint Uid = 0;
        /// <summary>
        /// UI界面的层级
        /// </summary>
        public GameObject[] Layers = new GameObject[0];
        /// <summary>
        /// UI界面的父节点
        /// </summary>
        public Transform MainUI;
        /// <summary>
        /// 资源管理
        /// </summary>
        private readonly Dictionary<string, UnityEngine.Object> _prefabObjectManager = new Dictionary<string, UnityEngine.Object>();
        /// <summary>
        /// 游戏资源管理
        /// </summary>
        private readonly Dictionary<string, GameObject> _gameObjectManager = new Dictionary<string, GameObject>();

        /// <summary>
        /// UI初始化
        /// </summary>
        public virtual void InitUI()
        {

        }

        /// <summary>
        /// UI设置层级
        /// </summary>
        /// <param name="ui">节点</param>
        /// <param name="layer">层级</param>
        public virtual void SetLayer(BaseGameUIManager ui, byte layer = (byte)LayerName.Bottom)
        {
            if (ui == null)
            {
                Debuger.LogError("LogError SetLayer");
                return;
            }
            // This overload moves the manager's own GameObject and uses Bottom when no layer is
            // given.
            SetLayer(ui.gameObject, layer);
        }

        /// <summary>
        /// UI设置层级
        /// </summary>
        /// <param name="go">节点</param>
        /// <param name="layerName">层级</param>
        public virtual void SetLayer(GameObject go, LayerName layerName)
        {
            if (go == null)
            {
                Debuger.LogError("LogError SetLayer");
                return;
            }
            SetLayer(go, (byte)layerName);
        }

        /// <summary>
        /// UI设置层级
        /// </summary>
        /// <param name="go">节点</param>
        /// <param name="layer">层级</param>
        public virtual void SetLayer(GameObject go, byte layer)
        {
            // Bounds check on the index: with three layer roots in Layers, any byte of 3 or more
            // logs and returns without moving anything, and an empty Layers array rejects every
            // layer.
            if (Layers.Length <= layer)
            {
                Debuger.LogError("LogError SetLayer");
                return;
            }
            GameObject layerGo = Layers[layer];
            if (layerGo != null && go != null)
            {
                // Assigning transform.parent keeps the world position, so the local position and
                // scale are reset afterwards to put the object at the layer root's origin at unit
                // scale.
                go.transform.parent = layerGo.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
            }
            else
            {
                Debuger.LogError("LogError");
            }
        }

        /// <summary>
        /// 加载预制件
        /// </summary>
        /// <param name="shortPath"></param>
        /// <returns></returns>
        private UnityEngine.Object LoadPrefabObject(string shortPath, bool isNeedCacheObject = true)
        {
            if (_prefabObjectManager == null) return null;

            UnityEngine.Object prefabObject = null;
            try
            {
                // If a later step throws, this new object is what gets returned, not null, and it
                // is not cached.
                prefabObject = new UnityEngine.Object();
                // UnPackFile returns an empty array when the file cannot be read, so creating the
                // bundle or reading mainAsset then fails and the catch below logs it.
                byte[] fileData = UnPackFile(Uid, true, shortPath);
                AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(fileData);
                prefabObject = ab.mainAsset;
                // An existing key is left alone, so the first asset cached for a path is the one
                // that stays.
                if (isNeedCacheObject && !_prefabObjectManager.ContainsKey(shortPath))
                    _prefabObjectManager.Add(shortPath, prefabObject);
                // Unload(false) frees the bundle but keeps the loaded asset, so the object
                // returned and cached here stays usable.
                ab.Unload(false);
            }
            catch (Exception ex)
            {
                Debuger.LogError(Uid + "解析u3d包出错=" + shortPath + " msg:" + ex.Message);
            }

            return prefabObject;
        }


        public static byte[] UnPackFile(uint gameID, bool isCommon, string relativePath)
        {
            // Example: gameID 12205500 and relativePath "/Prefab/ui/UIGameHelp.u3d" give
            // AssetBundlePath() + "12205500/Common/Prefab/ui/UIGameHelp.u3d". A gameID of 0 uses
            // ConfigInfo.Name_Hall as the folder instead. relativePath must start with "/", as the
            // Config_12205500 constants do.
            string filename = CommonManager.AssetBundlePath() + (gameID == 0 ? ConfigInfo.Name_Hall : gameID.ToString()) + "/Common" + relativePath;
            try
            {
                FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                // The whole file is read in one call, and its length is cast to int for the read.
                byte[] assetBytes = new byte[fs.Length];
                fs.Read(assetBytes, 0, (int)fs.Length);
                // The buffer is passed through CommonManager.PackBytes with its full length before
                // it is returned. LoadPrefabObject hands the result straight to AssetBundle
                // creation.
                CommonManager.PackBytes(assetBytes, assetBytes.Length);
                fs.Close();
                return assetBytes;
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogError("读取资源" + filename + "出错 ex:" + ex.ToString());
            }

            // Every failure ends here, so callers get an empty array and never null.
            return new byte[0];
        }

        /// <summary>
        /// 获取预制件
        /// </summary>
        /// <param name="shortPath"></param>
        /// <param name="isNeedCacheObject"></param>
        /// <returns></returns>
        private UnityEngine.Object GetPrefabObject(string shortPath, bool isNeedCacheObject = true)
        {
            // With caching on, a path is read from disk once and later calls reuse the stored
            // asset. With caching off, every call reads the file again and nothing is stored.
            UnityEngine.Object prefabObject = null;
            if (isNeedCacheObject)
            {
                if (_prefabObjectManager.ContainsKey(shortPath))
                    prefabObject = _prefabObjectManager[shortPath];
                else
                    prefabObject = LoadPrefabObject(shortPath);
            }
            else
            {
                prefabObject = LoadPrefabObject(shortPath, false);
            }
            return prefabObject;
        }

        /// <summary>
        /// 实例一个资源GameObject
        /// </summary>
        /// <param name="shortPath">短路径</param>
        /// <param name="parent">父对象</param>
        /// <param name="isNeedCacheObject">是否缓存</param>
        /// <returns>GameObject</returns>
        public virtual GameObject LoadGameObject(string shortPath, Transform parent = null, bool isNeedCacheObject = true)
        {
            if (_gameObjectManager == null) return null;

            GameObject go = null;
            try
            {
                if (parent == null)
                    parent = MainUI;
                // A new instance is made on every call, even when the prefab itself came from the
                // cache.
                go = UICommonHelp.InstantiateGameObject(GetPrefabObject(shortPath, isNeedCacheObject), parent);
                // Only the first instance for a path is recorded. Later instances with the same
                // path are not tracked, so RemoveGameObject and Collection do not destroy them.
                if (isNeedCacheObject && !_gameObjectManager.ContainsKey(shortPath))
                    _gameObjectManager.Add(shortPath, go);
            }
            catch (Exception ex)
            {
                Debuger.LogError(Uid + "解析u3d包出错=" + shortPath + " msg:" + ex.Message);
            }
            return go;
        }

        /// <summary>
        /// 实例一个资源GameObject
        /// </summary>
        /// <param name="shortPath">短路径</param>
        /// <param name="parent">父对象</param>
        /// <param name="isNeedCacheObject">是否缓存</param>
        /// <returns>GameObject</returns>
        public virtual GameObject GetGameObject(string shortPath, Transform parent = null, bool isNeedCacheObject = true)
        {
            if (_gameObjectManager == null) return null;

            GameObject go = null;
            try
            {
                // On a cache hit the stored instance is returned as it is, and the parent argument
                // is ignored.
                if (isNeedCacheObject)
                {
                    if (_gameObjectManager.ContainsKey(shortPath))
                        go = _gameObjectManager[shortPath];
                    else
                        go = LoadGameObject(shortPath, parent);
                }
                else
                {
                    // Without caching, every call makes a new untracked instance and does not
                    // store the prefab.
                    go = LoadGameObject(shortPath, parent, false);
                }
            }
            catch (Exception ex)
            {
                Debuger.LogError(Uid + "获取资源对象失败=" + shortPath + " msg:" + ex.Message);
            }
            return go;
        }

        /// <summary>
        /// 移除资源GameObject
        /// </summary>
        /// <param name="shortPath">短路径</param>
        public virtual void RemoveGameObject(string shortPath)
        {
            if (_gameObjectManager == null) return;
            GameObject go = null;
            try
            {
                // Only the tracked instance is removed. The cached prefab stays in
                // _prefabObjectManager, so the next GetGameObject call instantiates again from
                // memory without reading the file.
                if (_gameObjectManager.ContainsKey(shortPath))
                {
                    go = _gameObjectManager[shortPath];
                    DestroyImmediate(go);
                    _gameObjectManager.Remove(shortPath);
                }
            }
            catch (Exception ex)
            {
                Debuger.LogError(Uid + "获取资源对象失败=" + shortPath + " msg:" + ex.Message);
            }
        }

        /// <summary>
        /// 播放动画
        /// UISpriteAnimation，。Sprite图集 共用资源",isCache = true
        /// </summary>
        /// <param name="shortPath">短路径</param>
        /// <param name="namePrefix">图片统一前缀字段</param>
        /// <param name="playTime">循环时间，默认为-1无限循环，值不变，循环一次</param>
        /// <param name="onTimeOut">时间结束回调</param>
        /// <returns></returns>
        public virtual UISpriteAnimation PlaySpriteAnimation(string shortPath, string namePrefix = "", int playTime = -1, vp_Timer.Callback onTimeOut = null, Transform parent = null)
        {
            GameObject go = null;

            //设置节点
            UISpriteAnimation animation = null;
            // Caching is on here, so calling again with the same path replays the same object
            // instead of making a new one.
            go = GetGameObject(shortPath);
            Debuger.Log("PlayAnimation  shortPath=" + shortPath);

            UICommonHelp.SetActiveStatus(true, go);

            if (go != null)
            {
                if (!_gameObjectManager.ContainsKey(shortPath))
                    _gameObjectManager.Add(shortPath, go);
                animation = go.GetComponent<UISpriteAnimation>();
                if (animation != null)
                {
                    animation.namePrefix = namePrefix;
                    // A playTime of -1 or less turns looping on. Any other value, for example 3,
                    // leaves the loop flag as the prefab set it and schedules onTimeOut through
                    // vp_Timer.In after playTime.
                    if (playTime <= -1)
                        animation.loop = true;
                    else
                        vp_Timer.In(playTime, onTimeOut);
                    animation.enabled = true;
                    // Restarting from the first frame makes each replay of a reused instance start
                    // over.
                    animation.ResetToBeginning();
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
            return animation;
        }

        /// <summary>
        /// 清空所有加载的资源+动态名字
        /// </summary>
        public virtual void DestoryAllAnimations()
        {
            // Snapshot of the tracked instances, because both dictionaries are changed further
            // down and a Dictionary cannot be modified while it is being enumerated.
            BetterList<KeyValuePair<string, UnityEngine.Object>> _objectList = new BetterList<KeyValuePair<string, UnityEngine.Object>>();
            foreach (var item in _gameObjectManager)
            {
                _objectList.Add(new KeyValuePair<string, UnityEngine.Object>(item.Key, item.Value as UnityEngine.Object));
            }
            //这个循环是为了释放掉预制件缓存里动态创建的如，"x/Sprite" +"_1"这种情况。
            int index = _objectList.size;
            // The bound is read on every pass, so entries appended inside the loop are checked
            // too. Example: tracked "a" and "b" with a cached prefab "a": index starts at 2, "a_3"
            // is appended with a's instance, then "b" and "a_3" find no match. The release loop
            // then handles "a", "b" and "a_3".
            for (var i = 0; i < _objectList.size; i++)
            {
                var tmpObj = _objectList[i];
                foreach (var item in _prefabObjectManager)
                {
                    if (item.Key.Equals(tmpObj.Key))
                    {
                        index++;
                        _objectList.Add(new KeyValuePair<string, UnityEngine.Object>(string.Format("{0}_{1}", tmpObj.Key, index), tmpObj.Value));
                    }
                }
            }

            //释放资源
            foreach (var item in _objectList)
            {
                // Removing the original key also drops the matching prefab from the asset cache,
                // but only the instance values are destroyed. A missing key just makes Remove
                // return false.
                _prefabObjectManager.Remove(item.Key);
                _gameObjectManager.Remove(item.Key);
                // This uses Unity's null comparison, so an instance already destroyed through an
                // earlier entry that shares it counts as null and is skipped.
                if (item.Value != null)
                {
                    UnityEngine.Object.DestroyImmediate(item.Value);
                }
            }
        }
        //播放音效
        //volume为-1时，获取下本地设置的音量
        public virtual void PlaySound(string shortPath, AudioSource audioSource, bool isCoverOldAudio = true, bool isLoop = false, float volume = -1, bool isNeedCacheObject = true)
        {
            // Example: a volume of 0.5 is used as given, while -1 or anything lower uses the saved
            // GameSet.GameMusicVolume.
            float audioVolume = (volume <= -1 ? GameSet.GameMusicVolume : volume);
            // On a cache hit the clip plays only if the stored asset is an AudioClip and a source
            // is given. On a miss the asset is loaded (and cached when isNeedCacheObject is set)
            // and plays if it is a clip.
            if (_prefabObjectManager.ContainsKey(shortPath))
            {
                AudioClip audioClip = _prefabObjectManager[shortPath] as AudioClip;
                if (null != audioClip && null != audioSource)
                {
                    PlayAudio(audioSource, audioClip, audioVolume, isCoverOldAudio, isLoop);
                }
            }
            else
            {
                //资源   加载资源并且播放
                UnityEngine.Object obj = LoadPrefabObject(shortPath, isNeedCacheObject);
                AudioClip audClip = obj as AudioClip;
                if (audClip != null)
                    PlayAudio(audioSource, audClip, audioVolume, isCoverOldAudio, isLoop);
            }
        }

        private bool PlayAudio(AudioSource audioSource, AudioClip audioClip, float volume, bool isCoverOldAudio = true, bool isLoop = false)
        {
            // False is returned only for a null source or clip. Otherwise the result is true, even
            // when the non-covering branch plays nothing.
            if (audioSource == null || audioClip == null) return false;
            //直接播放声音
            if (isCoverOldAudio)
            {
                audioSource.volume = volume;
                audioSource.loop = isLoop;
                // Looping replaces the source's clip and restarts it. A single play uses
                // PlayOneShot, which sounds on top of whatever the source is already playing.
                if (isLoop)
                {
                    audioSource.clip = audioClip;
                    audioSource.Play();
                }
                else
                    audioSource.PlayOneShot(audioClip);
            }
            else if (!audioSource.isPlaying)//不能覆盖播放但未播放
            {
                // This branch runs only when the source is silent, and it sets the volume from
                // GameSet.GameMusicVolume, not from the volume argument.
                audioSource.volume = GameSet.GameMusicVolume;
                audioSource.loop = isLoop;
                if (isLoop)
                {
                    audioSource.clip = audioClip;
                    audioSource.Play();
                }
                else
                    audioSource.PlayOneShot(audioClip);
            }

            return true;
        }

        /// <summary>
        /// 销毁图片
        /// </summary>
        public virtual void Collection()
        {
            Array.Clear(Layers, 0, 0);
            // Instances are destroyed before the prefab assets they came from, and each dictionary
            // is cleared after its loop so it is not modified while enumerated.
            foreach (var item in _gameObjectManager)
            {
                DestroyImmediate(item.Value);
            }
            _gameObjectManager.Clear();
            foreach (var item in _prefabObjectManager)
            {
                // Passing true allows destroying asset objects, which the cached bundle assets
                // are.
                DestroyImmediate(item.Value, true);
            }
            _prefabObjectManager.Clear();

            // A managed collection runs first so that Unity's unload pass finds no remaining
            // references to the destroyed assets.
            GC.Collect();
            Resources.UnloadUnusedAssets();
        }


        /// <summary>
        /// Tied to Unity's destroy message, so the caches are released whenever this component's
        /// GameObject is destroyed.
        /// </summary>
        void OnDestroy()
        {
            Debuger.LogTip("Collection is Trigger" + name);
            Collection();
        }

        /// <summary>
        /// 事件注册
        /// </summary>
        public virtual void SetEventListener()
        {

        }

        /// <summary>
        /// 初始化部分UI
        /// </summary>
        public virtual void ResetUI()
        {

        }

        /// <summary>
        /// 设置按钮响应
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="callback"></param>
        public virtual void SetBtnEvent(UIButton btn, EventDelegate.Callback callback)
        {
            // UIButton's implicit bool conversion is false for both null and destroyed buttons, so
            // those are skipped.
            if (btn)
            {
                // NGUI's EventDelegate.Set clears the onClick list before adding, so the button
                // ends up with only this callback.
                EventDelegate.Set(btn.onClick, callback);
            }
        }

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="state"></param>
        /// <param name="btns"></param>
        public virtual void SetBtnEnableStatus(UIButtonColor.State state, params UIButton[] btns)
        {
            UICommonHelp.SetBtnState(state, btns);
        }

    }
}
