/*
 * Shows the saved money as a score. Each whatAHitSon call adds to the total and stores it in
 * PlayerPrefs, and the shown score then counts up by one per frame until it reaches the new total.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreManagerScript : MonoBehaviour {
	public Text scorecard;
	public int money;
	int score;
	bool increment;
	// Use this for initialization
	void Start () {
		money=PlayerPrefs.GetInt("Money",0);
		score = money;
		scorecard.text = score.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		if (increment)
			{
			if (score != money)
				{score++;
					}
				else
				{increment=false;
				}
			scorecard.text = score.ToString();
			}

	}
	public void whatAHitSon(int slippyG)
	{
		money += slippyG;
		PlayerPrefs.SetInt("Money",money);
		increment=true;
			
	}

}
