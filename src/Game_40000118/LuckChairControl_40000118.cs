/*
 * Plays the lucky-seat award sequence: a marker icon steps around the four seats, stops on the
 * winning chair, and then the reward is shown. StartHandler stores the notification and plays a
 * particle at the origin. One second later, StartSelectShow creates the icon and runs
 * ChangeIconPos, which moves it every 0.2 s. When the icon's scale tween finishes, ScaleEndHandler
 * shows the award, plays a burst particle and destroys this controller's object, so each instance
 * serves one notification.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game_40000118
{
    public class LuckChairControl_40000118 : MonoBehaviour
    {
        private CMD_S_KillFish_LuckSeat_Ntf _lcData;
        private TweenScale _iconTS;
        private UIPlayerGroup_40000118[] _playerGroupArray;
        private int _curShowChair;
        private int _curCircle;

        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void StartHandler(CMD_S_KillFish_LuckSeat_Ntf lcData)
        {
            _lcData = lcData;
            FishManager_40000118.Instance.playtexiao(Vector3.zero, "Particle_XYZW");
            Invoke("StartSelectShow", 1f);
        }

        void StartSelectShow()
        {
            Transform go = Instantiate(GamePoolManager_40000118.Instance.LuckChairIconPrefab) as Transform;
            go.parent = GameUIManager_40000118.Instance.Parent_GameUI;
            go.localScale = Vector3.one;
            _iconTS = go.GetComponent<TweenScale>();
            _playerGroupArray = GameUIManager_40000118.Instance.PlayerGroups;
            _curShowChair = 0;
            _curCircle = 1;
            StartCoroutine(ChangeIconPos(go));
        }

        IEnumerator ChangeIconPos(Transform iconTrans)
        {
            while (true)
            {
                // The chair id becomes a player group index through GameManager, and the seat's
                // world position is converted into the game UI parent's local space.
                int groupIndex = GameManager_40000118.Instance.GetFishPlayerDirection(_curShowChair);
                iconTrans.localPosition = GameUIManager_40000118.Instance.Parent_GameUI.InverseTransformPoint(_playerGroupArray[groupIndex].LuckChairPos.position);

                // Stops on the third pass over chairs 0 to 3, so btChairID must be 0 to 3 for the
                // loop to end. For chair 2 the icon visits 0–3, then 0–3 again, then 0, 1 and 2:
                // eleven positions with ten 0.2 s waits.
                if (_curCircle == 3 && _curShowChair == _lcData.btChairID)
                {
                    _iconTS.enabled = true;
                    _iconTS.SetOnFinished(ScaleEndHandler);
                    break;
                }
                _curShowChair++;
                if (_curShowChair >= 4)
                {
                    _curShowChair = 0;
                    _curCircle++;
                }
                yield return new WaitForSeconds(0.2f);
            }
        }

        void ScaleEndHandler()
        {
            Destroy(_iconTS.gameObject);
            int groupIndex = GameManager_40000118.Instance.GetFishPlayerDirection(_lcData.btChairID);
            // The reward effect shows only when that player's group is active. The burst particle
            // plays either way, up or down according to IsUpPlayer.
            if (_playerGroupArray[groupIndex].gameObject.activeInHierarchy)
            {
                //显示奖励效果
                _playerGroupArray[groupIndex].ShowMoneyRewardEffect(_lcData.nAwardScore);
            }
            FishManager_40000118.Instance.playtexiao(_playerGroupArray[groupIndex].BaoJi_Object.transform.position, _playerGroupArray[groupIndex].IsUpPlayer ? "Particle_BoomUp_XYZW" : "Particle_BoomDown_XYZW");
            Destroy(gameObject);
        }


    }
}
