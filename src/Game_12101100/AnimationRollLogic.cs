// Reel animation of the slot 12101100: the 5 x 3 icons under the animation group spin, stop reel by reel on the server's icons and light the prize lines (GameUIManager_12101100).
using UnityEngine;

namespace Game_12101100
{
    /// <summary>
    /// Not a MonoBehaviour, so Start and Update run only when the owner calls them: Start once to
    /// bind the icons, Update every frame.
    /// </summary>
    public class AnimationRollLogic
    {
        private const int REEL_COUNT = 5;           //转轴数
        /// <summary>
        /// Icons are stored row by row: index = row * 5 + reel, so reel 2 of row 1 is index 7.
        /// </summary>
        private const int ICON_COUNT = 15;          //图标数，每行5个，共3行
        private const float AUTO_SPIN_TIME = 1.0f;  //自动停止时的滚动时间
        private const float NORMAL_SPIN_TIME = 3.0f;//不按停止时的滚动时间
        private const float REEL_STOP_DELTA = 0.2f; //相邻转轴停止的间隔
        private const float LIGHT_TIME = 1.5f;      //连线点亮一次的时间

        private UISprite[] mIcons = new UISprite[ICON_COUNT];
        private GameObject[] mLights = new GameObject[ICON_COUNT];
        private UILabel mPointLabel;

        /// <summary>
        /// Holds the icons to stop on; InitAnimation, Update and CheckPrize all draw from it.
        /// </summary>
        private byte[] mPrize = new byte[ICON_COUNT];   //停止后显示的图标
        private bool mFreeGame;

        private bool mRunning;
        private bool mStopping;
        private float mRunTime;
        private float mStopTime;
        private int mStopReelCount;
        /// <summary>
        /// Keeps its value across spins until SetAutoStop changes it.
        /// </summary>
        private float mSpinTime = NORMAL_SPIN_TIME;
        /// <summary>
        /// -1 means no roll music is playing; PlayRollMusic and StopRollMusic use it as their
        /// guard.
        /// </summary>
        private int mRollMusicId = -1;

        /// <summary>
        /// 图标 Icon_0..Icon_14（行优先），每个图标下的 Light 为中奖光效
        /// </summary>
        public void Start(GameObject aniGroup)
        {
            for (int i = 0; i < ICON_COUNT; i++)
            {
                // Each Icon_i must exist with a Light child; if one is missing, the GetComponent
                // call below fails.
                Transform icon = aniGroup.transform.FindChild("Icon_" + i);
                mIcons[i] = icon.GetComponent<UISprite>();
                mLights[i] = icon.FindChild("Light").gameObject;
                mLights[i].SetActive(false);
            }
            mPointLabel = aniGroup.transform.FindChild("Label_Point").GetComponent<UILabel>();
            mPointLabel.gameObject.SetActive(false);
        }

        public void InitAnimation(byte[] initPrize)
        {
            // Copies exactly 15 bytes; a shorter array makes Array.Copy throw.
            System.Array.Copy(initPrize, mPrize, ICON_COUNT);
            for (int i = 0; i < ICON_COUNT; i++)
            {
                SetIcon(i, mPrize[i]);
            }
        }

        /// <summary>
        /// Only stores the result; the icons change when Update stops each reel. This must
        /// therefore run before StopRun or the spin timeout.
        /// </summary>
        public void SetPrize(byte[] animation, byte edictState, bool bFreeGame)
        {
            System.Array.Copy(animation, mPrize, ICON_COUNT);
            mFreeGame = bFreeGame;
        }

        /// <summary>
        /// bAutoStop：转轴很快自己停下（快速、挂机自动）；bNormalStop：回到正常的滚动时间
        /// </summary>
        public void SetAutoStop(bool bAutoStop, bool bNormalStop)
        {
            // bAutoStop wins when both flags are true; when both are false the current spin time
            // stays.
            if (bAutoStop)
            {
                mSpinTime = AUTO_SPIN_TIME;
            }
            else if (bNormalStop)
            {
                mSpinTime = NORMAL_SPIN_TIME;
            }
        }

        public void StartRun()
        {
            // Clears the lights and the point label left from the previous spin.
            StopAnimations();
            mRunning = true;
            mStopping = false;
            mRunTime = 0;
            mStopReelCount = 0;
            // Music can start only here, after mRunning is true, because PlayRollMusic checks it.
            PlayRollMusic();
        }

        /// <summary>
        /// 停止：各转轴依次停在结果上
        /// </summary>
        public void StopRun()
        {
            // Later calls are ignored, so mStopTime keeps the moment of the first stop.
            if (mRunning && !mStopping)
            {
                mStopping = true;
                mStopTime = mRunTime;
            }
        }

        public bool IsRunning()
        {
            return mRunning;
        }

