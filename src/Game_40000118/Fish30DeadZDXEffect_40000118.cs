/*
 * Moves a bomb marker to a series of random screen spots and explodes it at each one, for a total
 * number of hops given by `InitData`. `InitData` must run first. It hooks the tween's finish
 * callback and schedules `StartMove` after 3 seconds. After that, `StartMove` and `MoveEndHandler`
 * alternate, with `Invoke` adding a 1 second gap between hops. On the local player's group, each
 * explosion sends the server the ids of visible live fish within 400 units. After the last hop,
 * the score reward is shown and the object destroys itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Game_40000118
{
    public class Fish30DeadZDXEffect_40000118 : MonoBehaviour
    {
        public UILabel countTxt;
        public TweenPosition thisTP;

        private int _curCount;
        private int _totalCount;
        private UIPlayerGroup_40000118 _playerGroup;
        private int _score;
         void Start()
        {
        }
         void Update()
        {          
        }

        public void InitData(int totalCount, UIPlayerGroup_40000118 playerGroup, int score)
        {
            _totalCount = totalCount;
            _playerGroup = playerGroup;
            _score = score;
            // The label already shows 1 while `_curCount` is 0, because the first `StartMove`
            // raises the count to 1 before it redraws the label.
            this.countTxt.text = "1";
            _curCount = 0;
            thisTP.SetOnFinished(MoveEndHandler);
            Invoke("StartMove", 3f);
        }

        private void StartMove()
        {
            _curCount++;
            countTxt.text = _curCount.ToString();
            // Each hop starts from wherever the previous hop ended.
            thisTP.from = transform.localPosition;
            thisTP.to = GetNextBombPos();
            // Rewinding is needed so the tween replays from the new `from` value instead of
            // staying at its finished state.
            thisTP.ResetToBeginning();
            thisTP.PlayForward();
        }

        private void MoveEndHandler()
        {
            // 播放爆炸效果
            FishManager_40000118.Instance.playtexiao(transform.position, "Particle_HJLP_BigBoom");

            if (_playerGroup.IsMyGroup)
            {
                // 播放爆炸声音
                AudioManager_40000118.Instance.PlayEffectFish30_Bomb();

                // 检察附近鱼，并发送指令
                System.Collections.Generic.Dictionary<UInt32, Fish_40000118> allFish = FishManager_40000118.Instance.FishList;
                var localPos = transform.localPosition;
                // The z value is cleared here and for each fish, because the marker sits at z
                // -2000, so only distance in the screen plane is compared.
                localPos.z = 0;
                // Squared distances are compared to avoid a square root: a radius of 400 gives a
                // threshold of 160000.
                var distanceSqrMagnitude = Mathf.Pow(400, 2);
                List<UInt32> hitFishIdList = new List<uint>();
                foreach (var item in allFish.Values)
                {
                    if (!item.IsCanSeen || item.IsDead)
                    {
                        continue;
                    }
                    Vector3 fishLocalPos = item.GetFishLocalPosition();
                    fishLocalPos.z = 0;
                    var fishDistanceSqrMagnitude = (fishLocalPos - localPos).sqrMagnitude;
                    if (fishDistanceSqrMagnitude < distanceSqrMagnitude)
                    {
                        hitFishIdList.Add(item.FishData.dwFishID);
                    }
                }

                CMD_C_PartBombKilledList cmd = new CMD_C_PartBombKilledList();
                cmd.btFishKind = 30;
                cmd.dwBombFishID = 3;
                cmd.nListCount = (short)hitFishIdList.Count;
                // Each fish id is a 32-bit value packed as 4 bytes in `BitConverter`'s machine
                // byte order; for example, three ids fill 12 bytes at offsets 0, 4 and 8.
                byte[] fishIdBytes = new byte[hitFishIdList.Count * 4];
                int offset = 0;
                foreach (var item in hitFishIdList)
                {
                    byte[] itemBytes = BitConverter.GetBytes(item);
                    Array.Copy(itemBytes, 0, fishIdBytes, offset * 4, 4);
                    offset++;
                }
                byte[] cmdBytes = DataParse.StructToBytes(cmd);
                // The message is the struct bytes followed by the id bytes, and `nListCount` tells
                // how many ids follow. When no fish are hit, only the header is sent, with a count
                // of 0.
                byte[] sendData = new byte[cmdBytes.Length + fishIdBytes.Length];
                Array.Copy(cmdBytes, 0, sendData, 0, cmdBytes.Length);
                Array.Copy(fishIdBytes, 0, sendData, cmdBytes.Length, fishIdBytes.Length);

                GameManager_40000118.Instance.SendGameData(sendData, 180, 268435469);
            }

            // With a total of 3, the hops count 1, 2 and 3, and the reward and teardown happen
            // after the third explosion.
            if (_curCount >= _totalCount)
            {
                // 播放增加的金币
                _playerGroup.ShowMoneyRewardEffect(_score);

                Destroy(gameObject);
            }
            else
            {
                Invoke("StartMove", 1f);
            }
        }

        private Vector3 GetNextBombPos()
        {
            // `Random.Range` with ints excludes the maximum, so x falls in -400..399 and y in
            // -250..249.
            var xR = UnityEngine.Random.Range(0, 800) - 400;
            var yR = UnityEngine.Random.Range(0, 500) - 250;
            return new Vector3(xR, yR, -2000);
        }
    }
}
