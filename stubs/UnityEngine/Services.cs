// Stand-in for UnityEngine's static services: Time (a fixed 0.02 s frame), Input set by the host,
// Application, Screen, Cursor, QualitySettings, Debug on standard output, PlayerPrefs in a file,
// Resources from the output's Resources/ folder, scenes, attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;
		internal static float levelLoadTime;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		/// <summary>
		/// Gives the last frame's step unchanged, unlike Unity, which smooths deltaTime over recent
		/// frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float timeScale {
			get { return scale; }
			set { scale = Math.Max (0f, value); }
		}

		internal static void Advance ()
		{
			deltaTime = EngineHost.FrameStep * scale;
			time += deltaTime;
			// Real time grows by the fixed step each frame here, unlike Unity, where
			// realtimeSinceStartup follows the wall clock.
			realtimeSinceStartup += EngineHost.FrameStep;
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> frameKeys = new HashSet<KeyCode> ();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static readonly Dictionary<int, bool> buttons = new Dictionary<int, bool> ();

		internal static void BeginFrame ()
		{
			frameKeys.UnionWith (pending);
			pending.Clear ();
		}

		internal static void EndFrame ()
		{
			frameKeys.Clear ();
		}

		public static bool GetKey (KeyCode key)
		{
			return frameKeys.Contains (key);
		}

		/// <summary>
		/// The same test as GetKey: true in the one frame a queued key sits in frameKeys, unlike
		/// Unity, where GetKeyUp is true only in the frame the key is released.
		/// </summary>
		public static bool GetKeyUp (KeyCode key)
		{
			return frameKeys.Contains (key);
		}

		public static bool GetMouseButton (int button)
		{
			return buttons.TryGetValue (button, out bool down) && down;
		}

		public static float GetAxis (string axisName)
		{
			return axes.TryGetValue (axisName, out float value) ? value : 0f;
		}
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, which reports the current window or display size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}

	public static class Application
	{
		/// <summary>
		/// Always "Game", unlike Unity, which returns the product name from the player settings.
		/// </summary>
		public static string productName { get { return "Game"; } }
		public static string dataPath { get { return Path.Combine (AppContext.BaseDirectory, "Data").Replace ('\\', '/'); } }
		public static int loadedLevel { get { return Engine.activeScene; } }
		public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene ().name; } }

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			EngineHost.QuitRequested = true;
		}

		public static void OpenURL (string url)
		{
			// Only logs the address, unlike Unity, which opens it in the system's browser.
			Debug.Log ("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine ("Warning: " + message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}

		/// <summary>
		/// Draws nothing, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color, float duration)
		{
		}
	}

	/// <summary>
	/// Kept in a file: the path in the environment variable PLAYERPREFS_FILE, else game.playerprefs in
	/// the working folder. Values are written at the end of each frame, on Save and on quit.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static bool dirty;

		static string FilePath {
			get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? Path.Combine (Directory.GetCurrentDirectory (), "game.playerprefs"); }
		}

		static Dictionary<string, object> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, object> ();
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath))
							Read (line);
				}
				return values;
			}
		}

		static void Read (string line)
		{
			string[] parts = line.Split ('\t');
			if (parts.Length != 3)
				return;
			string key = Unescape (parts [1]), text = Unescape (parts [2]);
			if (parts [0] == "i")
				values [key] = int.Parse (text, CultureInfo.InvariantCulture);
			else if (parts [0] == "f")
				values [key] = float.Parse (text, CultureInfo.InvariantCulture);
			else
				values [key] = text;
		}

		static string Escape (string s)
		{
			return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n");
		}

		static string Unescape (string s)
		{
			StringBuilder b = new StringBuilder ();
			for (int i = 0; i < s.Length; i++) {
				if (s [i] == '\\' && i + 1 < s.Length) {
					char c = s [++i];
					b.Append (c == 't' ? '\t' : c == 'n' ? '\n' : c);
				} else {
					b.Append (s [i]);
				}
			}
			return b.ToString ();
		}

		static void Set (string key, object value)
		{
			Values [key] = value;
			dirty = true;
		}

		static T Get<T> (string key, T defaultValue)
		{
			return Values.TryGetValue (key, out object v) && v is T t ? t : defaultValue;
		}

		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetFloat (string key, float value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value ?? string.Empty); }
		public static int GetInt (string key) { return Get (key, 0); }
		public static int GetInt (string key, int defaultValue) { return Get (key, defaultValue); }
		public static float GetFloat (string key) { return Get (key, 0f); }
		public static float GetFloat (string key, float defaultValue) { return Get (key, defaultValue); }
		public static string GetString (string key) { return Get (key, string.Empty); }
		public static string GetString (string key, string defaultValue) { return Get (key, defaultValue); }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }

		public static void DeleteKey (string key)
		{
			dirty |= Values.Remove (key);
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			dirty = true;
			Save ();
		}

		public static void Save ()
		{
			StringBuilder b = new StringBuilder ();
			foreach (var pair in Values) {
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string text = pair.Value is float f ? f.ToString ("R", CultureInfo.InvariantCulture) : Convert.ToString (pair.Value, CultureInfo.InvariantCulture);
				b.Append (type).Append ('\t').Append (Escape (pair.Key)).Append ('\t').Append (Escape (text)).Append ('\n');
			}
			File.WriteAllText (FilePath, b.ToString ());
			dirty = false;
		}

		internal static void Flush ()
		{
			if (dirty)
				Save ();
		}

		/// <summary>Every key and value, for the host's prefs listing.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All ()
		{
			return new SortedDictionary<string, object> (Values, StringComparer.Ordinal);
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		internal TextAsset (string name, string text)
		{
			this.name = name;
			this.text = text;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Takes the first file in Resources/ whose name without extension matches, and wraps it as
		/// a TextAsset whatever it holds, unlike Unity, which returns the asset with its imported
		/// type.
		/// </summary>
		public static Object Load (string path)
		{
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path) ?? string.Empty);
			if (!Directory.Exists (dir))
				return null;
			foreach (string file in Directory.GetFiles (dir))
				if (Path.GetFileNameWithoutExtension (file) == Path.GetFileName (path))
					return new TextAsset (Path.GetFileName (path), File.ReadAllText (file));
			return null;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int sceneIndex;

		public float progress { get; private set; }

		internal bool Advance ()
		{
			progress = Math.Min (1f, progress + 0.1f);
			return progress >= 1f;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class SpaceAttribute : Attribute { public SpaceAttribute () { } public SpaceAttribute (float height) { } }
	[AttributeUsage (AttributeTargets.Field)]
	public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
	[AttributeUsage (AttributeTargets.Field)]
	public class TextAreaAttribute : Attribute { }
	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }
	[AttributeUsage (AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Class)]
	public class ImageEffectTransformsToLDR : Attribute { }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene ()
		{
			int index = Engine.activeScene;
			return new Scene { name = index < 0 ? string.Empty : Engine.scenes [index].name };
		}

		public static AsyncOperation LoadSceneAsync (string sceneName)
		{
			int index = Engine.scenes.FindIndex (s => s.name == sceneName);
			if (index < 0) {
				Debug.LogError ("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
				return null;
			}
			Engine.pendingLoad = new AsyncOperation { sceneIndex = index };
			return Engine.pendingLoad;
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
	}
}
