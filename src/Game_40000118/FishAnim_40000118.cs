/*
 * Runs frame-by-frame animation for one fish in one of two modes. Fish ids 21 and 23 swap whole
 * textures from asset data. Every other fish steps through atlas sprites named by a prefix, the
 * fish id and a two-digit frame number. `PlayAnim` sets the status (-1 idle, 1 alive, 0 dead), and
 * `ResetPlay` rebuilds the frame source and frame count for that status. `Update` retries fetching
 * resources from `FishManager` every frame until they exist, then advances one frame whenever the
 * accumulated time reaches 1/`Framerate`. At the end of the frames it wraps around, and if
 * auto-switching is on, it flips between alive and dead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game_40000118
{
    /// <summary>
    /// UI的帧动画，用法类似MovieClip
    /// </summary>
    public class FishAnim_40000118 : MonoBehaviour
    {

        public int FishId;
        public UITexture FishTexture;
        public UISprite FishSprite;
        private FishAssetData_40000118 _fishAssetData;
        private UIAtlas _fishAtlas;
        private int _curFrame;
        private int _totalFrame;
        private List<Texture> _playList;
        private List<string> _spriteNameList;
        /// <summary>
        /// The status stays -1 until the first `PlayAnim`, and both `Update` branches do nothing
        /// while it is -1.
        /// </summary>
        private int _status = -1;
        private float _intervalTime;
        public int Framerate;
        private float _rate;
        private bool _isAutoSwitch;//是否时间到了自动切换活跃和死亡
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
        private bool IsTexture
        {
            get
            {
                return FishId == 21 || FishId == 23;
            }
        }

         void Start()
        {
            //初始化
            if (IsTexture)
            {
                _fishAssetData = FishManager_40000118.Instance.GetAssetDataById(FishId);
                _rate = 1f / Framerate;
            }
            else
            {
                _fishAtlas = FishManager_40000118.Instance.GetAtalsDataById(FishId);
            }

            // If resources are not loaded yet, `ResetPlay` returns early. `Update` then fetches
            // them later and calls `ResetPlay` again with the status already set here.
            PlayAnim(1);
        }
         void Update()
        {
            if (IsTexture)
            {
                if (_fishAssetData == null)
                {
                    //加载资源，重新播放
                    _fishAssetData = FishManager_40000118.Instance.GetAssetDataById(FishId);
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

                this._intervalTime += Time.deltaTime;
                // If `Framerate` is 0, this is infinity, so the check below always returns and the
                // frame never advances.
                var renderTime = 1f / Framerate;
                // 不到每帧间隔的时间，不播放
                if (renderTime > this._intervalTime)
                {
                    return;
                }

                // Leftover time is carried over instead of cleared, so frame timing doesn't drift.
                // For example, at 10 fps with a 0.13 s frame, one frame advances and 0.03 s is
                // kept. Only one frame advances per `Update`, even after a long stall.
                this._intervalTime = this._intervalTime - renderTime;

                // Texture frames are zero-based list indexes, so the frame wraps once it reaches
                // the list count.
                if (++this._curFrame >= this._totalFrame)
                {
                    this._curFrame = 0;
                    if (_isAutoSwitch)
                    {
                        int switchStatus = _status == 0 ? 1 : 0;
                        // `ResetPlay` has already shown frame 0 of the new list, so returning here
                        // keeps an old-list index from being applied.
                        PlayAnim(switchStatus);
                        return;
                    }
                }

                FishTexture.mainTexture = this._playList[this._curFrame];
            }
            else
            {
                // Loading is retried only when neither the sprite nor the cache holds an atlas.
                if (!FishSprite.atlas && !_fishAtlas)
                {
                    //加载资源，重新播放
                    _fishAtlas = FishManager_40000118.Instance.GetAtalsDataById(FishId);
                    if (_fishAtlas)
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

                this._intervalTime += Time.deltaTime;
                var renderTime = 1f / Framerate;
                // 不到每帧间隔的时间，不播放
                if (renderTime > this._intervalTime)
                {
                    return;
                }

                this._intervalTime = this._intervalTime - renderTime;

                // Sprite frames are one-based, because names end in 01 through the frame count.
                // With 12 frames, this plays 01..12 and then goes back to 01.
                if (++this._curFrame > this._totalFrame)
                {
                    this._curFrame = 1;
                    if (_isAutoSwitch)
                    {
                        int switchStatus = _status == 0 ? 1 : 0;
                        PlayAnim(switchStatus);
                        return;
                    }
                }

                SetFishSpriteName();
            }

        }

        /// <summary>
        /// 播放动画。0死亡，1活动
        /// </summary>
        public void PlayAnim(int status, bool isAutoSwitch = false)
        {
            _isAutoSwitch = isAutoSwitch;
            // `_isAutoSwitch` is stored before the same-status check, so calling again with the
            // same status changes only the auto-switch flag and does not restart playback.
            if (_status == status)
            {
                //相同状态，不用切换
                return;
            }
            _status = status;

            ResetPlay();
        }

        public void ResetPlay()
        {
            if (IsTexture)
            {
                if (_fishAssetData == null)
                {
                    return;
                }
                switch (_status)
                {
                    case 0:
                        _playList = _fishAssetData.deadList;
                        break;
                    case 1:
                        _playList = _fishAssetData.aliveList;
                        break;
                }

                this._curFrame = 0;
                this._totalFrame = _playList.Count;
                FishTexture.mainTexture = this._playList[this._curFrame];
                this._intervalTime = 0;
                _rate = 1f / Framerate;
            }
            else
            {
                if (!_fishAtlas)
                {
                    return;
                }

                FishSprite.atlas = _fishAtlas;
                this._curFrame = 1;

                List<UISpriteData> spriteList = _fishAtlas.spriteList;
                int total = spriteList.Count;
                int curSpriteCount = 0;
                // The frame count is the number of atlas sprites whose names start with this
                // prefix, such as "Fish" or "FishDead" followed by the id.
                string spriteName = (_status == 1 ? "Fish" : "FishDead") + FishId;
                for (int i = 0; i < total; i++)
                {
                    UISpriteData item = spriteList[i];
                    if (item.name.StartsWith(spriteName))
                    {
                        curSpriteCount++;
                    }
                }

                this._totalFrame = curSpriteCount;

                SetFishSpriteName();
            }

        }

        private void SetFishSpriteName()
        {
            if (_status == 1)
            {
                // The "00" format pads the frame to two digits; for example, fish 5 at frame 3
                // becomes "Fish503".
                FishSprite.spriteName = "Fish" + FishId.ToString() + _curFrame.ToString("00");
            }
            else
            {
                FishSprite.spriteName = "FishDead" + FishId.ToString() + _curFrame.ToString("00");
            }
        }

    }
}
