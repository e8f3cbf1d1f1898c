/*
 * Spawns random copies of the animal templates while the number of animals in the scene stays
 * below maxAnimalCount. The templates are deactivated at Start, so each clone has to be activated,
 * and a spawn is tried once every stoppageTime seconds.
 */
using UnityEngine;
using System;

public class spawnManagerScript : MonoBehaviour {

	public GameObject[] animals;
	GameObject priorityAnimal;
	GameObject[] simpleAnimal;
	public int animalCount;
	public int maxAnimalCount;
	public float stoppageTime;
	float timer;
	// Use this for initialization
	void Start () {
	priorities ();
	timer = Time.time + stoppageTime;
	}
	
	void priorities()
		{
		for (int i=0;i<animals.Length;i++)
			{
			animals[i].SetActive(false);
			}
		}
		
	void FixedUpdate () {
		if (timer < Time.time) {
						if (canThereBeMore ()) {
								int index = UnityEngine.Random.Range (0, animals.Length);
								GameObject gob = Instantiate (animals [index]) as GameObject;
								gob.SetActive (true);
						}
						// The timer restarts even when the cap blocked a spawn, so the next try
						// waits a full interval.
						timer = Time.time + stoppageTime;
				}
		}
	bool canThereBeMore()
		{
		GameObject[] lions=GameObject.FindGameObjectsWithTag("Lion");
		GameObject[] rhinos=GameObject.FindGameObjectsWithTag("Rhino");
		GameObject[] elephants=GameObject.FindGameObjectsWithTag("Elephant");
		GameObject[] bears=GameObject.FindGameObjectsWithTag("Bear");
		GameObject[] wolfs=GameObject.FindGameObjectsWithTag("Wolf");
		GameObject[] goats=GameObject.FindGameObjectsWithTag("Goat");
		GameObject[] stags=GameObject.FindGameObjectsWithTag("Stag");
		GameObject[] zebras=GameObject.FindGameObjectsWithTag("Zebra");
		GameObject[] hippos=GameObject.FindGameObjectsWithTag("Hippo");
		// Counts only active objects with these nine tags; with maxAnimalCount 10 and 10 animals
		// found, nothing is spawned.
		animalCount=lions.Length+rhinos.Length+elephants.Length+bears.Length+wolfs.Length+goats.Length+stags.Length+zebras.Length+hippos.Length;
		if (animalCount<maxAnimalCount)
			{
			return true;
			}
			
			return false;
			}
}
