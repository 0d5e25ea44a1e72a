/*
 * Sorts platform game IDs into one of four categories and copies stored text styles onto NGUI
 * labels. A static constructor fills mDicPlatformGameType once, before first use.
 * GetGameTypeByGameID searches that table, and IsGameTypeFish and IsGameTypeYaFen compare its
 * answer with a single category. GetGameListByType hands back one category's list, and
 * SetLabelData applies a serializable LabelData to a UILabel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 平台游戏类型
/// </summary>
public class UIGameDefine
{
    /// <summary>
    /// None is the answer for any ID found in no list.
    /// </summary>
    public enum PlatformGameType
    {
        None = 0,
        TYPE_BuYu		= 1,
        TYPE_YaFen		= 2,
        TYPE_QiPai      = 3,
        Type_BaiRen     = 4,
    }

    /// <summary>
    /// Every method here reads this static table directly, so any change made to it or to its lists
    /// shows up in all later lookups.
    /// </summary>
    public static Dictionary<PlatformGameType, List<uint>> mDicPlatformGameType;

    static UIGameDefine()
    {
        // No ID appears in two lists here. If one did, the category met first while enumerating
        // the dictionary would win.
        mDicPlatformGameType = new Dictionary<PlatformGameType, List<uint>>(){
        {PlatformGameType.TYPE_BuYu, new List<uint>{
                                                    42000116,//飞禽走兽
                                                    40000112,//象棋
                                                    42000106,//捕鱼王
                                                    40000118,//捕鱼水浒
                                                    40000108,//捕鱼传说
                                                   }},

        {PlatformGameType.TYPE_YaFen, new List<uint>{

                                                    /*海马家族*/
                                                    12200100,//金鸟捕猎
                                                    12101100,/*捕猎秘宝	*/
                                                    11000800,/*捕猎部落	*/
                                                    12300100,/*连环夺宝	 */
                                                    12000100,/*捕猎传说	*/
                                                    10905800,/*雷神战纪	*/
                                                   }},
        {PlatformGameType.TYPE_QiPai, new List<uint>{
                                                    /*太上老君*/
                                                    10900500,/*德州扑克	*/
                                                    10306600,/*帝王百家	*/
                                                    10003300,/*跑	*/
                                                    20600400,/*既刺股撒	*/
                                                    10900200,/*潜游	*/
                                                    10901500,/*奔驰宝马	*/
                                                    10003100,
                                                     }},
        {PlatformGameType.Type_BaiRen, new List<uint>{
                                                     10901800,/*西天取经*/
                                                     10301800,/*众豪捕龙*/
                                                     11301800,/*海灵战纪*/
                                                     10903800,/*南海猎鲨*/
                                                     }},
        };

    }

    /// <summary>
    /// 根据gameID返回类型
    /// </summary>
    /// <param name="gameID"></param>
    /// <returns></returns>
    public static PlatformGameType GetGameTypeByGameID(uint gameID)
    {
        PlatformGameType ret = PlatformGameType.None;
        bool bfind = false;

        List<uint> gameList = null;
        // Scans the categories in turn, and bfind ends the outer loop once the inner loop has
        // matched. Example: 10900500 sits in the TYPE_QiPai list, so TYPE_QiPai is returned; 0
        // matches nothing and gives None.
        foreach (PlatformGameType key in mDicPlatformGameType.Keys)
        {
            gameList = mDicPlatformGameType[key];
            for (int i = 0; i < gameList.Count; i++)
            {
                if (gameList[i] == gameID)
                {
                    bfind = true;
                    ret = key;
                    break;
                }
            }
            if (bfind)
                break;
        }

        return ret;
    }
    /// <summary>
    /// 是否为捕鱼类型
    /// </summary>
    /// <param name="gameID"></param>
    /// <returns></returns>
    public static bool IsGameTypeFish(uint gameID)
    {
        // Unknown IDs map to None, so they give false here.
        PlatformGameType gameType = UIGameDefine.GetGameTypeByGameID(gameID);
        return gameType == UIGameDefine.PlatformGameType.TYPE_BuYu;
    }

    /// <summary>
    /// 是否为押分类型
    /// </summary>
    /// <param name="gameID"></param>
    /// <returns></returns>
    public static bool IsGameTypeYaFen(uint gameID)
    {
        PlatformGameType gameType = UIGameDefine.GetGameTypeByGameID(gameID);
        return gameType == UIGameDefine.PlatformGameType.TYPE_YaFen;
    }
    /// <summary>
    /// 按类型返回游戏列表
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static List<uint> GetGameListByType(PlatformGameType type)
    {
        // A type with no entry, such as None, gets a new empty list. A known type gets the stored
        // list itself, so a caller that edits it edits the table.
        List<uint> gameList = new List<uint>();
        if (mDicPlatformGameType.ContainsKey(type))
        {
            gameList = mDicPlatformGameType[type];
        }

        return gameList;
    }

    /// <summary>
    /// Serializable so Unity can store and edit it as a field in the inspector.
    /// </summary>
    [System.Serializable]
    public class LabelData
    {
        public Color buttonLabelColor = Color.white;
        public bool isGradient;
        public Color mTopGradient = Color.white;
        public Color mBottomGradient = Color.white;
        /// <summary>
        /// x feeds the label's spacingX and y feeds its spacingY, each truncated to int.
        /// </summary>
        public Vector2 mSpacingX;
       
        public UILabel.Effect effectType;
        public Color effectColor;
        public Vector2 effectSpacing = Vector2.zero;
    }

    /// <summary>
    /// Returns with no change if either argument is null.
    /// </summary>
    public static void SetLabelData(UILabel mLabel,LabelData labelData)
    {
        //设置数字Label的颜色
        if (mLabel == null || labelData == null)
        { return; }
            mLabel.color = labelData.buttonLabelColor;
            // This is an assignment: applyGradient takes isGradient, and the branch runs only when
            // that is true. When it is false, the label's gradient colors are not touched.
            if (mLabel.applyGradient = labelData.isGradient)
            {
                mLabel.gradientTop = labelData.mTopGradient;
                mLabel.gradientBottom = labelData.mBottomGradient;
            }

            // Example: (2.7, -1.5) gives spacing 2 and -1, because the cast truncates toward zero.
            mLabel.spacingX = (int)labelData.mSpacingX.x;
            mLabel.spacingY = (int)labelData.mSpacingX.y;
            mLabel.effectStyle = labelData.effectType;
            // Effect color and distance are written only when an effect is set, so with None the
            // label keeps its current values.
            if (labelData.effectType != UILabel.Effect.None)
            {
                mLabel.effectColor = labelData.effectColor;
                mLabel.effectDistance = labelData.effectSpacing;
            }
    }
       
}
