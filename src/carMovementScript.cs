/*
 * Drives a vehicle toward a waypoint. Start gathers the objects tagged nodeName and targets the
 * nearest. Each physics step then optionally accelerates, moves by carSpeed in local space, yaws
 * toward the target and, for arial objects, pins the height. setTarget moves the old target into
 * previous.
 */
using UnityEngine;

public class carMovementScript : MonoBehaviour {
	public GameObject[] nodes;
	public float rotSpeed;
	public Vector3 carSpeed;
	public string nodeName;
	public GameObject previous;
	public GameObject target;
	public bool arial;
	public bool isCar;
	private float originalY;
	private bool accelerate;
	private Vector3 t;
	// Use this for initialization
	void Start () {
	nodes=GameObject.FindGameObjectsWithTag(nodeName);
	oneTimeTargetFinder();
	
	if(arial){
	originalY=transform.position.y;
	}
	
	}
	
	void oneTimeTargetFinder(){
	
		float mindist=Mathf.Infinity;
		int counter=0;	
		for(int i=0;i<nodes.Length;i++){
			// Using <= lets later nodes win ties.
			if(Vector3.Distance(transform.position,nodes[i].transform.position)<=mindist){
				counter=i;
				mindist=Vector3.Distance(transform.position,nodes[i].transform.position);
			}
		
		}
		target=nodes[counter];
		previous=nodes[counter];
	
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(isCar){
		accelerationFunc();
		}
		mover();
		rotator();
		clamper();
	}
	void accelerationFunc(){
		if(accelerate){
		// Speed rises 0.001 per step to a 0.2 cap and falls 0.002 per step to 0. From rest it
		// takes 200 steps to reach top speed and 100 steps to stop.
		if(carSpeed.z>=.2f){carSpeed.z=.2f;}else{
		carSpeed.z+=.001f;}
		}else{
		
		if(carSpeed.z<=0){
			carSpeed.z=0;
		}else{
		carSpeed.z-=.002f;
		}
		}
		
	
	}
	void clamper(){
	if(arial){
	t=transform.position;
	// Equal bounds pin y to its starting height.
	t.y=Mathf.Clamp(t.y,originalY,originalY);
		transform.position=t;
	}
	
	}
	void mover(){
		transform.Translate(carSpeed);
	}
	void rotator(){
	
		Vector3 rel=target.transform.position-transform.position;
		rel.y=0;
		Quaternion rotation=Quaternion.LookRotation(rel);
		transform.rotation=Quaternion.Slerp(transform.rotation, rotation, rotSpeed*Time.deltaTime);
	}
	
	public void setTarget(GameObject obj){
		previous=target;
		target=obj;
	}
	public void speedUP(int u){
	if(u==1){
	accelerate=true;
	}else{
	accelerate=false;
	}
	}
}
