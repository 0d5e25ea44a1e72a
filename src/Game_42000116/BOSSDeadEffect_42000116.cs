/*
 * Plays a one-shot boss-kill reward. When the icon scale tween finishes, it shows the score label
 * and starts a move tween. Once both the move and the score label report done, it waits two
 * seconds, spawns gold at its final spot, credits the score and destroys itself and its tip. Show
 * must run before the icon tween ends, because that handler reads the target position and the tip
 * that Show stores.
 */
using UnityEngine;

namespace Game_42000116
{
    public class BOSSDeadEffect_42000116 : MonoBehaviour
    {
        public TweenScale IconTS;
        public UISpriteAnimation iconAnim;
        public TweenPosition thisTP;
        public LabelNumDynamicChange_42000116 scoreTxt;

        private int _fishId;
        private int _score;
        private Transform _effectTip;
        private Game_Fish.MoneyPoint _moneyPoint;
        private bool _isTPEnd;
        private bool _isScoreEnd;
        private bool _isMine;
        private bool _isStats;
        void Start()
        {
            IconTS.SetOnFinished(ShowLabel);
        }

        void Update()
        {

        }

        /// <summary>
        /// Show 显示
        /// </summary>
        /// <param name="fishId">创建boss死亡特效的鱼的ID</param>
        /// <param name="score">获得的分数</param>
        /// <param name="isStats">是否是结算界面</param>
        public void Show(int fishId, int score, Vector3 targetPos, Transform effectTip, Game_Fish.MoneyPoint moneyPoint, int gunRate, bool isMine, bool isStats)
        {
            _fishId = fishId;
            _score = score;
            // ScoreEnd is handed to the label here; EndHandler goes on only after both it and
            // TPEnd have run.
            scoreTxt.Show(new int[] { gunRate, score }, new int[] { gunRate }, ScoreEnd, isMine);

            iconAnim.namePrefix = "Boss_Fish" + fishId;
            iconAnim.ResetToBeginning();

            thisTP.to = targetPos;
            _effectTip = effectTip;
            _moneyPoint = moneyPoint;

            _isMine = isMine;
            _isStats = isStats;
        }

        private void ShowLabel()
        {
            scoreTxt.gameObject.SetActive(true);

            // The tween starts from wherever the effect sits now, so the move runs from the
            // current spot to the target set in Show.
            thisTP.from = transform.localPosition;

            thisTP.enabled = true;
            thisTP.SetOnFinished(TPEnd);

            Transform fwkWIn1Tip = _effectTip.GetChild(0);
            fwkWIn1Tip.GetComponent<TweenAlpha>().enabled = true;
        }

        void ScoreEnd()
        {
            _isScoreEnd = true;
            EndHandler();
        }
        void TPEnd()
        {
            _isTPEnd = true;
            EndHandler();
        }

        void EndHandler()
        {
            // Both flags are needed and neither is ever reset, so the finish runs once, whichever
            // callback arrives second.
            if (!_isTPEnd || !_isScoreEnd)
                return;

            Invoke("EndHandlerTrue", 2f);

            if (_isMine)
            {
                AudioManager_42000116.Instance.PlayFishScoreGet();
            }
        }

        void EndHandlerTrue()
        {
            // Gold spawns where the effect ended its move, not where the fish died.
            _moneyPoint.FishPos = transform.localPosition;
            FishManager_42000116.Instance.StartCoroutine(FishManager_42000116.Instance.CreateMoneyGold(_moneyPoint, 0f, _isMine, true));

            // Only the local player's kill credits the score: to the stats panel when isStats is
            // set, otherwise straight to money.
            if (_isMine)
            {
                if (_isStats)
                {
                    GameUIManager_42000116.Instance.MyPlayerGroup.ChangeStatsScore(_score, true);
                }
                else
                    FishManager_42000116.Instance.ChangeMineMoney(_score);
            }

            Destroy(_effectTip.gameObject);
            Destroy(gameObject);
        }
    }
}
