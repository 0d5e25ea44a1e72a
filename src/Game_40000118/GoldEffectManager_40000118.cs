/*
 * Spawns a row of pooled coin sprites at a fish's position and sends each one toward a target
 * position, after an optional delay. Both PlayGoldEffect overloads start the same coroutine. One
 * takes the coin count from the money point's FishBeilv, and the other takes an explicit value.
 * Each coin comes from the pool manager's gold spawn pool and is handed to
 * MoneyGold_40000118.Init, which moves it there and despawns it into the same pool. The instance
 * is found lazily with FindObjectOfType and cleared in OnDestroy, so a later lookup searches
 * again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game_40000118
{
    public class GoldEffectManager_40000118 : MonoBehaviour
    {
        private static GoldEffectManager_40000118 _instance;
        public static GoldEffectManager_40000118 Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = (GoldEffectManager_40000118)GameObject.FindObjectOfType(typeof(GoldEffectManager_40000118));
                }
                return _instance;
            }
        }


        public void PlayGoldEffect(Game_Fish.MoneyPoint moneyPoint)
        {
            StartCoroutine(CreateGoldEffect(moneyPoint.FishBeilv, moneyPoint));
        }


        public void PlayGoldEffect(Game_Fish.MoneyPoint moneyPoint, float wait_time, int _beilv)
        {
            StartCoroutine(CreateGoldEffect(_beilv, moneyPoint, wait_time));
        }

        IEnumerator CreateGoldEffect(int moneyNum, Game_Fish.MoneyPoint moneyPoint, float _wait_time = 0f)
        {
            yield return new WaitForSeconds(_wait_time);

            bool isFiveAsset = false;
            // Counts of 10 or more switch to the larger coin asset and are reduced with integer
            // division: 23 gives 4 coins, and 100 gives 20, which is then capped at 12. Counts
            // below 10 spawn that many small coins, and zero or less spawns none.
            if (moneyNum >= 10)
            {
                moneyNum = (int)Mathf.Ceil(moneyNum / 5);
                moneyNum = moneyNum > 12 ? 12 : moneyNum;
                isFiveAsset = true;
            }

            for (int j = 0; j < moneyNum; j++)
            {
                //生成金币
                int distance = 0;
                Transform moneyTrans;
                if (isFiveAsset)
                {
                    moneyTrans = GamePoolManager_40000118.Instance.Money5Assets;
                    // The offsets centre the row on the fish along x: 4 large coins at spacing 70
                    // land at -140, -70, 0 and 70.
                    distance = 70 * j - moneyNum * 70 / 2;
                }
                else
                {
                    moneyTrans = GamePoolManager_40000118.Instance.Money1Assets;
                    distance = 50 * j - moneyNum * 50 / 2;
                }
                Transform moneyGoTrans = GamePoolManager_40000118.Instance.GoldSpawnPool.Spawn(moneyTrans);
                moneyGoTrans.localScale = Vector3.one;
                moneyGoTrans.localPosition = new Vector3(moneyPoint.FishPos.x + distance, moneyPoint.FishPos.y, 0);
                moneyGoTrans.GetComponent<MoneyGold_40000118>().Init(new Vector3(moneyPoint.TargetPos.x, moneyPoint.TargetPos.y, 0), true);
            }
            yield return null;
        }

        void OnDestroy()
        {
            _instance = null;
        }
    }
}
