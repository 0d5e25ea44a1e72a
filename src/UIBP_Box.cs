/*
 * Drives the result display for two hands of up to three cards each. One six-value array is split
 * into the Z and X card views, then a chain of Invoke-timed steps deals, flips and reveals each
 * card in turn. MoveNum is the shared cursor: it picks the next card (even steps X, odd steps Z),
 * the child and clip names through PlayerFaPaiRule, and how many cards count toward each side's
 * shown total. When the cursor passes the last card, the chain starts GameManager_10301800's
 * GameEnd coroutine. Total-type textures are preloaded from asset bundles in Awake and unloaded in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBP_Box : MonoBehaviour {

    public GameObject Player_Z;
    public GameObject Player_X;

    /// <summary>
    /// Indexes 0 to 2 hold this side's cards 1 to 3; SetBPData fills the Z arrays from
    /// paiData[0..2] and the X arrays from paiData[3..5].
    /// </summary>
    public UICard_10301800[] Z_Cards;  //小牌
    public UICard_10301800[] Z_Cards_FaPai;  //大牌
    public UICard_10301800[] X_Cards;  //小牌
    public UICard_10301800[] X_Cards_FaPai;   //大牌

    public GameObject PX_HE;
    /// <summary>
    /// Current deal step, 0 to 5 while cards remain; GetCard, IsXPlayer and GetPlayerCardType all
    /// read it, and 6 or more means every card has been dealt.
    /// </summary>
    int MoveNum;

    public GameObject Obj_SendCard;
    public GameObject obj_BaseCard;
    public GameObject Card_FanPai0;
    public GameObject Card_FanPai1;

    int Z_CardPoint;
    int X_CardPoint;


    /// <summary>
    /// Maps a deal step to the suffix of the Obj_SendCard child Card&lt;n&gt; and the clip
    /// SendCard&lt;n&gt;; for example, step 0 uses Card1 and step 4 uses Card0.
    /// </summary>
    int[] PlayerFaPaiRule = { 1, 3, 2, 4, 0, 5 };

    /// <summary>
    /// While true, InitPlayer keeps the existing CardData; Awake and ShowBox() hold it true around
    /// their InitPlayer call, so only the call from SetBPData zeroes the cards.
    /// </summary>
    private bool IsInit = true;
    public  bool IsBreakLine;        //是否是加速结算
    /// <summary>
    /// Textures keyed by the values GetPlayerCardType returns (0 to 9 and 100), filled once by
    /// InitTextureAsset.
    /// </summary>
    Dictionary<int, Texture2D> _textureDic = new Dictionary<int, Texture2D>();
    List<AssetBundle> _abList = new List<AssetBundle>(); 

	void Awake () {
        // InitPlayer runs while IsInit is still true, so serialized card data is not zeroed;
        // clearing the flag afterwards makes later resets zero the cards.
        InitPlayer();
        IsInit = false;
        InitTextureAsset();
	}
    void Start() {
    }

    



    /// <summary>
    /// 初始化发牌界面
    /// </summary>
    private void InitPlayer()
    {
        // Returns the view to its empty state: the type texture is hidden, the cursor rewinds to
        // step 0 and every child except the named anchors is deactivated.
        PX_HE.SetActive(false);
        MoveNum = 0;
        for (int i = 0; i < Player_Z.transform.childCount; ++i)
        {
            Transform child = Player_Z.transform.GetChild(i);
            if (child && child.name != "Cards_0")
                Player_Z.transform.GetChild(i).gameObject.SetActive(false);

        }
        // Only the first three cards of each side are cleared; the _FaPai arrays keep their data
        // until SetBPData overwrites it.
        if (IsInit == false)
        {
            for (int num = 0; num < 3; ++num)
            {
                Z_Cards[num].CardData = 0x00;
                X_Cards[num].CardData = 0x00;
            }
        }
        for (int i = 0; i < Player_X.transform.childCount; ++i)
        {
            Transform child = Player_X.transform.GetChild(i);
            if (child && child.name != "Cards_0")
                Player_X.transform.GetChild(i).gameObject.SetActive(false);

        }
        for (int i = 0; i < Obj_SendCard.transform.childCount; ++i)
        {
            Transform child = Obj_SendCard.transform.GetChild(i);
            if (child && child.name != "FPQ0" && child.name != "FPQ1")
                child.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 设置闲和庄的牌
    /// </summary>
    /// <param name="paiData">点数</param>
    public void SetBPData(int[] paiData, int MoveData)
    {
        // Exactly six values are required; any other length is logged and ignored, and the view is
        // left untouched.
        if (paiData.Length != 6)
        {
            Debug.LogError("牌数据错误");
            return;
        }

        // InitPlayer rewinds MoveNum and zeroes the cards, so the cursor and the new data are both
        // set after it.
        InitPlayer();
        MoveNum = MoveData;

        for (int i = 0; i < 3;i++ )
        {
            Z_Cards[i].CardData = paiData[i];
            X_Cards[i].CardData = paiData[i + 3];

            //对小牌和大牌设置一样的参数
            Z_Cards[i].SetCardSprite();
            X_Cards[i].SetCardSprite();
            // Cards are loaded hidden; the deal steps or the ShowBox variants reveal them.
            Z_Cards[i].gameObject.SetActive(false);
            X_Cards[i].gameObject.SetActive(false);

            Z_Cards_FaPai[i].CardData = paiData[i];
            X_Cards_FaPai[i].CardData = paiData[i + 3];
            Z_Cards_FaPai[i].SetCardSprite();
            X_Cards_FaPai[i].SetCardSprite();
            Z_Cards_FaPai[i].gameObject.SetActive(false);
            X_Cards_FaPai[i].gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// 显示开奖
    /// </summary>
    public void ShowBox()
    {
        Debug.Log("ShowBox() MoveNum is " + MoveNum);
        // InitPlayer rewinds MoveNum, so the cursor is saved and restored around it, and IsInit is
        // held true so the loaded card data survives.
        int moveNum = MoveNum;
        IsInit = true;
        InitPlayer();
        IsInit = false;
        MoveNum = moveNum;
        //重置数据
        for (int i = 0; i < MoveNum; ++i )
        {
            // Cards for steps already dealt are shown at once; GetCard gives null for steps
            // without a card, and for every step once MoveNum is 6 or more.
            UICard_10301800 uiCard_10301800 = GetCard(i);
            if (uiCard_10301800 != null)
                uiCard_10301800.gameObject.SetActive(true);
        }

        gameObject.SetActive(true);
        PlaySendCardAnimation();

    }

    /// <summary>
    /// 参数一：牌据（6张） 参数二：发牌数
    /// </summary>
    /// <param name="paiData"></param>
    /// <param name="num"></param>
    public void ShowBox(int[] paiData, int num = 0)
    {
        // A first Z value of zero or less is treated as no data, and nothing is shown.
        if (paiData[0] <= 0)
        {
            return;
        }
        // The MoveNum passed here is replaced straight after; num decides how many steps count as
        // already dealt.
        SetBPData(paiData, MoveNum);
        MoveNum = num;


        // Example: num 2 shows X_Cards[0] with child Card1 and Z_Cards[0] with child Card3, and
        // the animation then continues from step 2; the loop stops at the first step without a
        // card.
        for (int i = 0; i < MoveNum && i < PlayerFaPaiRule.Length; ++i)
        {
            UICard_10301800 uiCard_10301800 = GetCard(i);
            if (uiCard_10301800 != null)
            {
                uiCard_10301800.gameObject.SetActive(true);
            }
            else
            {
                break;
            }

            // FindChild returns null for a missing child, so every Card<n> named by
            // PlayerFaPaiRule must exist under Obj_SendCard.
            GameObject obj = Obj_SendCard.transform.FindChild("Card" + PlayerFaPaiRule[i].ToString()).gameObject;
            obj.SetActive(true);
        }

        gameObject.SetActive(true);
        PlaySendCardAnimation();

    }

    /// <summary>
    /// 封盘时直接显示出牌效果2014.12.24
    /// </summary>
    public void ShowLineBox(int[] paiData)
    {
        if (paiData[0] <= 0)
        {
            return;
        }

        gameObject.SetActive(true);
        // IsBreakLine marks this immediate, unanimated display; HideBox clears it.
        IsBreakLine = true;
        SetBPData(paiData, MoveNum);
        // The cursor starts at -1 and rises once per card found, so it ends one below the card
        // count. Example: five cards give MoveNum 4, so GetPlayerCardType counts 4 / 2 + 1 = 3
        // cards per side.
        MoveNum = -1;
        for (int i = 0; i < PlayerFaPaiRule.Length; ++i)
        {
            UICard_10301800 uiCard_10301800 = GetCard(i);
            if (uiCard_10301800 != null)
            {
                uiCard_10301800.gameObject.SetActive(true);
            }
            else
            {
                // Steps without a card are skipped and not counted, unlike ShowBox(int[], int),
                // which stops at the first gap.
                continue;
            }

            GameObject obj = Obj_SendCard.transform.FindChild("Card" + PlayerFaPaiRule[i].ToString()).gameObject;
            obj.SetActive(true);
            ++MoveNum;
        }

        ShowOrHideCardType(Player_X.transform.FindChild("PX_Target").gameObject, true, GetPlayerCardType(0));
        ShowOrHideCardType(Player_Z.transform.FindChild("PX_Target").gameObject, true, GetPlayerCardType(1));
        // Pending deal steps from an earlier ShowBox are cancelled, so they cannot replay cards
        // over this finished display.
        if (IsInvoking("PlayerSendCard1"))
            CancelInvoke("PlayerSendCard1");
        if (IsInvoking("PlayerSendCard2"))
            CancelInvoke("PlayerSendCard2");
        if (IsInvoking("PlayerSendCard3"))
            CancelInvoke("PlayerSendCard3");
        if (IsInvoking("PlayerSendCard4"))
            CancelInvoke("PlayerSendCard4");
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void HideBox()
    {
        // Card data and MoveNum are left as they are; only visibility and IsBreakLine reset.
        gameObject.SetActive(false);
        for (int i = 0; i < Obj_SendCard.transform.childCount; ++i)
        {
            Transform child = Obj_SendCard.transform.GetChild(i);
            if (child && child.name != "FPQ0" && child.name != "FPQ1")
                child.gameObject.SetActive(false);
        }
        IsBreakLine = false;
    }


    #region 开牌动画效果
    void PlayerSendCard1()
    {
        // This step runs only after GetCard found a card, so MoveNum is 0 to 5 and the
        // PlayerFaPaiRule index is in range; the reveal is scheduled for when the clip ends.
        string str = "SendCard" + PlayerFaPaiRule[MoveNum].ToString();

        obj_BaseCard.SetActive(true);
        Obj_SendCard.GetComponent<Animation>().Play(str);
        float clipTimeLength = Obj_SendCard.GetComponent<Animation>()[str].clip.length;
        GameUIManager_10301800.Instance.PlayGameSound(89);
        Invoke("PlayerSendCard2", clipTimeLength);
    }
    /// <summary>
    /// Swaps the moving base card for the dealt Card&lt;n&gt; child and puts both flip overlays at
    /// the target card's position, with FanPai1 showing its face. It then waits one second before
    /// the flip.
    /// </summary>
    void PlayerSendCard2()
    {
        GameObject obj = Obj_SendCard.transform.FindChild("Card" + PlayerFaPaiRule[MoveNum].ToString()).gameObject;
        obj_BaseCard.SetActive(false);
        obj.SetActive(true);
        Card_FanPai0.SetActive(true);

        UICard_10301800 uiCard_10301800 = GetCard();
        if (uiCard_10301800 != null)
        {
            Card_FanPai0.transform.position = uiCard_10301800.transform.position;
            Card_FanPai1.transform.position = uiCard_10301800.transform.position;
            Card_FanPai1.GetComponent<UISprite>().spriteName = uiCard_10301800.gameObject.GetComponent<UISprite>().spriteName;
        }

        Invoke("PlayerSendCard3", 1);

    }
    /// <summary>
    /// Plays the FanPai flip and schedules PlayerSendCard4 half a second after it ends, while the
    /// dealt child's own overlays and sprite are hidden so that only the flip shows.
    /// </summary>
    void PlayerSendCard3()
    {
        string str = "FanPai";
        Obj_SendCard.GetComponent<Animation>().Play(str);
        float clipTimeLength = Obj_SendCard.GetComponent<Animation>()[str].clip.length;
        Invoke("PlayerSendCard4", clipTimeLength + 0.5f);

        //上一张不显示
        string str2 = "Card" + PlayerFaPaiRule[MoveNum];
        Transform t = Obj_SendCard.transform.FindChild(str2);
        
        t.FindChild("Card_FanPai0").gameObject.SetActive(false);
        t.FindChild("Card_FanPai1").gameObject.SetActive(false);
        UISprite uiS = t.GetComponent<UISprite>();
        uiS.enabled = false;

        // Sample poses the child's FanPai state at its first frame before that state is disabled;
        // the default clip then plays, and ShowCard re-enables the sprite after that clip's
        // length.
        Animation anim = Obj_SendCard.transform.FindChild(str2).GetComponent<Animation>();
        anim["FanPai"].enabled = true;
        anim["FanPai"].weight = 1;
        anim["FanPai"].time = 0;
        anim["FanPai"].normalizedTime = 0;
        anim.Sample();
        anim["FanPai"].enabled = false;
        anim.Play();
        Invoke("ShowCard", anim.clip.length);
    }

    /// <summary>
    /// Reads MoveNum when it fires, so it targets the current step's child only while
    /// PlayerSendCard4 has not yet advanced the cursor.
    /// </summary>
    void ShowCard()
    {
        string str2 = "Card" + PlayerFaPaiRule[MoveNum];
        UISprite uiS = Obj_SendCard.transform.FindChild(str2).GetComponent<UISprite>();
        uiS.enabled = true;
    }

    void PlayerSendCard4()
    {
        // Shows the small card, hides the overlays, refreshes the total for the side just dealt,
        // then advances the cursor and re-enters the chain.
        UICard_10301800 uiCard_10301800 = GetCard();
        if (uiCard_10301800 != null)
        {
            uiCard_10301800.gameObject.SetActive(true);
        }

        Card_FanPai0.SetActive(false);
        Card_FanPai1.SetActive(false);
        
        // The step began only because GetCard found a card, so even steps resolve to X here and
        // odd steps to Z.
        if (IsXPlayer())
            ShowOrHideCardType(Player_X.transform.FindChild("PX_Target").gameObject, true, GetPlayerCardType(0));
        else
            ShowOrHideCardType(Player_Z.transform.FindChild("PX_Target").gameObject, true, GetPlayerCardType(1));

        // GetPlayerCardType above reads MoveNum before this increment; for example, after step 2
        // it counts 2 / 2 + 1 = 2 X cards.
        ++MoveNum;
        PlaySendCardAnimation();
    }
    #endregion
    /// <summary>
    /// 发牌动画
    /// </summary>
    private void PlaySendCardAnimation()
    {
        // Every pending step is cancelled first, so only one deal chain runs even if ShowBox is
        // called mid-chain.
        if (IsInvoking("PlayerSendCard1"))
        {
            CancelInvoke("PlayerSendCard1");
        }

        if (IsInvoking("PlayerSendCard2"))
            CancelInvoke("PlayerSendCard2");

        if (IsInvoking("PlayerSendCard3"))
            CancelInvoke("PlayerSendCard3");

        if (IsInvoking("PlayerSendCard4"))
            CancelInvoke("PlayerSendCard4");

        // 如果存在该卡牌
        if (GetCard() != null)
        {
            PlayerSendCard1();
        }
        // 开牌，但是没有第五或第六张牌，但是可能有前三张是0，0，0的码
        else if (MoveNum < 6)
        {
            // A step with no card data is skipped. Example: with no third Z card, step 5 moves
            // MoveNum to 6; the recursive call then finds no card and the cursor is no longer
            // below 6, so GameEnd starts.
            MoveNum++;
            PlaySendCardAnimation();
        }
        // 没有开牌条件
        else
        {
            // 开奖
            StartCoroutine(GameManager_10301800.Instance.GameEnd());
        }
    }

    /// <summary>
    /// 获取是下一张牌
    /// </summary>
    /// <returns></returns>
    private UICard_10301800 GetCard(int ty = -1)
    {
        // Even steps map to X_Cards[step / 2] and odd steps to Z_Cards[step / 2]; null means the
        // card's data is 0 or less, or the field MoveNum (not the argument) is 6 or more.
        int num = ty == -1 ? MoveNum : ty;

        if (num % 2 == 0 && MoveNum < 6)
        {
            if (X_Cards[num / 2].CardData > 0)
                return X_Cards[num / 2];
        }
        else if (num % 2 == 1 && MoveNum < 6)
        {
            if (Z_Cards[num / 2].CardData > 0)
                return Z_Cards[num / 2];
        }
        return null;
    }

    private bool IsXPlayer(int ty = -1)
    {
        int num = ty == -1 ? MoveNum : ty;

        // Gives false only for an odd step whose Z card has data while MoveNum is below 6; every
        // other case, including past the last card, counts as X.
        if (num % 2 == 1 && MoveNum < 6 && Z_Cards[num / 2].CardData > 0)
        {
            return false;
        }
        return true;


    }


    /// <summary>
    /// 根据已经翻的2张牌,来获取本家的点数
    /// </summary>
    /// <param name="PlayerType"></param>
    /// <returns></returns>
    private int GetPlayerCardType(int PlayerType)
    {
        // Cards counted per side grow with the cursor: MoveNum 0 or 1 counts one card, 2 or 3
        // counts two, 4 or 5 counts three, and 6 or more returns 0.
        int num = MoveNum / 2 + 1 ;

        if (num > 3)
        {
            return 0;
        }

        if (PlayerType == 0)    //X
        {
            int point = 0;
            for(int i = 0;i < num;++i)
            {
                // The byte cast keeps only the low eight bits of CardData; cards without data add
                // 0.
                point += GetBJLPoint(((byte)X_Cards[i].CardData));
            }
            //2张牌
            if (num == 2)
            {
                // With exactly two cards counted, equal low nibbles return 100 instead of a total.
                // Example: 0x19 and 0x28 give 9 + 8 = 17, so 7; 0x15 and 0x25 give 100.
                if ((X_Cards[0].CardData & 0x0f) == (X_Cards[1].CardData & 0x0f)) { return 100; }

                return point % 10;
            }
            return point % 10;
        }
        else if (PlayerType == 1)
        {
            int point = 0;
            for (int i = 0; i < num; ++i)
            {
                point += GetBJLPoint(((byte)Z_Cards[i].CardData));
            }
            if (num == 2)
            {
                if ((Z_Cards[0].CardData & 0x0f) == (Z_Cards[1].CardData & 0x0f)) { return 100; }
                return point % 10;
            }
            return point % 10;

        }
        // Any PlayerType other than 0 or 1 gives 0.
        return 0;
    }

    /// <summary>
    /// 显示对应闲牌
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="isBo"></param>
    /// <param name="type"></param>
    private void ShowOrHideCardType(GameObject obj, bool isBo, int type = 0)
    {
        // Preloaded textures are applied at once; other types load through CommonManager, and the
        // object's active state changes only when that callback runs.
        if (_textureDic.ContainsKey(type))
        {
            obj.SetActive(isBo);
            obj.GetComponent<UITexture>().mainTexture = _textureDic[type];
        }
        else
        {
            var url = "/Images/PX/" + GetCardTextureString(type);
            CommonManager.CreateTextureFromAssetsBundleImmediate(true, url + ".u3d", (texture) =>
            {
                obj.SetActive(isBo);
                obj.GetComponent<UITexture>().mainTexture = texture;
            });
        }
    }

    private string GetCardTextureString(int type)
    {
        // Maps the values GetPlayerCardType can return (0 to 9 and 100) to texture asset names;
        // any other value gives an empty name.
        string str = string.Empty;
        switch (type)
        {
            case 0:
                str = "UI_PX_BS";
                break;
            case 1:
                str = "UI_PX_YD";
                break;
            case 2:
                str = "UI_PX_ED";
                break;
            case 3:
                str = "UI_PX_SD";
                break;
            case 4:
                str = "UI_PX_SiD";
                break;
            case 5:
                str = "UI_PX_WD";
                break;
            case 6:
                str = "UI_PX_LD";
                break;
            case 7:
                str = "UI_PX_QD";
                break;
            case 8:
                str = "UI_PX_BD";
                break;
            case 9:
                str = "UI_PX_JD";
                break;
            case 100:
                str = "UI_PX_DZ";
                break;
            default:
                break;
        }
        return str;
    }

    private void InitTextureAsset()
    {
        // Same key set that GetCardTextureString maps; the keys must stay distinct because
        // Dictionary.Add throws on a duplicate.
        int[] arr = new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 100 };
        for (int i = 0; i < arr.Length; ++i)
        {
            var url = "/Images/PX/" + GetCardTextureString(arr[i]) + ".u3d";
            // Each bundle is built synchronously from unpacked game data, so Awake blocks until
            // all eleven are loaded.
            var abd = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(10301800u, true, url));
            _textureDic.Add(arr[i], abd.mainAsset as Texture2D);
            _abList.Add(abd);
        }
    }
    private void OnDestroy()
    {
        foreach (AssetBundle ab in _abList)
        {
            // Unload(true) also frees the loaded textures the dictionary holds; entries Unity
            // already destroyed fail the null check and are skipped.
            if (ab)
                ab.Unload(true);
        }
        _abList.Clear();
    }

    //百家乐的牌的实际点数
    int GetBJLPoint(byte bCard)
    {
        // Only the low nibble counts: 10 to 13 score 0, 14 scores 1, 15 scores 2, and 1 to 9 keep
        // their value. Example: 0x3C gives 12, so 0.
        int a = bCard & 0x0f;

        switch (a)
        {
            case 10:
                return 0;
            case 11:
                return 0;
            case 12:
                return 0;
            case 13:
                return 0;
            case 14:
                return 1;
            case 15:
                return 2;
            case 16:
                return 4;
            default:
                return a;
        }
    }
}
