/*
 * Level-select screen that reads sound and progress from PlayerPrefs on Start, switches between
 * three region panels, and starts a level. Start applies the sound setting, closes all panels, and
 * then deactivates as many entries of buttons as the saved Level value, capped at the array
 * length. levelNum shows an interstitial, saves the chosen level number and per-level values under
 * named keys, and then loads the scene for that level's range.
 */
using UnityEngine;

public class levelSelectionScript : MonoBehaviour {
	public GameObject sound, greenlandPanel, africaPanel, brazilPanel;
	public GameObject[] buttons;
	public int forTesting;

	void Start () {
		// Resets time scale so that the menu runs at normal speed even if the previous scene left
		// it paused or slowed.
		Time.timeScale = 1;
		if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
			sound.SetActive (true);
		} else {
			sound.SetActive (false);
		}
		setActiveFalse ();
		forLoopChecker ();
	}

	void interstitial() {
		AdmobAd.Instance().ShowInterstitialAd();
		AdmobAd.Instance().LoadInterstitialAd(true);
	}

	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel (0);
		}
	}

	void forLoopChecker() {
		// forTesting is only the fallback when no "Level" key exists. For example, a saved Level
		// of 3 deactivates buttons 0, 1 and 2, and a value of 20 with 15 buttons deactivates all
		// 15.
		int a = PlayerPrefs.GetInt ("Level", forTesting);
		Debug.Log(a);
		// The clamp keeps the loop inside the array; a zero or negative value deactivates nothing.
		if (a > buttons.Length) {
			a = buttons.Length;
		}
		for (int i = 0; i < a; i++) {
			buttons [i].SetActive (false);
		}
	}

	void setActiveFalse() {
		greenlandPanel.SetActive (false);
		africaPanel.SetActive (false);
		brazilPanel.SetActive (false);
	}
	
	/// <summary>
	/// Every region first closes all panels, so at most one panel is open at a time; "Alaska" opens
	/// greenlandPanel.
	/// </summary>
	public void buttPlug(string name) {
		if (name == "Africa") {
			setActiveFalse ();
			africaPanel.SetActive (true);
		} else if (name == "Brazil") {
			setActiveFalse ();
			brazilPanel.SetActive (true);
		} else if (name == "Alaska") {
			setActiveFalse ();
			greenlandPanel.SetActive (true);
		} else if (name == "Close") {
			setActiveFalse ();
		}
	}
	
	public void levelNum(int l) {
		// The ad is shown and the next one loaded before any scene change, even when l matches no
		// branch below.
		interstitial ();
		PlayerPrefs.SetInt ("CurrentLevel", l);
		// Levels 1 to 5 load "Snow" and set Goat, Bear and Wolf; levels 6 to 10 load "Desert" with
		// Lion, Rhino and Elephant; levels 11 to 15 load "Forrest" with Stag, Zebra and Hippo.
		// Keys for other regions are left as previously saved. Any other l saves CurrentLevel and
		// loads nothing.
		if (l == 1) {
			PlayerPrefs.SetInt ("Goat", 0);
			PlayerPrefs.SetInt ("Bear", 1);
			PlayerPrefs.SetInt ("Wolf", 0);
			PlayerPrefs.SetInt ("Time", 60);
			Application.LoadLevel ("Snow");
		}
		else if (l == 2) {
			PlayerPrefs.SetInt ("Goat", 0);
			PlayerPrefs.SetInt ("Bear", 2);
			PlayerPrefs.SetInt ("Wolf", 0);
			PlayerPrefs.SetInt ("Time", 60);
			Application.LoadLevel ("Snow");
		}
		else if (l == 3) {
			PlayerPrefs.SetInt ("Goat", 0);
			PlayerPrefs.SetInt ("Bear", 2);
			PlayerPrefs.SetInt ("Wolf", 1);
			PlayerPrefs.SetInt ("Time", 120);
			Application.LoadLevel ("Snow");
		}
		else if (l == 4) {
			PlayerPrefs.SetInt ("Goat", 0);
			PlayerPrefs.SetInt ("Bear", 2);
			PlayerPrefs.SetInt ("Wolf", 2);
			PlayerPrefs.SetInt ("Time", 180);
			Application.LoadLevel ("Snow");
		}
		else if (l == 5) {
			PlayerPrefs.SetInt ("Goat", 2);
			PlayerPrefs.SetInt ("Bear", 3);
			PlayerPrefs.SetInt ("Wolf", 2);
			PlayerPrefs.SetInt ("Time", 300);
			Application.LoadLevel ("Snow");
		}
		else if (l == 6) {
			PlayerPrefs.SetInt ("Lion", 2);
			PlayerPrefs.SetInt ("Rhino", 0);
			PlayerPrefs.SetInt ("Elephant", 0);
			PlayerPrefs.SetInt ("Time", 120);
			Application.LoadLevel ("Desert");
		}
		else if (l == 7) {
			PlayerPrefs.SetInt ("Lion", 2);
			PlayerPrefs.SetInt ("Rhino", 2);
			PlayerPrefs.SetInt ("Elephant", 0);
			PlayerPrefs.SetInt ("Time", 180);
			Application.LoadLevel ("Desert");
		}
		else if (l == 8) {
			PlayerPrefs.SetInt ("Lion", 2);
			PlayerPrefs.SetInt ("Rhino", 2);
			PlayerPrefs.SetInt ("Elephant", 2);
			PlayerPrefs.SetInt ("Time", 300);
			Application.LoadLevel ("Desert");
		}
		else if (l == 9) {
			PlayerPrefs.SetInt ("Lion", 3);
			PlayerPrefs.SetInt ("Rhino", 3);
			PlayerPrefs.SetInt ("Elephant", 3);
			PlayerPrefs.SetInt ("Time", 300);
			Application.LoadLevel ("Desert");
		}
		else if (l == 10) {
			PlayerPrefs.SetInt ("Lion", 5);
			PlayerPrefs.SetInt ("Rhino", 5);
			PlayerPrefs.SetInt ("Elephant", 5);
			PlayerPrefs.SetInt ("Time", 500);
			Application.LoadLevel ("Desert");
		}
		else if (l == 11) {
			PlayerPrefs.SetInt ("Stag", 2);
			PlayerPrefs.SetInt ("Zebra", 0);
			PlayerPrefs.SetInt ("Hippo", 0);
			PlayerPrefs.SetInt ("Time", 60);
			Application.LoadLevel ("Forrest");
		}
		else if (l == 12) {
			PlayerPrefs.SetInt ("Stag", 2);
			PlayerPrefs.SetInt ("Zebra", 2);
			PlayerPrefs.SetInt ("Hippo", 0);
			PlayerPrefs.SetInt ("Time", 120);
			Application.LoadLevel ("Forrest");
		}
		else if (l == 13) {
			PlayerPrefs.SetInt ("Stag", 2);
			PlayerPrefs.SetInt ("Zebra", 2);
			PlayerPrefs.SetInt ("Hippo", 2);
			PlayerPrefs.SetInt ("Time", 180);
			Application.LoadLevel ("Forrest");
		}
		else if (l == 14) {
			PlayerPrefs.SetInt ("Stag", 3);
			PlayerPrefs.SetInt ("Zebra", 3);
			PlayerPrefs.SetInt ("Hippo", 3);
			PlayerPrefs.SetInt ("Time", 180);
			Application.LoadLevel ("Forrest");
		}
		else if (l == 15) {
			PlayerPrefs.SetInt ("Stag", 5);
			PlayerPrefs.SetInt ("Zebra", 5);
			PlayerPrefs.SetInt ("Hippo", 5);
			PlayerPrefs.SetInt ("Time", 300);
			Application.LoadLevel ("Forrest");
		}
	}
}
