// The host's part of the Unity engine stand-in. Unity itself loads scenes, steps frames, calls the
// scripts' messages and feeds input; none of that has a public name in Unity. Here the host (the
// example program, or a test) does it through this one class: register scene builders, prefabs and
// resources, set the prefs file and the screen size, feed touches, clicks, keys and buttons, step a
// frame, read what OnGUI drew, send trigger messages and reset the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public double resumeAt;
			public int resumeFrame;
			public bool done;
		}

		internal sealed class Pending
		{
			public readonly MonoBehaviour owner;
			public readonly string method;
			public readonly double at;
			public Pending(MonoBehaviour owner, string method, double at) { this.owner = owner; this.method = method; this.at = at; }
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> drawn = new List<string>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>The methods of each script type by message name, looked up once.</summary>
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		internal static Vector2? click;
		internal static string pendingScene;

		/// <summary>Where PlayerPrefs reads and writes; null keeps them in memory only.</summary>
		public static string PrefsFile { get; set; }
		public static bool Quitted { get; internal set; }
		public static Action<string> Output = Console.WriteLine;
		/// <summary>What OnGUI drew in the last frame, one line a box, label, button or slider.</summary>
		public static IReadOnlyList<string> Drawn => drawn;
		public static IReadOnlyList<GameObject> Objects => objects;

		public static void Report(string line) => Output(line);

		/// <summary>An empty world at time 0, with the prefs to be read again from the file.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) Remove(o);
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			drawn.Clear();
			resources.Clear();
			scenes.Clear();
			click = null;
			pendingScene = null;
			Quitted = false;
			Time.now = 0;
			Time.frameCount = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.frameTouches = new Touch[0];
			Input.down.Clear();
			Input.buttons.Clear();
			Random.source = new System.Random(0);
			PlayerPrefs.Forget();
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void Scene(string name, Action build) => scenes[name] = build;

		/// <summary>Loads a scene now: every object not kept is destroyed, then the scene's builder runs.</summary>
		public static void Load(string name)
		{
			foreach (GameObject o in objects.ToArray())
				if (o.transform.parent == null && !o.kept) Remove(o);
			Report($"scene: {name}");
			scenes[name]();
		}

		public static Touch Touch(TouchPhase phase, Vector2 position, Vector2 delta) =>
			new Touch { phase = phase, position = position, deltaPosition = delta };

		public static void Hold(string button, bool held)
		{
			if (held) Input.buttons.Add(button); else Input.buttons.Remove(button);
		}

		/// <summary>A named placeholder asset: a texture, skin or clip with no content.</summary>
		public static T Asset<T>(string name) where T : Object
		{
			var asset = (T)Activator.CreateInstance(typeof(T), true);
			asset.name = name;
			return asset;
		}

		public static AudioClip Sound(string name, float length)
		{
			AudioClip clip = Asset<AudioClip>(name);
			clip.length = length;
			return clip;
		}

		public static void AddClip(Animation animation, string name, float length) =>
			animation.states[name] = new AnimationState { name = name, length = length };

		public static GameObject Child(GameObject parent, string name, Vector3 localPosition)
		{
			var child = new GameObject(name);
			child.transform.parent = parent.transform;
			child.transform.localPosition = localPosition;
			child.prefab = parent.prefab;
			parent.transform.children.Add(child.transform);
			if (child.prefab) objects.Remove(child);
			return child;
		}

		/// <summary>Takes the object and its children out of the world: never found, never updated; only cloned.</summary>
		public static void Prefab(GameObject prefab)
		{
			prefab.prefab = true;
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children) Prefab(child.gameObject);
		}

		public static void Resource(string path, Object asset) => resources[path] = asset;

		/// <summary>Sends OnTriggerEnter or OnTriggerExit to the object's scripts, with the other collider.</summary>
		public static void Trigger(GameObject target, string message, Collider other)
		{
			foreach (Component c in target.components.ToArray()) Call(c, message, other, true);
		}

		public static Vector2 TextureOffset(Material material, string name) =>
			material.offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;

		/// <summary>One frame of dt seconds with the touches, GUI click (pixels from the top left) and key fed for it.</summary>
		public static void Step(float dt, Touch[] touches = null, Vector2? guiClick = null, KeyCode? key = null)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.frameCount++;
			Input.frameTouches = touches ?? new Touch[0];
			Input.down.Clear();
			if (key.HasValue) Input.down.Add(key.Value);
			click = guiClick;

			foreach (MonoBehaviour b in Live())
				if (!b.awoken && Alive(b))
				{
					b.awoken = true;
					Call(b, "Main");
					Call(b, "OnEnable");
				}
			foreach (MonoBehaviour b in Live())
				if (!b.started && Alive(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			Each("Update");
			MoveAgents();
			RunRoutines();
			Each("LateUpdate");
			drawn.Clear();
			GUI.skin = null;
			Each("OnGUI");

			click = null;
			Input.frameTouches = new Touch[0];
			Input.down.Clear();
			foreach (GameObject o in doomed.ToArray()) Remove(o);
			doomed.Clear();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				Load(name);
			}
		}

		static List<MonoBehaviour> Live() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static bool Alive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live())
				if (b.started && Alive(b)) Call(b, message);
		}

		static void MoveAgents()
		{
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy && o.GetComponent<NavMeshAgent>() is NavMeshAgent agent && agent.enabled && agent.hasDestination)
				{
					Vector3 to = agent.destination - o.transform.position;
					float step = agent.speed * Time.deltaTime;
					o.transform.position = to.magnitude <= step ? agent.destination : o.transform.position + to.normalized * step;
				}
		}

		internal static void Enabled(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && b.awoken && Alive(b)) Call(b, "OnEnable");
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Enabled(child.gameObject);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			var r = new Routine { owner = owner, body = body, name = name };
			routines.Add(r);
			Advance(r);
		}

		internal static void StopRoutines(MonoBehaviour owner, string name)
		{
			foreach (Routine r in routines)
				if (r.owner == owner && r.name == name) r.done = true;
		}

		static void Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext()) { r.done = true; return; }
			}
			catch (Exception e)
			{
				r.done = true;
				Failed(e);
				return;
			}
			if (r.body.Current is WaitForSeconds wait)
			{
				r.resumeAt = Time.now + wait.seconds;
				r.resumeFrame = Time.frameCount;
			}
			else
			{
				r.resumeAt = Time.now;
				r.resumeFrame = Time.frameCount + 1;
			}
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
				if (!r.done && !r.owner.destroyed && Time.frameCount >= r.resumeFrame && Time.now + 1e-6 >= r.resumeAt)
					Advance(r);
			routines.RemoveAll(r => r.done || r.owner.destroyed);
			foreach (Pending p in invokes.ToArray())
				if (Time.now + 1e-6 >= p.at)
				{
					invokes.Remove(p);
					if (!p.owner.destroyed) Call(p.owner, p.method);
				}
		}

		internal static void Destroy(Object obj)
		{
			if (obj is GameObject go) { if (!doomed.Contains(go)) doomed.Add(go); }
			else if (obj is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
			invokes.RemoveAll(p => p.owner.gameObject == go);
		}

		/// <summary>Instantiate: copies the hierarchy and its components into the world; references inside it point at the copies.</summary>
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var copies = new List<Component>();
			GameObject Copy(GameObject from, Transform parent)
			{
				var to = new GameObject(from.name) { tag = from.tag, activeSelf = from.activeSelf };
				map[from] = to;
				map[from.transform] = to.transform;
				to.transform.localPosition = from.transform.localPosition;
				to.transform.localRotation = from.transform.localRotation;
				if (parent != null) { to.transform.parent = parent; parent.children.Add(to.transform); }
				foreach (Component c in from.components.Skip(1))
				{
					var copy = Shallow(c);
					copy.gameObject = to;
					if (copy is MonoBehaviour b) b.awoken = b.started = false;
					if (copy is Animation a)
						a.states = a.states.ToDictionary(s => s.Key, s => Shallow(s.Value));
					to.components.Add(copy);
					map[c] = copy;
					copies.Add(copy);
				}
				foreach (Transform child in from.transform.children) Copy(child.gameObject, to.transform);
				return to;
			}
			var source = (GameObject)original;
			GameObject root = Copy(source, null);
			root.name = source.name + "(Clone)";
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (Component copy in copies)
				for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(copy);
						if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(copy, mapped);
						else if (v is Array array) f.SetValue(copy, array.Clone());
					}
			return root;
		}

		static T Shallow<T>(T original) =>
			(T)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);

		internal static bool Call(Component target, string method) => Call(target, method, null, false, out _);
		internal static bool Call(Component target, string method, object value, bool withValue) => Call(target, method, value, withValue, out _);

		/// <summary>Calls a script's method by name, public or not; one that takes a parameter gets the value.</summary>
		internal static bool Call(Component target, string method, object value, bool withValue, out object result)
		{
			result = null;
			var key = (target.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo[] found))
				methods[key] = found = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(m => m.Name == method && m.GetParameters().Length <= 1).ToArray();
			if (found.Length == 0) return false;
			bool wantValue = withValue || value != null;
			MethodInfo chosen = found.FirstOrDefault(m => m.GetParameters().Length == (wantValue ? 1 : 0)) ?? found[0];
			try
			{
				result = chosen.Invoke(target, chosen.GetParameters().Length == 1 ? new[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				Failed(e.InnerException);
			}
			return true;
		}

		static void Failed(Exception e) =>
			Report($"error: {e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n').FirstOrDefault()?.Trim()}");
	}
}
