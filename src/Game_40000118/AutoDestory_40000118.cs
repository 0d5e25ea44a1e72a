namespace Game_40000118{
/// <summary>
/// Destroys its own GameObject once delayTime seconds have passed.
/// </summary>
public class AutoDestory_40000118 : UnityEngine.MonoBehaviour
{
	public float delayTime = 100;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Counts down in real seconds every frame.
		delayTime -= UnityEngine.Time.deltaTime;
		if(delayTime<= 0)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}
}
}
