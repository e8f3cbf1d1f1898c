using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Applies a constant local force each physics step and records the device accelerometer.
/// </summary>
public class newAccScript : MonoBehaviour {

	public Vector3 forwardForce;
	public Vector3 accelerometer;
	public Slider x;
	public Slider y;
	public Slider z;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	rigidbody.AddRelativeForce(forwardForce);
	accelerometer=Input.acceleration;
	// Time.time is past 1 after a second, so this logs 10 from then on.
	Debug.Log(Mathf.Lerp(0,10,Time.time));
	}
}
