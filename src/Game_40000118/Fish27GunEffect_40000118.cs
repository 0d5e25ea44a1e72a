/*
 * Holds the running score of the Fish27 bonus, shared by its small fish, and finishes the bonus
 * when the last fish returns. InitScore sets the score and a count of three; AddScore updates the
 * label, and EYuEndHandler lowers the count.
 */
using UnityEngine;
namespace Game_40000118
{
	public class Fish27GunEffect_40000118 : MonoBehaviour
	{
		public UILabel scoreTxt;

		private int _score;

		private int _eyuCount;

		private void Start()
		{
		}

		private void Update()
		{
		}

		public void InitScore(int score)
		{
			_score = score;
			// Three returns are expected; without InitScore the count is 0, so the first return
			// ends the bonus.
			_eyuCount = 3;
			scoreTxt.text = _score.ToString();
		}

		public void AddScore(int score)
		{
			_score += score;
			scoreTxt.text = _score.ToString();
		}

		public void EYuEndHandler(Vector3 pos, bool isMine, UIPlayerGroup_40000118 playerGroup, int totalScore)
		{
			_eyuCount--;
			// On the last return it plays the finish particles, shows the total reward, unlocks
			// the owner's controls and destroys itself.
			if (_eyuCount <= 0)
			{
				FishManager_40000118.Instance.playtexiao(pos, "Particle_EY1");
				FishManager_40000118.Instance.playtexiao(pos, "Particle_EY2");
				FishManager_40000118.Instance.StartCoroutine(FishManager_40000118.Instance.PlayTeXiaoDelay(pos, "EY1_Group", 0.6f));
				playerGroup.ShowMoneyRewardEffect(totalScore);
				if (isMine)
				{
					GameUIManager_40000118.Instance.EnableShotGun();
					GameUIManager_40000118.Instance.EnableChangeGunRate();
					GameUIManager_40000118.Instance.EnableCanUseLockFish();
					GameUIManager_40000118.Instance.EnableAutoUpdateScore(true);
				}
				Object.Destroy(base.gameObject);
			}
		}
	}
}
