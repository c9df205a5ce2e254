// The start: the host program plays the engine's part. It loads the main menu scene, then the scene
// named on the command line (if any), then runs the commands read from standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		Setup();
		if (args.Length > 0) Commands.Run("load " + args[0]);
		string line;
		while ((line = Console.ReadLine()) != null) Commands.Run(line);
		Engine.Quit();
	}

	// The engine's settings (the save is kept in save/ beside the program), then the main menu.
	public static void Setup() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "save");
		Engine.levelLoader = Scenes.Build;
		Application.LoadLevel("Scene_00_MainMenu");
		Engine.Wake();
	}
}
