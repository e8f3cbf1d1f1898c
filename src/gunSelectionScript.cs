/*
 * Gun-shop screen that shows one gun at a time from an inspector array and stores ownership, the
 * wallet and the chosen gun in PlayerPrefs. Start loads the money and shows the first gun, and UI
 * buttons call buttPlug with a string command. "Next" hides the current mesh and calls gunChanger,
 * which wraps the index to zero. Update counts the displayed score toward the real money by one
 * per frame, so buying a 300-priced gun with 1000 money shows 1000 dropping to 700 over 300
 * frames.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class gunPropertiesScript
{
	public string gName;
	public string gClass;
	public int zoom;
	public int power;
	public int price;
	public GameObject mesh;
}

public class gunSelectionScript : MonoBehaviour {
	public gunPropertiesScript[] guns;
	public GameObject buyButton, locked, error;
	public Text errorMsg;
	public Text khazana, gunName, gunClass;
	public Slider gunPower, gunZoom;
	/// <summary>
	/// score is only the displayed value that catches up with money; money is the stored balance.
	/// </summary>
	int money, gunNum, score;
	
	void Start () {
		error.SetActive (false);
		money = PlayerPrefs.GetInt ("Money", 1000);
		score = money;
		khazana.text = score.ToString ();
		gunChanger (gunNum);
	}

	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel (0);
		}
		if (score != money) {
			if (score < money) {
				score++;
			} else {
				score--;
			}
			khazana.text = score.ToString ();
		}
	}

	void gunChanger(int i) {
		// Wrapping here keeps "Next" from running past the last gun; gunNum is reset too, so later
		// Buy and Select use the same index.
		if (i >= guns.Length) {
			gunNum = 0;
			i = 0;
		}
		gunName.text = guns [i].gName + " ($" + guns [i].price + ")";
		gunClass.text = "CLASS : " + guns [i].gClass;
		gunPower.value = guns [i].power;
		gunZoom.value = guns [i].zoom;
		guns [i].mesh.SetActive (true);
		// A gun counts as owned when its name key holds a nonzero value, so two guns with the same
		// gName share ownership.
		if (PlayerPrefs.GetInt (guns [i].gName, 0) == 0) {
			locked.SetActive (true);
			buyButton.SetActive (true);
		} else {
			locked.SetActive (false);
			buyButton.SetActive (false);
		}
	}

	public void buttPlug(string name) {
		if (name == "Cancel") {
			Application.LoadLevel (2);
		} else if (name == "Buy") {
			// Buying an owned gun does nothing, and no error is shown.
			if (PlayerPrefs.GetInt (guns [gunNum].gName, 0) == 0) {
				if (money >= guns [gunNum].price) {
					PlayerPrefs.SetInt (guns [gunNum].gName, 1);
					money -= guns [gunNum].price;
					PlayerPrefs.SetInt ("Money", money);
					// A purchase also makes the bought gun the selected one, without leaving the
					// screen.
					PlayerPrefs.SetString ("Gun", guns [gunNum].mesh.name);
					buyButton.SetActive (false);
					locked.SetActive (false);
				} else {
					errorMsg.text = "Not Enough Money!";
					error.SetActive (true);
				}
			}
		}
		else if (name == "Select") {
			if (PlayerPrefs.GetInt (guns [gunNum].gName, 0) != 0) {
				PlayerPrefs.SetString ("Gun", guns [gunNum].mesh.name);
				Application.LoadLevel (2);
			}
			else {
				errorMsg.text = "Gun is Locked!";
				error.SetActive (true);
			}
		}
		else if (name == "Next") {
			guns [gunNum].mesh.SetActive (false);
			gunNum++;
			gunChanger (gunNum);
		}
		else if (name == "Close") {
			error.SetActive (false);
		}
	}
}
