/*
 * Sends an eat-hit message when this fish's trigger touches another fish on the Fish layer. This
 * happens only while the eat-fish task is on, the id is non-zero, a 0.5 s cooldown has run out,
 * and the game is not in GameState_Jiesuan. The touched fish must be visible, lockable, alive, and
 * of a kind within the configured min and max. After a message is sent, the cooldown restarts.
 */
using UnityEngine;

namespace Game_42000116
{
    public class FishEatFish_42000116 : MonoBehaviour
    {
        public uint dwFishId;
        private float _countDownTime;
        // Use this for initialization
        void Start()
        {
            // The cooldown starts at 0.5 s, so no hit is sent in the first half second.
            _countDownTime = 0.5f;
        }

        // Update is called once per frame
        void Update()
        {
            if (_countDownTime > 0)
            {
                _countDownTime -= Time.deltaTime;
            }
        }

        void OnTriggerEnter(Collider other)
        {
            if (!GameManager_42000116.Instance.isEatFishTask)
            {
                return;
            }
            if (dwFishId==0)
            {
                return;
            }
            if (_countDownTime > 0)
            {
                return;
            }
            if (GameManager_42000116.Instance.CurrentGameState == GameState_42000116.GameState_Jiesuan)
            {
                return;
            }

            if (other.gameObject.layer == LayerMask.NameToLayer("Fish"))
            {
                Fish_42000116 fish = other.gameObject.GetComponent<Fish_42000116>();
                if (fish==null||!fish.IsCanSeen||!fish.IsCanLock||fish.IsDead)
                {
                    return;
                }
                var eatConfig = GameManager_42000116.Instance.liKuiEatConfig;
                // Both bounds are inclusive: a kind equal to the min or the max is accepted.
                if (fish.FishData.btFishKind>eatConfig.btEatFishKindMax || fish.FishData.btFishKind < eatConfig.btEatFishKindMin)
                {
                    return;
                }
                CMD_C_LIKUI_EATFISH_HIT eatHitMsg = new CMD_C_LIKUI_EATFISH_HIT();
                eatHitMsg.btHitKindID = fish.FishData.btFishKind;
                eatHitMsg.dwHitFishID = fish.FishData.dwFishID;
                eatHitMsg.dwLiKuiFishID = dwFishId;
                GameManager_42000116.Instance.SendGameData<CMD_C_LIKUI_EATFISH_HIT>(eatHitMsg, (int)GameClientBase_42000116.Main.GameSocketCmd.MDM_GF_GAME, (int)GameClientBase_42000116.Main_Fish.GameSocketCmd.SUB_C_LIKUI_EATFISH_HIT);
                _countDownTime = 0.5f;
            }
        }
    }
}
