/*
 * Builds path nodes by hand, outside any level, to check the rules of nodeScript and
 * carMovementScript after one engine frame.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Names the node by its number and gives both the GameObject tag and nodeTag the same value.
	/// </summary>
	static GameObject Node(string tag, int number, Vector3 position, bool cyclic)
	{
		var node = new GameObject(number.ToString()) { tag = tag };
		node.transform.position = position;
		var script = node.AddComponent<nodeScript>();
		script.nodeTag = tag;
		script.isCyclic = cyclic;
		return node;
	}

	[Fact]
	public void NodesKnowTheirNeighboursOnPlainAndCyclicPaths()
	{
		Game.Open();
		var plain = new GameObject[3];
		var ring = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			plain[i] = Node("Plain", i + 1, new Vector3(i, 0, 0), false);
			ring[i] = Node("Ring", i + 1, new Vector3(i, 0, 9), true);
		}
		Engine.Frame();
		// On a plain path each node's neighbours are the nodes numbered on either side of it, so
		// the ends have one neighbour each; on a cyclic path the last node also lists the first,
		// after its predecessor, while the first lists only the second.
		Assert.Equal(new[] { plain[1] }, plain[0].GetComponent<nodeScript>().neighbours);
		Assert.Equal(new[] { plain[0], plain[2] }, plain[1].GetComponent<nodeScript>().neighbours);
		Assert.Equal(new[] { plain[1] }, plain[2].GetComponent<nodeScript>().neighbours);
		Assert.Equal(new[] { ring[1] }, ring[0].GetComponent<nodeScript>().neighbours);
		Assert.Equal(new[] { ring[1], ring[0] }, ring[2].GetComponent<nodeScript>().neighbours);
	}

	[Fact]
	public void MoverTargetsTheNearestNodeAndTheLaterOneOnATie()
	{
		Game.Open();
		// The mover stays at the origin: nodes 1 and 2 are both 5 away and node 3 is 6 away, so
		// the tie must go to node 2, which becomes both target and previous.
		Node("Way", 1, new Vector3(0, 0, 5), false);
		var later = Node("Way", 2, new Vector3(0, 0, -5), false);
		Node("Way", 3, new Vector3(0, 0, 6), false);
		var mover = new GameObject("Mover").AddComponent<carMovementScript>();
		mover.nodeName = "Way";
		Engine.Frame();
		Assert.Same(later, mover.target);
		Assert.Same(later, mover.previous);
	}

	[Fact]
	public void ObjectivesLeaveOutTargetsOfZeroInEachRegion()
	{
		Game.Open("Level Selection");
		Game.Do("Levels levelNum 6", "wait 3");
		// Level 6 asks only for two lions, so just Obj1 shows with 0/2; level 11 asks for two deer
		// and hides Obj3.
		Assert.Equal("Hunt 2 Lions, \nin under 120 secs", Game.Text("Objective"));
		Assert.True(Game.Get("Obj1").activeSelf);
		Assert.False(Game.Get("Obj2").activeSelf || Game.Get("Obj3").activeSelf);
		Assert.Equal("0/2", Game.Text("Counter1"));
		Engine.Load("Level Selection");
		Game.Do("Levels levelNum 11");
		Assert.Equal("Hunt 2 Deers, \nin under 60 secs", Game.Text("Objective"));
		Assert.False(Game.Get("Obj3").activeSelf);
	}
}
