/*
 * Fires the gun and tracks the level's kill objectives. Start reads three required counts from
 * saved prefs by scene name and zeroes the hit counters. fire raycasts forward, and a hit on a
 * tagged animal adds score through the Manager object's scoreManagerScript, spawns a bullet aimed
 * at the hit point and bumps the matching counter. menu redraws the hits/required labels after
 * each hit. criticalCheck fires once when all three counts are met, advancing the unlocked level
 * and calling the objectives and menu managers.
 */
using UnityEngine;
using UnityEngine.UI;
public class gunScript : MonoBehaviour {
public AudioSource fireSound;
public int criticalHitScore;
public int normalHitScore;
public GameObject bullet;
public Transform bulletSpawn;
public Text[] objs;
public int[] obj;
/// <summary>
/// Hit counts per slot, indexed the same way as obj.
/// </summary>
private int[] currentObj;
private GameObject mainMan;
private bool critical;
	// Use this for initialization
	void Start () {
		mainMan=GameObject.FindGameObjectWithTag("Manager");
		obj=new int[3];
		// Indexes 0, 1 and 2 map to the animals read below for each scene; any other scene name
		// leaves all three requirements at 0.
		if(Application.loadedLevelName=="Snow"){
			obj[0]=PlayerPrefs.GetInt("Goat",0);
			obj[1]=PlayerPrefs.GetInt("Bear",0);
			obj[2]=PlayerPrefs.GetInt("Wolf",0);
		}else if(Application.loadedLevelName=="Desert"){
			obj[0]=PlayerPrefs.GetInt("Lion",0);
			obj[1]=PlayerPrefs.GetInt("Rhino",0);
			obj[2]=PlayerPrefs.GetInt("Elephant",0);
		}else if(Application.loadedLevelName=="Forrest"){
			obj[0]=PlayerPrefs.GetInt("Stag",0);
			obj[1]=PlayerPrefs.GetInt("Zebra",0);
			obj[2]=PlayerPrefs.GetInt("Hippo",0);
		}
		
		currentObj=new int[3];
		currentObj[0]=0;
		currentObj[1]=0;
		currentObj[2]=0;
		
		menu();
	}
		



public void fire(){
fireSound.Play();
RaycastHit hit;
	// Rays reach only 1000 units; a ray that hits nothing still plays the sound but leaves the counters as they are.
	if (Physics.Raycast (transform.position,transform.forward, out hit, 1000)){
		if(hit.transform.tag=="Goat"){
			mainMan.GetComponent<scoreManagerScript>().whatAHitSon(criticalHitScore);
			// The bullet copies the gun's rotation and receives the exact hit point and the hit
			// transform. bulletScript flies to that transform and stops its carMovementScript.
			GameObject BULLET=Instantiate(bullet,bulletSpawn.position,transform.rotation) as GameObject;
			BULLET.SetActive(true);
			BULLET.GetComponent<bulletScript>().target=hit.point;
			BULLET.GetComponent<bulletScript>().targetGO=hit.transform;
			currentObj[0]++;
			criticalCheck();
		}else if(hit.transform.tag=="Bear"){
			mainMan.GetComponent<scoreManagerScript>().whatAHitSon(criticalHitScore);
			GameObject BULLET=Instantiate(bullet,bulletSpawn.position,transform.rotation) as GameObject;
			BULLET.SetActive(true);
			BULLET.GetComponent<bulletScript>().target=hit.point;
			BULLET.GetComponent<bulletScript>().targetGO=hit.transform;
			currentObj[1]++;
			criticalCheck();
		}else if(hit.transform.tag=="Wolf"){
			mainMan.GetComponent<scoreManagerScript>().whatAHitSon(criticalHitScore);
			GameObject BULLET=Instantiate(bullet,bulletSpawn.position,transform.rotation) as GameObject;
			BULLET.SetActive(true);
			BULLET.GetComponent<bulletScript>().target=hit.point;
			BULLET.GetComponent<bulletScript>().targetGO=hit.transform;
			currentObj[2]++;
			criticalCheck();
		}else if(hit.transform.tag=="Lion" ||hit.transform.tag=="Rhino" ||hit.transform.tag=="Elephant" ){
			mainMan.GetComponent<scoreManagerScript>().whatAHitSon(criticalHitScore);
			GameObject BULLET=Instantiate(bullet,bulletSpawn.position,transform.rotation) as GameObject;
			BULLET.SetActive(true);
			BULLET.GetComponent<bulletScript>().target=hit.point;
			BULLET.GetComponent<bulletScript>().targetGO=hit.transform;
			if(hit.transform.tag=="Lion"){
			currentObj[0]+=1;
			}else if(hit.transform.tag=="Rhino"){
			currentObj[1]+=1;
			}else if(hit.transform.tag=="Elephant"){
			currentObj[2]+=1;
			}
			criticalCheck();
		}else if(hit.transform.tag=="Stag" ||hit.transform.tag=="Zebra" ||hit.transform.tag=="Hippo" ){
			mainMan.GetComponent<scoreManagerScript>().whatAHitSon(criticalHitScore);
			GameObject BULLET=Instantiate(bullet,bulletSpawn.position,transform.rotation) as GameObject;
			BULLET.SetActive(true);
			BULLET.GetComponent<bulletScript>().target=hit.point;
			BULLET.GetComponent<bulletScript>().targetGO=hit.transform;
			if(hit.transform.tag=="Stag"){
			currentObj[0]+=1;
			}else if(hit.transform.tag=="Zebra"){
			currentObj[1]+=1;
			}else if(hit.transform.tag=="Hippo"){
			currentObj[2]+=1;
			}
			criticalCheck();
		
		
		}
		
		menu();
	
	}
}
void menu(){
// Shows, for example, 1/3 for one hit of three needed.
objs[0].text=currentObj[0]+"/"+obj[0];
objs[1].text=currentObj[1]+"/"+obj[1];
objs[2].text=currentObj[2]+"/"+obj[2];
}
void criticalCheck(){
	// With all requirements at 0, the first tagged hit already meets this. The critical flag keeps
	// the rest of the block to one run.
	if(!critical &&(currentObj[0]>=obj[0] && currentObj[1]>=obj[1] && currentObj[2]>=obj[2]) ){
	critical=true;
	//store score
	if(PlayerPrefs.GetInt("CurrentLevel",1)==PlayerPrefs.GetInt("Level",1)){
			int w=PlayerPrefs.GetInt("Level",1);
			w++;
			PlayerPrefs.SetInt("Level",w);
			print("new:"+PlayerPrefs.GetInt("Level",1));
		}else{
		}
	mainMan.GetComponent<objectivesManagerScript>().checkerFunc();
	mainMan.GetComponent<inGameMenuScript>().criticalChecker();
	
	}
}
}
