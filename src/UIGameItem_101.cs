/*
 * One game item in a carousel. It shows a texture that depends on the install state, can show an
 * animated table for fish games, and displays download progress. Clicking an item that is not in
 * the middle scrolls the carousel until it is. Clicking the middle item starts a resource update
 * check for that game. StartMove sets the target position and scale and works out the speeds, and
 * Update then moves the item frame by frame. When the move ends, the item's highlight and table
 * visibility are set by whether it now sits at the middle index.
 */
using UnityEngine;
using System.Collections;

public class UIGameItem_101 : UIGameItem_Base
{
    float MovePosSpeed;
    float MoveScaleSpeed;
    MoveGameInfo TargetMoveInfo;
    float MoveLeftTime;
    GameObject mObj_Talbe;

    protected override void InitUI()
    {
        base.InitUI();
        mLabel_GameName = mTran.FindChild("Label_GameName").GetComponent<UILabel>();
        UITexture_Game = mTran.FindChild("JT_BY").GetComponent<UITexture>();
        GameItemHover = mTran.FindChild("JT_BY").GetComponent<UIGameItemHover>();
        UITexture_HoveLight = mTran.FindChild("Hover_Light").GetComponent<UITexture>();

        UISlider_Download = mTran.FindChild("UpLoad/Upload Bar").GetComponent<UISlider>();
        UILbl_DownloadNote =mTran.FindChild("UpLoad/Upload Bar/Label_Note").GetComponent<UILabel>();
    }

    public override void ShowInfo(bool MiddleIndex)
    {
        IsInstallGame = DownLoad.Instance.CheckGameIsInstall(GameInfo.GameStruct.GameID);

        SetInstallGameTexture(MiddleIndex);
        SetLoadingUIVisibile(false);
        mLabel_GameName.text = GameInfo.GameStruct.GameName;
    }

    /// <summary>
    /// The image path depends on install state. For game ID 7, an uninstalled game loads
    /// "/Image/JT/7_U.u3d" and an installed one loads "/Image/JT/7.u3d". Installed fish games also
    /// get the animated table.
    /// </summary>
    public override void SetInstallGameTexture(bool MiddleIndex)
    {
        string imgPath = string.Empty;
        uint gameID = GameInfo.GameStruct.GameID;

        bool isFishGame = UIGameDefine.IsGameTypeFish(gameID);

        if (!IsInstallGame)
        {
            imgPath = "/Image/JT/" + gameID + "_U.u3d";
        }
        else 
        {
            imgPath = "/Image/JT/" + gameID + ".u3d";

            if (isFishGame) 
            {
                CreateDynamicTable(gameID, MiddleIndex);
            }
        }

        CommonManager.CreateTextureFromAssetsBundleImmediate(false, imgPath,
            delegate(Texture go_)
            {

                UITexture_Game.mainTexture = go_;
                // For the middle installed fish game, the texture is sized to 2×2 instead of
                // pixel-perfect, so the table shows in its place.
                if (MiddleIndex && IsInstallGame && isFishGame)
                {
                    UITexture_Game.width = 2;
                    UITexture_Game.height = 2;
                }
                else 
                {
                    UITexture_Game.MakePixelPerfect();
                }
                
            }
            );
    }

    /// <summary>
    /// Creates the table only once per item. It first tries the pool object "DeskAni" and builds a
    /// new one from the prefab only when the pool returns nothing. A pooled object is re-parented
    /// under the game texture.
    /// </summary>
    public void CreateDynamicTable(uint GameID,bool isMiddle) 
    {
        if (mObj_Talbe == null)
        {
            string ItemAni = "/Prefabs/DeskItem_6_Phone_Ani.u3d";

            mObj_Talbe = PoolObjectManager.Instance.GetObject("DeskAni");

            if (mObj_Talbe == null)
            {
                mObj_Talbe = TSingleton<UIManager>.Instance.CreateUI(
                    ItemAni, true, UITexture_Game.transform) as GameObject;
            }
            else 
            {
                mObj_Talbe.transform.parent =UITexture_Game.transform;
            }

            mObj_Talbe.transform.localPosition = new Vector3(0f, 235f, 0f);
            mObj_Talbe.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            UIDeskItem_6_Phone_Ani mDeskItemAni = mObj_Talbe.GetComponent<UIDeskItem_6_Phone_Ani>();

            // The "_H" texture is loaded separately and passed with the game name to the table
            // animation.
            string imgPath = "/Image/JT/" + GameInfo.GameStruct.GameID + "_H.u3d";

            CommonManager.CreateTextureFromAssetsBundleImmediate(false, imgPath,
                delegate(Texture go_)
                {
                    mDeskItemAni.SetGridInfo(GameInfo.GameStruct.GameName, go_);
                }
                );

            isShowDynamicTable(isMiddle);
       
        }
    }

    /// <summary>
    /// Does nothing until a table exists. Showing the table sets the game texture to 0×0. Hiding it
    /// restores the texture's pixel-perfect size.
    /// </summary>
    public void isShowDynamicTable(bool isShow) 
    {
        if (mObj_Talbe == null)
            return;

        mObj_Talbe.SetActive(isShow);

        if (!isShow)
        {
            UITexture_Game.MakePixelPerfect();
        }
        else 
        {
            UITexture_Game.width = 0;
            UITexture_Game.height = 0;
        }
    }

