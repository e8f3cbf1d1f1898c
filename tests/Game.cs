using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Drives the example host the way a player does: its scenes, its commands, the engine's frames.
static class Game
{
	// A fresh start in the Menu with nothing saved; then, if named, that scene.
	public static void Open(string scene = null)
	{
		PlayerPrefs.DeleteAll();
		Program.Start();
		if (scene != null) Engine.Load(scene);
	}

	public static string Do(params string[] lines)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try { foreach (string line in lines) Program.Command(line); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	public static GameObject Get(string name) => Program.Find(name);
	public static T Get<T>(string name) => Get(name).GetComponent<T>();
	public static string Text(string name) => Get<Text>(name).text;
	public static GameObject[] Clones(string name) => Engine.Objects.Where(o => o.name == name + "(Clone)").ToArray();

	// A level (1: one bear) through Level Selection, past the intro, started; if named, only that species spawns.
	public static void Hunt(int level = 1, string only = null)
	{
		Open("Level Selection");
		Do($"Levels levelNum {level}");
		if (only != null) OnlySpawn(only);
		Do("wait 3", "Manager buttPlug Start");
	}

	// Fires once an animal with that tag is in the main camera's line of sight; the animal.
	public static GameObject Shoot(string tag)
	{
		var animal = WaitInSight(tag);
		Do("Manager buttPlug Fire");
		return animal;
	}

	// Frames until the main camera's line of sight meets an object with that tag.
	public static GameObject WaitInSight(string tag)
	{
		var cam = Get("MainCamera").transform;
		for (int i = 0; i < 5000; i++)
		{
			if (Physics.Raycast(cam.position, cam.forward, out RaycastHit hit, 1000) && hit.transform.tag == tag) return hit.transform.gameObject;
			Engine.Frame();
		}
		throw new TimeoutException("no " + tag + " in sight");
	}

	// Only this species spawns from now on.
	public static void OnlySpawn(string animal)
	{
		var spawn = Get<spawnManagerScript>("Manager");
		spawn.animals = spawn.animals.Where(a => a.name == animal).ToArray();
	}
}
