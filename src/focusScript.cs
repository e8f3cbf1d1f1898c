using UnityEngine;

public class focusScript : MonoBehaviour {

	public float delay;
	public float timescale;
	float timer;
	bool go;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Each activation slows time for delay seconds, then restores 1 and hides itself.
	/// </summary>
	void OnEnable(){
	
	// Time.time is scaled, so the delay stretches in real seconds while slowed.
	timer=Time.time+delay;
	Time.timeScale=timescale;
	go=true;
	
	}
	// Update is called once per frame
	void Update () {
	if(timer<Time.time&&go){
	Time.timeScale=1f;
	go=false;
	gameObject.SetActive(false);
	}
	}
}
