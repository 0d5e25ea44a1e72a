/*
 * Base class for one game tile in the game list. Most hooks are empty virtuals that subclasses
 * fill in, while the shared parts track install state and drive the download bar. NGUI click and
 * hover messages arrive through OnClick and OnHover and are forwarded to the overridable
 * OnBtnClick and OnItemHover. CheckGameItemState asks DownLoad whether the tile's game is
 * installed and then lets the subclass refresh its texture.
 */
using UnityEngine;

public class UIGameItem_Base : BaseUIPanel
{
    public GameInfo GameInfo;

    public int Index;

    public UIGame_Base UIGameManager;

    public bool IsInstallGame;

    protected UILabel mLabel_GameName;

    public UITexture UITexture_Game;

    protected UITexture UITexture_HoveLight;

    protected UIGameItemHover GameItemHover;

    protected UISlider UISlider_Download;

    protected UILabel UILbl_DownloadNote;

    public virtual void ShowInfo(bool MiddleIndex)
    {
    }

    public virtual void SetInstallGameTexture(bool isVal)
    {
    }

    public virtual void SetLoadingUIVisibile(bool isVisible)
    {
        UISlider_Download.gameObject.SetActive(isVisible);
    }

    public virtual void SetLoadingUIProgress(float val)
    {
        UISlider_Download.value = val;
    }

    public virtual void OnItemHover(bool isOver)
    {
    }

    public virtual void OnBtnClick()
    {
    }

    protected virtual void OnClick()
    {
        OnBtnClick();
    }

    public virtual void StartMove(MoveGameInfo targetMoveInfo, float moveTime)
    {
    }

    public virtual void PlayAnimations(bool isPlay = true)
    {
    }

    public virtual void SetHighLight(bool isHigh)
    {
    }

    protected void OnHover(bool isOver)
    {
        OnItemHover(isOver);
    }

    public void CheckGameItemState()
    {
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);
        // The flag passed on is true only for the tile whose Index equals the owning list's
        // MiddleIndex, so UIGameManager must be set before this runs.
        SetInstallGameTexture(Index == UIGameManager.MiddleIndex);
    }

    public void GetRoomLevel()
    {
        NetController.Instance.GetRoomLevel(GameInfo.GameStruct.GameID);
    }

    public void OnGameInstallFail()
    {
        SetLoadingUIVisibile(false);
    }
}
