/*
 * Plays a fish's frame animation in one of two modes chosen by FishId. Ids 23, 21 and 25 swap
 * whole textures from a FishAssetData list; every other id swaps sprite names in an atlas. Status
 * 1 plays the alive frames and 0 the dead frames. PlayAnim sets the status, ResetPlay rebuilds the
 * frame set, and Update advances one frame per 1/Framerate seconds and, with auto switch, flips
 * the status at the end of a loop. If the asset data is missing, Update keeps asking the fish
 * manager for it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Game_42000116
{
    public class FishAnim_42000116 : MonoBehaviour
    {
        public int FishId;
        public UITexture FishTexture;
        public UISprite FishSprite;
        //0 dead 1 alive

        public int Framerate;

        FishAssetData_42000116 _fishAssetData;
        UIAtlas _fishAtlas;

        /// <summary>
        /// -1 means no animation has been chosen, and Update does nothing in that state. Start
        /// moves it to 1 through PlayAnim.
        /// </summary>
        int _status = -1;
        int _curFrame;
        int _totalFrame;
        List<Texture> _playList;
        List<string> _spriteNameList;

        /// <summary>
        /// Holds the time accumulated since the last frame step. The leftover is kept after each
        /// step so frame timing does not drift.
        /// </summary>
        float _intervalTime = 0;
        float _rate;
        bool _isAutoSwitch = false;

        void Start()
        {
            if (FishId == 23 ||  FishId == 21 || FishId == 25) //大炮鱼 美人鱼 大船长
            {
                _fishAssetData = FishManager_42000116.Instance.GetAssetDataById(FishId);
                _rate = 1f / Framerate;
            }
            else
            {
                _fishAtlas = FishManager_42000116.Instance.GetAtalsDataById(FishId);
            }
            // Start always begins with the alive status. If the asset data is not loaded yet,
            // ResetPlay returns early and Update retries later.
            PlayAnim(1);
        }

        void Update()
        {
            if (FishId == 23 || FishId == 21 || FishId == 25) //大炮鱼 美人鱼 大船长
            {
                if (_fishAssetData == null)
                {
                    _fishAssetData = FishManager_42000116.Instance.GetAssetDataById(FishId);
                    if (_fishAssetData != null)
                    {
                        ResetPlay();
                    }
                    else
                    {
                        return;    
                    }
                }
                if (_status == -1)
                {
                    return;
                }
                _intervalTime += Time.deltaTime;
                // For example, at Framerate 10 the step is 0.1 s: with 0.13 s accumulated, one
                // frame advances and 0.03 s carries over. At most one frame advances per Update. A
                // Framerate of 0 makes the step infinite, so frames never advance.
                float rate = 1f / Framerate;
                if (rate > _intervalTime)
                {
                    return;
                }
                _intervalTime -= rate;
                // Texture frames run from 0 to count-1. After the last frame the loop restarts at
                // 0; with auto switch, the other status starts from its own first frame instead.
                if (++_curFrame >= _totalFrame)
                {
                    _curFrame = 0;
                    if (_isAutoSwitch)
                    {
                        int status = _status == 0 ? 1 : 0;
                        PlayAnim(status);
                        return;
                    }
                }
                FishTexture.mainTexture = _playList[_curFrame];
            }
            else
            {
                if (FishSprite.atlas == null && _fishAtlas == null)
                {
                    _fishAtlas = FishManager_42000116.Instance.GetAtalsDataById(FishId);
                    if (_fishAtlas != null)
                    {
                        ResetPlay();
                    }
                    else
                    {
                        return;
                    }
                }
                if (_status == -1)
                {
                    return;
                }
                _intervalTime += Time.deltaTime;
                float rate = 1f / Framerate;
                if (rate > _intervalTime)
                {
                    return;
                }
                _intervalTime -= rate;
                // Sprite frames are numbered from 1 up to the count of matching sprites. That is
                // why the check uses > rather than >=, and why the wrap goes back to 1.
                if (++_curFrame > _totalFrame)
                {
                    _curFrame = 1;
                    if (_isAutoSwitch)
                    {
                        int status = _status == 0 ? 1 : 0;
                        PlayAnim(status);
                        return;
                    }
                }
                SetFishSpriteName();
            }
        }

        public void PlayAnim(int status, bool isAutoSwitch = false)
        {
            _isAutoSwitch = isAutoSwitch;

            // Asking again for the current status only updates the auto-switch flag and does not
            // restart the animation.
            if (_status == status)
            {
                return;
            }
            _status = status;
            ResetPlay();
        }

        public void ResetPlay()
        {
            if (FishId == 23 || FishId == 21 || FishId == 25) //大炮鱼 美人鱼 大船长
            {
                if (_fishAssetData == null)
                {
                    return;
                }
                // Any status other than 0 or 1 keeps the previous play list.
                switch (_status)
                {
                    case 0:
                        _playList = _fishAssetData.deadList;
                        break;
                    case 1:
                        _playList = _fishAssetData.aliveList;
                        break;
                    default:
                        break;
                }

                _curFrame = 0;

                _totalFrame = _playList.Count;
                FishTexture.mainTexture = _playList[_curFrame];
                _intervalTime = 0;
                _rate = 1f / Framerate;
            }
            else
            {
                if (_fishAtlas == null)
                {
                    return;
                }
                FishSprite.atlas = _fishAtlas;
                _curFrame = 1;
                List<UISpriteData> spriteList = _fishAtlas.spriteList;
                int listCount = spriteList.Count;
                int count = 0;
                // The frame count is the number of atlas sprites whose names start with "Fish" or
                // "FishDead" followed by the id. For example, id 7 alive counts names starting
                // with "Fish7".
                string startStr = (_status == 1 ? "Fish" : "FishDead") + FishId;
                for (int i = 0; i < listCount; i++)
                {
                    UISpriteData spriteData = spriteList[i];
                    if (spriteData.name.StartsWith(startStr))
                    {
                        count++;
                    }
                }
                _totalFrame = count;
                SetFishSpriteName();
            }
        }

        void SetFishSpriteName()
        {
            if (_status == 1)
            {
                // A name is the prefix, the id and a two-digit frame, so id 7 at frame 3 gives
                // "Fish703".
                FishSprite.spriteName = "Fish" + FishId.ToString() + _curFrame.ToString("00");
            }
            else
            {
                FishSprite.spriteName = "FishDead" + FishId.ToString() + _curFrame.ToString("00");
            }
        }

        /// <summary>
        /// Other components read this to time per-frame effects. It counts from 0 in texture mode
        /// and from 1 in sprite mode.
        /// </summary>
        public int CurFrame
        {
            get
            {
                return _curFrame;
            }
        }

        public bool IsDeadStatus
        {
            get
            {
                return _status == 0;
            }
        }
    }
}
