using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game from the menu through the example's scenes and commands, keeping what it printed.</summary>
public abstract class Play
{
	readonly StringWriter printed = new StringWriter();

	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(printed);
		Restart();
	}

	protected void Restart()
	{
		Game.Start();
		Run("wait 0.1");
	}

	protected static void Run(params string[] lines)
	{
		foreach (var line in lines) Game.Run(line);
	}

	/// <summary>Draws a frame, then clicks the middle of what it drew under this label.</summary>
	protected static void Click(string label)
	{
		Run("wait 0.02");
		var rect = GUI.drawn.First(d => d.what == label).rect;
		Run($"click {(int)(rect.x + rect.width / 2)} {(int)(rect.y + rect.height / 2)}");
	}

	protected static bool Drawn(string label) => GUI.drawn.Any(d => d.what == label);
	protected static string Playing(string name) => GameObject.Find(name).animation.playing;
	protected static string Sound(string name) => GameObject.Find(name).GetComponent<AudioSource>().played?.name;
	protected int Printed(string line) => printed.ToString().Split(Environment.NewLine).Count(l => l == line);

	protected static void EnterLevel(string button = "ButtonOne")
	{
		Click("button mySkin[8]");
		Run("press " + button, "wait 0.02");
	}
}
