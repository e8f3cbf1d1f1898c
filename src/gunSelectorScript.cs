/*
 * Activates the guns entry named by the saved Gun preference and hands it to inGameMenuScript.
 */
using UnityEngine;

public class gunSelectorScript : MonoBehaviour {

public GameObject[] guns;

	// Use this for initialization
	void Start () {
	string name=PlayerPrefs.GetString("Gun","halo sniper");
	int i=0;
	while( guns[i].name!=name){
	i++;
	
	}
	
	guns[i].SetActive(true);
	GetComponent<inGameMenuScript>().gun=guns[i];
	}
	

}
