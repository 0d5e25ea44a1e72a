// Replaces the iTween asset: MoveTo slides an object to a world position over the following frames.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float duration, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.GetComponent<iTween>();
		if (tween == null)
			tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.duration = time;
		tween.elapsed = 0f;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		transform.position = Vector3.Lerp(from, to, t);
		if (t >= 1f)
			Destroy(this);
	}
}