    /// <summary>
    /// Hovering sets full brightness. Un-hovering darkens the texture to about half grey, but only
    /// off the middle item, so the middle item always stays bright.
    /// </summary>
    public override void OnItemHover(bool isOver)
    {
        if (isOver)
        {
            UITexture_Game.color = new Color(1, 1, 1);
        }
        else if (Index!=UIGameManager.MiddleIndex)
        {
            UITexture_Game.color = new Color(0.5019608f, 0.5019608f, 0.5019608f);
        }
    }

   /// <summary>
   /// A first click on a side item only scrolls it to the middle, and a click on the middle item
   /// enters the game. If a download for this game ID is already running, the click does nothing.
   /// </summary>
   IEnumerator EnterGame()
    {
        if (Index == UIGameManager.MiddleIndex)
        {
            if (DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
            {
                yield break;
            }

            StartCoroutine(DownLoad.Instance.CheckResUpdate(GameInfo.GameStruct.GameID, GameInfo.GameStruct.GameName,
                GameInfo.GameStruct.GameVersion, GetRoomLevel));
        }
        else 
        {
            StartCoroutine(MoveMuch());
        }
       
    }

    public override void OnBtnClick()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        StartCoroutine(EnterGame());
    }

    /// <summary>
    /// Moves the carousel one slot per step, in the direction given by the sign. For Index 5 and
    /// MiddleIndex 3, it runs two MoveLeft steps, each lasting SlowMoveTime/2, so the whole move
    /// takes SlowMoveTime. This is reached only when Index differs from MiddleIndex, so moveSteps
    /// is never zero.
    /// </summary>
    IEnumerator MoveMuch() 
    {
        UIGameManager.IsMoveByButton = true;
        int moveSteps = Index - UIGameManager.MiddleIndex;

        if (moveSteps>0)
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
               yield return StartCoroutine(UIGameManager.MoveRight(UIGameManager.SlowMoveTime / (-moveSteps)));
            }
        }
        UIGameManager.IsMoveByButton = false;
    }

    /// <summary>
    /// Works out each speed so MoveTowards arrives in moveTime. For example, a distance of 300 over
    /// 0.5 s gives 600 units per second. The depth changes at once, not over the move.
    /// </summary>
    public override void StartMove(MoveGameInfo targetMoveInfo, float moveTime)
    {
        TargetMoveInfo = targetMoveInfo;
        MoveLeftTime = moveTime;

        MovePosSpeed = (TargetMoveInfo.Position - mTran.localPosition).magnitude / moveTime;
        MoveScaleSpeed = (TargetMoveInfo.Scale - mTran.localScale).magnitude / moveTime;
        UITexture_Game.depth = TargetMoveInfo.Depth;
    }

    void Update()
    {
        // Download progress shows only while the download list holds this game's ID. State 0 shows
        // "downloading" text for a new install and "updating" text otherwise. Any other state
        // shows "installing".
        if (GameInfo != null && DownLoad.Instance.DicDownLoader.ContainsKey(GameInfo.GameStruct.GameID))
        {
            if (!GameInfo.GameStruct.IsOtherGame)
            {
                SetLoadingUIVisibile(true);

                SetLoadingUIProgress(DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].www.progress);

                if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].CurrentState == 0)
                {
                    if (DownLoad.Instance.DicDownLoader[GameInfo.GameStruct.GameID].IsNewInstall)
                    {
                        UILbl_DownloadNote.text =
                            TextManager.GetTextByKey("Game_Downloading");
                    }
                    else
                    {
                        UILbl_DownloadNote.text =
                            TextManager.GetTextByKey("Game_Updateing");
                    }
                }
                else
                {
                    UILbl_DownloadNote.text =
                        TextManager.GetTextByKey("Game_Installing");
                }
            }
            else if (UISlider_Download.gameObject.activeInHierarchy)
            {
                SetLoadingUIVisibile(false);
            }
        }
     
        // The move runs only while time is left. MoveTowards never overshoots the target, however
        // long a frame lasts.
        if (TargetMoveInfo!=null && MoveLeftTime > 0)
        {
            MoveLeftTime -= Time.deltaTime;
            mTran.localPosition = Vector3.MoveTowards(mTran.localPosition,
                   TargetMoveInfo.Position, MovePosSpeed * Time.deltaTime);
            mTran.localScale = Vector3.MoveTowards(mTran.localScale,
                    TargetMoveInfo.Scale, MoveScaleSpeed * Time.deltaTime);

            // Snaps the item to the exact target, because the per-frame steps may stop just short
            // of it. A side item stays bright if the pointer is still over it.
            if (MoveLeftTime<=0)
            {
                mTran.localPosition = TargetMoveInfo.Position;
                mTran.localScale = TargetMoveInfo.Scale;

                if (Index == UIGameManager.MiddleIndex)
                {
                    OnItemHover(true);
                    isShowDynamicTable(true);
                }
                else 
                {
                    isShowDynamicTable(false);
                    if (!GameItemHover.IsHover)
                    {
                        OnItemHover(false);
                    }
                }
            }
        }
    }

}
