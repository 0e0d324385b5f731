using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Loads a scene as the player does and drives it by the player's typed commands. The engine's
/// state is static, as in Unity, so tests run one at a time and start from cleared PlayerPrefs.
/// The game starts once, as the player starts it: its services are up, and billing has answered
/// its connect, before the first test.
/// </summary>
public abstract class GameTest
{
	static bool started;

	protected GameTest ()
	{
		if (!started) {
			PlayerPrefs.DeleteAll ();
			Scenes.Register ();
			EngineHost.Load ("MainMenuZalrotro");
			EngineHost.Wait (0.04f);
			started = true;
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

	/// <summary>
	/// Runs the named body of this test class in a new run of the program: its own engine, stand-ins
	/// and game, started with billing answering as given.
	/// </summary>
	protected void InNewRun (string body, bool connected, bool paid)
	{
		NewRun run = new NewRun ();
		Type billing = run.LoadFromAssemblyName (new AssemblyName ("Stubs")).GetType ("UM_InAppPurchaseManager");
		billing.GetMethod ("SetTestAnswer").Invoke (billing.GetProperty ("Client").GetValue (null), new object[] { connected, paid });
		Type test = run.LoadFromAssemblyPath (GetType ().Assembly.Location).GetType (GetType ().FullName);
		try {
			test.GetMethod (body, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (Activator.CreateInstance (test), null);
		} catch (TargetInvocationException e) {
			ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
		}
	}

	class NewRun : AssemblyLoadContext
	{
		protected override Assembly Load (AssemblyName name)
		{
			string path = Path.Combine (AppContext.BaseDirectory, name.Name + ".dll");
			return name.Name == "Stubs" || name.Name == "Game" || name.Name == "Player" ? LoadFromAssemblyPath (path) : null;
		}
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
