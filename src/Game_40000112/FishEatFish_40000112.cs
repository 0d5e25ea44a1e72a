using UnityEngine;
using Game_Fish;

namespace Game_40000112
{
    public class FishEatFish_40000112 : MonoBehaviour
    {
        public uint dwFishId;
        private float _countDownTime;

        void Start()
        {
            _countDownTime = 0.5f;
        }

        void Update()
        {
            // At most one report every 0.5 s.
            if (_countDownTime > 0)
            {
                _countDownTime -= Time.deltaTime;
            }
        }

        /// <summary>
        /// Reports a hit while this client has the eat task, the game is not in settlement, and the touched fish is
        /// visible, hittable, alive and of a kind inside the configured range.
        /// </summary>
        void OnTriggerEnter(Collider other)
        {
            if (!GameManager_40000112.Instance.isEatFishTask || dwFishId == 0 || _countDownTime > 0)
            {
                return;
            }
            if (GameManager_40000112.Instance.CurrentGameState == GameState.GameState_Jiesuan)
            {
                return;
            }
            if (other.gameObject.layer == LayerMask.NameToLayer("Fish"))
            {
                Fish_40000112 fish = other.gameObject.GetComponent<Fish_40000112>();
                if (fish == null || !fish.IsCanSeen || !fish.IsCanHit || fish.IsDead)
                {
                    return;
                }
                CMD_S_LIKUI_EATFISH_CONFIG eatConfig = GameManager_40000112.Instance.liKuiEatConfig;
                if (fish.FishData.btFishKind > eatConfig.btEatFishKindMax || fish.FishData.btFishKind < eatConfig.btEatFishKindMin)
                {
                    return;
                }
                CMD_C_LIKUI_EATFISH_HIT eatHitMsg = new CMD_C_LIKUI_EATFISH_HIT();
                eatHitMsg.btHitKindID = fish.FishData.btFishKind;
                eatHitMsg.dwHitFishID = fish.FishData.dwFishID;
                eatHitMsg.dwLiKuiFishID = dwFishId;
                GameManager_40000112.Instance.SendGameData<CMD_C_LIKUI_EATFISH_HIT>(eatHitMsg, 180, (int)ASS_GAME_TYPE.SUB_C_LIKUI_EATFISH_HIT);
                _countDownTime = 0.5f;
            }
        }
    }
}
