using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example from scene 0 with fresh prefs (kept in a temporary file), as a player types its commands.
/// </summary>
public sealed class Session : IDisposable
{
	readonly string prefsFile = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	public Session(params (string key, int value)[] prefs)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
		Console.SetOut(output);
		Host.Boot();
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string Play(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands) Host.Execute(command);
		return output.ToString().Substring(start);
	}

	/// <summary>Plays from the menu into level n of scene 2.</summary>
	public string Level(int n)
	{
		return Play("click PlayButton", "click L" + n + "Button", "wait 5");
	}

	/// <summary>Shoots level 1's two enemies and waits for the level-up panel.</summary>
	public void ClearLevel1()
	{
		Play("click ShootButton", "click ShootButton", "wait 330");
		Assert.True(Find("LevelUpPanel").activeSelf);
	}

	public static GameObject Find(string name) { return Engine.SceneObjects.First(g => g.name == name); }
	public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefsFile);
	}
}
