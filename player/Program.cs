/*
 * Drives the game from standard input. Main loads the scene named by the first argument, or
 * MainMenuZalrotro, and returns 1 if that load fails. Otherwise it feeds each trimmed line that is
 * not blank and does not start with # to Run, until input ends or the game asks to quit. Run
 * splits the line, treats the first word as a verb or else as an object name, prints any exception
 * instead of stopping, and then usually advances one frame. Show lists what each visible object
 * displays under its hierarchy path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes with the engine stand-in, loads the first one (or the one named
/// on the command line) and reads typed commands, one a line, each followed by one frame.
/// </summary>
public static class Program
{
	public static int Main (string[] args)
	{
		Scenes.Register ();
		if (!EngineHost.Load (args.Length > 0 ? args [0] : "MainMenuZalrotro"))
			return 1;
		// The loaded scene gets one frame before the first command, just as each command gets one
		// after it.
		EngineHost.Frame ();
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length == 0 || line.StartsWith ("#"))
				continue;
			// The command is echoed so that the output shows which command caused what follows.
			Console.WriteLine ("> " + line);
			Run (line);
		}
		EngineHost.Quit ();
		return 0;
	}

	/// <summary>Runs one typed command and, but for show and prefs, one frame after it.</summary>
	public static void Run (string line)
	{
		List<string> words = Split (line);
		// Main passes only non-empty trimmed lines, and Split returns at least one word for them.
		// A missing later word throws, and the catch below prints it.
		string verb = words [0];
		try {
			switch (verb) {
			case "show":
				Console.Write (Show ());
				return;
			case "prefs":
				foreach (var pair in PlayerPrefs.All ())
					Console.WriteLine (pair.Key + " = " + Convert.ToString (pair.Value, CultureInfo.InvariantCulture));
				return;
			case "wait":
				EngineHost.Wait (float.Parse (words [1], CultureInfo.InvariantCulture));
				// Like show and prefs, wait returns without the frame at the end of Run.
				return;
			case "key":
				// The case of the key name is ignored, so "space" works. An unknown name throws
				// and is printed.
				EngineHost.PressKey ((KeyCode)Enum.Parse (typeof(KeyCode), words [1], true));
				break;
			case "stick":
				ETCJoystick stick = UnityEngine.Object.FindObjectOfType<ETCJoystick> ();
				if (stick == null)
					Console.WriteLine ("no joystick");
				else
					stick.axisY.axisValue = float.Parse (words [1], CultureInfo.InvariantCulture);
				break;
			case "touch":
			case "leave":
				GameObject a = Find (words [1]), b = Find (words [2]);
				// If either name was not found, Find has already printed it and no contact is
				// tried.
				if (a != null && b != null && !(verb == "touch" ? EngineHost.Touch (a, b) : EngineHost.Leave (a, b)))
					Console.WriteLine ("no contact");
				break;
			case "drag":
				GameObject dragged = Find (words [1]);
				if (dragged != null && !EngineHost.Drag (dragged, float.Parse (words [2], CultureInfo.InvariantCulture), float.Parse (words [3], CultureInfo.InvariantCulture)))
					Console.WriteLine ("no drag handler");
				break;
			case "tap":
				// "-" taps empty space, so the gesture has no picked object.
				if (words [1] == "-")
					EasyTouch.Tap (null);
				else if (Find (words [1]) is GameObject tapped)
					EasyTouch.Tap (tapped);
				break;
			default:
				// Any other verb is an object name: "Player Damage 5" sends Damage with the int 5.
				// With only two words the method gets no argument.
				GameObject target = Find (verb);
				if (target == null)
					break;
				if (words.Count > 2)
					target.SendMessage (words [1], Argument (words [2]));
				else
					target.SendMessage (words [1]);
				break;
			}
		} catch (Exception e) {
			Console.WriteLine ("Exception: " + e.GetType ().Name + ": " + e.Message);
		}
		// The frame runs even after an exception.
		EngineHost.Frame ();
	}

	static GameObject Find (string name)
	{
		GameObject go = GameObject.Find (name);
		if (go == null)
			Console.WriteLine ("not found: " + name);
		return go;
	}

	static object Argument (string word)
	{
		// Int is tried before float, so "3" is sent as an int and "2.5" as a float.
		if (int.TryParse (word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
			return i;
		if (float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
			return f;
		if (word == "true" || word == "false")
			return word == "true";
		return word;
	}

	static List<string> Split (string line)
	{
		List<string> words = new List<string> ();
		StringBuilder word = new StringBuilder ();
		bool quoted = false, any = false;
		foreach (char c in line) {
			// A quote toggles quoting and is dropped, so "Game Over" stays one word and "" gives
			// an empty word. Repeated spaces give no empty words.
			if (c == '"') {
				quoted = !quoted;
				any = true;
			} else if (c == ' ' && !quoted) {
				if (any)
					words.Add (word.ToString ());
				word.Clear ();
				any = false;
			} else {
				word.Append (c);
				any = true;
			}
		}
		if (any)
			words.Add (word.ToString ());
		return words;
	}

	/// <summary>The scene's name and every visible object that shows something.</summary>
	public static string Show ()
	{
		StringBuilder b = new StringBuilder ();
		b.AppendLine ("scene " + Application.loadedLevelName);
		foreach (GameObject go in EngineHost.Objects ()) {
			if (!Visible (go.transform))
				continue;
			List<string> parts = new List<string> ();
			foreach (Text t in go.GetComponents<Text> ())
				parts.Add ("\"" + t.text + "\"");
			foreach (TextMesh t in go.GetComponents<TextMesh> ())
				parts.Add ("\"" + t.text + "\"");
			foreach (Image i in go.GetComponents<Image> ()) {
				// A fully transparent image shows nothing and is skipped.
				if (i.color.a <= 0f)
					continue;
				Sprite s = i.overrideSprite ?? i.sprite;
				if (s != null)
					parts.Add ("sprite " + s.name);
				// A partly filled bar prints both its sprite and its fill, for example "fill
				// 0.35".
				if (s == null || i.fillAmount < 1f)
					parts.Add ("fill " + i.fillAmount.ToString ("0.00", CultureInfo.InvariantCulture));
			}
			foreach (CanvasGroup g in go.GetComponents<CanvasGroup> ())
				if (g.alpha < 1f)
					parts.Add ("alpha " + g.alpha.ToString ("0.00", CultureInfo.InvariantCulture));
			foreach (Toggle t in go.GetComponents<Toggle> ())
				parts.Add (t.isOn ? "on" : "off");
			if (parts.Count > 0)
				b.AppendLine ("  " + Path (go.transform) + ": " + string.Join (", ", parts));
		}
		return b.ToString ();
	}

	static bool Visible (Transform t)
	{
		// Only an alpha of zero on the object or any ancestor hides it. Partial alpha does not.
		for (; t != null; t = t.parent) {
			CanvasGroup g = t.GetComponent<CanvasGroup> ();
			if (g != null && g.alpha <= 0f)
				return false;
		}
		return true;
	}

	public static string Path (Transform t)
	{
		// Gives paths such as "Canvas/Panel/Title".
		return t.parent == null ? t.name : Path (t.parent) + "/" + t.name;
	}
}