        public void Update()
        {
            if (!mRunning)
            {
                return;
            }
            mRunTime += Time.deltaTime;
            // With the normal 3.0 s time, stopping starts on the first frame where the run time
            // reaches 3.0.
            if (!mStopping && mRunTime >= mSpinTime)
            {
                StopRun();
            }
            if (mStopping)
            {
                // Reel n stops once n * 0.2 s have passed since the stop: reel 0 at once, reel 4
                // at 0.8 s. The loop lets one long frame stop several reels.
                while (mStopReelCount < REEL_COUNT && mRunTime - mStopTime >= mStopReelCount * REEL_STOP_DELTA)
                {
                    for (int row = 0; row < ICON_COUNT / REEL_COUNT; row++)
                    {
                        // There are 15 / 5 = 3 rows, so stopping reel 2 sets icons 2, 7 and 12.
                        int index = row * REEL_COUNT + mStopReelCount;
                        SetIcon(index, mPrize[index]);
                    }
                    mStopReelCount++;
                }
                if (mStopReelCount >= REEL_COUNT)
                {
                    // Returning here skips the random pass below, so every reel keeps its result.
                    mRunning = false;
                    StopRollMusic();
                    return;
                }
            }
            //未停止的转轴滚动
            for (int i = 0; i < ICON_COUNT; i++)
            {
                // i % 5 gives the reel; reels below mStopReelCount have stopped and are left
                // alone.
                if (i % REEL_COUNT >= mStopReelCount)
                {
                    // The integer Random.Range excludes the upper bound, giving kinds 0 to
                    // ANIMATION_KIND_MAX - 1.
                    SetIcon(i, Random.Range(0, (int)AnimationKind.ANIMATION_KIND_MAX));
                }
            }
        }

        /// <summary>
        /// 滚动结束，确保图标为结果
        /// </summary>
        public void CheckPrize()
        {
            // Sets every icon to the result in one step, whatever state the reels were left in.
            for (int i = 0; i < ICON_COUNT; i++)
            {
                SetIcon(i, mPrize[i]);
            }
        }

        /// <summary>
        /// 点亮一条中奖线：lineAni[offset..offset+4] 为每个转轴上中奖图标的行号+1（0为不中）
        /// </summary>
        public void PlayLineAnimation(byte[] lineAni, int offset, byte prizeLine, int point, bool bPlay, bool bLoop)
        {
            // Lighting goes through LightIcons, the same path PlayCoinAnimation uses.
            LightIcons(lineAni, offset, point, bPlay);
        }

        /// <summary>
        /// 点亮铜钱图标
        /// </summary>
        public void PlayCoinAnimation(byte[] lineAni, int offset, int point, bool bPlay, bool bLoop)
        {
            LightIcons(lineAni, offset, point, bPlay);
        }

        public float GetLightAnimationDelta(int count)
        {
            // Three lines, for example, take 3 * 1.5 = 4.5 s.
            return count * LIGHT_TIME;
        }

        public void StopAnimations()
        {
            for (int i = 0; i < ICON_COUNT; i++)
            {
                if (null != mLights[i])
                {
                    mLights[i].SetActive(false);
                }
            }
            if (null != mPointLabel)
            {
                mPointLabel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 转轴滚动中时播放滚动音乐（彩池动画后恢复）
        /// </summary>
        public void PlayRollMusic()
        {
            // Does nothing when idle or already playing, so repeated calls do not stack tracks.
            if (!mRunning || 0 <= mRollMusicId)
            {
                return;
            }
            // Free games pick the free-spin track, and the id is kept so StopRollMusic stops
            // exactly this sound.
            mRollMusicId = GameUIManager_12101100.Instance.PlayMusic(mFreeGame ? MusicKind.MUSIC_FREESPIN_1 : MusicKind.MUSIC_SPIN_1, true);
        }

        private void StopRollMusic()
        {
            if (0 <= mRollMusicId)
            {
                GameUIManager_12101100.Instance.m_MusicPlay.StopGameSound(mRollMusicId);
                mRollMusicId = -1;
            }
        }

        private void LightIcons(byte[] lineAni, int offset, int point, bool bPlay)
        {
            // Each call clears earlier lights first, so one line shows at a time; with bPlay false
            // the call only clears.
            StopAnimations();
            if (!bPlay)
            {
                return;
            }
            for (int reel = 0; reel < REEL_COUNT; reel++)
            {
                // lineAni[offset + 3] = 2 lights row 1 of reel 3, which is icon 1 * 5 + 3 = 8.
                int row = lineAni[offset + reel];
                if (0 < row)
                {
                    mLights[(row - 1) * REEL_COUNT + reel].SetActive(true);
                }
            }
            // A point of zero or less leaves the label hidden, as cleared above.
            if (0 < point)
            {
                mPointLabel.text = point.ToString();
                mPointLabel.gameObject.SetActive(true);
            }
        }

        private void SetIcon(int index, int kind)
        {
            // The sprite name is the AnimationKind member name, so sprites must be named after the
            // members; a kind with no member uses its number as the name.
            mIcons[index].spriteName = ((AnimationKind)kind).ToString();
        }
    }
}
