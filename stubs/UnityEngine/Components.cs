// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the scripts use.
// No renderer, physics engine or sound: each keeps the state the scripts read and reports to the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { internal Texture() { } }
	public class Texture2D : Texture { internal Texture2D() { } }
	public class GUISkin : Object { internal GUISkin() { } }
	public class GUIStyle { public int fontSize; }
	public class AnimationClip : Object { }

	public class AudioClip : Object
	{
		internal float length;
		internal AudioClip() { }
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled = true;
		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material => own ??= new Material();
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class GUIElement : Behaviour
	{
		/// <summary>True when the inset, moved by the transform's position times the screen size, holds the point.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			Rect r = ((GUITexture)this).pixelInset;
			Vector3 p = transform.position;
			r.x += p.x * Screen.width;
			r.y += p.y * Screen.height;
			return r.Contains(screenPosition);
		}
	}

	public class GUITexture : GUIElement
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class Collider : Component { }

	/// <summary>An upright capsule: centre, total height and radius, in the object's space.</summary>
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float height = 2, radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform => collider == null ? null : collider.transform;
	}

	public static class Physics
	{
		/// <summary>The nearest active capsule that the ray meets within the distance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (GameObject o in Host.objects)
			{
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components)
				{
					if (!(c is CapsuleCollider cap) || cap.radius <= 0) continue;
					float? t = Hit(origin, d, cap);
					if (t.HasValue && t.Value <= best)
					{
						best = t.Value;
						hitInfo.collider = cap;
						hitInfo.point = origin + d * t.Value;
					}
				}
			}
			return hitInfo.collider != null;
		}

		static float? Hit(Vector3 o, Vector3 d, CapsuleCollider cap)
		{
			float r = cap.radius;
			Vector3 c = cap.transform.position + cap.transform.rotation * cap.center;
			float half = Math.Max(0, cap.height / 2 - r);
			float low = c.y - half, high = c.y + half;
			// A ray that starts inside the capsule does not hit it.
			float inside = Math.Clamp(o.y, low, high);
			if ((o - new Vector3(c.x, inside, c.z)).magnitude < r) return null;
			float? best = null;
			void Take(float t) { if (t >= 0 && (best == null || t < best)) best = t; }
			// The side: the circle in the ground plane, between the two cap centres.
			float a = d.x * d.x + d.z * d.z;
			float ox = o.x - c.x, oz = o.z - c.z;
			float b = 2 * (ox * d.x + oz * d.z), k = ox * ox + oz * oz - r * r;
			float disc = b * b - 4 * a * k;
			if (a > 1e-9f && disc >= 0)
			{
				float t = (-b - (float)Math.Sqrt(disc)) / (2 * a);
				float y = o.y + d.y * t;
				if (y >= low && y <= high) Take(t);
			}
			// The two caps.
			foreach (float cy in new[] { low, high })
			{
				Vector3 oc = o - new Vector3(c.x, cy, c.z);
				float bb = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - r * r, h = bb * bb - cc;
				if (h >= 0) Take(-bb - (float)Math.Sqrt(h));
			}
			return best;
		}
	}

	/// <summary>Moves its transform straight toward the destination, speed metres a second.</summary>
	public class NavMeshAgent : Behaviour
	{
		internal bool hasDestination;
		Vector3 target;
		public float speed = 3.5f;
		public Vector3 destination { get => target; set { target = value; hasDestination = true; } }
	}

	public class AnimationState
	{
		internal string name;
		internal float start;
		public float time, speed = 1;
		public float length { get; internal set; }
		public WrapMode wrapMode;
	}

	/// <summary>Clip states by name, for the clips the host gave the object; plays one clip at a time.</summary>
	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal AnimationState current;

		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

		public void Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) { Host.Report($"error: animation {animation} not found on {gameObject.name}"); return; }
			current = s;
			s.start = Time.time;
			s.time = 0;
		}

		public void CrossFade(string animation)
		{
			if (!IsPlaying(animation)) Play(animation);
		}

		public bool IsPlaying(string name) => current != null && current.name == name &&
			(current.wrapMode == WrapMode.Loop || current.wrapMode == WrapMode.PingPong || Time.time - current.start < current.length);
	}

	public class AudioSource : Behaviour
	{
		float start;
		bool playing;
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;

		public void Play()
		{
			if (clip == null) return;
			playing = true;
			start = Time.time;
			Host.Report($"sound: {clip.name}");
		}

		public void Stop() => playing = false;
		public void Pause() => playing = false;
		public bool isPlaying => playing && clip != null && (loop || Time.time - start < clip.length);
	}
}
