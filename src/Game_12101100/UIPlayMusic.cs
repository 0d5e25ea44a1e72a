/*
 * Plays sound effects on a pool of AudioSources, loading each clip from an asset bundle built from
 * unpacked file bytes. The bundles are cached by file name until the component is destroyed.
 * Callers get back the index of the source that plays the sound, and they can stop it with that
 * index or stop every source at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// Ui play music.
namespace Game_12101100
{
    public class UIPlayMusic : MonoBehaviour {
        /// <summary> 音源 Audio_Game </summary>
        public AudioSource[] Audio_Game;
        
        //********声音路径******
        private string MusicPath ="/Music/";
        
        /// <summary>
        /// Maps a sound file name to the bundle loaded for it. A loaded bundle is kept open so that
        /// replays skip unpacking, and all of them are unloaded together in OnDestroy.
        /// </summary>
        private Dictionary<string, AssetBundle> _audioABDic = new Dictionary<string, AssetBundle>();
        
        void Start () 
        {
        }
        
        void Update () 
        {
        }
        
        // 播放游戏声音
        public int PlayGameSound(MusicKind Kind, bool bLoop = false)
        {
            // The file name comes from the MusicKind ordinal, and the bundle path is MusicPath +
            // name + ".u3d". Example: index 14 loads "/Music/win.u3d".
            string MusicFileName = GetMusicNameByKind(Kind);
            int nPlayIndex = -1;
            
            AudioClip MusicClip = null;
            
            AssetBundle AB;
            if (_audioABDic.TryGetValue(MusicFileName, out AB))
            {
                MusicClip = AB.mainAsset as AudioClip;
            }else
            {  
                AssetBundle NewAB = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(GameManager.Instance.CurrentRoomInfo.uNameID , true, MusicPath+MusicFileName+".u3d")); 
                MusicClip = NewAB.mainAsset as AudioClip;
                _audioABDic.Add(MusicFileName, NewAB);
            }
        
            if (null == MusicClip){
                Debug.LogError(MusicFileName+" error!");
            }else{
                // Takes the first source that is not playing. When all sources are busy, or the
                // clip is null, the sound is dropped and -1 is returned.
                for (int i = 0; i < Audio_Game.Length; i++){
                    if (!Audio_Game[i].isPlaying){
                        Audio_Game[i].clip = MusicClip;
                        Audio_Game[i].volume = GameSet.GameMusicVolume;
                        Audio_Game[i].loop = bLoop;
                        Audio_Game[i].Play();
                        
                        nPlayIndex = i;
                        break;
                    }
                }
            }
            return nPlayIndex;
        }
        //********停止声效********
        public void StopGameSound(int Index)
        {
            // Out-of-range indices are ignored, so passing the -1 from a dropped sound does
            // nothing.
            if (Index >= 0 && Index < Audio_Game.Length) 
            {
                Audio_Game[Index].Stop();
            }
        }
        public void StopAllSound()
        {
            for (int i = 0; i < Audio_Game.Length; i++)
            {
                Audio_Game[i].Stop();
            }
        }
        
        string GetMusicNameByKind(MusicKind Kind)
        {
            string[] strFileName = new string[]{
            "option" , "deal" , "increase" , "decrease" , "start" , "spin_1" , "spin_2" , "spin_3" , "stop" , "cancel" , 
            "freespin_1" , "freespin_2" , "freespin_3" , "trigger" , "win" , "bell" , "PoolSound" , "win1" , "win2" , "win3" ,
            "bigwin" , "more" , "morewin" , "morelose"};
            // The integer value of Kind must fall between 0 and 23; any other value throws
            // IndexOutOfRangeException.
            return strFileName[(int)Kind];
        }
        //改变游戏音乐音量 暂停时的音量改变
        public void ChangeSoundVolume()
        { 
            // Applies the current GameSet volume to every source, including those already playing.
            for (int i = 0; i < Audio_Game.Length; i++)
            {
                Audio_Game[i].volume = GameSet.GameMusicVolume; 
            }
        }


        private void OnDestroy()
        {
            foreach (var item in _audioABDic.Values)
            {
                if (item)
                {
                    // Unload(true) also frees the clips loaded from each bundle, so sounds still
                    // playing from them lose their clip.
                    item.Unload(true);
                }
            }
            _audioABDic.Clear();
        }
    }
}
