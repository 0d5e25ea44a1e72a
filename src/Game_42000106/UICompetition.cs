/*
 * Shows the competition rules panel. Start adds the default font, wires the close button and fills
 * every label from the static CompetitionRuleData, which must be set before Start runs. Closing
 * plays the alpha tween backwards and destroys the panel when it finishes.
 */
using UnityEngine;
using Game_Fish;

namespace Game_42000106
{
    public class UICompetition : MonoBehaviour
    {
        public UIButton UIBtn_Close;

        public UILabel UIL_Score;

        public UILabel UIL_FirstReward;
        public UILabel UIL_SecondReward;
        public UILabel UIL_ThirdReward;

        public UILabel UIL_ExtraScore;

        public UILabel UIL_Time;
        /// <summary>
        /// Static and shared: UICompetition_Reward reads the same data for its award labels.
        /// </summary>
        public static CMD_S_CompetitionRule CompetitionRuleData;
        // Use this for initialization
        void Start()
        {
            this.gameObject.AddComponent<AssignDefaultFont>();
            if (UIBtn_Close)
            {
                EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
            }

            RefreshUI();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void DestroyGameObject()
        {
            Destroy(this.gameObject);
        }

        void OnBtnClosePress()
        {
            this.gameObject.GetComponent<TweenAlpha>().PlayReverse();
            // SetOnFinished replaces any earlier callbacks, so repeated presses leave only one
            // destroy callback.
            this.gameObject.GetComponent<TweenAlpha>().SetOnFinished(DestroyGameObject);
        }
        public void RefreshUI()
        {
            // The numbers are shown unformatted through ToString.
            UIL_Score.text = CompetitionRuleData.iCompetitionLowScore.ToString();
            UIL_FirstReward.text = CompetitionRuleData.iFirstAward.ToString();
            UIL_SecondReward.text = CompetitionRuleData.iSecondAward.ToString();
            UIL_ThirdReward.text = CompetitionRuleData.iThirdAward.ToString();
            UIL_Time.text = CompetitionRuleData.iCompetitionTime.ToString();
            UIL_ExtraScore.text = CompetitionRuleData.iExtraScore.ToString();
        }
    }
}
