// Stand-in for Unity's static services: Time, PlayerPrefs (in memory), Application, Debug, Input, Screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.now;
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	// Kept in memory for the life of the process.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(int index) => Engine.pending = Engine.scenes[index];
		public static void LoadLevel(string name) => Engine.pending = name;
		/// <summary>
		/// Only prints "open" and the URL in this stub, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static void Quit() { Console.WriteLine("quit"); Engine.HasQuit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// As on a phone, the first finger also drives mouse button 0 and the mouse position.
	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode? key;
		internal static Vector3 mouse;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButtonDown(int button) => button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Began;
		public static bool GetMouseButtonUp(int button) => button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Ended;
		public static bool GetKey(KeyCode key) => Input.key == key;
		public static Vector3 acceleration { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 in this stub, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
	}
}
