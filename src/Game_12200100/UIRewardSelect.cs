// The car-logo wheel's bonus choice panel (Game_KJ): a card picked (GameMainView_12200100.SelectPrizeReward), the bases revealed after a pick (GameMainView_12200100.OnSelectPrize).
using UnityEngine;

namespace Game_12200100
{
    public class UIRewardSelect : MonoBehaviour
    {
        void Start()
        {
            for (int i = 0; i < GameMainMgr_12200100.CAR_COUNT; i++)
            {
                // The loop index is copied, so each card's delegate keeps its own number instead
                // of the loop's final value.
                int index = i;
                UIButton card = transform.FindChild("Reward_" + i).GetComponent<UIButton>();
                // EventDelegate.Set replaces the card's click handlers with this single one.
                EventDelegate.Set(card.onClick, () => GameMainView_12200100.Instance.SelectPrizeReward(index));
            }
        }

        public void UpdateRewardBase(int selectIndex, int[] nBase)
        {
            // Cards Reward_0 up to Reward_{nBase.Length-1} show their base, and only the card at
            // selectIndex is marked; a selectIndex outside that range marks none.
            for (int i = 0; i < nBase.Length; i++)
            {
                Transform item = transform.FindChild("Reward_" + i);
                item.FindChild("Label_Base").GetComponent<UILabel>().text = nBase[i].ToString();
                item.FindChild("Select").gameObject.SetActive(i == selectIndex);
            }
        }
    }
}
