// The stand-in's own members, not Unity's: what only the host needs (the scene list, running frames, feeding input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static string[] scenes;
		internal static string pending;
		internal static double now, fixedNow;
		static Action<string> builder;
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		static bool freshInput;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double until;
		}

		public static IReadOnlyList<GameObject> Objects => objects;
		public static bool HasQuit { get; internal set; }

		// The build list and the host's builder for a scene by name; starts with normal time and no input.
		public static void Register(string[] sceneNames, Action<string> sceneBuilder)
		{
			scenes = sceneNames;
			builder = sceneBuilder;
			Time.timeScale = 1;
			HasQuit = false;
			Tilt(Vector3.zero);
			ClearInput();
		}

		public static void Load(int index) => Load(scenes[index]);

		public static void Load(string name)
		{
			objects.Clear();
			routines.Clear();
			destroyed.Clear();
			touching.Clear();
			pending = null;
			Application.loadedLevelName = name;
			builder(name);
			StartPhase();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !HasQuit; i--) Frame();
		}

		// One frame with one finger in that phase at pixel x, y; the first finger drives the mouse.
		public static void Touch(TouchPhase phase, float x, float y)
		{
			Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
			Input.mouse = new Vector3(x, y, 0);
			freshInput = true;
			Frame();
		}

		// Holds the key for one frame.
		public static void Key(KeyCode key)
		{
			Input.key = key;
			freshInput = true;
			Frame();
		}

		public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;

		// The material that last drew the camera's image.
		public static Material Drawn(Camera camera) => camera.target?.drawnBy;

		static void ClearInput()
		{
			Input.touches = new Touch[0];
			Input.key = null;
		}

		public static void Frame()
		{
			if (!freshInput) ClearInput();
			freshInput = false;
			StartPhase();
			now += FrameTime * Time.timeScale;
			while (fixedNow + FrameTime <= now + 1e-6)
			{
				fixedNow += FrameTime;
				Time.deltaTime = FrameTime;
				Call("FixedUpdate");
				StepPhysics();
			}
			Time.deltaTime = FrameTime * Time.timeScale;
			Call("Update");
			foreach (var r in routines.ToArray())
				if (routines.Contains(r) && now >= r.until - 1e-6) { routines.Remove(r); Resume(r); }
			foreach (var camera in Live<Camera>().Where(c => c.enabled))
			{
				camera.target ??= new RenderTexture();
				foreach (var b in camera.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled))
					Send(b, "OnRenderImage", new RenderTexture(), camera.target);
			}
			EndFrame();
		}

		// The end of a frame, also after a button press: destroyed objects go, a pending LoadLevel loads, and behaviours
		// that became live get OnEnable and Start.
		public static void EndFrame()
		{
			foreach (var gone in destroyed.SelectMany(g => g.Hierarchy()).ToArray())
			{
				objects.Remove(gone);
				routines.RemoveAll(r => r.owner.gameObject == gone);
			}
			foreach (var gone in destroyed) gone.transform.parent = null;
			destroyed.Clear();
			if (pending != null) Load(pending);
			else StartPhase();
		}

		// OnEnable, then Start, for live behaviours that have not had them: at the start of a frame, and at its end for
		// those that became live during it.
		static void StartPhase()
		{
			foreach (var b in Live<MonoBehaviour>()) if (!b.enabledCalled && IsLive(b)) { b.enabledCalled = true; Send(b, "OnEnable"); }
			foreach (var b in Live<MonoBehaviour>()) if (!b.started && IsLive(b)) { b.started = true; Send(b, "Start"); }
		}

		internal static void Resume(Routine routine)
		{
			if (!routine.body.MoveNext()) return;
			routine.until = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(routine);
		}

		static bool IsLive(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject);

		internal static T[] Live<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();

		static void Call(string message)
		{
			foreach (var b in Live<MonoBehaviour>()) if (b.started && IsLive(b)) Send(b, message);
		}

		// As in Unity, a script's exception is logged and the loop goes on.
		public static void LogException(Exception e) => Console.WriteLine($"{e.GetType().Name}: {e.Message}");

		internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			var key = (behaviour.GetType(), message);
			if (!methods.TryGetValue(key, out var method))
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { method?.Invoke(behaviour, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		// Bodies move by their velocity, then OnTriggerEnter goes to both sides of each trigger and non-trigger box that begin to overlap.
		static void StepPhysics()
		{
			foreach (var body in Live<Rigidbody>().Where(r => !r.isKinematic)) body.transform.position += body.velocity * FrameTime;
			var boxes = Live<BoxCollider>();
			var overlapping = new HashSet<(BoxCollider, BoxCollider)>();
			foreach (var a in boxes.Where(b => b.isTrigger))
				foreach (var b in boxes.Where(b => !b.isTrigger && b.gameObject != a.gameObject))
				{
					Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
					if (amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z)
						overlapping.Add((a, b));
				}
			var entered = overlapping.Where(p => !touching.Contains(p)).ToArray();
			touching = overlapping;
			foreach (var (trigger, other) in entered)
			{
				foreach (var b in trigger.gameObject.components.OfType<MonoBehaviour>().Where(IsLive)) Send(b, "OnTriggerEnter", other);
				foreach (var b in other.gameObject.components.OfType<MonoBehaviour>().Where(IsLive)) Send(b, "OnTriggerEnter", trigger);
			}
		}
	}
}
