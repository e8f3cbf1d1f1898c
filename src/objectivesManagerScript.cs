/*
 * Builds the hunting objective for the loaded scene and runs its countdown. inTime reads a target
 * count for each animal and a time limit from PlayerPrefs, writes the same text to three labels
 * and sets the deadline. FixedUpdate then shows the seconds left and calls failure on
 * inGameMenuScript once the deadline passes, until checkerFunc marks the objective done.
 */
using UnityEngine;
using UnityEngine.UI;

public class objectivesManagerScript : MonoBehaviour {

	private string pickupLine;
	public GameObject[] objText;
	public Image[] gameImages;
	public Sprite[] images;
	public Text txt;
	public Text hintxt;
	public Text objtxt;
	public bool checker;
	public bool start;
	float timex;
	// Use this for initialization
	void Start () {
	inTime();
	}
	
	void inTime () {
	// Each scene fills the same three slots with its own sprites, 0–2, 3–5 or 6–8, and hides the
	// row of any animal whose count is zero; for example Goat 2, Bear 0, Wolf 1 and Time 60 give
	// "Hunt 2 Wild Goats, Hunt 1 Great Wolf, " and then "in under 60 secs" on a new line.
	if(Application.loadedLevelName=="Snow")
		{
			int goat=PlayerPrefs.GetInt("Goat",0);
			int bear=PlayerPrefs.GetInt("Bear",0);
			int wolf=PlayerPrefs.GetInt("Wolf",0);
			pickupLine = string.Empty;
			if(goat>=1)
				{
			pickupLine = "Hunt " +goat  + " Wild Goats, ";
				gameImages[0].sprite=images[0];
				}
			else
			{objText[0].SetActive (false);
			}
			
			if(bear>=1)
				{
				pickupLine+= "Hunt " +bear+ " Black Bear, ";
				gameImages[1].sprite=images[1];
				}
				else
			{objText[1].SetActive (false);
			}
			if (wolf>=1)
				{
				pickupLine+= "Hunt " +wolf+ " Great Wolf, ";
				gameImages[2].sprite=images[2];
				}
				else
			{objText[2].SetActive (false);
			}
		}

		else if(Application.loadedLevelName=="Desert")
		{
			int lion=PlayerPrefs.GetInt("Lion",0);
			int rhino=PlayerPrefs.GetInt("Rhino",0);
			int elephant=PlayerPrefs.GetInt("Elephant",0);
			pickupLine = string.Empty;
			if(lion>=1)
				{
			pickupLine = "Hunt " +lion  + " Lions, ";
				gameImages[0].sprite=images[3];
				}
				else
				{objText[0].SetActive (false);
				}
			if(rhino>=1)
				{
				pickupLine+= "Hunt " +rhino+ " Rhinocerous, ";
				gameImages[1].sprite=images[4];
				}
				else
			{objText[1].SetActive (false);
			}
			if (elephant>=1)
				{
				pickupLine+= "Hunt " +elephant+ " Elephants, ";
				gameImages[2].sprite=images[5];
				}
				else
			{objText[2].SetActive (false);
			}
		}
		else if(Application.loadedLevelName=="Forrest")
		{
			int stag=PlayerPrefs.GetInt("Stag",0);
			int zebra=PlayerPrefs.GetInt("Zebra",0);
			int hippo=PlayerPrefs.GetInt("Hippo",0);
			pickupLine = string.Empty;
			if(stag>=1)
				{
			pickupLine = "Hunt " +stag  + " Deers, ";
				gameImages[0].sprite=images[6];
				}
				else
				{objText[0].SetActive (false);
				}
			if(zebra>=1)
				{
				pickupLine+= "Hunt " +zebra+ " Zebra, ";
				gameImages[1].sprite=images[7];
				}
				else
			{objText[1].SetActive (false);
			}
			if (hippo>=1)
				{
				pickupLine+= "Hunt " +hippo+ " Hippo, ";
				gameImages[2].sprite=images[8];
				}
				else
			{objText[2].SetActive (false);
			}
		}
		int timer=PlayerPrefs.GetInt("Time",0);
		// The deadline is absolute game time: a start at 10 s with Time 60 gives a deadline of 70
		// s.
		timex=Time.time+timer;
		pickupLine+= "\nin under "+ timer +" secs";
		hintxt.text = pickupLine;
		objtxt.text = pickupLine;
		txt.text = pickupLine;

	}
	void FixedUpdate () {
		if (!checker)
		{
			// failure is called on every fixed step after the deadline for as long as checker
			// stays false.
			if(timex<Time.time)
				{this.GetComponent<inGameMenuScript>().failure();
				}

		// "#" rounds to whole seconds and prints an empty string for zero. For example, 4.6 seconds
		// remaining shows as "5".
		txt.text=(timex-Time.time).ToString("#");
		}
	else 
		{
			txt.text="Objective Completed";
		}
		// While start is false, inTime runs again on each step, so the deadline keeps moving to
		// the current time plus the limit.
		if (!start)
			{
				inTime();
			}
	}
	public void checkerFunc()
	{checker = true;
		txt.text = "Objective Completed";
	}
}
