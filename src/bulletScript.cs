/*
 * Flies a bullet in slow motion from the gun to a hit point. The camera starts at the bullet and
 * eases back to its set offset. The time scale starts at times and creeps up each frame. On
 * arrival it returns to 1, the target's car is stopped, a death animation and fireworks play, the
 * bullet is hidden, and the camera orbits the target. Three seconds later the target and the
 * bullet are destroyed and canvas is shown.
 */
using UnityEngine;
using System.Collections;

public class bulletScript : MonoBehaviour {

	public Vector3 speed;
	public Vector3 target;
	public Transform targetGO;
	public float rotSpeed;
	public float times;
	public GameObject fireworks;
	public GameObject canvas;
	public GameObject mCam;
	private bool isHit;
	private bool once;
	private Vector3 originalCamPOS;
	// Use this for initialization
	void Start () {
		canvas.SetActive(false);
		fireworks.SetActive(false);
		Time.timeScale=times;
		originalCamPOS=mCam.transform.localPosition;
		mCam.transform.localPosition=Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
	
		mover();
		rotator();
		cameraRotator();
		cameraMover();
	
		Time.timeScale+=.0001f;
	
	}
	void mover(){
	
		// The step size scales with Time.deltaTime, so the lowered time scale slows the bullet as
		// well.
		transform.position=Vector3.MoveTowards(transform.position,target,Time.deltaTime*10000);
		if(Vector3.Distance(transform.position,target)<.1f){
			Time.timeScale=1;
			targetGO.GetComponent<carMovementScript>().carSpeed.z=0;
			deathAnim(targetGO.gameObject);
			isHit=true;
			GetComponent<MeshRenderer>().enabled=false;
			StartCoroutine(dyingCo(targetGO.gameObject));
		}
	
	
	
	}
	/// <summary>
	/// Name matching picks the clip, and a name matching none of them still gets fireworks; the
	/// once flag limits all of this to the first call.
	/// </summary>
	void deathAnim(GameObject other){
	if(!once){
	if(other.name.Contains("BEAR")){
			other.animation.Play("4LegsDeath");
		}else if(other.name.Contains("GOAT")){
			other.animation.Play("death");
		}else if(other.name.Contains("WOLF")|| other.name.Contains("LION")|| other.name.Contains("RHINOCEROS")|| other.name.Contains("ELEPHANT")|| other.name.Contains("STAG")|| other.name.Contains("ZEBRA")|| other.name.Contains("HIPPOPOTAMUS")){
			other.animation.Play("death");	
		}
		fireworks.SetActive(true);
		once=true;
		}
	}
	void cameraMover(){
		if(!isHit){
			mCam.transform.localPosition=Vector3.MoveTowards(mCam.transform.localPosition,originalCamPOS,Time.deltaTime*30000);
		}
	}
	void cameraRotator(){
		if(!isHit){
			
		}else{
		// Turns half a degree per frame around the target's up axis.
		mCam.transform.RotateAround(targetGO.position,targetGO.up,.5f);
		}
	}
	void rotator(){
		transform.LookAt(targetGO);
	}
	
	IEnumerator dyingCo(GameObject other){
	yield return new WaitForSeconds(3);
	Destroy(other);
	canvas.SetActive(true);
	Destroy(gameObject);
	}
}
