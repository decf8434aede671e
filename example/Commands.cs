// Turns typed commands into the engine's input, one frame of 1/30 s at a time, and prints what the
// last frame drew. Touch positions are screen pixels from the bottom left; clicks are GUI pixels
// from the top left.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Commands
{
	/// <summary>
	/// One simulated frame is 1/30 s, so "wait 1" runs Math.Round(1 / Frame) = 30 frames and "wait
	/// 0.5" runs 15.
	/// </summary>
	public const float Frame = 1f / 30;
	/// <summary>
	/// Points pressed and not yet released; every frame stepped through Step sends them again as
	/// Stationary touches, so a press stays down across later commands.
	/// </summary>
	readonly List<Vector2> held = new List<Vector2>();

	/// <summary>Runs one command line; false once the player quits.</summary>
	public bool Run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line does nothing and keeps the loop going.
		if (word.Length == 0) return true;
		// Parsed with the invariant culture, so "1.5" reads the same on every machine; a missing
		// word throws IndexOutOfRangeException, which the catch below turns into a report.
		float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
		try
		{
			switch (word[0])
			{
				case "quit": return false;
				case "wait":
					// Stops early once the game quits, so a long wait after quitting does not keep
					// stepping frames.
					for (int i = (int)Math.Round(Number(1) / Frame); i > 0 && !Host.Quitted; i--) Step();
					break;
				case "tap":
					Step(Host.Touch(TouchPhase.Began, new Vector2(Number(1), Number(2)), Vector2.zero));
					Step(Host.Touch(TouchPhase.Ended, new Vector2(Number(1), Number(2)), Vector2.zero));
					break;
				case "press":
					Step(Host.Touch(TouchPhase.Began, new Vector2(Number(1), Number(2)), Vector2.zero));
					held.Add(new Vector2(Number(1), Number(2)));
					break;
				case "release":
					// Dropped from the held list before the Ended frame, so that frame does not
					// also send the same point as Stationary; the match is exact on both
					// coordinates.
					held.RemoveAll(p => p.x == Number(1) && p.y == Number(2));
					Step(Host.Touch(TouchPhase.Ended, new Vector2(Number(1), Number(2)), Vector2.zero));
					break;
				case "drag":
					var from = new Vector2(Number(1), Number(2));
					var by = new Vector2(Number(3), Number(4));
					var to = new Vector2(from.x + by.x, from.y + by.y);
					Step(Host.Touch(TouchPhase.Began, from, Vector2.zero));
					// A drag is three frames; for "drag 100 100 50 0" they are Began at (100,100),
					// Moved at (150,100) with delta (50,0), then Ended at (150,100).
					Step(Host.Touch(TouchPhase.Moved, to, by));
					Step(Host.Touch(TouchPhase.Ended, to, Vector2.zero));
					break;
				case "click":
					// Calls Host.Step directly because the click is its own argument; held touches
					// are still sent with it.
					Host.Step(Frame, Held(), new Vector2(Number(1), Number(2)));
					break;
				case "key":
					// The key name is matched case-insensitively; an unknown name throws
					// ArgumentException, caught below.
					Host.Step(Frame, Held(), null, Enum.Parse<KeyCode>(word[1], true));
					break;
				case "enter":
				case "leave":
					GameObject trigger = GameObject.Find(word[1]);
					GameObject who = GameObject.Find(word.Length > 2 ? word[2] : "Player");
					Host.Trigger(trigger, word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", who.GetComponent<Collider>());
					// One frame follows the trigger message so that scripts react to it before the
					// next command.
					Step();
					break;
				case "show":
					Show();
					break;
				default:
					Host.Report($"unknown command: {word[0]}");
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException || e is NullReferenceException)
		{
			Host.Report($"cannot run: {line}");
		}
		// A command that made the game quit also ends the caller's read loop.
		return !Host.Quitted;
	}

	Touch[] Held() => held.Select(p => Host.Touch(TouchPhase.Stationary, p, Vector2.zero)).ToArray();

	/// <summary>
	/// Held touches come first, then the command's own touches.
	/// </summary>
	void Step(params Touch[] touches) => Host.Step(Frame, Held().Concat(touches).ToArray());

	/// <summary>What the last frame drew, the enabled GUITextures, the camera's field of view and the player's turn.</summary>
	static void Show()
	{
		foreach (string drawn in Host.Drawn) Host.Report(drawn);
		foreach (GameObject o in Host.Objects)
			if (o.active && o.GetComponent<GUITexture>() is GUITexture t && t.enabled)
				Host.Report($"guitexture {o.name} {t.pixelInset} alpha {t.color.a.ToString("0.##", CultureInfo.InvariantCulture)}");
		GameObject player = GameObject.Find("Player");
		// Looby has no Player, so only the drawn lines and textures are shown there.
		if (player == null) return;
		Transform pivot = GameObject.Find("CameraPivot").transform;
		Vector3 look = player.transform.forward, up = pivot.forward;
		Host.Report($"camera fov {pivot.GetComponent<Camera>().fieldOfView}");
		// Turn is atan2(x, z) in degrees, so a forward of (1, 0, 0) gives 90; pitch is asin of the
		// pivot's forward y, clamped first so a y just over 1 gives 90 instead of NaN.
		Host.Report(string.Format(CultureInfo.InvariantCulture, "player turn {0:0.#} pitch {1:0.#}",
			Math.Atan2(look.x, look.z) * 180 / Math.PI, Math.Asin(Math.Clamp(up.y, -1, 1)) * 180 / Math.PI));
	}
}
