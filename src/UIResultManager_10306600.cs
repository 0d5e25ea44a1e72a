/*
 * Shows the end-of-round summary: the base multiplier, a win or loss amount for each of three
 * seats, a win or loss mark for seat 0 only, and two flag-driven objects. UpdateResultInfo first
 * hides every label and sprite, then enables the ones the result calls for.
 */
using UnityEngine;

/// <summary>
/// 牌局结算管理器
/// </summary>
public class UIResultManager_10306600 : MonoBehaviour
{
    public UILabel Label_Base;
    public UILabel[] Label_Money_ying;
    public UILabel[] Label_Money_shu;
    public UISprite[] Sprite_Result_ying;
    public UISprite[] Sprite_Result_shu;
    public GameObject Obj_CT;
    public GameObject Obj_FC;
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// 刷新结果信息
    /// </summary>
    /// <param name="result"></param>
    public void UpdateResultInfo(Game_10306600.Result_info result)
    {
        // Hiding everything first keeps labels from an earlier result from lingering.
        foreach(UISprite Sprite_Result_ying_ in Sprite_Result_ying)
        {
            Sprite_Result_ying_.gameObject.SetActive(false);
        }
        foreach (UISprite Sprite_Result_ying_ in Sprite_Result_shu)
        {
            Sprite_Result_ying_.gameObject.SetActive(false);
        }
        foreach(UILabel Label_Money_ying_ in Label_Money_ying)
        {
            Label_Money_ying_.gameObject.SetActive(false);
        }
        foreach(UILabel Label_Money_shu_ in Label_Money_shu)
        {
            Label_Money_shu_.gameObject.SetActive(false);
        }
        Label_Base.text =(result.iBase.ToString())+"倍";

        //显示每位玩家的输赢金额，自己另显示输赢标志
        for (int i = 0; i < 3; i++)
        {
            // A result of zero counts as a loss. The money arrays need at least three entries; the
            // sprite arrays are only read at index 0.
            if(result.iResult[i] > 0)
            {
                Label_Money_ying[i].text = result.iResult[i].ToString();
                Label_Money_ying[i].gameObject.SetActive(true);
                if (i == 0)
                {
                    Sprite_Result_ying[i].gameObject.SetActive(true);
                }
            }
            else
            {
                Label_Money_shu[i].text = result.iResult[i].ToString();
                Label_Money_shu[i].gameObject.SetActive(true);
                if (i == 0)
                {
                    Sprite_Result_shu[i].gameObject.SetActive(true);

                }

            }
            
            

        }
        // Obj_CT follows bChunTian and Obj_FC follows bFanChun, being shown when the flag is true
        // and hidden otherwise.
        Obj_CT.SetActive(result.bChunTian);        // 是 显示、否则隐藏
        Obj_FC.SetActive(result.bFanChun);     // 是 显示、否则隐藏

    }
}
