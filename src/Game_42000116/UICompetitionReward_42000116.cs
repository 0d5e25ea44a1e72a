/*
 * Fills the tournament reward popup's first-, second- and third-place labels from the rule data
 * held statically on UICompetition_42000116, and shows a preparation countdown that callers
 * refresh through UpdateTime. Hide shrinks the rule and reward panels toward a given button over
 * one second and fades the popup, then destroys it. Destruction unloads any asset bundle attached
 * to the popup.
 */
using UnityEngine;

namespace Game_42000116
{
    public class UICompetitionReward_42000116 : MonoBehaviour
    {
        public GameObject game_title;                                   //标题
        public GameObject game_reward;                                  //锦标赛奖励
        public GameObject game_rule;                                    //锦标赛规则
        public GameObject game_tips;                                    //游戏提示
        public UILabel prepare_time;                                    //准备倒计时
        public AssetBundle assetBundle;

        public UILabel[] reward_label = new UILabel[3];    //1,2,3名金币数

        void Start()
        {
            gameObject.AddComponent<AssignDefaultFont>();        //设置标准字体
        }

        public void Show(int _time)
        {
            // CompetitionRuleData is read directly here, so it must be assigned before Show is
            // called.
            reward_label[0].text = UICompetition_42000116.CompetitionRuleData.iFirstAward.ToString();
            reward_label[1].text = UICompetition_42000116.CompetitionRuleData.iSecondAward.ToString();
            reward_label[2].text = UICompetition_42000116.CompetitionRuleData.iThirdAward.ToString();
            UpdateTime(_time);
        }
        public void Hide(GameObject _btn)
        {
            TweenPosition.Begin(game_rule, 1f, _btn.transform.position, true);
            TweenPosition.Begin(game_reward, 1f, _btn.transform.position, true);
            TweenScale.Begin(game_rule, 1f, Vector3.one * 0.1f);
            TweenScale.Begin(game_reward, 1f, Vector3.one * 0.1f);
            GetComponent<TweenAlpha>().Play();
            // AddOnFinished appends to the tween's finish handlers rather than replacing them.
            GetComponent<TweenAlpha>().AddOnFinished(delegate() { Destroy(gameObject); });
        }
       
        public void UpdateTime(int _time)
        {
            prepare_time.text = _time.ToString();
        }

        void OnDestroy()
        {
            if ( assetBundle)
            {
                // Unload(true) also frees the objects loaded from the bundle.
                assetBundle.Unload(true);
                assetBundle = null;
            }
        }
    }
}
