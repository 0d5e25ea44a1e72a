/*
 * A single entry in the game carousel. InitUI caches the sprites, textures, labels and animations
 * under the Game child, and SetInstallGameTexture uses those caches to switch between an installed
 * look (animations running, red channel 1, outlined gradient labels) and an uninstalled look. A
 * click either starts the update check for the centred entry or scrolls the carousel until this
 * entry is centred. The carousel drives movement through StartMove, and Update eases position and
 * scale to the target while also mirroring any running download of this game in the progress bar.
 */
using System.Collections;
using UnityEngine;
/// <summary>
/// Description:510k游戏列表游戏item
/// </summary>

public class UIGameItem_108 : UIGameItem_Base
{
    /// <summary>
    /// Units per second, set by StartMove as distance divided by move time, so MoveTowards reaches
    /// the target just as the time runs out.
    /// </summary>
    private float MovePosSpeed;
    private float MoveScaleSpeed;
    private MoveGameInfo TargetMoveInfo;
    private float MoveLeftTime;

    /// <summary>
    /// Can be assigned from outside; otherwise InitUI looks up the Game child.
    /// </summary>
    public GameObject MGoGame;
    protected UISprite[] Icons;
    protected UITexture[] Images;
    protected UILabel[] Labels;
    protected UISpriteAnimation[] AnimsSprite;
    protected UITweener[] AnimsTweener;
    protected Animation[] Anims;
    public Color ColorsStatusInstallYes = Color.white;
    public Color ColorsStatusInstallNo = Color.grey;

    #region 实现方法

    protected override void InitUI()
    {
        base.InitUI();

        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        UILbl_DownloadNote = mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();

        mLabel_GameName = mTran.FindChild("Game/Sprite_Box/Label_Name").GetComponent<UILabel>();

        //游戏图标，图片路径
        if (MGoGame == null)
        {
            MGoGame = mTran.FindChild("Game").gameObject;
        }
        if (MGoGame != null)
        {
            // GetComponentsInChildren without includeInactive collects only components on objects
            // active at this moment, including any on MGoGame itself.
            Icons = MGoGame.GetComponentsInChildren<UISprite>();
            Images = MGoGame.GetComponentsInChildren<UITexture>();
            Labels = MGoGame.GetComponentsInChildren<UILabel>();
            AnimsSprite = MGoGame.GetComponentsInChildren<UISpriteAnimation>();
            AnimsTweener = MGoGame.GetComponentsInChildren<UITweener>();
            Anims = MGoGame.GetComponentsInChildren<Animation>();
        }

        BoxCollider mBox = gameObject.GetComponent<BoxCollider>();
        if (mBox)
        {
            // Resizes the existing click area to 450 × 370; no collider is added when there is
            // none.
            mBox.size = new Vector3(450, 370, 0);
        }

    }

    public override void ShowInfo(bool MiddleIndex)
    {
        // Install state is read again on each call, which is how DownLoadComplete refreshes the
        // entry after a download.
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);
        SetInstallGameTexture(IsInstallGame);
        SetLoadingUIVisibile(false);

