/*
 * Per-area group for one betting area. It lays out card sprites from byte data, shows the
 * hand-type texture, plays voice clips, and spawns chip objects on the team buttons. Start records
 * the first card's x, a 28-unit spacing and Parent_NiuNiu's position as the launch point for
 * flying chips. CreateChouMaObject adds chips to ChouMaObjList, which ResetPlayerGroup later
 * destroys. KaiPai redraws the cards in a coroutine, waits out the scale tween when animating,
 * then lays out the final hand and its type image. Loaded audio clips are cached by path so each
 * is fetched once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//控制用户本身的组
public class UIPlayerGroup_10903800 : MonoBehaviour 
{  
    public GameObject[] CardGroup;//牌组
    public Transform Parent_NiuNiu;//父节点包含所有的牌型信息
    public TweenScale TweenScale_CardGroup;//牌效果
    public AudioSource Audio_HumamSound;//人声音效

	/// <summary>
	/// Taken from the first card in Start; InitCards(byte[]) lays out from here.
	/// </summary>
	private float StartCardPositionX;//整组牌的X起始位置

	/// <summary>
	/// Horizontal gap between card slots, set to 28 in Start.
	/// </summary>
	private float AddXValue;

	//用来记录当前这一组的筹码的Depth
	private int ChouMaSpriteDepth;

	//用来保存在同一个区域上的所有筹码
	public List<GameObject> ChouMaObjList = new List<GameObject>();

	/// <summary>
	/// Bet area this group represents.
	/// </summary>
	public int BetType = 0;//当前开货的类型

    /// <summary>
    /// Local position chips fly from, taken from Parent_NiuNiu in Start.
    /// </summary>
    public Vector3 Pos_CMCenter;

    //已加载的音效
    private Dictionary<string, AudioClip> audioClip_dic = new Dictionary<string, AudioClip>();

	void Start () 
	{
        gameObject.SetActive(true);
        AddXValue = 28;
        // Requires CardGroup to have at least one element.
        StartCardPositionX = CardGroup[0].transform.localPosition.x;
        //这一块的UI
        InitAllUI();

        Pos_CMCenter = Parent_NiuNiu.localPosition;

        
	}
    /// <summary>
    /// 初始化UI
    /// </summary>
	public void InitAllUI()
	{
		for(int i=0;i<CardGroup.Length;i++)
		{
			CardGroup[i].SetActive(false);
            Parent_NiuNiu.gameObject.SetActive(false);
		}
	}   
   
    /// <summary>
    /// 重置玩家的位置
    /// </summary>
	public void ResetPlayerGroup()
	{
		InitAllUI();
        // Chip depth restarts at 100 on each reset. Before the first reset it is the int default
        // 0.
        ChouMaSpriteDepth = 100;
        //清除掉当前页面的筹码
        DestoryChouMa();
	}

	//销毁组下所有的筹码
	public void DestoryChouMa()
	{
		// Every tracked chip is destroyed and the list emptied, so later resets don't touch
		// destroyed objects.
		for(int i=0;i<ChouMaObjList.Count;i++)
		{
			Destroy(ChouMaObjList[i]);
		}
		ChouMaObjList.Clear();
	}

    /// <summary>
    /// 创建筹码的预设
    /// </summary>
    /// <param name="prefabName"></param>
    /// <param name="type"></param>
    /// <param name="IsMy"></param>
    public void CreateChouMaObject(string prefabName, int type,bool IsMy=false,bool IsMoveAction=false)
    {
        // Returns without creating anything when no button exists for this type.
        UIButton BtnTeam = GameUIManager_10903800.Instance.GetUIBtn_Team(type);

        if (BtnTeam)
        {
            //创建一个用于移动的副本
            GameObject CM_YiDong = Instantiate(GameUIManager_10903800.Instance.Obj_CMXia) as GameObject;
            CM_YiDong.transform.parent = transform;
            // The flying copy starts at the button's position but is reparented here. The tween
            // below moves it from Pos_CMCenter instead.
            CM_YiDong.transform.localPosition = BtnTeam.transform.localPosition;

            //创建筹码 
            GameObject Obj_CM = Instantiate(GameUIManager_10903800.Instance.ChouMaDic[prefabName]) as GameObject;

            //为它的字体添加默认字体脚本
            Obj_CM.AddComponent<AssignDefaultFont>();

            //获取子节点-->设置筹码的值
            UILabel CM_label = Obj_CM.transform.FindChild("BetNum").GetComponent<UILabel>();
            // prefabName is both the ChouMaDic key and the chip value. long.Parse throws
            // FormatException if it is not numeric, e.g. "1000" gives label text for 1000.
            CM_label.text = GameUIManager_10903800.Instance.GetChouMaStr(long.Parse(prefabName));

            Obj_CM.transform.parent = BtnTeam.transform;

            // The "m" prefix marks the player's own chips and "q" everyone else's.
            Obj_CM.name = IsMy ? "m" + prefabName : "q" + prefabName;

            //渲染层次的加1
            if (ChouMaSpriteDepth < 450)
            {
                // Each chip draws one layer above the last, capped at 450, so later chips cover
                // earlier ones. The label at depth + 1 keeps the number above its chip.
                ChouMaSpriteDepth = ChouMaSpriteDepth + 1;
            }

            UISprite sprite = Obj_CM.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.depth = ChouMaSpriteDepth;
                sprite.MakePixelPerfect();
            }

            CM_label.depth = ChouMaSpriteDepth + 1;

            //添加筹码到List列表中
            ChouMaObjList.Add(Obj_CM);
            // Kept hidden until it is placed, either after the flight or right away below.
            Obj_CM.SetActive(false);//默认情况下设置筹码不显示
            // The flying copy reuses the chip's sprite so the moving image matches the one that
            // lands.
            CM_YiDong.GetComponent<UISprite>().spriteName = sprite.spriteName;
            // Only the player's own bets with IsMoveAction animate. Any other chip appears at
            // once.
            if (IsMoveAction && IsMy)//是移动的并且是自己下的
            {
                TweenPosition CM_toYwP = CM_YiDong.GetComponent<TweenPosition>();
                CM_toYwP.from = Pos_CMCenter;
                CM_toYwP.to = BtnTeam.transform.localPosition;
                CM_toYwP.ResetToBeginning();
                CM_toYwP.gameObject.SetActive(true);
                CM_toYwP.enabled = true;

                // On arrival the copy is destroyed and the real chip shown at a random spot. Int
                // Random.Range excludes its max, so x falls in -49..100 and y in 1..100, at half
                // scale.
                CM_toYwP.SetOnFinished(()=>{
                    CM_toYwP.enabled = false;
                    CM_toYwP.gameObject.SetActive(false);
                    Destroy(CM_toYwP.gameObject);
                    Obj_CM.SetActive(true);
                    Vector3 randomPosition = new Vector3(100 - Random.Range(0, 150), 100 - Random.Range(0, 100), 0);
                    Obj_CM.transform.localPosition = randomPosition;
                    Obj_CM.transform.localScale = Vector3.one*0.5f;
                    //这写地方必须这么写，因为上面刚刚创建出来的筹码物体是要等到游戏中的筹码移动完类型以后，下面的label才有用的     
                    if (type >= 0 && type <= 5)
                    {
                        // Totals are refreshed only after the chip lands and only for types 0..5,
                        // the range indexed into TotalBetNums and MyBetNums. Each label is shown
                        // only if the count is positive.
                        if (GameManager_10903800.Instance.TotalBetNums[type] > 0 && BtnTeam.transform.FindChild("LabelAll_0") != null)
                        {
                            BtnTeam.transform.FindChild("LabelAll_0").gameObject.SetActive(true);
                            BtnTeam.transform.FindChild("LabelAll_0").GetComponent<UILabel>().text = GameManager_10903800.Instance.TotalBetNums[type].ToString();
                        }
                        if (GameManager_10903800.Instance.MyBetNums[type] > 0 && BtnTeam.transform.FindChild("LabelSelf_0") != null)
                        {
                            BtnTeam.transform.FindChild("LabelSelf_0").gameObject.SetActive(true);
                            BtnTeam.transform.FindChild("LabelSelf_0").GetComponent<UILabel>().text = GameManager_10903800.Instance.MyBetNums[type].ToString();
                        }
                    }
                });
            }
            else
            {
                // Without animation the copy is discarded immediately and the chip and totals
                // update in the same call.
                Destroy(CM_YiDong);
                Obj_CM.SetActive(true);
                Vector3 randomPosition = new Vector3(100 - Random.Range(0, 150), 100 - Random.Range(0, 100), 0);
                Obj_CM.transform.localPosition = randomPosition;
                Obj_CM.transform.localScale = Vector3.one * 0.5f;
                //这写地方必须这么写，因为上面刚刚创建出来的筹码物体是要等到游戏中的筹码移动完类型以后，下面的label才有用的     
                if (GameManager_10903800.Instance.TotalBetNums[type] > 0)
                {
                    BtnTeam.transform.FindChild("LabelAll_0").gameObject.SetActive(true);
                    BtnTeam.transform.FindChild("LabelAll_0").GetComponent<UILabel>().text = GameManager_10903800.Instance.TotalBetNums[type].ToString();
                }
                if (GameManager_10903800.Instance.MyBetNums[type] > 0)
                {
                    BtnTeam.transform.FindChild("LabelSelf_0").gameObject.SetActive(true);
                    BtnTeam.transform.FindChild("LabelSelf_0").GetComponent<UILabel>().text = GameManager_10903800.Instance.MyBetNums[type].ToString();
                }             
            }           
        }
    }


	/// <summary>
	/// 设置所有的牌的开牌或者背面
	/// </summary>
	/// <param name="isShow"></param>
	public void ShowOrHideAllCards(bool isShow)
	{
		// Toggles every slot's visibility; sprites are not changed.
		for(int i=0;i<CardGroup.Length;i++)
		{
			CardGroup[i].SetActive(isShow);
		}
	}
	/// <summary>
	/// 初始化牌,这里只是对牌做一个图片的初始化
	/// </summary>
	/// <param name="cardData"></param>
	public void InitCards(byte[] cardData)
	{
		// Fills slots from index 0 starting at the recorded first-card x.
		InitCards(cardData,0,StartCardPositionX);
	}
	/// <summary>
	/// 初始化牌,这里只是对牌做一个图片的初始化
	/// </summary>
	/// <param name="cardData"></param>
	public void InitCards(byte[] cardData,int startIndex,float startPosition)
	{
        // Slot i gets cardData[i - startIndex] and x = startPosition + i * AddXValue, using the
        // absolute slot index. With StartCardPositionX -14, two cards go to x -14 and 14.
        // CardGroup must have at least startIndex + cardData.Length slots.
        for (int i = startIndex; i < (cardData.Length + startIndex); i++)
		{
            //初始化牌的位置
            CardGroup[i].transform.localPosition = new Vector3(startPosition + (i * AddXValue), CardGroup[i].transform.localPosition.y, CardGroup[i].transform.localPosition.z);//初始化x，y，z的起始位置
            UICard_10903800 card = CardGroup[i].GetComponent<UICard_10903800>();
            // The byte is stored before SetCardSprite because the sprite is derived from CardData.
            card.CardData = cardData[i - startIndex];
            card.SetCardSprite();
		}
	}
	
	/// <summary>
	/// 获取一张牌的数据
	/// </summary>
	/// <param name="cardIndex"></param>
	/// <returns></returns>
	public byte GetCardData(int cardIndex)
	{
		// Returns the byte last stored by InitCards, not anything read from the sprite.
		return CardGroup[cardIndex].GetComponent<UICard_10903800>().CardData;
	}
	
	/// <summary>
	/// 隐藏某一张牌
	/// </summary>
	/// <param name="cardIndex"></param>
	public void HideCards(int cardIndex)
	{
		CardGroup[cardIndex].SetActive(false);
	}
	/// <summary>
	/// 获取某一个位置对牌的显示，并且可以设置背面
	/// </summary>
	public void ShowCards(int cardIndex,bool isBackCard)
	{
		// Activates the slot and draws either the back or the stored face.
		CardGroup[cardIndex].SetActive(true);		
		if(isBackCard)
		{
			CardGroup[cardIndex].GetComponent<UICard_10903800>().SetBackCardSprite();
		}
		else
		{
			CardGroup[cardIndex].GetComponent<UICard_10903800>().SetCardSprite();
		}
	}
    /// <summary>
    /// 开牌的声音
    /// </summary>
    public void PlayKaiPaiSound(int cardType)
    {
        string audioPath = "Audio/putong/";
        
        // Only values defined in eCardType play. For example, 3 becomes "Audio/putong/3", which
        // PlayHumanSound loads as "/Audio/putong/3.u3d".
        if (System.Enum.IsDefined(typeof(GameDefine_10903800.eCardType), cardType))
        {
            audioPath += cardType.ToString();
        }
        else
        {
            Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
            return;
        }
        PlayHumanSound(audioPath);
    }
    /// <summary>
    /// 开牌
    /// </summary>
    /// <param name="bCardNt"></param>
    /// <param name="bCardPoint"></param>
    /// <param name="bCard"></param>
    /// <param name="cardType"></param>
    /// <param name="isPlayKaiPaiAni"></param>
    public void KaiPai(byte[] bCardNt, byte[] bCardPoint, byte[] bCard, int cardType,bool isPlayKaiPaiAni)
    {
        // The scale tween restarts only when animating; the coroutine uses its duration as the
        // wait.
        if (isPlayKaiPaiAni)
        {
            TweenScale_CardGroup.enabled = true;
            TweenScale_CardGroup.ResetToBeginning();
        }
        StartCoroutine(IEKaiPai(bCardNt, bCardPoint, bCard, cardType, isPlayKaiPaiAni));
    }
    IEnumerator IEKaiPai(byte[] bCardNt, byte[] bCardPoint, byte[] bCard, int cardType, bool isPlayKaiPaiAni)
    {
        //明牌
        for (int i = 0; i < CardGroup.Length; i++)
        {
            // Redraws each slot from its current CardData before the new hand is applied.
            UICard_10903800 card = CardGroup[i].GetComponent<UICard_10903800>();
            card.SetCardSprite();
        }

        if (isPlayKaiPaiAni)
        {
            // The final hand appears only after the scale tween's duration has passed.
            yield return new WaitForSeconds(TweenScale_CardGroup.duration);
        }

        //牌型
        if (System.Enum.IsDefined(typeof(GameDefine_10903800.eCardType), cardType))
        {
            // Reads bCard[0] and bCard[1], so bCard needs at least two entries here.
            Debug.LogError("开牌数据：" + bCard[0] + "，" + bCard[1]);
            // Lays the new hand out from slot 0, overwriting the CardData redrawn above, then
            // shows all slots and the type image.
            InitCards(bCard);
            ShowOrHideAllCards(true);
            ShowOrHideCardType(true, cardType);
        }
        else
        {
            Debug.LogError("开牌相应数据错误！  cardType:" + cardType);
        }
    }


    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="audioPath"></param>
    public void PlayHumanSound(string audioPath)
    {
        // The cache key is the full bundle path, so the same clip name under different folders is
        // cached separately.
        string path = "/" + audioPath + ".u3d";
        if (audioClip_dic.ContainsKey(path))
        {
            AudioClip clip = (AudioClip)audioClip_dic[path];
            // A new line plays only if the voice source is silent; otherwise the request is
            // dropped, not queued.
            if (Audio_HumamSound.isPlaying == false)
            {
                Audio_HumamSound.volume = GameSet.GameMusicVolume;
                Audio_HumamSound.PlayOneShot(clip);
            }
        }
        else
        {
            // On a cache miss the clip is loaded with a callback that plays it under the same
            // silence rule and then stores it.
            CommonManager.CreateAudioFromAssetsBundleImmediate(true, path, delegate(AudioClip audioClip_)
            {
                if (Audio_HumamSound.isPlaying == false)
                {
                    Audio_HumamSound.volume = GameSet.GameMusicVolume;
                    Audio_HumamSound.PlayOneShot(audioClip_);
                }

                audioClip_dic.Add(path, audioClip_);
            }, 255u);
        }
    }

    /// <summary>
    /// 显示或者隐藏牌的类型
    /// </summary>
    /// <param name="isBo"></param>
    /// <param name="type">类型参数是可选项，只有在开牌的显示情况下可以单独设置某一个牌型（0~19）</param>
    void ShowOrHideCardType(bool isBo, int type = 0)
    {
        // Maps the type to a texture key; types outside 0..19 give an empty key.
        string v = GetCardTextureString(type);
        Texture obj = GameUIManager_10903800.Instance.PX_Obj[v];
        // The group is shown and textured only when a texture is found for the key.
        if (obj)
        {
            Parent_NiuNiu.gameObject.SetActive(isBo);
            Parent_NiuNiu.GetComponent<UITexture>().mainTexture = obj;
        }
    }
    /// <summary>
    /// 根据不同的牌型设置不同的资源路径
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    string GetCardTextureString(int type)
    {
        string cardType = string.Empty;
        // Each hand type 0..19 has its own texture key. Any other value returns string.Empty.
        switch (type)
        {
            case 0:
                cardType = "UI_PX_BS";
                break;
            case 1:
                cardType = "UI_PX_YD";
                break;
            case 2:
                cardType = "UI_PX_ED";
                break;
            case 3:
                cardType = "UI_PX_SD";
                break;
            case 4:
                cardType = "UI_PX_SiD";
                break;
            case 5:
                cardType = "UI_PX_WD";
                break;
            case 6:
                cardType = "UI_PX_LD";
                break;
            case 7:
                cardType = "UI_PX_QD";
                break;
            case 8:
                cardType = "UI_PX_BD";
                break;
            case 9:
                cardType = "UI_PX_JD";
                break;
            case 10:
                cardType = "UI_PX_DG";
                break;
            case 11:
                cardType = "UI_PX_TG";
                break;
            case 12:
                cardType = "UI_PX_TJW";
                break;
            case 13:
                cardType = "UI_PX_DZ";
                break;
            case 14:
                cardType = "UI_PX_DM";
                break;
            case 15:
                cardType = "UI_PX_HSD";
                break;
            case 16:
                cardType = "UI_PX_HBD";
                break;
            case 17:
                cardType = "UI_PX_TZ";
                break;
            case 18:
                cardType = "UI_PX_NN";
                break;
            case 19:
                cardType = "UI_PX_HD";
                break;
        }
        return cardType;
    }

}
