/*
 * Room list cell. Init caches its child widgets once. SetGridData fills the room name and the
 * level's minimum money, then requests a room icon texture that is applied in a callback. The icon
 * key combines a game prefix with a tier suffix chosen from the room level's index.
 */
using UnityEngine;
using System;

/// <summary>
/// 房间格子
/// </summary>
public class UIRoomGrid_110 : UIRoomGrid
{   
	public override void Init()
    {
        // mIsInit skips repeated lookups when UIRoom_110 calls Init on cells reused from the pool.
        if (!mIsInit)
        {
            mIsInit = true;

            Transform mTransform = this.transform;
			mTex_RoomLevel = mTransform.FindChild("Texture_Room").GetComponent<UITexture>();
            mLabel_RoomName = mTransform.FindChild("Label_RoomName").GetComponent<UILabel>();
            mLabel_Enter = mTransform.FindChild("Label_Enter").GetComponent<UILabel>();
            mLabel_Money = mTransform.FindChild("Label_Money").GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// 设置默认值简单处理
    /// </summary>
    /// <param name="obj"></param>
    public override void SetGridData(object obj)
    {
        mRoomInfo = (RoomInfo)obj;        
        
        mLabel_RoomName.text = GameManager.Instance.GetRoomName(mRoomInfo);

		LevelStruct mLevelStruct = new LevelStruct();
        // For an unknown room level only the name is updated; the money label and texture keep
        // whatever they held before.
        if (!GameManager.Instance.m_GameLevelInfo.ContainsKey(mRoomInfo.iRoomLevel))
        {
            return; 
        }            
        mLevelStruct = GameManager.Instance.m_GameLevelInfo[mRoomInfo.iRoomLevel];

        mLabel_Money.text = mLevelStruct.m_unMinMoney + "";

        uint mGameID = GameManager.Instance.CurrentGameID;
        string mIconAtlasKey = string.Empty;
        int roomLevelIndex = GameManager.Instance.GetRoomLevelIndex(mRoomInfo.iRoomLevel);

        // An index of 0 or below produces no key, so no texture is loaded. Tiers are: 1–2 gives
        // _Level1, 3 gives _Level2, and 4 or more gives _Level3. For example, a non-fish game at
        // index 3 yields "<gameID>_Level2".
        if (roomLevelIndex > 0)
        {
            //判断是否是捕鱼类游戏
            bool IsFish = UIGameDefine.IsGameTypeFish(mGameID);

            if (IsFish)
            {
                mIconAtlasKey = "RoomFish";
            }
            else
            {
                mIconAtlasKey = mGameID.ToString();

                //德州扑克和德州对决使用一样的图标
                if (mGameID == 10900500)
                {
                    mIconAtlasKey = "10901800";
                }
            }

            if (roomLevelIndex < 3)
            {
                mIconAtlasKey += "_Level1";
            }
            else if (roomLevelIndex == 3)
            {
                mIconAtlasKey += "_Level2";
            }
            else
            {
                mIconAtlasKey += "_Level3";
            }
        }

        //大厅图片资源
		if (!string.IsNullOrEmpty(mIconAtlasKey))
        {            
            // The texture is assigned in a callback once GetTextureRes supplies it.
            System.Action<Texture> NormalActon = tex =>
            {
				mTex_RoomLevel.mainTexture = tex;
            };
            TSingleton<DynamicUILoad>.Instance.GetTextureRes(false, "/Image/Room/", mIconAtlasKey, NormalActon);
        }
    }

}
