/*
 * Spawns child fish from a moving boss. Each Update it converts a birth-point child into
 * fish-parent space. When that point is on screen (margin -40) and more than 200 units from the
 * last spawn spot, it takes the next numbered batch from the dictionary given to InitData and
 * creates one fish per entry. Each fish gets a two-point path from the spawn spot to its
 * configured screen position. The batch counter starts at 1 and advances at every spawn spot, even
 * when the dictionary has no batch for that number.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game_42000116
{
    public class Fish25CreateFish07_42000116 : MonoBehaviour
    {
        Transform _bornPos;
        Dictionary<int, List<stDlxChildTracePoint>> _fish07DataDic;

        Vector3 _fishBoss25CreateFish07Pos = Vector3.zero;
        int _fishBoss25CreateFish07Index = 0;

        void Start()
        {
            _bornPos = transform.GetChild(2).GetChild(0);
        }

        void Update()
        {
            Vector3 bornPos = GameUIManager_42000116.Instance.Parent_Fish.InverseTransformPoint(_bornPos.position);
            if (GameManager_42000116.Instance.IsInScreen(bornPos, -40))
            {
                // The first comparison is against the Vector3.zero set by InitData. A birth point
                // within 200 units of the origin therefore waits until it moves farther away.
                if (Vector3.Distance(bornPos, _fishBoss25CreateFish07Pos) > 200)
                {
                    _fishBoss25CreateFish07Pos = bornPos;
                    List<stDlxChildTracePoint> childTracePointList = null;
                    if (_fish07DataDic.TryGetValue(_fishBoss25CreateFish07Index, out childTracePointList))
                    {
                        for (int j = 0, jMax = childTracePointList.Count; j < jMax; j++)
                        {
                            this.Boss25CreateFish07(childTracePointList[j]);
                        }
                    }
                    _fishBoss25CreateFish07Index++;
                }
            }
        }

        void Boss25CreateFish07(stDlxChildTracePoint fish07Data)
        {
            CMD_S_FishTrace fishTrace = new CMD_S_FishTrace();
            fishTrace.btFishKind = fish07Data.btFishKind;
            // Kinds 26 and 27 get group value 7; other kinds keep the default.
            if (fish07Data.btFishKind == 26 || fish07Data.btFishKind == 27)
            {
                fishTrace.FishKindGroup1 = 7;
            }
            fishTrace.dwFishID = fish07Data.dwFishID;
            fishTrace.iBaseMul = 0;
            fishTrace.nInitCount = 2;

            List<Game_Fish.FishPoint> fishPointList = new List<Game_Fish.FishPoint>();
            Game_Fish.FishPoint fishPointData = new Game_Fish.FishPoint();
            fishPointData.MovePoint = _fishBoss25CreateFish07Pos;
            // The trace speed is scaled by 0.01, so nSpead 250 gives 2.5. Both points use the same
            // speed.
            fishPointData.MoveSpeed = fish07Data.tracePointInfo.nSpead * 0.01f;
            fishPointList.Add(fishPointData);
            fishPointData = new Game_Fish.FishPoint();
            // The second point is the trace's initial screen coordinate mapped into game space, so
            // the fish swims from the boss toward it.
            fishPointData.MovePoint = GameManager_42000116.Instance.ScreenPointToRealPoint(fish07Data.tracePointInfo.nInitX, fish07Data.tracePointInfo.nInitY, true);
            fishPointData.MoveSpeed = fish07Data.tracePointInfo.nSpead * 0.01f;
            fishPointList.Add(fishPointData);

            FishManager_42000116.Instance.CreateFish(fishTrace, fishPointList, 0, true, true, false, false);
        }

        /// <summary>
        /// Must run before the first Update, because Update reads the dictionary without a null
        /// check. Resets the counter to 1 and the last spawn spot to zero.
        /// </summary>
        public void InitData(Dictionary<int, List<stDlxChildTracePoint>> fish07DataDic)
        {
            _fish07DataDic = fish07DataDic;
            _fishBoss25CreateFish07Index = 1;
            _fishBoss25CreateFish07Pos = Vector3.zero;
        }
    }
}
