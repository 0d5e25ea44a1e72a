/*
 * Keeps a bubble particle effect going at random places. Whenever the system stops, it moves to a
 * random local x in -500..499 and y in -300..249, and its object is switched off and on.
 */
using UnityEngine;

namespace Game_40000118
{
    public class PaoPaoRandom_40000118 : MonoBehaviour
    {

        private ParticleSystem _ps;
        void Start()
        {
            _ps = GetComponent<ParticleSystem>();
        }

        // Update is called once per frame
        void Update()
        {
            if (!_ps.isPlaying)
            {
                int x = Random.Range(0, 1000) - 500;
                int y = Random.Range(0, 550) - 300;
                transform.localPosition = new Vector3(x, y, transform.localPosition.z);
                gameObject.SetActive(false);
                gameObject.SetActive(true);
            }
        }
    }
}
