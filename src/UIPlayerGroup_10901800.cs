/*
 * Drives one seat's area on the table: its cards, bet totals, chips, win effect and hand-type
 * hint. The X of the first card, read in Start, and a step of 28 units fix where each card sits in
 * the row; each card's byte goes through UICard_10901800 to get its sprite. Bets go out through
 * GameManager_10901800 when the bet button is pressed or held. CreateChouMaObject sends a copy of
 * the chip flying before the real chip appears on the table. KaiPai reveals the hand in a
 * coroutine, and ResetPlayerGroup clears cards, labels, chips and hint between rounds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 玩家界面组(庄或闲都是可以用此类)
/// </summary>
public class UIPlayerGroup_10901800 : MonoBehaviour
{
    /// <summary>
    /// 卡片组合，存在所有的牌
    /// </summary>
    public GameObject[] CardGroup;
    #region UI元素
    public UILabel UILbl_MyWinMoney;
    public UILabel UILbl_MyLostMoney;
    public UILabel UILbl_TotalBet;
    public UILabel UILbl_MyBet;
    #endregion
    /// <summary>
    /// 赢特效
    /// </summary>
    public GameObject Obj_WinEffect;
    /// <summary>
    /// 筹码存在的父物体
    /// </summary>
    public Transform Parent_Bet;
    /// <summary>
    /// Parent for the hand-type hint prefab that IEKaiPai creates.
    /// </summary>
    public Transform Parent_NiuNiu;

    /// <summary>
    /// 玩家投注按钮
    /// </summary>
    public UIButton UIBtn_Bet;
    /// <summary>
    /// 牌组合(相当于庄家和4闲家中的每一家) 播放开牌动画的组件
    /// </summary>
    public TweenScale TweenScale_CardGroup;
    /// <summary>
    /// 开牌声音播放组件
    /// </summary>
    public AudioSource Audio_HumamSound;

    //默认的牌组初始X位置
    private float StartCardPositionX;
    //牌组两张牌的X偏移量
    private float AddXValue;
    /// <summary>
    /// 显示当前牌的提示，牌型
    /// </summary>
    [System.NonSerialized]
    private GameObject Obj_NiuTishi;

    /// <summary>
    /// 表示下注的大小(要么大，要么小)
    /// </summary>
    public int BetType;
    /// <summary>
    /// 下注筹码，相当于下注的列表,实际的Prefab是由GameUIManager中创建的筹码Prefab来实例化的
    /// </summary>
    private List<GameObject> ChouMaObjList = new List<GameObject>();
    /// <summary>
    /// 飞向游戏机的筹码Prefab
    /// </summary>
    public GameObject Obj_CMXia;
    /// <summary>
    /// Template that PlayCM_ShouHui clones once per chip for the flying effect, each clone placed
    /// under the template's own parent.
    /// </summary>
    public GameObject Obj_CMYing;
    /// <summary>
    /// 筹码初始飞的中心点
    /// </summary>
    public Vector3 Pos_CMCenter;

    /// <summary>
    /// Sorting depth for the next chip. It is reset to 100 each round and raised by 2 per chip up
    /// to 300, so later chips draw over earlier ones.
    /// </summary>
    private int ChouMaSpriteDepth;

    void Start()
    {
        // Cards in a row sit 28 local units apart; StartCardPositionX must be read here before any
        // InitCards call that relies on it.
        AddXValue = 28;
        StartCardPositionX = CardGroup[0].transform.localPosition.x;
        //如果是投注按钮，则
        if (UIBtn_Bet != null)
        {
            // Attaching UIXiaZhu_10901800 makes a held bet button send bets again and again, not
            // just once per click.
            UIBtn_Bet.gameObject.AddComponent<UIXiaZhu_10901800>().Init(OnBtnBetPress);
        }
    }

    //初始化界面中的所有UI
    public void InitAllUI()
    {
        //放所有牌的物体的初始化
        for (int i = 0; i < CardGroup.Length; i++)
        {
            CardGroup[i].SetActive(false);
        }
        Obj_WinEffect.SetActive(false);
        UILbl_MyWinMoney.text = string.Empty;
        UILbl_MyLostMoney.text = string.Empty;
        if (UILbl_TotalBet != null)
        {
            UILbl_TotalBet.text = string.Empty;
        }
        if (UILbl_MyBet != null)
        {
            UILbl_MyBet.text = string.Empty;
        }
    }
    /// <summary>
    /// 玩家UI组重置
    /// </summary>
    public void ResetPlayerGroup()
    {
        InitAllUI();
        // Each round's chips stack again from depth 100.
        ChouMaSpriteDepth = 100;
        //将上局所有的"牛牛"提示都销毁掉
        if (Obj_NiuTishi != null)
        {
            Destroy(Obj_NiuTishi);
        }
        //游戏一结束就把之前下的所有筹码都销毁掉
        for (int i = 0; i < ChouMaObjList.Count; i++)
        {
            // A chip may already be destroyed, so only live ones are destroyed here before the
            // list is cleared.
            if (ChouMaObjList[i])
            {
                Destroy(ChouMaObjList[i]);
            }
        }
        ChouMaObjList.Clear();
    }

    /// <summary>
    /// 按钮点击事件
    /// </summary>
    void OnBtnBetPress()
    {
        Debug.Log("开始押注！！！");
        for (int i = 0; i < GameUIManager_10901800.Instance.UIBets.Length; i++)
        {
            //如果当前选中的注码按钮一部分处于激活状态，这发送投注请求
            if (GameUIManager_10901800.Instance.UIBets[i].Obj_IsCheck.activeInHierarchy)
            {
                Game_10901800.GameXiaZhuRsp xiaoZhu = new Game_10901800.GameXiaZhuRsp();
                xiaoZhu.itype = BetType;
                xiaoZhu.iNum = CommonManager.GoldRateCToS(GameUIManager_10901800.Instance.UIBets[i].BetNum);
                xiaoZhu.bDeskStation = (byte)GameManager_10901800.Instance.MyUserInfo.iDeskStation;
                GameManager_10901800.Instance.SendGameData(xiaoZhu, 180, 106);
                break;
            }
        }
    }


    /// <summary>
    /// 创建筹码， 其筹码数值为外界传入的chouMaNum
    /// </summary>
    /// <param name="chouMaNum"></param>
    public void CreateChouMaObject(int chouMaNum)
    {
        //找到筹码是哪个
        int index = -1;
        // The chip value is matched against GameManager_10901800.ChouMa to find its index. A value
        // with no match leaves index at -1, which the dictionary check below rejects unless -1 is
        // a key.
        for (int i = 0; i < GameManager_10901800.Instance.ChouMa.Length; i++)
        {
            if (chouMaNum == GameManager_10901800.Instance.ChouMa[i])
            {
                index = i;
                break;
            }
        }
        if (!GameUIManager_10901800.Instance.Dic_PreChouMaList.ContainsKey(index))
        {
            Debug.LogError(" 不存在的筹码 prefabName:" + index);
            return;
        }
        // go is only a flying copy that travels to a random point near Pos_CMCenter; when it lands
        // it is destroyed and the real chip takes its place.
        GameObject go = Instantiate(Obj_CMXia) as GameObject;
        go.transform.parent = Obj_CMXia.transform.parent;
        TweenPosition CM_toYwP = go.GetComponent<TweenPosition>();
        // Random.Range with ints leaves out the upper bound, so each offset runs from -60 to 59.
        CM_toYwP.to = Pos_CMCenter + new Vector3(Random.Range(-60, 60), Random.Range(-60, 60), 0);
        CM_toYwP.ResetToBeginning();
        CM_toYwP.gameObject.SetActive(true);
        CM_toYwP.enabled = true;


        //创建某个数值的筹码
        GameObject Obj_CM = Instantiate(GameUIManager_10901800.Instance.Dic_PreChouMaList[index]) as GameObject;
        Obj_CM.AddComponent<AssignDefaultFont>();
        UILabel UILbl_CMNum = Obj_CM.transform.FindChild("BetNum").GetComponent<UILabel>();
        UILbl_CMNum.text = GameUIManager_10901800.Instance.GetChouMaStr(chouMaNum);
        Obj_CM.transform.parent = Parent_Bet;

        //目的是实现可以叠加筹码层数
        if (ChouMaSpriteDepth < 300)
        {
            // Example: starting from 100, the first chip gets depth 102 and its label 103; once
            // depth reaches 300, every later chip shares 300.
            ChouMaSpriteDepth += 2;
        }

        //把这个筹码设置到5个注码对应的某个位置上
        UISprite uis = Obj_CM.GetComponent<UISprite>();
        if (uis != null)
        {
            uis.depth = ChouMaSpriteDepth;
            UILbl_CMNum.depth = ChouMaSpriteDepth + 1;
        }

        //控制显示数值
        ChouMaObjList.Add(Obj_CM);
        // The real chip stays hidden until the flying copy finishes.
        Obj_CM.SetActive(false);
        try
        {
            for (int i = 0; i < GameUIManager_10901800.Instance.UIBets.Length; i++)
            {
                if (GameUIManager_10901800.Instance.UIBets[i].BetNum == chouMaNum)
                {

                    // The flight starts at the bet button whose amount matches, with buttons 132
                    // units apart: button 0 at x -264, button 2 at x 0, button 4 at x 264. If no
                    // button matches, from keeps its prefab value.
                    CM_toYwP.from = new Vector3(-264 + i * 132, -300, 0);
                    break;
                }
            }
        }
        catch (System.Exception e_m)
        {
            Debug.Log("Exception" + e_m.Message);
        }

        // The flying copy takes the real chip's sprite, so the two look the same.
        go.GetComponent<UISprite>().spriteName = uis.spriteName;
        CM_toYwP.SetOnFinished(() =>
            {
                CM_toYwP.enabled = false;
                CM_toYwP.gameObject.SetActive(false);
                Destroy(CM_toYwP.gameObject);
                if (Obj_CM)
                {
                    Obj_CM.SetActive(true);
                    // The real chip appears where the copy landed, scaled up to 1.2.
                    Obj_CM.transform.position = CM_toYwP.transform.position;
                    Obj_CM.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                }
                return;
            }
        );



    }
    /// <summary>
    /// 显示玩家下注的注码和
    /// </summary>
    /// <param name="totalBetNum"></param>
    public void ShowTotalBetNum(int totalBetNum)
    {
        // A total of zero or less clears the label instead of showing 0.
        if (totalBetNum > 0)
        {
            UILbl_TotalBet.text = totalBetNum.ToString();
        }
        else
        {
            UILbl_TotalBet.text = string.Empty;
        }
    }
    /// <summary>
    /// 显示自己下注的总注码
    /// </summary>
    /// <param name="myBetNum"></param>
    public void ShowMyBetNum(int myBetNum)
    {

        if (myBetNum > 0)
        {
            UILbl_MyBet.text = myBetNum.ToString();
        }
        else
        {
            UILbl_MyBet.text = string.Empty;
        }
    }


    /// <summary>
    /// 设置玩家既所有牌的显示与隐藏
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowOrHideAllCards(bool isShow)
    {
        for (int i = 0; i < CardGroup.Length; i++)
        {
            CardGroup[i].SetActive(isShow);
        }
    }

    public void InitCards(byte[] cardData)
    {
        // Lays the cards out from slot 0 at the row's start position.
        InitCards(cardData, 0, StartCardPositionX);
    }

    /// <summary>
    /// 从偏移量开始初始化自己的牌
    /// </summary>
    /// <param name="cardData">card数据</param>
    /// <param name="startIndex">开始显示的牌的下标</param>
    /// <param name="startPosition">开始显示牌的位置偏移量</param>
    public void InitCards(byte[] cardData, int startIndex, float startPosition)
    {
        //从startIndex开始初始化牌
        for (int i = startIndex; i < cardData.Length + startIndex; i++)
        {
            // X is startPosition plus i times 28, where i is the absolute slot. A second call with
            // startIndex 3 and a start 13 units further right puts slot 3 at start+97, 41 units
            // after slot 2 at start+56, which leaves a visible gap. CardGroup must have at least
            // startIndex plus cardData.Length slots.
            CardGroup[i].transform.localPosition = new Vector3(startPosition + i * AddXValue, CardGroup[i].transform.localPosition.y, CardGroup[i].transform.localPosition.z);
            UICard_10901800 UICard = CardGroup[i].GetComponent<UICard_10901800>();
            UICard.CardData = cardData[i - startIndex];
            UICard.SetCardSprite();
        }
    }
    /// <summary>
    /// 取得某扎牌的数据，在外界判定查看某张牌的正背面之用
    /// </summary>
    /// <param name="cardIndex"></param>
    /// <returns></returns>
    public byte GetCardData(int cardIndex)
    {
        // Returns the byte last stored on that card, which InitCards sets.
        return CardGroup[cardIndex].GetComponent<UICard_10901800>().CardData;
    }


    /// <summary>
    /// 隐藏某张牌
    /// </summary>
    /// <param name="cardIndex"></param>
    public void HideCards(int cardIndex)
    {
        CardGroup[cardIndex].SetActive(false);
    }
    /// <summary>
    /// 显示或显示某张牌
    /// </summary>
    /// <param name="cardIndex"></param>
    /// <param name="isBackCard"></param>
    public void ShowCards(int cardIndex, bool isBackCard)
    {
        CardGroup[cardIndex].SetActive(true);
        if (isBackCard)
        {
            // A back card gets the back sprite. A face card is redrawn from its stored byte, which
            // also clears CardIsUp without moving the card.
            CardGroup[cardIndex].GetComponent<UICard_10901800>().SetBackCardSprite();
        }
        else
        {
            CardGroup[cardIndex].GetComponent<UICard_10901800>().SetCardSprite();
        }
    }



    public void PlayKaiPaiSound(int cardType)
    {
        string audioName = string.Empty;
        // Only values defined in NiuCardTypes get a sound. Both 0 and -1 map to clip nn0, any
        // other value maps to nn followed by that value, and the clip plays only if Dic_AudioClip
        // has that name.
        if (System.Enum.IsDefined(typeof(Game_10901800.NiuCardTypes), cardType))
        {
            if (cardType != 0 && cardType != -1)
            {
                audioName = "nn" + cardType;
            }
            else
            {
                audioName = "nn0";
            }
        }
        else
        {
            Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
            return;
        }
        if (GameUIManager_10901800.Instance.Dic_AudioClip.ContainsKey(audioName))
        {
            StartCoroutine(PlayHumanSound(GameUIManager_10901800.Instance.Dic_AudioClip[audioName]));
        }
    }
    /// <summary>
    /// 开牌
    /// </summary>
    public void KaiPai(byte[] bCardNt, byte[] bCardPoint, byte[] bCard, int cardType, bool isPlayKaiPaiAni)
    {
        // Restarting the scale tween makes the reveal animation play from its start, and IEKaiPai
        // waits for the tween's duration before playing the sound.
        if (isPlayKaiPaiAni)
        {
            TweenScale_CardGroup.enabled = true;
            TweenScale_CardGroup.ResetToBeginning();
        }
        StartCoroutine(IEKaiPai(bCardNt, bCardPoint, bCard, cardType, isPlayKaiPaiAni));
    }

    /// <summary>
    /// IE开牌  ,数据类型，数据,开牌的文件类型
    /// </summary>
    IEnumerator IEKaiPai(byte[] bCardNt, byte[] bCardPoint, byte[] bCard, int cardType, bool isPlayKaiPaiAni)
    {
        //先都翻一下牌
        for (int i = 0; i < CardGroup.Length; i++)
        {
            // Every card is first redrawn from the byte it already holds, before the new data is
            // laid out below.
            UICard_10901800 card = CardGroup[i].GetComponent<UICard_10901800>();
            card.SetCardSprite();
        }
        //播放开牌动画，动画播完之后播放开牌声音
        if (isPlayKaiPaiAni)
        {
            yield return new WaitForSeconds(TweenScale_CardGroup.duration);
            PlayKaiPaiSound(cardType);
        }

        string preKaiPaiName = string.Empty;
        //先销毁上一局的牌型提示
        if (Obj_NiuTishi != null)
        {
            Destroy(Obj_NiuTishi);
        }
        // An undefined card type stops the reveal here, after the old hint is gone but before any
        // new cards are laid out.
        if (!System.Enum.IsDefined(typeof(Game_10901800.NiuCardTypes), cardType))
        {
            Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
            yield break;
        }
        else
        {
            if (cardType != -1)
            {
                // A cardType of 0 also gives Game_Niu0, the same hint name as -1.
                preKaiPaiName = "Game_Niu" + cardType;
            }
            else
            {
                preKaiPaiName = "Game_Niu0";
            }
        }
        //如果是无牛，则显示5张环牌，否则显示3张牌和2张提示牌
        if (cardType == 0 || cardType == -1)
        {
            // For types 0 and -1 all of bCard is laid out as one row. Otherwise the bCardNt cards
            // come first and the bCardPoint cards start at slot 3, shifted 13 units to the right.
            InitCards(bCard);
        }
        else
        {
            InitCards(bCardNt, 0, StartCardPositionX);//初始三张牌
                                                      //三张牌底的偏移量
            float startCardPositionX = StartCardPositionX + 13;
            InitCards(bCardPoint, 3, startCardPositionX);//初始后两张牌
        }
        ShowOrHideAllCards(true);


        //实例化牌的提示预制
        if (GameUIManager_10901800.Instance.Dic_NiuPreKaiPaiList.ContainsKey(preKaiPaiName))
        {
            Obj_NiuTishi = Instantiate(GameUIManager_10901800.Instance.Dic_NiuPreKaiPaiList[preKaiPaiName]) as GameObject;
            Obj_NiuTishi.transform.parent = Parent_NiuNiu;
            Obj_NiuTishi.transform.localScale = Vector3.one;
            Obj_NiuTishi.transform.localPosition = Vector3.zero;
        }


    }

    /// <summary>
    /// 播放开牌闪光
    /// </summary>
    /// <returns></returns>
    public IEnumerator PlayWinEffect(int waitTime)
    {
        Obj_WinEffect.SetActive(true);
        Obj_WinEffect.GetComponent<UISpriteAnimation>().ResetToBeginning();
        // The effect stays on for waitTime whole seconds, then is hidden again.
        yield return new WaitForSeconds(waitTime);
        Obj_WinEffect.SetActive(false);
    }
    /// <summary>
    /// 播放玩家的扣押效果
    /// </summary>
    /// <returns></returns>
    public IEnumerator PlayCM_ShouHui()
    {
        List<GameObject> ChouMaEffectList = new List<GameObject>();
        for (int i = 0; i < ChouMaObjList.Count; i++)
        {
            GameObject go = Instantiate(Obj_CMYing) as GameObject;
            go.transform.parent = Obj_CMYing.transform.parent;
            ChouMaEffectList.Add(go);
            go.SetActive(true);
            TweenPosition tw = go.GetComponent<TweenPosition>();
            // Each effect starts at its chip's world position, converted into the effect parent's
            // local space; its end point stays as the template's.
            tw.from = go.transform.parent.InverseTransformPoint(ChouMaObjList[i].transform.position);
            tw.SetOnFinished(() =>
            {
                Destroy(go);
                return;
            });
            // Effects start 0.2 seconds apart, so five chips take one second to launch.
            yield return new WaitForSeconds(0.2f);
        }
        yield return null;
    }

    /// <summary>
    /// 播放人的语音
    /// </summary>
    /// <param name="audioClip"></param>
    /// <returns></returns>
    public IEnumerator PlayHumanSound(AudioClip audioClip)
    {
        //while语句目的是为了让声音能够优先播放
        while (!Audio_HumamSound.isPlaying)
        {
            // The clip is set and played again every 0.1 seconds until the source reports that it
            // is playing. If the source is already playing when this starts, the loop never runs
            // and this clip is not played.
            Audio_HumamSound.volume = GameSet.GameMusicVolume;
            Audio_HumamSound.clip = audioClip;
            Audio_HumamSound.Play();
            yield return new WaitForSeconds(0.1f);
        }
    }
}
