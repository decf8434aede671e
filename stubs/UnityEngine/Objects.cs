// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) && IsNull(b) || ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name;

		/// <summary>Destroys a game object, with its children, at the end of the frame; a component at once.</summary>
		public static void Destroy(Object obj) => Host.Destroy(obj);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);
		public static void DontDestroyOnLoad(Object target)
		{
			// Only a GameObject argument is marked. A component passed here keeps nothing, whereas
			// Unity keeps that component's game object across scene loads.
			if (target is GameObject go) go.transform.root.gameObject.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, prefab;
		public string tag = "Untagged";

		/// <summary>A new object is in the current scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		internal bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.activeSelf) return false;
				return !destroyed && !prefab;
			}
		}

		public bool active { get => activeInHierarchy; set => SetActive(value); }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Host.Enabled(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.type) == null) AddComponent(need.type);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		/// <summary>Calls the method on every component of the object; an error when none has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
				found |= Host.Call(c, methodName, value, true);
			if (!found) Host.Report($"error: SendMessage {methodName} has no receiver on {name}");
		}

		/// <summary>
		/// Only an exact name is matched here. Unity's Find also accepts a slash-separated path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindWithTag(string tag) => Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public Animation animation => gameObject.animation;
		public AudioSource audio => gameObject.audio;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled only stores the flag here. Unity also calls OnEnable or OnDisable on the
		/// behaviour when its game object is active.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine at once up to its first yield, then once a frame as its waits end.</summary>
		public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine, null);
		public void StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
		public void StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		/// <summary>Calls the method by name; a returned IEnumerator runs as a coroutine under that name.</summary>
		public void StartCoroutine(string methodName, object value)
		{
			if (Host.Call(this, methodName, value, false, out object result) && result is IEnumerator routine)
				Host.StartRoutine(this, routine, methodName);
		}

		/// <summary>Stops the coroutines of this behaviour that were started by that name.</summary>
		public void StopCoroutine(string methodName) => Host.StopRoutines(this, methodName);

		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Pending(this, methodName, Time.now + time));
		public bool IsInvoking(string methodName) => Host.invokes.Exists(p => p.owner == this && p.method == methodName);
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		Quaternion local = Quaternion.identity;

		public Quaternion localRotation { get => local; set => local = value; }

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? local : parent.rotation * local;
			set => local = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Transform root => parent == null ? this : parent.root;

		/// <summary>Turns about the object's own axes by the angles in degrees.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) => local = local * Quaternion.Euler(xAngle, yAngle, zAngle);
	}
}
