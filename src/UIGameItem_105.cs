/*
 * Drives one game tile in the hall carousel. ShowInfo checks the install state, tints the tile to
 * match, and shows the bubbles only on the middle tile. A click starts the resource check when the
 * tile is in the middle; otherwise it steps the carousel toward this tile. StartMove and Update
 * glide position and scale to the target at constant speed, and Update also shows download
 * progress each frame.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGameItem_105 : UIGameItem_Base
{
    #region NOV11
    protected GameObject mGO_Game;
    protected Animation mAni_Wave;
    protected Animation mAni_GameScale;

    protected override void InitUI()
    {
        base.InitUI();

        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
        mLabel_GameName = mTran.FindChild("Game/Label_Name").GetComponent<UILabel>();
        mGO_QiPao01 = mTran.FindChild("Game/Particle_QiPao1").gameObject;
        mGO_QiPao02 = mTran.FindChild("Game/Particle_QiPao2").gameObject;
        mAni_Wave = mTran.FindChild("Game/Animation_Wave").GetComponent<Animation>();
        mGO_Game = mTran.FindChild("Game").gameObject;
        mAni_GameScale = mGO_Game.GetComponent<Animation>();
        mAni_GameScale.playAutomatically = false;
    }

    /// <summary>
    /// 游戏气泡
    /// </summary>
    GameObject mGO_QiPao01;
    GameObject mGO_QiPao02;
    /// <summary>
    /// 游戏气泡切换
    /// </summary>
    /// <param name="middle"></param>
    public void GameMiddleChange(bool middle)
    {
        // The bubbles and the wave object are shown only when true is passed, which is done for
        // the middle tile; side tiles hide them.
        mGO_QiPao01.SetActive(middle);
        mGO_QiPao02.SetActive(middle);
        mAni_Wave.gameObject.SetActive(middle);
    }

    public override void SetInstallGameTexture(bool install)
    {
        PlayAnimations(install);    //已安装时播放动画，未安装时停在波浪动画的末段

        UISprite[] _allSprites = mGO_Game.GetComponentsInChildren<UISprite>();
        UITexture[] _allTextures = mGO_Game.GetComponentsInChildren<UITexture>();

        // For a tile that is not installed, the red channel of every child sprite and texture is
        // set to 0 while green, blue and alpha are kept. Installed tiles get red set back to 1.
        // For example, a white (1,1,1,1) sprite becomes (0,1,1,1) when not installed.
        if (install == false)
        {
            foreach (UISprite _item in _allSprites)
            {
                Color itemColor = _item.color;
                itemColor.r = 0;
                _item.color = itemColor;
            }

            foreach (UITexture _item in _allTextures)
            {
                Color itemColor = _item.color;
                itemColor.r = 0;
                _item.color = itemColor;
            }
        }
        else
        {
            foreach (UISprite _item in _allSprites)
            {
                Color itemColor = _item.color;
                itemColor.r = 1;
                _item.color = itemColor;
            }

            foreach (UITexture _item in _allTextures)
            {
                Color itemColor = _item.color;
                itemColor.r = 1;
                _item.color = itemColor;
            }
        }

        mLabel_GameName.applyGradient = install;
        mLabel_GameName.effectStyle = install ? UILabel.Effect.Outline8 : UILabel.Effect.None;
        mLabel_GameName.color = install ? Color.white : Color.grey;
    }

    public override void ShowInfo(bool MiddleIndex)
    {
        //安装的话只显示Label
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);
        // The install state is read again on every call and stored, and it then drives both the
        // tint and the animations. The loading bar starts hidden; Update shows it again while a
        // downloader for this game exists.
        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(false);

        mLabel_GameName.text = GameInfo.GameStruct.GameName;

        GameMiddleChange(MiddleIndex);

        const int _QiPaoAddQ = 15;//气泡为中心粒子特效，为铺底层，特设渲染队列偏移
        int _PanelQ = UIGameManager.RenderQ;            //render queue
        // Each bubble material is placed 15 above the panel render queue so it draws after the
        // panel. For example, a panel queue of 3000 gives the bubbles 3015.
        mGO_QiPao01.GetComponent<ParticleSystem>().renderer.material.renderQueue = _PanelQ + _QiPaoAddQ;           
        mGO_QiPao02.GetComponent<ParticleSystem>().renderer.material.renderQueue = _PanelQ + _QiPaoAddQ;

    }


    public override void PlayAnimations(bool isPlay = true)
    {
        UISpriteAnimation[] animations = mGO_Game.GetComponentsInChildren<UISpriteAnimation>();

        if (animations != null && animations.Length > 0)
        {
            if (isPlay)
            {
                //开始播放
                for (int i = 0; i < animations.Length; i++)
                {
                    UISpriteAnimation item = animations[i];
                    item.Play();
                }
                mAni_Wave.Play();
                mAni_Wave.wrapMode = WrapMode.Loop;
            }
            else
            {
                //暂停播放
                for (int i = 0; i < animations.Length; i++)
                {
                    UISpriteAnimation item = animations[i];
                    item.ResetToBeginning();
                    item.Pause();
                }

                // To stop, each sprite animation is reset and paused. The wave clip state is set
                // to 74% of its length, and the coroutine below stops the wave only at the end of
                // the current frame, not right away.
                AnimationState _state = mAni_Wave[mAni_Wave.clip.name];
                _state.normalizedTime = 0.74f;
                StartCoroutine(PauseAtEndFrame());        //方法2：帧末停止波浪动画
            }
        }
    }


    /// <summary>
    ///  nov11切换动画
    /// </summary>
    public void PlayGameScaleAnimation()
    {
        mAni_GameScale.Play("Game105_Hall_ScaleAnimation_A");
    }

    /// <summary>
    /// 方法 2
    /// </summary>
    System.Collections.IEnumerator PauseAtEndFrame()
    {
        yield return new WaitForEndOfFrame();
        mAni_Wave.Stop();
    }

    System.Collections.IEnumerator EnterGame()
    {
        // Only the tile in the middle slot enters a game; any other tile first moves the carousel
        // so that it becomes the middle one. While a downloader for this game ID exists, the click
        // does nothing, so repeated clicks do not start another resource check.
        if (Index == UIGameManager.MiddleIndex)
        {
            if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
            {
                yield break;
            }

            StartCoroutine(DownLoad.Instance.CheckResUpdate(this.GameInfo.GameStruct.GameID, this.GameInfo.GameStruct.GameName, this.GameInfo.GameStruct.GameVersion,
                                        new WWWDownLoad.ActionEvent(GetRoomLevel), false));
        }
        else
        {
            StartCoroutine(MoveMuch());
        }
    }

    protected override void OnClick()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        StartCoroutine(EnterGame());
    }

    IEnumerator MoveMuch()
    {
        // IsMoveByButton stays true for the whole stepped move and is cleared only after the last
        // step finishes.
        UIGameManager.IsMoveByButton = true;

        // Index minus the middle index gives the number of single steps and their direction, and
        // SlowMoveTime is split evenly across them. For example, Index 5 with middle 2 gives three
        // MoveLeft steps of SlowMoveTime / 3, run one after another. Index 0 with middle 2 gives
        // two MoveRight steps of half the time each.
        int moveSteps = Index - UIGameManager.MiddleIndex;
        if (moveSteps > 0)
        {
            for (int i = 0; i < moveSteps; i++)
            {
                yield return StartCoroutine(UIGameManager.MoveLeft(UIGameManager.SlowMoveTime / moveSteps));
            }
        }
        else
        {
            for (int i = 0; i < -moveSteps; i++)
            {
                yield return StartCoroutine(UIGameManager.MoveRight(UIGameManager.SlowMoveTime / -moveSteps));
            }
        }

        UIGameManager.IsMoveByButton = false;
        yield break;
    }

    private float MovePosSpeed;
    private float MoveScaleSpeed;

    /// <summary>
    /// 要移动到目标点
    /// </summary>
    MoveGameInfo TargetMoveInfo;
    /// <summary>
    /// 需要多久移动到目标点
    /// </summary>
    float MoveLeftTime;

    public override void StartMove(MoveGameInfo targetMoveInfo, float moveTime)
    {
        TargetMoveInfo = targetMoveInfo;
        MoveLeftTime = moveTime;

        // Each speed is distance divided by time, so position and scale arrive together after
        // moveTime. For example, 300 units to cover in 0.5 s gives 600 units per second. With a
        // moveTime of 0, Update never moves the tile, because MoveLeftTime is not above 0.
        MovePosSpeed = (TargetMoveInfo.Position - mTran.localPosition).magnitude / moveTime;
        MoveScaleSpeed = (TargetMoveInfo.Scale - mTran.localScale).magnitude / moveTime;
    }

    void Update()
    {
        // While a downloader for this game exists, the bar shows the progress of its web request
        // plus a note. With CurrentState 0 the note reads downloading for a new install and
        // updating otherwise; any other state reads installing. For games flagged IsOtherGame, the
        // bar is hidden instead.
        if (GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
        {
            if (!GameInfo.GameStruct.IsOtherGame)
            {
                SetLoadingUIVisibile(true);
                SetLoadingUIProgress(DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);
                UILbl_DownloadNote.color = Color.white;

                if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].CurrentState == 0)
                {
                    if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].IsNewInstall)
                    {
                        UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Downloading");
                    }
                    else
                    {
                        UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Updateing");
                    }
                }
                else
                {
                    UILbl_DownloadNote.text = TextManager.GetTextByKey("Game_Installing");
                }

            }
            else
            {
                if (UISlider_Download.gameObject.activeInHierarchy)
                {
                    SetLoadingUIVisibile(false);
                }
            }
        }

        if (TargetMoveInfo != null && MoveLeftTime > 0)
        {
            // The move ends when the countdown runs out, not when the target is reached. At that
            // point the tile is snapped to the exact target, which closes any gap left by frame
            // timing. Only then are hover and the bubbles set according to whether the tile is in
            // the middle.
            MoveLeftTime -= Time.deltaTime;

            mTran.localPosition = Vector3.MoveTowards(mTran.localPosition, TargetMoveInfo.Position, MovePosSpeed * Time.deltaTime);
            mTran.localScale = Vector3.MoveTowards(mTran.localScale, TargetMoveInfo.Scale, MoveScaleSpeed * Time.deltaTime);

            if (MoveLeftTime <= 0)
            {
                mTran.localPosition = TargetMoveInfo.Position;
                mTran.localScale = TargetMoveInfo.Scale;

                if (Index == UIGameManager.MiddleIndex)
                {
                    OnItemHover(true);
                    GameMiddleChange(true);
                }
                else
                {
                    GameMiddleChange(false);
                    OnItemHover(false);
                }
            }
        }
    }

    #endregion NOV11
}
