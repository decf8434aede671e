// Test helper: a fresh world with the example's scenes, a prefs file, and the example's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game
{
	public readonly List<string> Lines = new List<string>();
	readonly Commands commands = new Commands();
	public readonly string Prefs = Path.GetTempFileName();

	/// <summary>Scene Looby built, no frame run yet; prefs lines as "key int|float value".</summary>
	public Game(params string[] prefs)
	{
		Host.Reset();
		Host.Output = Lines.Add;
		Host.SetScreen(1280, 720);
		File.WriteAllLines(Prefs, prefs);
		Host.PrefsFile = Prefs;
		(Manage.Oro, Manage.Balas_Gun, Manage.Balas_m16, Manage.Balas_Shootgun, Manage.VidaPlayer, Manage.sangrando) = (0, 200, 200, 200, 100, false);
		(GoogleMobileAdsDemoScript.bannerView, GoogleMobileAdsDemoScript.interstitialLoaded) = (null, false);
		Scenes.Register();
		Host.Load("Looby");
	}

	public Game Do(params string[] lines)
	{
		foreach (string line in lines) commands.Run(line);
		return this;
	}

	/// <summary>Runs the commands and returns only what they printed.</summary>
	public List<string> Said(params string[] lines) => Said(() => Do(lines));

	public List<string> Said(Action act)
	{
		int from = Lines.Count;
		act();
		return Lines.Skip(from).ToList();
	}

	public bool Drew(string text) => Host.Drawn.Any(d => d.Contains(text));

	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	public string Saved => File.ReadAllText(Prefs);

	/// <summary>Intro, promotion, start screen and lobby as a player goes through them.</summary>
	public Game ToLobby() => Do("wait 5.1", "click 1000 650", "wait 1", "tap 640 360", "wait 1");

	/// <summary>From the lobby through the missions panel and the loading screen into Level_N.</summary>
	public Game ToLevel(int mission)
	{
		ToLobby().Do("click 900 250", $"click {new[] { 200, 600, 1000 }[(mission - 1) % 3]} {(mission <= 3 ? 300 : 520)}");
		for (int i = 0; i < 30 && !Drew("texture conti"); i++) Do("wait 0.1");
		return Do("click 650 460", "wait 0.1");
	}
}
