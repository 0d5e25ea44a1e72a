/*
 * A singleton base for UI managers that caches loaded prefab assets and instantiated game objects
 * by short path. GetGameObject returns a live cached instance or falls back to LoadGameObject.
 * LoadGameObject instantiates the prefab from GetPrefabObject, which checks the cache first and
 * otherwise unpacks an asset bundle. PlaySpriteAnimation and PlaySound build on these caches, and
 * audio clips share the prefab cache under keys with a leading slash. SetLayer reparents objects
 * under the Layers array, indexed by LayerName values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorriZa_10003100
{
    public class BaseGameUIManager_10003100 : MonoSingleton<BaseGameUIManager_10003100>
    {
        /// <summary>
        /// Values index Layers (Middle is 1, for example), so Layers needs an entry at every index
        /// a caller uses.
        /// </summary>
        public enum LayerName : byte
        {
            /// <summary>
            /// 底层
            /// </summary>
            Bottom,
            /// <summary>
            /// 中间层
            /// </summary>
            Middle,
            /// <summary>
            /// 顶层
            /// </summary>
            Top,
            HalfLayer,
            TopLayer,
        }

        /// <summary>
        /// Passed to CommonManager.UnPackFile when loading bundles, and put at the front of error
        /// logs.
        /// </summary>
        public static uint Uid=0;
        /// <summary>
        /// 主UI
        /// </summary>
        public Transform MainUI;

        /// <summary>
        /// 层级管理
        /// </summary>
        public GameObject[] Layers= new GameObject[0];


        /// <summary>
        /// Prefabs, and audio clips under "/"-prefixed keys, by short path; entries stay until
        /// Collection or DestoryAllAnimations removes them.
        /// </summary>
        private readonly Dictionary<string, UnityEngine.Object> _prefabObjectManager = new Dictionary<string, UnityEngine.Object>();

        /// <summary>
        /// One instance per short path. A destroyed instance tests false in Unity, and the next
        /// load replaces it.
        /// </summary>
        private readonly Dictionary<string, GameObject> _gameObjectManager = new Dictionary<string, GameObject>();


        public virtual void InitUI()
        {

        }

        /// <summary>
        /// The byte is an index into Layers, so the default 0 means Bottom.
        /// </summary>
        public virtual void SetLayer(BaseGameUIManager_10003100 ui,byte layer=0)
        {
            if (ui==null)
            {
                Debug.LogError("LogError SetLayer");
                return;
            }
            SetLayer(ui.gameObject, layer);
        }

        public virtual void SetLayer(GameObject go,LayerName layerName)
        {
            if (go==null)
            {
                Debug.LogError("LogError SetLayer");
                return;
            }
            SetLayer(go,(byte)layerName);
        }

        public virtual void SetLayer(GameObject go ,byte layer)
        {
            // An index past the end of Layers is logged and ignored.
            if (layer>=Layers.Length)
            {
                Debug.LogError("LogError SetLayer");
                return;
            }
            var layerTemp = Layers[layer];

            if (layerTemp != null && go!=null)
            {
                // Setting the parent keeps the world placement, so local position and scale are
                // reset to put the object at the layer's origin at unit scale.
                go.transform.parent = layerTemp.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
            }
            else
            {
                Debug.LogError("LogError");
            }
        }


        UnityEngine.Object LoadPrefabObject(string shortPath)
        {
            if (null == _prefabObjectManager)
            {
                return null;
            }
            UnityEngine.Object temp = null;
            try
            {
                temp = new UnityEngine.Object();
                // The unpacked bytes become an in-memory bundle whose main asset is the prefab.
                AssetBundle a = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(Uid, true, shortPath));
                temp = a.mainAsset;
                if (!_prefabObjectManager.ContainsKey(shortPath))
                {
                    _prefabObjectManager.Add(shortPath, temp);
                }
                // Unload(false) frees the bundle's data while the loaded main asset stays usable
                // from the cache.
                a.Unload(false);
            }
            catch (Exception ex)
            {
                Debug.LogError(Uid + "解析u3d包出错=" + shortPath + " msg:" + ex.Message);
            }
            return temp;
        }

        private UnityEngine.Object GetPrefabObject(string shortPath)
        {
            UnityEngine.Object obj = null;
            // A cache hit skips unpacking entirely.
            if (_prefabObjectManager.ContainsKey(shortPath))
            {
                obj = _prefabObjectManager[shortPath];
            }
            else
            {
                obj = LoadPrefabObject(shortPath);
            }
            return obj;
        }
        /// <summary>
        /// 加载游戏对象
        /// </summary>
        /// <param name="shortPath"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public virtual GameObject LoadGameObject(string shortPath, Transform parent = null)
        {

            if (null == _gameObjectManager)
            {
                return null;
            }
            GameObject temp = null;
            try
            {
                if (parent == null)
                    parent = MainUI;
                temp = UICommonHelp_10003100.InstantiateGameObject(GetPrefabObject(shortPath), parent);
                // The first instance for a path is recorded, as is one that replaces a destroyed
                // entry. Loading again while the cached instance lives returns a new object that
                // is not cached.
                if (!_gameObjectManager.ContainsKey(shortPath) || !_gameObjectManager[shortPath])
                {
                    _gameObjectManager[shortPath] = temp;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(Uid + "解析u3d包出错=" + shortPath + " msg:" + ex.Message);
            }
            return temp;
        }

        /// <summary>
        /// 获取游戏对象
        /// </summary>
        /// <param name="shortPath"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public virtual GameObject GetGameObject(string shortPath, Transform parent = null)
        {

            if (null == _gameObjectManager)
            {
                return null;
            }
            GameObject temp = null;
            try
            {
                // Only a live cached instance is returned; parent is used only when a new instance
                // has to be loaded.
                if (_gameObjectManager.ContainsKey(shortPath) && _gameObjectManager[shortPath])
                {
                    temp = _gameObjectManager[shortPath];
                }
                else
                {
                    // After a destroyed object, LoadGameObject replaces the stale cache entry.
                    temp = LoadGameObject(shortPath, parent);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(Uid + "获取资源对象失败=" + shortPath + " msg:" + ex.Message);
            }
            return temp;
        }

        /// <summary>
        /// 销毁游戏对象
        /// </summary>
        /// <param name="shortPath"></param>
        public virtual void RemoveGameObject(string shortPath)
        {
            if (null == _gameObjectManager)
            {
                return;
            }
            GameObject temp = null;
            try
            {
                // An unknown path does nothing. DestroyImmediate removes the object at once rather
                // than at frame end, and dropping the key makes the next GetGameObject load a new
                // instance.
                if (_gameObjectManager.ContainsKey(shortPath))
                {
                    temp = _gameObjectManager[shortPath];
                    DestroyImmediate(temp);
                    _gameObjectManager.Remove(shortPath);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(Uid + "获取资源对象失败=" + shortPath + " msg:" + ex.Message);
            }
        }
        
         /// <summary>
        /// 播放动画
        /// </summary>
        /// <param name="shortPath">资源的短路径</param>
        /// <param name="namePrefix">动画名前缀</param>
        /// <param name="playTime">播放时间</param>
        /// <param name="onTimeOut">时间用完调用</param>
        /// <param name="parent"></param>
        public virtual UISpriteAnimation PlaySpriteAnimation(string shortPath, string namePrefix="", int playTime = -1,  UIClock_10003100.TimeOutEvent onTimeOut = null, Transform parent = null)
        {
            UISpriteAnimation com = null;
            GameObject aniation =  GetGameObject(shortPath, parent);
            Debug.Log("PlayAnimation  shortPath="+shortPath);
            UICommonHelp_10003100.SetActiveStatus(true, new GameObject[] { aniation });

            if (aniation != null)
            {
                if (!_gameObjectManager.ContainsKey(shortPath))
                {
                    _gameObjectManager.Add(shortPath, aniation);
                }

                com = aniation.GetComponent<UISpriteAnimation>();
                if (com!=null)
                {
                    com.namePrefix = namePrefix;
                    // A playTime of -1 or below loops forever. Any other value starts a
                    // UIClock_10003100 with that time and the callback, and leaves loop as the
                    // component already had it.
                    if (playTime <= -1)
                    {
                        com.loop = true;
                    }
                    else
                    {
                        UIClock_10003100 com1 = aniation.GetComponent<UIClock_10003100>();
                        if (com1 == null)
                        {
                            com1 = aniation.AddComponent<UIClock_10003100>();
                        }
                        com1.StartClock(playTime, onTimeOut, false, null);
                    }

                    com.enabled = true;
                    // Enabling and resetting restarts the animation from its first frame on every
                    // call, even for a reused instance.
                    com.ResetToBeginning();
                }
                else
                {
                    Debug.LogError("can't find UISpriteAnimation in go.name=" + aniation.name);
                }
               
            }
            else
            {
                Debug.LogError("Instanitate animation is failed!");
            }
            
            return com;
        }

        public virtual void DestoryAllAnimations()
        {
           // Every cached game object is copied out with its key first, so the dictionaries are
           // not changed while being enumerated.
           BetterList<KeyValuePair<string,UnityEngine.Object>> removeList =  new BetterList<KeyValuePair<string, UnityEngine.Object>>();
           foreach (var go in _gameObjectManager)
            {
                removeList.Add(new KeyValuePair<string, UnityEngine.Object>(go.Key,go.Value));
            }
            int ii = removeList.size;
            // removeList.size is read on each pass, so entries added inside the loop are visited
            // too. Each key that also names a cached prefab gets an extra entry with a numbered
            // key, such as "fx_3", holding the same game object.
            for (int i = 0; i < removeList.size; i++)
            {
                
                 var item1 = removeList[i];
                 foreach (var src in _prefabObjectManager)
                 {
                     if (src.Key.Equals(item1.Key))
                     {
                         ii++;
                         removeList.Add(new KeyValuePair<string, UnityEngine.Object>(string.Format("{0}_{1}", item1.Key,ii), item1.Value));
                     }
                 }
            }


           // Each key is removed from both caches and its object is destroyed. Removing a missing
           // key does nothing, so prefab entries without a game object under the same path are
           // kept.
           foreach (var item in removeList)
           {
               _prefabObjectManager.Remove(item.Key);
               _gameObjectManager.Remove(item.Key);
               if (item.Value!=null)
               {
                   UnityEngine.Object.DestroyImmediate(item.Value);
               }
           }
        }


        public virtual void PlaySound(string shortPath, AudioSource audioSource, bool isCoverOldAudio = true,bool isLoop=false,float volume=-1)
        {
            // Audio keys carry a leading slash ("a/b" becomes "/a/b"), which keeps them apart from
            // prefab keys in the shared cache.
            shortPath = "/" + shortPath;//don't forget this
            // A volume of -1 or below means GameSet.GameMusicVolume.
            var tempVolume = volume <= -1? GameSet.GameMusicVolume:volume;
            if (_prefabObjectManager.ContainsKey(shortPath))
            {
                AudioClip clip = _prefabObjectManager[shortPath] as AudioClip;
                if (null != clip && null!=audioSource)
                {
                    PlayAudio(audioSource, clip,tempVolume, isCoverOldAudio,isLoop);
                }
            }
            else
            {
                // The loaded clip is cached only when PlayAudio accepts it, that is, when both the
                // source and the clip are non-null.
                CommonManager.CreateAudioFromAssetsBundleImmediate(true, shortPath, p =>
                {
                    if (PlayAudio(audioSource, p, tempVolume, isCoverOldAudio, isLoop))
                    {
                        _prefabObjectManager.Add(shortPath, p);
                    }
                }, 255u);
            }
        }

        private bool PlayAudio(AudioSource audioSource, AudioClip audioClip,float volume, bool isCoverOldAudio = true,bool isLoop=false)
        {
            if (audioSource == null || audioClip == null)
            {
                return false;
            }
            
            // Covering plays at once. A looping clip replaces the source's clip, while a one-shot
            // plays on top of whatever is already playing.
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
                    audioSource.PlayOneShot(audioClip);
                }
            }
            else if(!audioSource.isPlaying)
            {
                // Without covering, playback starts only on an idle source, and it uses
                // GameSet.GameMusicVolume instead of the volume argument.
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

            // Returns true even when a busy source skipped playback, so PlaySound still caches the
            // clip.
            return true;
        }

        /// <summary>
        /// 回收
        /// </summary>
        public virtual void Collection()
        {
            Array.Clear(Layers, 0, 0);
            // Only the prefab and audio cache is emptied; cached game objects stay in
            // _gameObjectManager.
            _prefabObjectManager.Clear();
            GC.Collect();
        }
        /// <summary>
        /// 释放
        /// </summary>
        void OnDestroy()
        {
            Debug.Log("Collection is Trigger");
            Collection();
        }


        /// <summary>
        /// 设置事件
        /// </summary>
        public virtual void SetEventListener()
        {

        }
        /// <summary>
        /// 重置UI状态
        /// </summary>
        public virtual void ResetUI()
        {
           
        }
    }
}
