/*
 * Each frame its particle system is not playing, moves the object to a random local x from -500 to
 * 499 and y from -300 to 249, then toggles it inactive and active.
 */
using UnityEngine;

namespace Game_42000116
{
	public class PaoPaoRandom_42000116 : MonoBehaviour 
	{

		private ParticleSystem _ps;

		void Start () 
		{
			_ps = GetComponent<ParticleSystem>();		
		}
		
	
		void Update ()
		{
			
			if (!_ps.isPlaying )
			{
				int x = Random.Range(0,1000) - 500;
				int y = Random.Range(0,550) - 300;
				transform.localPosition = new Vector3(x,y, transform.localPosition.z);
				gameObject.SetActive(false);
				gameObject.SetActive(true);
			}
		}
	}
}
