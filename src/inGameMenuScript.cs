/*
 * Runs the in-game controls and menus. buttPlug maps button names to zoom, firing, car speed,
 * pause and resume, quitting, replay and rating. passed and failure raise the end menus and hide
 * the control buttons. Pausing sets the time scale to 0.00001 instead of 0, and the menu animation
 * is scaled by its inverse so it still plays at normal speed.
 */
using UnityEngine;

public class inGameMenuScript : MonoBehaviour {
bool zoomed;
public GameObject scope;
public GameObject redScope;
public GameObject gun;
public GameObject zoomButton;
public GameObject shootButton;
public GameObject pauseButton;
public GameObject focusButton;
public GameObject focus;
public GameObject menu;
public GameObject pauseMenu;
public GameObject criticalMenu;
public GameObject failureMenu;
public GameObject objMenu;
public GameObject[] sounds;
public GameObject car;
public Camera mCam;
public int zoom;


	// Use this for initialization
	void Start () {
	// Reset here because pause and passed leave the time scale at 0.00001, and the value carries
	// over between scene loads.
	Time.timeScale=1;
	objMenu.SetActive(true);
	soundCheck();
	
	}
	
	void interstitial(){
	AdmobAd.Instance().ShowInterstitialAd();
	AdmobAd.Instance().LoadInterstitialAd(true);
	
	
	}
	void soundCheck(){
	if(PlayerPrefs.GetInt("Sound",1)==1){
	for(int i=0;i<sounds.Length;i++){
		sounds[i].SetActive(true);
		}
	}else{
	for(int i=0;i<sounds.Length;i++){
		sounds[i].SetActive(false);
		}
	}
	}
	
	
public void criticalChecker(){
	
	passed();
}

public void passed(){
		
		Time.timeScale=0.00001f;
		menu.SetActive(true);
		// 1/0.00001 gives a speed of 100000, which cancels the slowdown.
		menu.animation["menuAnim"].speed=1/Time.timeScale;
		buttonHider(false);
		

}
void buttonHider(bool tof){
	redScope.SetActive(tof);
	shootButton.SetActive(tof);
	zoomButton.SetActive(tof);
	pauseButton.SetActive(tof);
	focusButton.SetActive(tof);
}

public void failure(){
failureMenu.SetActive(true);
buttonHider(false);
}

public void buttPlug(string name){
if(name=="Zoom"){
	
	// Toggles between a 60-degree view with the gun shown and the zoom field of view with the
	// scope overlay.
	if(zoomed){
	mCam.fieldOfView=60f;
	gun.SetActive(true);
	scope.SetActive(false);
	zoomed=false;
	}else{
	mCam.fieldOfView=zoom;
	gun.SetActive(false);
	scope.SetActive(true);
	zoomed=true;
	}
}else if(name=="Start"){
objMenu.SetActive(false);
buttonHider(true);
GetComponent<objectivesManagerScript>().start=true;

}else if(name=="Fire"){
		mCam.GetComponent<gunScript>().fire();
}else if(name=="FocusU"){
		car.GetComponent<carMovementScript>().speedUP(1);
}else if(name=="FocusD"){
		// Any value other than 1 makes the car brake.
		car.GetComponent<carMovementScript>().speedUP(2);
}else if(name=="Release"){
		Time.timeScale=1f;
		mCam.gameObject.SetActive(true);
		zoomButton.SetActive(true);
		shootButton.SetActive(true);



}else if(name=="Pause"){
	Time.timeScale=0.00001f;
	pauseMenu.SetActive(true);
	pauseMenu.animation["menuAnim"].speed=1/Time.timeScale;
	buttonHider(false);
	
}else if(name=="Quit"){
	Application.LoadLevel("Level Selection");
}else if(name=="Replay"){
		// An ad is shown and the next one loaded before the scene reloads.
		interstitial();
		Application.LoadLevel(Application.loadedLevelName);
}else if(name=="Rate"){
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.dratelin.safari.hunt.drive.animals.shooting3d");
}else if(name=="Resume"){
		Time.timeScale=1;
		pauseMenu.SetActive(false);
		buttonHider(true);	
}else if(name=="Critical Yes"){
		Time.timeScale=1;
		criticalMenu.SetActive(false);
		
		buttonHider(true);
}else if(name=="Critical No"){
		criticalMenu.SetActive(false);
		// Declining leads straight to the passed menu.
		passed();
}

}

}
