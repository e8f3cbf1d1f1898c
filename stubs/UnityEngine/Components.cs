// Stand-in for Unity's built-in components and assets: physics boxes, camera, sound, animation, rendering, UI.
// No pixels, no sound, no real physics: each piece keeps the state the scripts rely on.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	// Axis-aligned, unscaled.
	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 min => transform.position + center - size * 0.5f;
		internal Vector3 max => transform.position + center + size * 0.5f;
	}

	// Mass 1; a non-kinematic body moves by its velocity each fixed step; no gravity.
	public sealed class Rigidbody : Component
	{
		public bool isKinematic;
		/// <summary>
		/// This stub applies no gravity whatever useGravity holds; in Unity a body with it set
		/// falls.
		/// </summary>
		public bool useGravity = true;
		public Vector3 velocity;
		public void AddRelativeForce(Vector3 force) => velocity += transform.rotation * force * Time.deltaTime;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest non-trigger box along the ray; a box holding the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float best = maxDistance;
			direction = direction * (1 / direction.magnitude);
			foreach (var box in Engine.Live<BoxCollider>().Where(b => !b.isTrigger))
			{
				Vector3 min = box.min, max = box.max;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0) { if (o[i] < lo[i] || o[i] > hi[i]) far = -1; continue; }
					float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
					near = System.Math.Max(near, System.Math.Min(a, b));
					far = System.Math.Min(far, System.Math.Max(a, b));
				}
				if (near > 0 && near <= far && near <= best)
				{
					best = near;
					hitInfo = new RaycastHit { point = origin + direction * near, transform = box.transform };
				}
			}
			return hitInfo.transform != null;
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
		internal RenderTexture target;
		public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
	}

	public sealed class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Here isPlaying stays true for good after Play; in Unity it turns false when the clip
		/// ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public sealed class AnimationState
	{
		public float speed = 1;
	}

	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		/// <summary>
		/// Any name gives a state, made on first use; Unity returns null for a clip the component
		/// lacks.
		/// </summary>
		public AnimationState this[string name] => states.TryGetValue(name, out var state) ? state : states[name] = new AnimationState();
		/// <summary>
		/// Marks any name as playing, even a clip the component lacks, where Unity plays nothing.
		/// </summary>
		public void Play(string animation) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public sealed class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class Sprite : Object { }
	public class Shader : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public void SetFloat(string name, float value) => values[name] = value;
		public void SetVector(string name, Vector4 value) => values[name] = value;
		public float GetFloat(string name) => values.TryGetValue(name, out var v) ? (float)v : 0;
		public Vector4 GetVector(string name) => values.TryGetValue(name, out var v) ? (Vector4)v : default;
	}

	public sealed class RenderTexture : Object
	{
		internal Material drawnBy;
		internal RenderTexture() { }
	}

	public static class Graphics
	{
		// Draws no pixels; notes on the destination the material that drew it.
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat) => dest.drawnBy = mat;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
	public class Image : Component { public Sprite sprite; }
	public class Slider : Component { public float value; }
}
