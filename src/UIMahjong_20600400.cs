/*
 * Draws one mahjong tile and handles input on it. ShowMJ resets the tile through Init and then
 * picks face and box sprite names from the seat (station), the tile kind and the out direction. It
 * then sizes both sprites and sets their depth. For the local hand, a click raises the tile, and a
 * second click or a high enough drag sends it out through the owning UIPlayerGroup_20600400. A
 * short drag makes Update glide the tile back. Raising and lowering a tile switch a highlight on
 * every tile of the same value through GameUIManager_20600400.ShowCardColor. Awake and Init both
 * call InitUI, so the child sprites are found before any drawing.
 */
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UIMahjong_20600400 : MonoBehaviour
{
    [System.NonSerialized]
    public MahJong MahJongData;
    [System.NonSerialized]
    public bool CardIsUp = false, IsCanOut = false;    //!CardIsUp=牌落下/CardIsUp=牌起来
    UISprite mUISprite_MJBox, mUISrite_MJ;
    bool IsMyHand = false;
    GameObject mObjCardBox, mObj_HuSign;
    /// <summary>
    /// Guard so the child lookups in InitUI run only once, however many times Awake and Init call
    /// it.
    /// </summary>
    bool mIsInitUI;
    bool mIsDrag = false;
    UIPlayerGroup_20600400 UIPlayerGroup;
    Transform mMyTransform;
    /// <summary>
    /// World position taken at drag start, after the tile is lowered; a drag that is not played
    /// glides back to it.
    /// </summary>
    Vector3 mStartPos;
    bool mMoveToStart = false;
    /// <summary>
    /// World units per second, set when a drag ends so the glide back lasts 0.1 seconds.
    /// </summary>
    float mSpeed = 0f;
    /// <summary>
    /// Base depth from ShowMJ; a drag lifts the tile 10 above it and drag end restores it.
    /// </summary>
    int mStartDepth = 0;
    void Awake()
    {
        InitUI();
    }

    void InitUI()
    {
        if (!mIsInitUI)
        {
            mUISprite_MJBox = GetComponent<UISprite>();
            mMyTransform = transform;
            Transform itemTra = mMyTransform.FindChild("MJ_Card");
            if (itemTra)
            {
                mUISrite_MJ = itemTra.GetComponent<UISprite>();
            }
            itemTra = mMyTransform.FindChild("Hu_Sign");
            mObj_HuSign = itemTra.gameObject;
            itemTra = mMyTransform.FindChild("Card_Box");
            if (itemTra)
            {
                mObjCardBox = itemTra.gameObject;
            }
            mIsInitUI = true;
        }
    }

    void Update()
    {
        if (IsMyHand)
        {
            if (mIsDrag && IsCanOut)
            {
                // While a playable tile is dragged, it follows the pointer, mapped into world
                // space by the NGUI camera.
                Vector3 pos = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
                mMyTransform.position = pos;
            }

            if (mMoveToStart)
            {
                mMyTransform.position = Vector3.MoveTowards(mMyTransform.position, mStartPos, mSpeed * Time.deltaTime);
                // MoveTowards never overshoots, so the tile reaches mStartPos and this check ends
                // the glide.
                if (mMyTransform.position == mStartPos)
                {
                    mMoveToStart = false;
                }
            }
        }
    }

    void OnClick()
    {
        Debug.Log("你点击牌了！！！！！");
        // Clicks during a drag are ignored. A first click raises the tile, and a click on a raised
        // tile plays it only when IsCanOut is set.
        if (IsMyHand && !mIsDrag)
        {
            if (CardIsUp)
            {
                if (IsCanOut)
                {
                    SendCardOut();
                }
            }
            else
            {
                AudioManager_20600400.Instance.PlayCommonAudio(Game_20600400.GameAudioPath.CardClick);
                SetCardUp();
            }
        }
    }

    void SendCardOut()
    {
        // Without an owning group the tile cannot be played, so no sound plays and the highlight
        // stays as it is.
        if (UIPlayerGroup != null)
        {
            if (GameUIManager_20600400.Instance != null)
            {
                // Clears the highlight on every tile of this value before the group takes the
                // tile.
                GameUIManager_20600400.Instance.ShowCardColor(MahJongData.Data, false);
            }
            AudioManager_20600400.Instance.PlayCommonAudio(Game_20600400.GameAudioPath.CardOut);
            UIPlayerGroup.SendMahJongOut(this);
        }
    }

    void OnDragStart()
    {
        if (IsMyHand)
        {
            mMoveToStart = false;
            Debug.LogError("OnDragStart");
            mIsDrag = true;
            if (IsCanOut)
            {
                AudioManager_20600400.Instance.PlayCommonAudio(Game_20600400.GameAudioPath.CardClick);
            }
            // Lifting the depth by 10 draws the dragged tile over its neighbours. Lowering a
            // raised tile before storing mStartPos makes the glide return to the row, not to the
            // raised height.
            SetMJDepth(mStartDepth + 10);
            ResetCardYPosition();
            mStartPos = transform.position;
        }
    }


    void OnDragEnd()
    {
        if (IsMyHand)
        {
            mIsDrag = false;
            Debug.LogError("OnDragEnd");
            SetMJDepth(mStartDepth);
            if (IsCanOut)
            {
                // A drop at local y of 150 or more plays the tile. Lower drops glide back: a drop
                // 300 units from the start gives a speed of 3000 per second, which takes 0.1
                // seconds.
                if (mMyTransform.localPosition.y >= 150f)
                {
                    SendCardOut();
                }
                else
                {
                    mMoveToStart = true;
                    float distance = Vector3.Distance(transform.position, mStartPos);
                    mSpeed = distance / 0.1f;
                }
            }
        }
    }

    public void ShowColor(bool isShow)
    {
        if (isShow)
        {
            // Yellow marks a tile whose value matches the raised tile; white is the plain look.
            mUISprite_MJBox.color = new Color32(255, 236, 82, 255);
        }
        else
        {
            mUISprite_MJBox.color = new Color32(255, 255, 255, 255);
        }
    }

    public void Init()
    {
        InitUI();
        // A raised tile clears its highlight; the caller has already placed the tile.
        if (CardIsUp && GameUIManager_20600400.Instance != null)
        {
            GameUIManager_20600400.Instance.ShowCardColor(MahJongData.Data, false);
        }
        // Resets every bit of play state, so a tile reused from the pool keeps nothing from its
        // earlier use.
        MahJongData = new MahJong(0);
        CardIsUp = false;
        IsCanOut = false;
        IsMyHand = false;
        mIsDrag = false;
        mMoveToStart = false;
        mSpeed = 0f;
        mStartDepth = 0;
        UIPlayerGroup = null;
        if (mObj_HuSign == null)
        {
            Debug.LogError("   gameObject.name:" + gameObject.name + " parent:" + transform.parent.name);
        }
        mObj_HuSign.SetActive(false);
        ShowColor(false);
        mObjCardBox.SetActive(false);
        // Undoes the face offset and the 180-degree turns that ShowMJ applies for MJTypes.倒牌 and
        // for face-up MJTypes.拦牌 at station 0.
        mUISrite_MJ.gameObject.transform.localPosition = Vector3.zero;
        mUISrite_MJ.transform.localEulerAngles = Vector3.zero;
        mUISprite_MJBox.transform.localEulerAngles = Vector3.zero;
        ResetCardYPosition();
    }

    /// <summary>
    /// The face is always one depth above its box, so it draws on top of it.
    /// </summary>
    void SetMJDepth(int depth)
    {
        mUISprite_MJBox.depth = depth;
        mUISrite_MJ.depth = depth + 1;
    }

    public void ShowMJ(int station, bool isMyHand, MJTypes mjType, MahJong data, int depth, int piexelWidth, int piexelHeight,
        UIPlayerGroup_20600400 playerGroup, int mjDirection = -1, bool isShowHuSign = false, bool isShowCardBox = false)
    {
        Init();
        IsMyHand = isMyHand;
        MahJongData = data;
        UIPlayerGroup = playerGroup;

        string mjPiaoSpriteName = string.Empty;
        string mjBoxSpriteName = string.Empty;  //边
        string paramSprotName = string.Empty;   //正面

        // Data 0 stands for a face-down tile: the face sprite is hidden and only the box sprite is
        // set.
        if (MahJongData.Data > 0)
        {
            mUISrite_MJ.gameObject.SetActive(true);
            paramSprotName = ("_" + MahJongData.Color + "_" + (MahJongData.Num).ToString());
        }
        else
        {
            mUISrite_MJ.gameObject.SetActive(false);
        }

        // MJTypes.倒牌 maps to another kind. Station 0 uses the 手牌 sprites turned 180 degrees, with
        // the face moved to y -24; every other station uses 出的牌.
        if (mjType == MJTypes.倒牌)
        {
            if (station == 0)
            {
                mjType = MJTypes.手牌;
                mUISprite_MJBox.transform.localEulerAngles = new Vector3(0, 0, 180);
                mUISrite_MJ.transform.localEulerAngles = new Vector3(0, 0, 180);
                mUISrite_MJ.gameObject.transform.localPosition = new Vector3(mUISrite_MJ.gameObject.transform.localPosition.x, -24, mUISrite_MJ.gameObject.transform.localPosition.z);

            }
            else
            {
                mjType = MJTypes.出的牌;
            }
        }

        mObj_HuSign.SetActive(isShowHuSign);
        mObjCardBox.SetActive(isShowCardBox);

        if (mjType == MJTypes.手牌)
        {
            if (station == 0)
            {
                mjBoxSpriteName = "0_ZM_Box";
                if (MahJongData.Data > 0)
                {
                    mjPiaoSpriteName = "0_ZM" + paramSprotName;
                }
            }
            else
            {
                // Other stations show the back box, for example "1_BM_Box" at station 1, with the
                // face named from the station and paramSprotName.
                mjBoxSpriteName = (station + "_BM_Box");
                if (station == 1 || station == 3)
                {
                    mjPiaoSpriteName = (station + "_Top" + paramSprotName);
                }
                else if (station == 2)
                {
                    mjPiaoSpriteName = ("2_Top_Right" + paramSprotName);
                }
            }
        }
        else if (mjType == MJTypes.出的牌)
        {
            string mjOutDirection = string.Empty;
            // mjDirection 0 adds "_Left" and 1 adds "_Right"; the default -1 leaves no suffix, so
            // the sprite name has no direction part.
            if (mjDirection == 0)
            {
                mjOutDirection = "_Left";
            }
            else if (mjDirection == 1)
            {
                mjOutDirection = "_Right";
            }
            if (station == 0 || station == 2)
            {
                mjPiaoSpriteName = station + "_Top" + mjOutDirection + paramSprotName;
            }
            else if (station == 1 || station == 3)
            {
                mjPiaoSpriteName = station + "_Top" + paramSprotName;
            }

            if (station == 0 || station == 2)
            {
                mjBoxSpriteName = (station + "_ZM" + mjOutDirection + "_Box");
            }
            else if (station == 1 || station == 3)
            {
                mjBoxSpriteName = (station + "_ZM_Box");
            }
        }
        else if (mjType == MJTypes.拦牌)
        {
            // Face-up meld tiles get a face plus a face-up box; face-down ones get only a back
            // box, such as "0_BM_Box" or "2_BM_Box1".
            if (MahJongData.Data > 0)
            {
                if (station == 0)
                {
                    mjPiaoSpriteName = "0_ZM" + paramSprotName;
                    mUISrite_MJ.gameObject.transform.localPosition = new Vector3(mUISrite_MJ.gameObject.transform.localPosition.x, 24, mUISrite_MJ.gameObject.transform.localPosition.z);
                }
                else if (station == 2)
                {
                    mjPiaoSpriteName = "2_Top_Right" + paramSprotName;
                }
                else if (station == 1 || station == 3)
                {
                    mjPiaoSpriteName = station + "_Top" + paramSprotName;
                }

                if (station == 0)
                {
                    mjBoxSpriteName = "0_Top_ZM_Box";
                }
                else if (station == 1 || station == 3)
                {
                    mjBoxSpriteName = station + "_ZM_Box";
                }
                else if (station == 2)
                {
                    mjBoxSpriteName = "2_ZM_Right_Box";
                }
            }
            else
            {
                if (station == 0)
                {
                    mjBoxSpriteName = "0_BM_Box";
                }
                else
                {
                    mjBoxSpriteName = station + "_BM_Box1";
                }
            }
        }
        // The face sprite is renamed and resized only when it is shown; the box is always set.
        if (MahJongData.Data > 0)
        {
            mUISrite_MJ.spriteName = mjPiaoSpriteName;
            mUISrite_MJ.width = piexelWidth;
            mUISrite_MJ.height = piexelHeight;
        }
        mUISprite_MJBox.spriteName = mjBoxSpriteName;
        mUISprite_MJBox.width = piexelWidth;
        mUISprite_MJBox.height = piexelHeight;

        // Stored so that drag start and drag end can lift the depth from this base and restore it.
        mStartDepth = depth;
        SetMJDepth(mStartDepth);
    }

    public void SetCardUp()
    {
        if (UIPlayerGroup != null)
        {
            // The group lowers its tiles first, so the new tile is raised on its own.
            UIPlayerGroup.SetAllMJDown();
        }
        if (GameUIManager_20600400.Instance != null)
        {
            GameUIManager_20600400.Instance.ShowCardColor(MahJongData.Data, true);
        }
        CardIsUp = true;
        mMoveToStart = false;
        // A raised tile sits at local y 40, and ResetCardYPosition returns it to 0.
        transform.localPosition = new Vector3(transform.localPosition.x, 40, transform.localPosition.z);
    }

    public void ResetCardYPosition()
    {
        // Does nothing unless the tile is raised, so the highlight is cleared only once for each
        // raise.
        if (CardIsUp)
        {
            if (GameUIManager_20600400.Instance != null)
            {
                GameUIManager_20600400.Instance.ShowCardColor(MahJongData.Data, false);
            }
            CardIsUp = false;
            transform.localPosition = new Vector3(transform.localPosition.x, 0, transform.localPosition.z);
        }
    }
}
