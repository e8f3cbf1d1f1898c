// The host: registers the build list, loads scene 0 and turns each typed line into frames, input or a button press.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Runs until standard input ends or a script makes the engine quit; each line is handled in
	/// turn, so a whole script can be piped in.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null) Command(line);
	}

	/// <summary>
	/// Register must come first: Load(0) looks up index 0 of the registered list (Menu) and passes
	/// that name to the registered builder.
	/// </summary>
	public static void Start()
	{
		Engine.Register(Scenes.List, Scenes.Build);
		Engine.Load(0);
	}

	/// <summary>
	/// Matches the exact name and returns the first match in creation order, or null if there is
	/// none; in a hunt scene the name 1 finds the first Road node, because every path names its
	/// nodes 1 to 4.
	/// </summary>
	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		Action act;
		// The whole line is parsed before anything runs, so a bad number, an unknown key or phase
		// name, a missing word or an object without the method prints one message and runs no
		// frame.
		try { act = Read(words, line); }
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidCastException || e is OverflowException)
		{
			act = () => Console.WriteLine($"cannot read '{line}': {e.Message}");
		}
		act();
	}

	/// <summary>
	/// Invariant culture, so 0.5 reads the same under any system locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static Action Read(string[] words, string line)
	{
		switch (words[0])
		{
			// For example, wait 1 runs Round(1 / 0.02) = 50 frames.
			case "wait": { float seconds = Number(words[1]); return () => Engine.Run(seconds); }
			case "look": return Look;
			case "key": { var key = Enum.Parse<KeyCode>(words[1]); return () => Engine.Key(key); }
			case "touch": { var phase = Enum.Parse<TouchPhase>(words[1]); float x = Number(words[2]), y = Number(words[3]); return () => Engine.Touch(phase, x, y); }
			case "tilt": { var reading = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])); return () => Engine.Tilt(reading); }
		}
		// A button press, then the end of its frame: OBJECT METHOD [ARG], the method of the object or of the first of its
		// components that has it.
		var target = Find(words[0]) ?? throw new ArgumentException("no object named " + words[0]);
		// The argument is everything after the second word of the trimmed line, with inner spaces
		// kept: A B two words gives "two words".
		string arg = words.Length > 2 ? line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)[2] : null;
		// The object itself is tried before its components, which come in the order they were
		// added, with the Transform first.
		foreach (object o in target.GetComponents<Component>().Prepend((object)target))
		{
			// Only the parameter count is matched: no parameters when there is no argument,
			// exactly one when there is.
			var method = o.GetType().GetMethods().FirstOrDefault(m => m.Name == words[1] && !m.IsGenericMethodDefinition && m.GetParameters().Length == (arg == null ? 0 : 1));
			if (method == null) continue;
			// The text is converted to the parameter's type now, so a value of the wrong kind
			// fails while parsing rather than when pressed.
			object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			return () =>
			{
				// A script's exception is logged instead of ending the loop; EndFrame then applies
				// destroys, a pending level load and start calls as a frame would, without
				// advancing time.
				try { method.Invoke(o, args); }
				catch (TargetInvocationException e) { Engine.LogException(e.InnerException); }
				Engine.EndFrame();
			};
		}
		throw new ArgumentException($"{words[0]} has no method {words[1]} taking {(arg == null ? "nothing" : "one value")}");
	}

	// The scene's name, then each active object with what it shows.
	static void Look()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
		{
			string shown = o.name;
			if (o.GetComponent<Text>() is Text text) shown += ": " + text.text;
			if (o.GetComponent<Slider>() is Slider slider) shown += ": " + slider.value;
			if (o.GetComponent<Camera>() is Camera camera)
			{
				shown += $" fov {camera.fieldOfView} angles {o.transform.localEulerAngles}";
				// Set only after the camera has rendered in a frame; angle and center-radius are
				// whatever the last image effect wrote into its material, zero when it wrote none.
				if (Engine.Drawn(camera) is Material m) shown += $" blit {m.shader.name} angle {m.GetFloat("_Angle")} center-radius {m.GetVector("_CenterRadius")}";
			}
			// Positions are shown only for movers on paths (the car and the animals), bullets and
			// the buggy.
			if (o.GetComponent<carMovementScript>() != null || o.GetComponent<bulletScript>() != null || o.GetComponent<newAccScript>() != null)
				shown += " at " + o.transform.position;
			if (o.GetComponent<newAccScript>() is newAccScript buggy) shown += " accelerometer " + buggy.accelerometer;
			// Only these two clips are reported, and only the clip last played counts as playing.
			foreach (string clip in new[] { "death", "4LegsDeath" })
				if (o.animation != null && o.animation.IsPlaying(clip)) shown += " plays " + clip;
			Console.WriteLine(shown);
		}
	}
}
