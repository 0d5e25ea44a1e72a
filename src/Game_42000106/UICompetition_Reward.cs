/*
 * Shows the top three awards and a countdown before a competition. Show fills the award labels
 * from UICompetition.CompetitionRuleData and sets the time, and UpdateTime refreshes the
 * countdown. Hide shrinks the rule and reward panels toward a button while the panel fades, then
 * destroys it.
 */
using UnityEngine;
using Game_Fish;

namespace Game_42000106
{
    public class UICompetition_Reward : MonoBehaviour
    {
        public GameObject game_title;
        public GameObject game_reward;
        public GameObject game_rule;
        public GameObject game_tips;

        public UILabel prepare_time;
        /// <summary>
        /// Show writes indices 0 to 2, so all three entries must be assigned.
        /// </summary>
        public UILabel[] reward_label = new UILabel[3];

        void Start()
        {
            this.gameObject.AddComponent<AssignDefaultFont>();
        }

        public void Show(int _time)
        {
            reward_label[0].text = UICompetition.CompetitionRuleData.iFirstAward.ToString();
            reward_label[1].text = UICompetition.CompetitionRuleData.iSecondAward.ToString();
            reward_label[2].text = UICompetition.CompetitionRuleData.iThirdAward.ToString();
            UpdateTime(_time);
        }

        public void Hide(GameObject _btn)
        {
            // The last argument makes the tween use world space, so the panels move to the
            // button's world position.
            TweenPosition.Begin(game_rule, 1, _btn.transform.position, true);
            TweenPosition.Begin(game_reward, 1, _btn.transform.position, true);
            TweenScale.Begin(game_rule, 1, Vector3.one * 0.1f);
            TweenScale.Begin(game_reward, 1, Vector3.one * 0.1f);

            GetComponent<TweenAlpha>().Play();

            // AddOnFinished appends, so calling Hide twice adds a second Destroy callback.
            GetComponent<TweenAlpha>().AddOnFinished(delegate
            {
                Destroy(gameObject);
            });
        }

        public void UpdateTime(int _time)
        {
            prepare_time.text = _time.ToString();
        }
    }
}
