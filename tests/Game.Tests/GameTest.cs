using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Loads a scene as the player does and drives it by the player's typed commands. The engine's
/// state is static, as in Unity, so tests run one at a time and start from cleared PlayerPrefs.
/// </summary>
public abstract class GameTest
{
	static bool registered;

	protected GameTest ()
	{
		if (!registered) {
			Scenes.Register ();
			registered = true;
		}
		PlayerPrefs.DeleteAll ();
		EngineHost.Exceptions.Clear ();
		Time.timeScale = 1f;
	}

	protected void Load (string scene = "MainMenuZalrotro")
	{
		EngineHost.Load (scene);
		EngineHost.Frame ();
	}

	/// <summary>Runs the typed commands and returns what the game printed.</summary>
	protected string Do (params string[] lines)
	{
		TextWriter old = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			foreach (string line in lines)
				Program.Run (line);
		} finally {
			Console.SetOut (old);
		}
		return output.ToString ();
	}

	protected static T Find<T> () where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	protected static string Text (string path)
	{
		return GameObject.Find (path).GetComponent<UnityEngine.UI.Text> ().text;
	}
}
