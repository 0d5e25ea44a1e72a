/*
 * A tournament information window. On start it assigns the default font, wires up the close
 * button, and copies the static rule data into labels for the minimum score, the three place
 * rewards, the duration and the extra score. Closing plays the fade tween in reverse and destroys
 * the window when it finishes. Destruction unloads any attached asset bundle.
 */
using UnityEngine;

namespace Game_42000116
{
    /// <summary>
    /// 锦标赛时间提示窗口
    /// </summary>
    public class UICompetition_42000116 : MonoBehaviour
    { 
        public UIButton UIBtn_Close;                               //关闭
        public UILabel UIL_Score;                                  //锦标赛最低门槛
        public UILabel UIL_FirstReward;                            //第一名奖励
        public UILabel UIL_SecondReward;                           //第二名奖励
        public UILabel UIL_ThirdReward;                            //第三名奖励
        public UILabel UIL_ExtraScore;                             //额外积分
        public UILabel UIL_Time;                                   //持续时间

        public AssetBundle assetBundle;
        /// <summary>
        /// This static rule data is also read by the reward popup, so it must be assigned before
        /// either window starts or refreshes.
        /// </summary>
        public static CMD_S_CompetitionRule CompetitionRuleData;

        void Start()
        {
            gameObject.AddComponent<AssignDefaultFont>();        //设置标准字体
            if (UIBtn_Close)
            {
                // EventDelegate.Set replaces any handlers already on onClick.
                EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
            }
            // RefreshUI can be called again after the rule data changes, to update a window that
            // is already open.
            RefreshUI();
        }

        void Update()
        {
        }

        public void DestroyGameObject()
        {
            Destroy(gameObject);
        }

        void OnBtnClosePress()
        {
            GetComponent<TweenAlpha>().PlayReverse();
            // SetOnFinished replaces earlier finish handlers, so repeated presses still register
            // only one destroy.
            GetComponent<TweenAlpha>().SetOnFinished(DestroyGameObject);
        }
        
        /// <summary>
        /// 刷新UI
        /// </summary>
        public void RefreshUI()
        {
            UIL_Score.text = CompetitionRuleData.iCompetitionLowScore.ToString();
            UIL_FirstReward.text = CompetitionRuleData.iFirstAward.ToString();
            UIL_SecondReward.text = CompetitionRuleData.iSecondAward.ToString();
            UIL_ThirdReward.text = CompetitionRuleData.iThirdAward.ToString();
            UIL_Time.text = CompetitionRuleData.iCompetitionTime.ToString();
            UIL_ExtraScore.text = CompetitionRuleData.iExtraScore.ToString();
        }

        void OnDestroy()
        {
            if ( assetBundle)
            {
                assetBundle.Unload(true);

                assetBundle = null;
            }
        }
    }
}
