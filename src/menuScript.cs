/*
 * Drives the main menu. Start shows the saved money (1000 if unset), hides the splash after three
 * seconds, and sets the sound object and on/off buttons from the Sound pref. Escape opens the quit
 * box. buttPlug maps button names to loading the game, opening store pages, toggling sound,
 * quitting and closing the quit box, and shows an ad after each sound toggle and after the quit
 * box closes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class menuScript : MonoBehaviour {
//on/off buttone
public GameObject sOnBtn;
public GameObject sOffBtn;
public GameObject splash;
public GameObject quitBox;
public GameObject sound;
public Text money;

	// Use this for initialization
	void Start () {
	
		money.text=PlayerPrefs.GetInt("Money",1000).ToString();
	
	StartCoroutine(splashTimer());
	quitBox.SetActive(false);
	if(PlayerPrefs.GetInt("Sound",1)==1){
	sound.SetActive(true);
	sOnBtn.SetActive(true);
	sOffBtn.SetActive(false);
	
	}else{
	sound.SetActive(false);
	sOffBtn.SetActive(true);
	sOnBtn.SetActive(false);
	
	}
	}
	
	void interstitial(){
	AdmobAd.Instance().ShowInterstitialAd();
	AdmobAd.Instance().LoadInterstitialAd(true);

}
	void Update () {
	if(Input.GetKey(KeyCode.Escape)){
	quitBox.SetActive(true);
	
	}
	}
	
	IEnumerator splashTimer(){
	yield return new WaitForSeconds(3);
	splash.SetActive(false);
	
	}
	public void buttPlug(string name){
	
	if(name=="Play"){
	// The splash stays up while scene index 1 loads.
	splash.SetActive(true);
	Application.LoadLevel(1);

	}else if(name=="More"){
	Application.OpenURL("https://play.google.com/store/apps/developer?id=DRATELIN+Apps+%26+Games");
	}else if(name=="Rate"){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dratelin.safari.hunt.drive.animals.shooting3d");
	}else if(name=="Sound On"){
	// The Sound On button is the one shown while sound is on, so pressing it saves 0 and turns
	// sound off; Sound Off does the reverse.
	PlayerPrefs.SetInt("Sound",0);
	sound.SetActive(false);
	sOffBtn.SetActive(true);
	sOnBtn.SetActive(false);
	interstitial();
	}else if(name=="Sound Off"){
	PlayerPrefs.SetInt("Sound",1);	
	sound.SetActive(true);
	sOnBtn.SetActive(true);
	sOffBtn.SetActive(false);
	interstitial();
	}else if(name=="Yes"){
		Application.Quit();
	}else if(name=="No"){
		quitBox.SetActive(false);
		interstitial();
	}else if(name=="Plug 1"){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dratelin.lion.hunting3d");
	}else if(name=="Plug 2"){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dratelin.deer.stag.hunting3d");
	}else if(name=="Plug 3"){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dratelin.jungle.survival.hunt.free");
	}
	}
}
