// The tests' shared start: the game's static state and the save reset, then the program's own start
// (the main menu scene, woken). The tests run one at a time.
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest {
	protected GameTest() {
		// Re-running the static initializers puts the static fields that an earlier test changed
		// back to their starting values.
		typeof(MainMenu).TypeInitializer.Invoke(null, null);
		typeof(BurstlyBinding).TypeInitializer.Invoke(null, null);
		MainMenu.currentHint = null;
		Engine.Reset();
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "save");
		PlayerPrefs.DeleteAll();
		Program.Setup();
	}

	// Runs the host's commands; returns what they printed.
	protected static string Run(params string[] lines) {
		return Output(() => {
			foreach (string line in lines) Commands.Run(line);
		});
	}

	// What the action printed.
	protected static string Output(Action action) {
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		// Restored in finally, so an action that throws doesn't leave later output going into this
		// writer.
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static T Get<T>(string path) where T : Component {
		return (T)Scenes.Find(path).GetComponent(typeof(T));
	}
}
