/*
 * Scrolls a background left at speed × 2048 units per second, wrapping back once it passes one
 * sprite width beyond its start at x = -568.
 */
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
		float offset = speed * UnityEngine.Time.deltaTime * 2048f;
		UnityEngine.Vector3 pos = this.transform.localPosition - new UnityEngine.Vector3(offset,0f,0f);
		if (spriteWidth > 0f && pos.x <= -568f - spriteWidth) {
			// Example with width 2048 and x -2620: floor(2052/2048) = 1, so x becomes -572.
			pos.x += spriteWidth * UnityEngine.Mathf.Floor((-568f - pos.x) / spriteWidth);
		}
		this.transform.localPosition = pos;
	}
}
}
