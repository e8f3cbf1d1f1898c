/*
 * Hides every button in the array at Start, then after three seconds turns off the intro camera
 * and turns on the main camera.
 */
using UnityEngine;
using System.Collections;

public class setActiveManagerScript : MonoBehaviour {
public GameObject introCam;
public GameObject mainCam;
public GameObject[] button;
	// Use this for initialization
	void Start () {
		setter(false);
		StartCoroutine(camSwitcher());
	}
	void setter(bool b)
		{for (int i=0;i<button.Length;i++)
			{
			button[i].SetActive(b);
			}
		}
		
		IEnumerator camSwitcher()
		{
			yield return new WaitForSeconds(3.0f);
			introCam.SetActive(false);
			mainCam.SetActive(true);
		}
		
}
