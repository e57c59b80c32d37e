using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Plays the game through the player's own start and commands, in the tests' data folder.</summary>
static class Game
{
	/// <summary>Writes a save of the given progress, as the game left it.</summary>
	public static void Saved(Action progress = null)
	{
		Folder.Use();
		Clear();
		progress?.Invoke();
		SaveLoad.Save();
	}

	/// <summary>Clears Prezydent's slots and settings in memory.</summary>
	public static void Clear()
	{
		Array.Clear(Prezydent.Done);
		Array.Clear(Prezydent.Stars);
		Array.Clear(Prezydent.Punkty);
		Prezydent.MusicOff = 0;
		Prezydent.EffectsOff = 0;
	}

	/// <summary>A component of the active object of that name.</summary>
	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	/// <summary>Starts the game and plays the command lines; returns what it printed.</summary>
	public static string Run(string commands)
	{
		Folder.Use();
		StringWriter output = new StringWriter();
		Play.Run(new StringReader(commands), output);
		return output.ToString();
	}

	/// <summary>Plays more command lines in the running game; returns what it printed.</summary>
	public static string Then(string commands)
	{
		StringWriter output = new StringWriter();
		SceneManager.output = output;
		foreach (string line in commands.Split('\n'))
			Play.Command(line);
		return output.ToString();
	}
}
