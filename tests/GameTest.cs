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

	protected static bool Logged(string start) { return Player.log.Any(l => l.StartsWith(start)); }

	protected static void NoErrors() { Assert.Empty(Player.errors); }
}
