/*
 * Plays a multi-stage bomb sequence. For each entry in the formation list, it spawns 40 fish
 * around its own position in five waves of eight, explodes, and kills the fish that the entry
 * marks. It then tweens to another slot and repeats. Show stores the hit data and starts
 * ShowFirst, which waits two seconds before the first stage. Each later stage begins when the
 * position tween finishes and calls ShowNext. Every stage runs CreateFishZhen and then Bomb, which
 * share _curZhenItem and _curFishList. After the last entry, the completion callback runs once and
 * the object destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game_42000116
{
    /// <summary>
    /// 召唤龙王
    /// </summary>
    public class ZDXBombAnim_42000116 : MonoBehaviour
    {
        public delegate void CompleteCallBack();

        public UISprite ZDXSprite;
        public TweenScale ZDXQuanTS;
        public UISprite NumTipBgSprite;
        public TweenScale NumTipTS;
        public UILabel NumTipTxt;
        public TweenPosition ThisTP;
        public TweenScale ThisTS;
        /// <summary>
        /// 当前爆炸次数
        /// </summary>
        private int _curIndex;
        private CompleteCallBack _callBack;
        private CMD_S_HitLhzdxFish _hitFish;
        private List<stLhzdxZhenItem> _zhenList;
        private stLhzdxZhenItem _curZhenItem;
        private UIPlayerGroup_42000116 _playerGroup;
        private int _gunRate;
        private int _posIndex;
         /// <summary>
         /// Holds the fish created for the current stage, in creation order, so each list position
         /// lines up with a kill-flag slot.
         /// </summary>
         private List<Fish_42000116> _curFishList = new List<Fish_42000116>();
         /// <summary>
         /// Jump targets are the center and four corners, chosen in a cycle through _posIndex.
         /// </summary>
         private Vector3[] _posArray = new Vector3[]
         {
             new Vector3(0,0),
             new Vector3(-284,160),
             new Vector3(284,-160),
             new Vector3(-284,-160),
             new Vector3(284,160)
         };

        private void Start()
        {

        }
        private void Update()
        {
        }
        public void Show(CMD_S_HitLhzdxFish hitFish,List<stLhzdxZhenItem> zhenList, CompleteCallBack callBack)
        {
            // The shooter's chair is mapped to a local seat index to find the player group that
            // collects the gold.
            int localIndex = GameManager_42000116.Instance.GetFishPlayerDirection(hitFish.btChairID);
            _hitFish = hitFish;
            _zhenList = zhenList;
            _callBack = callBack;
            _playerGroup = GameUIManager_42000116.Instance.PlayerGroups[localIndex];
            // The gun rate is the configured value for the hit's cannon level index. It multiplies
            // each killed fish's base multiple.
            _gunRate = GameManager_42000116.Instance.ConfigData.nCannonLevelValList[_hitFish.btCannonLevelIndex];
            // Each finished jump tween starts the next stage.
            ThisTP.SetOnFinished(ShowNext);
            // The starting side sets the first jump target: from the right it goes to slot 1
            // (-284,160), otherwise to slot 2 (284,-160).
            if (transform.localPosition.x > 0)
            {
                _posIndex = 1;
            }
            else
            {
                _posIndex = 2;
            }
            StartCoroutine(ShowFirst());
        }
        private IEnumerator ShowFirst()
        {
            SetSpriteDepth(1000);
            ZDXQuanTS.ResetToBeginning();
            ZDXQuanTS.enabled = true;
            ZDXQuanTS.gameObject.SetActive(true);
            _curIndex = 1;
            NumTipTxt.text = _curIndex.ToString();
            // Only the first stage waits here, and later stages start as soon as their jump ends.
            yield return new WaitForSeconds(2);
            yield return StartCoroutine(CreateFishZhen());
            Bomb();
            ZDXQuanTS.gameObject.SetActive(false);
            // _curIndex counts stages from 1. With three entries, the sequence jumps after stages
            // 1 and 2 and ends after stage 3.
            if (_curIndex < _zhenList.Count)
            {
                Jump();
            }
            else
            {
                if (_callBack != null)
                {
                    _callBack();
                }
                _callBack = null;
                Destroy(gameObject);
            }
        }
        private void ShowNext()
        {
            StartCoroutine(ShowOnce());
        }
        private IEnumerator ShowOnce()
        {
            SetSpriteDepth(1000);
            ZDXQuanTS.ResetToBeginning();
            ZDXQuanTS.enabled = true;
            ZDXQuanTS.gameObject.SetActive(true);
            _curIndex++;
            NumTipTxt.text = _curIndex.ToString();
            yield return StartCoroutine(CreateFishZhen());
            Bomb();
            ZDXQuanTS.gameObject.SetActive(false);
            if (_curIndex < _zhenList.Count)
            {
                Jump();
            }
            else
            {
                if (_callBack != null)
                {
                    _callBack();
                }
                _callBack = null;
                Destroy(gameObject);
            }
        }
        private void Jump()
        {
            // The sprites draw at depth 2500 during a jump and return to 1000 when the next stage
            // starts.
            SetSpriteDepth(2500);
            ThisTS.ResetToBeginning();
            ThisTS.enabled = true;
            ThisTP.from = transform.localPosition;
            // Slots are taken modulo 5, so starting from slot 1 the jumps go to slots 1, 2, 3, 4,
            // 0, and so on.
            ThisTP.to = _posArray[_posIndex % 5];
            ThisTP.ResetToBeginning();
            ThisTP.enabled = true;
            _posIndex++;
        }
        private void SetSpriteDepth(int depth)
        {
            ZDXSprite.depth = depth;
            // The number background and label draw one and two layers above the main sprite.
            NumTipBgSprite.depth = depth + 1;
            NumTipTxt.depth = depth + 2;
        }
        private void Bomb()
        {
            //播放爆炸特效
            FishManager_42000116.Instance.playtexiao(GamePoolManager_42000116.Instance.ZDXFirePrefab, transform.localPosition);
            //震屏
            GameUIManager_42000116.Instance.ShakeControl.Shake();
            //播放音效
            AudioManager_42000116.Instance.PlayBomb();

            float time = 2;

            // Kill flag i refers to the i-th fish created in CreateFishZhen, so this loop depends
            // on the 5 × 8 creation order. A flag of 1 marks a kill.
            for (int i = 0; i < 40; i++)
            {
                if (_curZhenItem.btKilledByBomb[i] ==1)
                {
                    Fish_42000116 fish = _curFishList[i];
                    // A null or destroyed fish is skipped.
                    if (fish)
                    {
                        // Fish kinds are 1-based, so kind 3 reads entry 2. The shown gain is the
                        // base multiple times the gun rate, for example 20 × 100 = 2000.
                        int  baseRate = GameManager_42000116.Instance.ConfigData.fishTypeBaseMul[fish.FishData.btFishKind - 1].nBaseMultiple;
                        //鱼非正常死亡 播放鱼死亡动画
                        fish.PlayDeadAnimation();
                        //显示死亡倍数
                        fish.ShowGoldNum(baseRate * _gunRate, -1, false, false, 1000);

                        //播放金钱动画
                        Vector3 fishLocalPos = fish.GetFishLocalPosition();
                        // The same time value, 2, is passed both to the coin coroutine and to fish
                        // removal.
                        Game_Fish.MoneyPoint tmpMoneyPoint = new Game_Fish.MoneyPoint();
                        tmpMoneyPoint.FishPos = fishLocalPos;
                        tmpMoneyPoint.TargetPos = _playerGroup.Trans_Center.position;
                        tmpMoneyPoint.FishBeilv = baseRate;
                        // The coroutine runs on the fish manager, so it keeps going after this
                        // object destroys itself at the end of the sequence.
                        FishManager_42000116.Instance.StartCoroutine(
                            FishManager_42000116.Instance.CreateMoneyGold(tmpMoneyPoint, time, false, false)
                            );
                        //直接隐藏 方便移动
                        FishManager_42000116.Instance.DestroyFish(fish, time);
                    }
                }
            }
            // The list stays empty until the next CreateFishZhen replaces it.
            _curFishList.Clear();
        }
        private IEnumerator CreateFishZhen()
        {
            // Stage n uses formation entry n - 1.
            int tmpIndex = _curIndex - 1;
            _curZhenItem = _zhenList[tmpIndex];
            _curFishList = new List<Fish_42000116>();
            Vector3 pos = transform.localPosition;
            int index = 0;
            // Five waves of eight fish, 0.2 seconds apart, make a formation last about one second.
            // index runs from 0 to 39 across them.
            for (int i = 0; i < 5; i++)
            {
                
                for (int k = 0; k < 8; k++)
                {
                    // Each fish gets a two-point path from the center to a point 10 units away in
                    // direction k.
                    List<Game_Fish.FishPoint> fishPointList = new List<Game_Fish.FishPoint>();
                    Game_Fish.FishPoint fishPoint = new Game_Fish.FishPoint();
                    fishPoint.MovePoint = pos;
                    fishPoint.MoveSpeed = 1;
                    fishPointList.Add(fishPoint);
                    fishPoint = new Game_Fish.FishPoint();
                    fishPoint.MovePoint = GetOffsetPos(pos,k); ;
                    fishPointList.Add(fishPoint);
                    CMD_S_FishTrace fishData = new CMD_S_FishTrace();
                    fishData.btFishKind = _curZhenItem.btArrFishKind[index];
                    fishData.dwFishID = _curZhenItem.dwArrFishID[index];
                    fishData.nInitCount = 2;
                    // Results are added in creation order, which keeps each list position aligned
                    // with its kill-flag slot.
                    _curFishList.Add(FishManager_42000116.Instance.CreateFish(fishData, fishPointList, 0, true, true, true, false));
                    index++;
                }
                yield return new WaitForSeconds(.2f);
            }
        }
        /// <summary>
        /// Direction 0 is left, and directions 1 to 7 step counterclockwise in y-up coordinates
        /// through down-left, down, down-right, right, up-right, up and up-left. Any other value
        /// returns pos unchanged.
        /// </summary>
        private Vector3 GetOffsetPos(Vector3 pos,int direct)
        {
            Vector3 newPos = pos;
            switch (direct)
            {
                case 0:
                    newPos += new Vector3(-10, 0, 0);
                    break;
                case 1:
                    newPos += new Vector3(-10, -10, 0);
                    break;
                case 2:
                    newPos += new Vector3(0, -10, 0);
                    break;
                case 3:
                    newPos += new Vector3(10, -10, 0);
                    break;
                case 4:
                    newPos += new Vector3(10, 0, 0);
                    break;
                case 5:
                    newPos += new Vector3(10, 10, 0);
                    break;
                case 6:
                    newPos += new Vector3(0, 10, 0);
                    break;
                case 7:
                    newPos += new Vector3(-10, 10, 0);
                    break;
            }
            return newPos;
        }
    }
}
