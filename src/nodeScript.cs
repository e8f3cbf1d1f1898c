/*
 * Links tagged scene nodes into a chain, ordered by the integer in each object's name, and steers
 * movers along that chain. Each node finds its neighbours at Start. After three seconds it becomes
 * a fixed trigger, and any animal or car that enters it is given its next node, which avoids the
 * node the mover came from.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class nodeScript : MonoBehaviour {

	public string nodeTag;
	public GameObject[] neighbours;
	public bool isCyclic;
	public string animalTag="Animal";
	void Start () {
		neighbourSetter ();
		StartCoroutine (theStartAfterStart ());
			
		}

	/// <summary>
	/// For its first three seconds the node is moved by physics; after that it is frozen and its
	/// box collider becomes a trigger, which is what lets OnTriggerEnter fire.
	/// </summary>
	IEnumerator theStartAfterStart()
	{	yield return new WaitForSeconds (3f);
		this.GetComponent<Rigidbody> ().isKinematic = true;
		this.GetComponent<Rigidbody> ().useGravity = false;
		this.GetComponent<BoxCollider> ().isTrigger = true;
	}

	void neighbourSetter()
	{	GameObject[] nodes=GameObject.FindGameObjectsWithTag(nodeTag);
		// Every node name must parse as an integer or int.Parse throws; with five nodes, node 3
		// links to 2 and 4, and node 5 links to 4 and, if cyclic, also to 1.
		int mynumber = int.Parse (this.gameObject.name);
		if (mynumber == 1) 
				{
			neighbours = new GameObject[1];
			for (int i=0;i<nodes.Length;i++)
				{
				int othernumber=int.Parse(nodes[i].gameObject.name);
				if(othernumber==2)
					{
					neighbours[0]=nodes[i];
					}
				}
			}
		else if (mynumber == nodes.Length) 
			{
				
			if(isCyclic)
			{neighbours=new GameObject[2];
			for (int i=0;i<nodes.Length;i++)
				{
				int othernumber=int.Parse(nodes[i].gameObject.name);
				if(othernumber==mynumber-1)
					{
					neighbours[0]=nodes[i];
					}
					if(othernumber==1)
					{
					neighbours[1]=nodes[i];
					}
				}
			}
			else{
				neighbours=new GameObject[1];
			for (int i=0;i<nodes.Length;i++)
				{
				int othernumber=int.Parse(nodes[i].gameObject.name);
				if(othernumber==mynumber-1)
					{
					neighbours[0]=nodes[i];
					}
				}
				}
			}
		else 
			{
			neighbours=new GameObject[2];
			for (int i=0;i<nodes.Length;i++)
				{
				int othernumber=int.Parse(nodes[i].gameObject.name);
				if(othernumber==mynumber-1)
					{
					neighbours[0]=nodes[i];
					}
				if (othernumber==mynumber+1)
					{neighbours[1]=nodes[i];
					}
				}
			}
			

		}
	void OnTriggerEnter (Collider other)
	{	if (other.tag==animalTag)
		{
			other.GetComponent<carMovementScript>().setTarget(assignTarget(other.GetComponent<carMovementScript>().previous));
		}
		else if (other.tag=="Car")
		{
		other.GetComponent<carMovementScript>().setTarget(assignTarget(other.GetComponent<carMovementScript>().previous));
		}
		}
	/// <summary>
	/// A single neighbour is returned even if it equals current; otherwise the nearest neighbour
	/// other than current wins, and a tie goes to the later index because of the &lt;= test.
	/// </summary>
	GameObject assignTarget(GameObject current)
	{
	if (neighbours.Length == 1) 
		{
		return neighbours[0];
		}
	else
		{
		float mindist=float.PositiveInfinity;
		int mindistnode=0;
		for (int i=0;i<neighbours.Length;i++)
			{
			if (current.GetInstanceID()!=neighbours[i].GetInstanceID())
				{if(Vector3.Distance(this.transform.position,neighbours[i].transform.position)<=mindist)
					{mindistnode=i;
					mindist=Vector3.Distance(this.transform.position,neighbours[i].transform.position);
						}
				}
			}
		return neighbours[mindistnode];
		}
	}
}
