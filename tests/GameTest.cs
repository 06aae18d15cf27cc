using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the game afresh through the host, on a save file of its own.
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		PlayerPrefs.FilePath = prefs;
		AndroidDevice.Reset();
		// Monsters and drops roll dice: a fixed seed makes every run the same.
		UnityEngine.Random.seed = 7;
		Host.Boot();
	}

	public void Dispose() { File.Delete(prefs); }

	// Runs typed commands, as a player would at the prompt; returns what they printed.
	protected static string Run(params string[] commands)
	{
		return string.Join("\n", commands.Select(c => Host.Run(c)));
	}

	// The element drawn in the last frame under a texture name (or its end) or a text.
	protected static GuiDraw Drawn(string name)
	{
		return GUI.draws.FirstOrDefault(d => d.text == name || (d.image != null && (d.image == name || d.image.EndsWith("/" + name))));
	}

	// Starts a level or an arena through WaitScene, as level select does: its help screen shows.
	protected static void Enter(int world, int level)
	{
		Config.sceneStatus = 0;
		Config.currentWorld = world;
		Config.currentLevel = level;
		Application.LoadLevel("WaitScene");
		Run("wait 1");
	}

	// One hold for several cells: a cell takes 0.5 s and a held button keeps walking.
	protected static void Walk(string dir, int cells) { Run(FormattableString.Invariant($"hold {dir}Style {cells * 0.5 - 0.4}"), "wait 0.6"); }

	// Single steps, each finished before the next.
	protected static void Step(string dir, int cells) { for (int i = 0; i < cells; i++) Run("hold " + dir + "Style 0.1", "wait 0.6"); }

	protected static bool Logged(string start) { return Player.log.Any(l => l.StartsWith(start)); }

	protected static void NoErrors() { Assert.Empty(Player.errors); }
}
