/*
 * Room card for this variant that also shows the minimum money for its room level and a localized
 * enter label. Init looks up the widgets once, records the initial scale and position and starts
 * unhighlighted. SetGridData fills the base data first, then reads the money from the game
 * manager's level table using the room level.
 */
using UnityEngine;

public class UIRoomAniItem_107 : UIRoomAniItem
{
    private UILabel mLabel_Money;
    private UILabel mLabel_Enter;

    public override void Init()
    {
        // mIsInit makes the lookups run only once; mIsFinish starts out true.
        if (!mIsInit)
        {
            mIsInit = true;
            mIsFinish = true;
            Transform tran = transform;
            mSprite_RoomBox = tran.FindChild("Sprite_RoomBox").GetComponent<UISprite>();
            mSprite_RoomIcon = tran.FindChild("Sprite_RoomIcon").GetComponent<UISprite>();
            mLabel_RoomName = tran.FindChild("Label_RoomName").GetComponent<UILabel>();

            mLabel_Money =tran.FindChild("RoomInfo/Label_Money").GetComponent<UILabel>();
            mLabel_Enter = tran.FindChild("RoomInfo/Label_Enter").GetComponent<UILabel>();
            // The initial scale and position are saved before the first highlight change.
            mInitScale = transform.localScale;
            mInitPosition = transform.localPosition;
            SetHighLight(false);
        }
    }

    public override void SetGridData(object obj)
    {
        base.SetGridData(obj);

        // A level missing from the table leaves the money label unchanged.
        if (GameManager.Instance.m_GameLevelInfo.ContainsKey(m_RoomInfo.iRoomLevel))
        {
            LevelStruct levelInfo = GameManager.Instance.m_GameLevelInfo[m_RoomInfo.iRoomLevel];
            mLabel_Money.text =  levelInfo.m_unMinMoney.ToString();
        }
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        // A colon is appended after the localized text.
        mLabel_Enter.text = TextManager.GetTextByKey("Titie_Enter_Desk") + ":";
    }
}
