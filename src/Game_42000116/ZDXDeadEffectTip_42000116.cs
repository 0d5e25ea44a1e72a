/*
 * Shows the result popup for a bomb-summoning hit. Show fills the rate and score labels, spawns
 * the bomb animation at the hit fish's position under the first UI layer, and passes it a
 * completion handler. When the animation ends, the score appears two seconds later, the popup
 * starts fading three seconds after that, and it is destroyed one second after the fade finishes.
 * Only the shooter's own client adds the score to its money.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Game_42000116
{
    /// <summary>
    /// 召唤龙王
    /// </summary>
    public class ZDXDeadEffectTip_42000116 : MonoBehaviour
    {
        public UILabel baseRateTxt;
        public UILabel scoreTxt;
        public TweenPosition logoTP;
        public TweenAlpha scoreTA;
        public TweenAlpha thisTA;
        private bool _isMine;
        private int _score;

        private void Start()
        { 
            thisTA.SetOnFinished(DestroyThis);
        }       
        private void Update()
        {
        }
        public void Show(CMD_S_HitLhzdxFish hitFish, List<stLhzdxZhenItem> zhenList)
        {
            // The rate label shows the configured value for the hit's cannon level index.
            int baseRate = GameManager_42000116.Instance.ConfigData.nCannonLevelValList[hitFish.btCannonLevelIndex];
            baseRateTxt.text = baseRate.ToString();
            scoreTxt.text = hitFish.iFishScore.ToString();
            _score = hitFish.iFishScore;
            Transform anim = Instantiate(GamePoolManager_42000116.Instance.ZDXBombAnimPrefab) as Transform;
            anim.parent = GameUIManager_42000116.Instance.Parent_FirstUI;
            //获取被击中鱼的本地位置
            Fish_42000116 tmpFish = null;
            // If the hit fish is still present, it is removed at once and its position becomes the
            // animation's start. Otherwise the animation starts at the parent's origin.
            if (FishManager_42000116.Instance.FishList.TryGetValue(hitFish.dwFishID, out tmpFish))
            {
                anim.localPosition = tmpFish.GetFishLocalPosition();
                FishManager_42000116.Instance.DestroyFish(tmpFish, 0);
            }
            else
            {
                anim.localPosition = Vector3.zero;
            }
            anim.localScale = Vector3.one;
            ZDXBombAnim_42000116 animScript = anim.GetComponent<ZDXBombAnim_42000116>();
            animScript.Show(hitFish, zhenList, BombAnimCompleteHandler);

            // A hit counts as the local player's own when the shooter's chair equals the local
            // user's desk station.
            if (hitFish.btChairID == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
            {
                _isMine = true;
            }
            else
            {
                _isMine = false;
            }
        }
        private void BombAnimCompleteHandler()
        {
            // Invoke looks the method up by its name, so renaming ShowScore would break this
            // two-second delay.
            Invoke("ShowScore", 2);

        }
        private void ShowScore()
        {
            logoTP.enabled = true;
            scoreTA.enabled = true;
            Invoke("HideThis", 3);
            if (_isMine)
            {
                // Money is added only after the whole sequence and delay, using the server's total
                // fish score.
                FishManager_42000116.Instance.ChangeMineMoney(_score);
                AudioManager_42000116.Instance.PlayBombEndWin();
            }
        }
        private void HideThis()
        {
            thisTA.enabled = true;
        }
        private void DestroyThis()
        {
            Destroy(gameObject,1);
        }
    }
}
