namespace Game_40000118{
public class UISpriteMove_40000118 : UnityEngine.MonoBehaviour {
	public float speed = 0.1f;
	public float spriteWidth = 2048f;
	// Use this for initialization
	void OnEnable () {
		this.transform.localPosition = new UnityEngine.Vector3(-568f,0f,0f);
	}
	
	// Update is called once per frame
	void Update () {
		// The step is speed times 2048 units per second. For example, speed 0.1 moves left about
		// 204.8 units per second.
		float offset = speed * UnityEngine.Time.deltaTime * 2048f;
		this.transform.localPosition -= new UnityEngine.Vector3(offset,0f,0f);
	}
}
}
