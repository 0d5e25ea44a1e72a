public class TestFollowTarget : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform FollowTarget;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void LateUpdate()
	{
		var targetPos = FollowTarget.position;
		// Follows the target's x and y but pins z at 0.
		targetPos.z= 0;
		transform.position = targetPos;
	}
}
