/*
 * Runs a timed bonus round for one seat. Enabling the object resets a 30-second countdown, the
 * multiplier and the sounds; after a 3.5-second delay, Update counts down and disables firing at
 * zero. During the round ChangeBeiLv raises the shown multiplier, and ShowTotalScore animates the
 * final total. Two seconds after that animation reports done, ShowEndHandler removes the effect,
 * hides the object and, for the local seat, restores the gun and credits the total.
 * CreateLYFBEffect must run before ShowTotalScore, which reads the effect it creates.
 */
using UnityEngine;

namespace Game_42000116
{
    public class LYFBControl_42000116 : MonoBehaviour
    {
        public UILabel CountDownTxt;
        public UILabel BeiLvTxt;
        public LabelNumDynamicChange_42000116 TotalScoreTxt;
        public Transform BeiLvTrans;
        public UIPlayerGroup_42000116 playerGroup;

        /// <summary>
        /// Remaining time in ten-thousandths of a second, so 300000 means 30 seconds.
        /// </summary>
        private int _countDownTime;
        private bool _isStart;
        private bool _isEnd;
        public bool IsEnd { get { return _isEnd; } }
        private Transform _effectTip;
        private int _beiLv;

        /// <summary>
        /// The last whole second a tick sound was played for, so each second's sound plays once
        /// rather than on every frame.
        /// </summary>
        private int _recordCurCountDown;
        private int _totalScore;
        void Start()
        {
        }

        void Update()
        {
            if (!_isStart || _isEnd)
                return;
            // The per-frame step is truncated to an int; at 60 fps a deltaTime near 0.0167 gives
            // 166 units.
            int dTime = (int)(Time.deltaTime * 10000);
            _countDownTime -= dTime;
            if (_countDownTime <= 0)
            {
                _countDownTime = 0;
                _isEnd = true;
                // Sounds and gun controls are touched only when this group's seat is the local
                // player's.
                if (playerGroup.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
                {
                    GameUIManager_42000116.Instance.DisableShotGun();
                    AudioManager_42000116.Instance.PlayLYFBByTag(5);
                }
                playerGroup.ChangeFireGunSprite(false);
            }
            ShowCountDownTxt();
        }

        private void ShowCountDownTxt()
        {
            // Splits the time into seconds and hundredths: 123456 gives part1 12, part2 3456 and
            // part3 34, shown as 12:34.
            int part1 = _countDownTime / 10000;
            int part2 = _countDownTime % 10000;
            int part3 = part2 / 100;

            CountDownTxt.text = part1.ToString("00") + ":" + part3.ToString("00");


            if (playerGroup.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
            {
                if (part1 == 10 && part1 != _recordCurCountDown)
                {
                    AudioManager_42000116.Instance.PlayLYFBByTag(2);
                    _recordCurCountDown = part1;
                }
                else if (part1 > 0 && part1 < 10 && part1 != _recordCurCountDown)
                {
                    AudioManager_42000116.Instance.PlayLYFBByTag(3);
                    _recordCurCountDown = part1;
                }
                else if (part1 == 0 && part1 != _recordCurCountDown)
                {
                    AudioManager_42000116.Instance.PlayLYFBByTag(4);
                    _recordCurCountDown = part1;
                }

            }
        }

        private void OnEnable()
        {
            _countDownTime = 300000;
            ShowCountDownTxt();

            _isStart = false;
            _isEnd = false;

            _beiLv = 1;
            BeiLvTxt.text = "x" + _beiLv;
            TotalScoreTxt.gameObject.SetActive(false);

            // Starting at 30 means no branch matches from 30 down to 11, so the first sound comes
            // at the 10-second mark.
            _recordCurCountDown = 30;

            // The countdown stays frozen until StartCountDown sets _isStart, so the display holds
            // at 30:00 for the first 3.5 seconds.
            Invoke("StartCountDown", 3.5f);

            if (playerGroup.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
                Invoke("PlayStartMusic", 2.2f);
        }

        //播放开始音效
        private void PlayStartMusic()
        {
            AudioManager_42000116.Instance.PlayLYFBByTag(1);
        }

        public void ChangeBeiLv()
        {
            _beiLv += 1;
            BeiLvTxt.text = "x" + _beiLv;
        }

        public void ShowTotalScore(int totalScore, int beiLv)
        {
            TotalScoreTxt.gameObject.SetActive(true);
            // beiLv must be nonzero, or the division throws.
            TotalScoreTxt.Show(new int[] { 0, totalScore }, new int[] { totalScore / beiLv }, ScoreShowEndHandler, false);
            _effectTip.GetComponent<Animation>().enabled = false;
            _effectTip.GetChild(0).GetComponent<UISprite>().alpha = 1;
            _effectTip.GetChild(5).GetComponent<UISprite>().alpha = 1;
            // If the countdown is still running, the next Update sees zero and takes the end path,
            // which disables firing for the local seat.
            _countDownTime = 0;
            _totalScore = totalScore;
        }

        public void CreateLYFBEffect()
        {
            _effectTip = Instantiate(GamePoolManager_42000116.Instance.LYFBEffectTipB) as Transform;
            _effectTip.parent = transform.parent;
            _effectTip.localPosition = Vector3.zero;
            _effectTip.localScale = Vector3.one;
            _effectTip.localEulerAngles = Vector3.zero;
        }

        void ScoreShowEndHandler()
        {
            Invoke("ShowEndHandler", 2f);
        }
        void ShowEndHandler()
        {
            Destroy(_effectTip.gameObject);
            // The multiplier and countdown are not cleared here; OnEnable resets them the next
            // time the object is shown.
            gameObject.SetActive(false);

            if (playerGroup.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
            {
                playerGroup.RecoverGunStatus();
                GameUIManager_42000116.Instance.EnableShotGun();
                GameUIManager_42000116.Instance.EnableChangeGunRate();
                FishManager_42000116.Instance.ChangeMineMoney(_totalScore);
            }
            playerGroup.HideStatsScore();
        }

        public void ReconnectInit()
        {
            // The bool cast is Unity's existence check, so an effect that was never created or is
            // already destroyed is skipped.
            if ((bool)_effectTip)
                Destroy(_effectTip.gameObject);
        }

        void StartCountDown()
        {
            _isStart = true;
            if (playerGroup.UserInfo.iDeskStation == GameManager_42000116.Instance.MyUserInfo.iDeskStation)
                GameUIManager_42000116.Instance.EnableShotGun();
            playerGroup.ChangeFireGunSprite(true);
        }
    }
}
