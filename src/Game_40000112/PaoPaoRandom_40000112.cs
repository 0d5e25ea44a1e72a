/*
 * Once the bubble particle system stops playing, it moves to a random local spot and toggles the
 * object off and on to play again.
 */
using UnityEngine;
namespace Game_40000112
{
    /// <summary>
    /// 鱼泡泡随机
    /// </summary>
    public class PaoPaoRandom_40000112 : MonoBehaviour
    {
        private ParticleSystem _ps;

        private void Start()
        {
            _ps = GetComponent<ParticleSystem>();
        }

        private void Update()
        {
            if (!_ps.isPlaying)
            {
                // Random.Range with int arguments excludes the maximum, so x spans -500..499 and y
                // spans -300..249.
                int x = Random.Range(0, 1000) - 500;
                int y = Random.Range(0, 550) - 300;
                transform.localPosition = new Vector3(x, y, transform.localPosition.z);

                gameObject.SetActive(false);
                gameObject.SetActive(true);
            }
        }
    }
}