        if (mLabel_GameName != null)
        {
            mLabel_GameName.text = GameInfo.GameStruct.GameName;
        }

    }

    /// <summary>
    /// 设置图片的颜色和透明度
    /// </summary>
    public override void SetInstallGameTexture(bool install)
    {
        SetAnimsStatus(install);

        SetImagesStatus(install);

        SetLabelsStatus(install);
    }

    private void SetImagesStatus(bool isInstall)
    {
        // Only the red channel is written, 1 when installed and 0 otherwise; green, blue and alpha
        // keep their values, so (1,1,1,1) becomes (0,1,1,1).
        float targetColor = isInstall ? 1 : 0;
        if (Icons != null)
        {
            foreach (var item in Icons)
            {
                if (item != null)
                {
                    Color color = item.color;
                    color.r = targetColor;
                    item.color = color;
                }
            }
        }

        if (Images != null)
        {
            foreach (var item in Images)
            {
                if (item != null)
                {
                    Color color = item.color;
                    color.r = targetColor;
                    item.color = color;
                }
            }
        }
    }

    private void SetLabelsStatus(bool isInstall)
    {
        if (Labels != null)
        {
            foreach (var item in Labels)
            {
                if (item != null)
                {
                    // Installed labels get their gradient, an Outline8 effect and
                    // ColorsStatusInstallYes; the rest get plain text in ColorsStatusInstallNo.
                    item.applyGradient = isInstall;
                    item.effectStyle = isInstall ? UILabel.Effect.Outline8 : UILabel.Effect.None;
                    item.color = isInstall ? ColorsStatusInstallYes : ColorsStatusInstallNo;
                }
            }
        }
    }

    private void SetAnimsStatus(bool isInstall)
    {
        PlayAnimations(isInstall);
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public override void PlayAnimations(bool isPlay = true)
    {
        if (AnimsSprite != null)
        {
            foreach (var item in AnimsSprite)
            {
                if (item != null)
                {
                    item.enabled = isPlay;
                    if (isPlay)
                    {
                        // Each re-enable restarts from the first frame rather than resuming.
                        item.ResetToBeginning();
                    }
                }
            }
        }

        if (AnimsTweener != null)
        {
            foreach (var item in AnimsTweener)
            {
                if (item != null)
                {
                    // Tweeners are stopped by deactivating their whole GameObject, so everything
                    // else on those objects is hidden too; playing reactivates them and runs them
                    // forward.
                    item.gameObject.SetActive(isPlay);
                    item.enabled = isPlay;
                    if (isPlay)
                    {
                        item.PlayForward();
                    }
                }
            }
        }

        if (Anims != null)
        {
            foreach (var item in Anims)
            {
                if (item != null)
                {
                    item.enabled = isPlay;
                    if (isPlay)
                    {
                        item.Play();
                    }
                }
            }
        }
    }

    protected override void OnClick()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        StartCoroutine(EnterGame());
    }

    IEnumerator EnterGame()
    {
        // Only the centred entry can start a game; any other entry scrolls the carousel instead.
        if (Index == UIGameManager.MiddleIndex)
        {
            //判断是否在下载
            if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
            {
                // A download already registered for this game blocks a second start; otherwise the
                // update check starts with GetRoomLevel as its callback.
                yield break;
            }
            //更新判断
            StartCoroutine(DownLoad.Instance.CheckResUpdate(GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName, GameInfo.GameStruct.GameVersion, GetRoomLevel, false));
        }
        else
        {
            StartCoroutine(MoveMuch());
        }
    }

    public void OnClickEnterGame()
    {
        OnClick();
    }

    IEnumerator MoveMuch()
    {
        // The flag stays set for the whole scroll, so the carousel's own buttons ignore presses
        // until it ends.
        UIGameManager.IsMoveByButton = true;
        // Positive means this entry is right of centre and the carousel shifts left. Each step
        // gets an equal share of SlowMoveTime: with Index 4 and MiddleIndex 2 there are two steps
        // of SlowMoveTime / 2, each awaited before the next.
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
    }

    public override void StartMove(MoveGameInfo targetMoveInfo, float moveTime)
    {
        TargetMoveInfo = targetMoveInfo;
        MoveLeftTime = moveTime;
        // Example: 200 units to travel in 0.5 s gives 400 units per second.
        MovePosSpeed = (TargetMoveInfo.Position - mTran.localPosition).magnitude / moveTime;
        MoveScaleSpeed = (TargetMoveInfo.Scale - mTran.localScale).magnitude / moveTime;
    }

    void OnDrag(Vector2 delta)
    {
        // A drag event counts as a swipe only when its horizontal part exceeds 25 and its vertical
        // part stays within ±10; each such event asks for one carousel step, which the manager's
        // IsMoveByButton flag can refuse.
        if (delta.x < -25f && delta.y > -10f && delta.y < 10)
        {
            // A leftward swipe calls OnBtnMoveRight, which in UIGame_108 runs MoveLeft, so the
            // items follow the finger.
            UIGame_108 uiGameManager = UIGameManager as UIGame_108;
            if (uiGameManager != null)
            {
                uiGameManager.OnBtnMoveRight();
            }
        }
        else if (delta.x > 25f && delta.y > -10f && delta.y < 10)
        {
            UIGame_108 uiGameManager = UIGameManager as UIGame_108;
            if (uiGameManager != null)
            {
                uiGameManager.OnBtnMoveLeft();
            }
        }
    }

    #endregion

    #region Unity method
    void Update()
    {
        // While a download for this game is registered, its progress is shown every frame.
        if (GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
        {
            if (!GameInfo.GameStruct.IsOtherGame)
            {
                SetLoadingUIVisibile(true);
                SetLoadingUIProgress(DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);
                UILbl_DownloadNote.color = Color.white;
                // State 0 shows the downloading or the updating note depending on IsNewInstall;
                // any other state shows the installing note.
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
            else if (UISlider_Download.gameObject.activeInHierarchy)
            {
                // For games flagged IsOtherGame the loading bar is hidden instead, and only if it
                // is still showing.
                SetLoadingUIVisibile(false);
            }
        }

        if (TargetMoveInfo != null && MoveLeftTime > 0)
        {
            MoveLeftTime -= Time.deltaTime;
            mTran.localPosition = Vector3.MoveTowards(mTran.localPosition, TargetMoveInfo.Position, MovePosSpeed * Time.deltaTime);
            mTran.localScale = Vector3.MoveTowards(mTran.localScale, TargetMoveInfo.Scale, MoveScaleSpeed * Time.deltaTime);
            if (MoveLeftTime <= 0)
            {
                // On the last frame the item snaps exactly to the target, removing any remainder
                // left by the per-frame steps, and only then sets its hover state for being
                // centred or not.
                mTran.localPosition = TargetMoveInfo.Position;
                mTran.localScale = TargetMoveInfo.Scale;
                if (Index == UIGameManager.MiddleIndex)
                {
                    OnItemHover(true);
                }
                else
                {
                    OnItemHover(false);
                }
            }
        }
    }
    #endregion
}
