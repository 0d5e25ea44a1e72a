/*
 * Shakes the object in its local x and y with an amplitude that shrinks linearly to zero over a
 * set time, then snaps it back to the local origin.
 */
using UnityEngine;
/// 此类功能是震荡镜头
public class CameraShake : MonoBehaviour {
	private Vector3 originPosition;
	private Quaternion originRotation;
	private float shake_decay;
	private float shake_intensity;
	
	private float setShake;
	private float shake = 0F;
	private bool shakeSwitch = false;
	
	private float shakeTime;
	private float shakeRate;
	void Start () {
		setShake = shake;
	}
	void Update () {
		if(shakeTime > 0){
			shakeTime -= Time.deltaTime;
			shake -= shakeRate * Time.deltaTime;
			transform.localPosition = new Vector3(Random.Range(0.0F, shake * 2) - shake, Random.Range(0.0F, shake * 2) - shake, transform.position.z);
			if(shakeTime <= 0){
				transform.localPosition = Vector3.zero;
			}
		}
	}
	/// <summary>
	/// Amplitude 20 over 2 seconds gives a decay of 10 per second.
	/// </summary>
	public void Shake(){
		shakeTime = 2.0f;
		shake = 20.0f;
		shakeRate = shake / shakeTime;
	}
}
