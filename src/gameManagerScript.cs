using UnityEngine;

public class gameManagerScript : MonoBehaviour {

public GameObject bullet;
public GameObject gunTip;


	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void FixedUpdate () {

	}
	
	public void fire(){
	// Spawns the bullet at the gun tip with its rotation.
	Instantiate(bullet,gunTip.transform.position,gunTip.transform.rotation);
	
	}
}
