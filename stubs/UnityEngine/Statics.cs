// Stand-in for the Unity engine (UnityEngine): time, input, screen, immediate-mode GUI, prefs, application,
// resources, logging and the small types the scripts name. State is fed and read by the host (Host.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape = 27 }
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4 }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		internal static double now;
		public static float deltaTime { get; internal set; }
		public static float time => (float)now;
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
	}

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
	}

	public static class Input
	{
		internal static Touch[] frameTouches = new Touch[0];
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();

		public static Touch[] touches => (Touch[])frameTouches.Clone();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		/// <summary>
		/// An unknown key name gives false here, since only Escape is defined. Unity throws an
		/// ArgumentException for a key name it does not know.
		/// </summary>
		public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode key) && down.Contains(key);
		/// <summary>
		/// Any name that is not held gives false here. Unity throws when the name is not a button
		/// set up in its input manager.
		/// </summary>
		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	/// <summary>Records what OnGUI draws for the host; a click fed for the frame presses the first button that holds it.</summary>
	public static class GUI
	{
		public static GUISkin skin { get; set; }

		static void Draw(string kind, Rect rect, string what) => Host.drawn.Add($"{kind} {what} {rect}");

		/// <summary>
		/// The text argument is neither drawn nor recorded here, whereas Unity's Box shows it.
		/// </summary>
		public static void Box(Rect position, string text) => Draw("box", position, skin == null ? "" : "skin " + skin.name);
		public static void Label(Rect position, string text) => Draw("label", position, $"\"{text}\"");
		public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, $"\"{text}\" size {style.fontSize}");
		public static void Label(Rect position, Texture image) => Draw("label", position, "texture " + image?.name);

		public static bool Button(Rect position, string text) => Press("button", position, $"\"{text}\"");
		public static bool Button(Rect position, Texture image) => Press("button", position, "texture " + image?.name);

		static bool Press(string kind, Rect position, string what)
		{
			Draw(kind, position, what);
			if (Host.click is Vector2 p && position.Contains(p))
			{
				Host.click = null;
				return true;
			}
			return false;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Host.click is Vector2 p && position.Contains(p))
			{
				Host.click = null;
				value = leftValue + (p.x - position.x) / position.width * (rightValue - leftValue);
			}
			Draw("slider", position, value.ToString("0.##", CultureInfo.InvariantCulture));
			return value;
		}
	}

	/// <summary>Ints and floats kept in a plain text file, one "key int|float value" a line.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (Host.PrefsFile != null && File.Exists(Host.PrefsFile))
					foreach (string line in File.ReadAllLines(Host.PrefsFile))
					{
						string[] part = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
						if (part.Length != 3) continue;
						if (part[1] == "int" && int.TryParse(part[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) values[part[0]] = i;
						if (part[1] == "float" && float.TryParse(part[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) values[part[0]] = f;
					}
				return values;
			}
		}

		internal static void Forget() => values = null;

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;

		public static void Save()
		{
			if (Host.PrefsFile == null) return;
			var lines = new List<string>();
			foreach (var kv in Values)
				lines.Add(kv.Value is int i ? $"{kv.Key} int {i}" : $"{kv.Key} float {((float)kv.Value).ToString(CultureInfo.InvariantCulture)}");
			File.WriteAllLines(Host.PrefsFile, lines);
		}
	}

	public static class Application
	{
		/// <summary>At the end of the frame: every object not kept is destroyed and the host builds the scene.</summary>
		public static void LoadLevel(string name) => Host.pendingScene = name;
		public static void OpenURL(string url) => Host.Report($"url: {url}");

		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.Quitted = true;
			Host.Report("quit");
		}
	}

	public static class Resources
	{
		public static Object Load(string path) => Host.resources.TryGetValue(path, out Object o) ? o : null;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Report(Convert.ToString(message, CultureInfo.InvariantCulture));
		/// <summary>
		/// Draws nothing here, whereas Unity draws the ray as a line in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
