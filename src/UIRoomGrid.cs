/*
 * Fills one room cell in the room list. Init finds the cell's texture and labels once, guarded by
 * mIsInit, so both InitUI and outside callers can call it. SetGridData shows the current game's
 * name, the room name and the minimum money for the room's level. It then builds an icon key from
 * the game type and the level index, and loads that texture asynchronously into the level slot.
 */
using UnityEngine;

/// <summary>
/// 房间网格
/// </summary>
public class UIRoomGrid : BaseUIGrid
{
    public RoomInfo mRoomInfo { get; set; }
    protected UITexture mTex_RoomLevel;
    protected UILabel mLabel_GameName;
    protected UILabel mLabel_RoomName;
    protected UILabel mLabel_Enter;
    protected UILabel mLabel_Money;

    protected bool mIsInit;

    protected override void InitUI()
    {
        Init();
    }

    //初始化
    public virtual void Init()
    {
        // The guard makes repeat calls no-ops.
        if (mIsInit)
            return;
        mIsInit = true;
        var trans = transform;

        mTex_RoomLevel = trans.FindChild("Texture_RoomLevel").GetComponent<UITexture>();
        mLabel_GameName = trans.FindChild("Label_GameName").GetComponent<UILabel>();
        mLabel_RoomName = trans.FindChild("Label_RoomName").GetComponent<UILabel>();
        mLabel_Enter = trans.FindChild("Label_Enter").GetComponent<UILabel>();
        mLabel_Money = trans.FindChild("Label_Money").GetComponent<UILabel>();
    }

    //设置格子数据
    public override void SetGridData(object obj)
    {
        mRoomInfo = (RoomInfo)obj;
        GameItemInfo info = GameManager.Instance.GameItemInfoList.Find(item => item.GameID == GameManager.Instance.CurrentGameID);
        mLabel_GameName.text = info.GameName;
        mLabel_RoomName.text = GameManager.Instance.GetRoomName(mRoomInfo);

        LevelStruct roomInfo = new LevelStruct();
        // For an unknown room level, the game and room names are set but the money and icon are
        // left as they were.
        if (!GameManager.Instance.m_GameLevelInfo.ContainsKey(mRoomInfo.iRoomLevel))
        {
            return;
        }
        else
        {
            roomInfo = GameManager.Instance.m_GameLevelInfo[mRoomInfo.iRoomLevel];
            mLabel_Money.text = roomInfo.m_unMinMoney.ToString();
        }
        //房间图标        
        uint gameId = GameManager.Instance.CurrentGameID;
        string roomIdPic = string.Empty;
        //房间等级
        int levelIndex = GameManager.Instance.GetRoomLevelIndex(mRoomInfo.iRoomLevel);
        // A level index of 0 or less leaves the key empty, so no icon is loaded.
        if (levelIndex > 0)
        {
            bool isFishGame = UIGameDefine.IsGameTypeFish(gameId);
            if (isFishGame)
            {
                roomIdPic = "RoomFish";
            }
            else
            {
                roomIdPic = gameId.ToString();

                // This one game ID borrows another game's room image key.
                if (gameId == 10900500)
                    roomIdPic = "10901800"; //使用109大厅的图片临时解决
            }
            // Index 1 or 2 maps to _Level1, index 3 to _Level2, and 4 or more to _Level3. For
            // example, a non-fish game with ID 123 at index 3 loads "123_Level2".
            if (levelIndex < 3)
            {
                roomIdPic += "_Level1";
            }
            else if (levelIndex == 3)
            {
                roomIdPic += "_Level2";
            }
            else
            {
                roomIdPic += "_Level3";
            }
        }

        if (!string.IsNullOrEmpty(roomIdPic))
        {
            // The callback assigns the texture whenever loading completes.
            System.Action<Texture> loadCallback = (tex) =>
            {
                mTex_RoomLevel.mainTexture = tex;
            };
            TSingleton<DynamicUILoad>.Instance.GetTextureRes(false, "/Image/Room/", roomIdPic, loadCallback);
        }
       
    }


    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mLabel_Enter.text = TextManager.GetTextByKey("Titie_Enter_Desk") + ":";
    }

}
