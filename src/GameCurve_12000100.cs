/*
 * Moves the object along a launched arc: a fixed velocity of length Power, tilted Angle degrees
 * about Z from up, plus a downward velocity that grows with elapsed time.
 */
using UnityEngine;

public class GameCurve_12000100 : MonoBehaviour
{
	private Vector3 MoveSpeed;

	private float dTime;

	private Vector3 GritySpeed = Vector3.zero;

	public float Power = 3f;

	public float Angle = 30f;

	private float Gravity = -11f;

	public GameCurve_12000100()
	{
	}

	// Use this for initialization
	private void Start()
	{
		this.MoveSpeed = Quaternion.Euler(new Vector3(0f, 0f, this.Angle)) * Vector3.up * this.Power;
	}

	// Update is called once per frame
	private void Update()
	{
		// dTime holds the total time since the first frame, so after 0.5 s the downward speed is
		// -11 × 0.5 = -5.5 units per second.
		this.GritySpeed.y = this.Gravity * (this.dTime += Time.deltaTime);
		this.transform.Translate(this.MoveSpeed * Time.deltaTime);
		this.transform.Translate(this.GritySpeed * Time.deltaTime);
	}
}
