// The example host: builds scene Looby and reads commands, one a line, until quit, end of input or
// the game quitting; ending quits the application as Unity does, which writes PlayerPrefs.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.PrefsFile = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".zombie-shooter-prefs.txt");
		Host.SetScreen(1280, 720);
		Scenes.Register();
		Host.Load("Looby");
		var commands = new Commands();
		string line;
		while (!Host.Quitted && (line = Console.ReadLine()) != null && commands.Run(line)) { }
		if (!Host.Quitted) Application.Quit();
	}
}
