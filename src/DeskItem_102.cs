/*
 * Displays one table in a room list: its 1-based number, an occupancy label "count/capacity", a
 * playing or empty state text, and a fill sprite sized by occupancy. InitItem re-runs Awake to
 * resolve any unassigned child widgets, resets the display, takes the count from the DeskInfo,
 * then renders. Add and Leaver move the count by one within 0..capacity and re-render. Capacity is
 * read on each refresh from GameManager's current room info.
 */
using UnityEngine;

public class DeskItem_102 : MonoBehaviour {

    public UILabel mDeskIndex;
    public UILabel mGameState;
    public UILabel mPlayerCount;
    public UISprite mSprite;

    public UISprite SpriteBk;


    int mPlayCount = 0;

    void Awake()
    {
        // Each widget not assigned in the Inspector is found by child name, so these named
        // children must exist under this transform.
        if (mDeskIndex == null)
        {
            mDeskIndex = this.transform.FindChild("Label").GetComponent<UILabel>();
        }

        if (mGameState == null)
        {
            mGameState = this.transform.FindChild("Label_GameState").GetComponent<UILabel>();
        }

        if (mPlayerCount == null)
        {
            mPlayerCount = this.transform.FindChild("Label_PlayerCount").GetComponent<UILabel>();
        }

        if (mSprite == null)
        {
            mSprite = this.transform.FindChild("Sprite_CurrentCount").GetComponent<UISprite>();
        }
        if (SpriteBk == null)
        {
            SpriteBk = this.transform.FindChild("Sprite_bk").GetComponent<UISprite>();
        }
        // The fill starts empty until ShowInfo sets a ratio.
        mSprite.fillAmount = 0f;
    }

    /// <summary>
    /// 初始化桌子信息
    /// </summary>
    /// <param name="mDeskInfo"></param>
    public void InitItem(DeskInfo mDeskInfo)
    {
        // Calling Awake here resolves the widget references even if InitItem runs before Unity
        // calls Awake; fields that are already set are kept.
        Awake();
        Clear();
        mPlayCount = mDeskInfo.GetUserCount();
        // DeskIndex is zero-based, so desk 0 is shown as "1".
        mDeskIndex.text = (mDeskInfo.DeskIndex + 1) + "";


        ShowInfo();
    }

    private void ShowInfo()
    {
        // For example, 2 players at a 4-seat desk shows "2/4", the playing text and a fill of 0.5.
        mPlayerCount.text = mPlayCount + "/" + GameManager.Instance.CurrentRoomInfo.uDeskPeople;
        if (mPlayCount > 0)
        {
            mGameState.text = TextManager.GetTextByKey("GamePlaying");
        }
        else
        {
            mGameState.text = TextManager.GetTextByKey("NoPlayer");
        }
        if (mPlayCount < 0)
            return;
        Debug.Log("刷新房间显示");
        // The float cast avoids integer division: 2/4 in ints would give 0 instead of 0.5.
        mSprite.fillAmount = mPlayCount / (float)GameManager.Instance.CurrentRoomInfo.uDeskPeople;
    }

    public void Add()
    {
        // Once the count reaches capacity, Add logs an error and leaves the count unchanged, so it
        // never exceeds capacity.
        if (mPlayCount >= GameManager.Instance.CurrentRoomInfo.uDeskPeople)
        {
            Debug.LogError("超过最大人数");
            return;
        }
        mPlayCount++;
        Debug.Log("mPlayCount == " + mPlayCount);
        ShowInfo();
    }
    public void Leaver()
    {

        // Leaver stops at zero so the count never goes negative.
        if (mPlayCount <= 0)
        {
            Debug.LogError("桌子人数小于0");
            return;
        }

        mPlayCount--;
        Debug.Log("mPlayCount == " + mPlayCount);
        ShowInfo();
    }
    public void Clear()
    {
        // Only the display is reset here and mPlayCount is not touched; InitItem overwrites the
        // count right after calling this.
        mSprite.fillAmount = 0f;
        mPlayerCount.text = 0 + "/" + GameManager.Instance.CurrentRoomInfo.uDeskPeople;
        mGameState.text = TextManager.GetTextByKey("NoPlayer");
    }

    public void SetItemStatus(bool isFocus)
    {
        // A Unity object tests false when it is null or destroyed.
        if (SpriteBk)
        {
            SpriteBk.spriteName = isFocus ? "DeskClick" : "DeskBK";
        }
    }
}
