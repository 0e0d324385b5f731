// Stand-in for the Unity player loop: object registry, lifecycle calls in Unity's order, coroutines,
// Invoke, Instantiate, Destroy at the end of the frame, scenes. EngineHost is the host's handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal interface ITicking
	{
		void Tick ();
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Component> ticking = new List<Component> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		static readonly List<(Object obj, float time)> destroys = new List<(Object, float)> ();
		static readonly List<Action> answers = new List<Action> ();
		internal static bool building;
		internal static int frameCount;
		static int created;

		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static void Register (GameObject go)
		{
			go.order = created++;
			objects.Add (go);
		}

		internal static IEnumerable<GameObject> LiveObjects ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (!go.destroyed && !go.isPrefab && go.activeInHierarchy)
					yield return go;
		}

		internal static bool Live (GameObject go)
		{
			return !go.destroyed && !go.isPrefab && go.activeInHierarchy;
		}

		internal static void Attach (GameObject go, Component c)
		{
			c.gameObject = go;
			go.components.Add (c);
			if (c.GetType ().Namespace == "UnityEngine.UI" || c is Canvas || c is CanvasGroup)
				go.MakeRect ();
			if (c is ITicking)
				ticking.Add (c);
			if (c is MonoBehaviour mb) {
				mb.updateCall = Bind (mb, "Update");
				mb.lateUpdateCall = Bind (mb, "LateUpdate");
				mb.fixedUpdateCall = Bind (mb, "FixedUpdate");
				behaviours.Add (mb);
			}
		}

		internal static void Added (Component c)
		{
			if (!building && c is MonoBehaviour mb && Live (c.gameObject))
				Wake (mb);
		}

		// ---------------------------------------------------------------- reflection

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();

		internal static MethodInfo FindMethod (Type type, string name, int args)
		{
			if (methods.TryGetValue ((type, name, args), out MethodInfo found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (All))
					if (m.Name == name && m.GetParameters ().Length == args && found == null)
						found = m;
			methods [(type, name, args)] = found;
			return found;
		}

		static Action Bind (MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod (mb.GetType (), name, 0);
			return m == null ? null : (Action)Delegate.CreateDelegate (typeof(Action), mb, m);
		}

		internal static bool Call (MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = FindMethod (mb.GetType (), name, args.Length);
			if (m == null)
				return false;
			Run (() => m.Invoke (mb, args));
			return true;
		}

		/// <summary>A stand-in's answer, run at the start of the next frame as an outside service answers later.</summary>
		internal static void NextFrame (Action answer)
		{
			answers.Add (answer);
		}

		internal static void Run (Action a)
		{
			try {
				a ();
			} catch (Exception e) {
				while (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				EngineHost.Report (e);
			}
		}

		internal static void Send (GameObject go, string name, object value, bool hasValue, bool broadcast)
		{
			int received = 0;
			List<GameObject> targets = new List<GameObject> ();
			if (broadcast) {
				foreach (Transform t in go.GetComponentsInChildren<Transform> ())
					targets.Add (t.gameObject);
			} else if (go.activeInHierarchy) {
				targets.Add (go);
			}
			foreach (GameObject target in targets) {
				foreach (Component c in target.components.ToArray ()) {
					if (!(c is MonoBehaviour mb) || c.destroyed)
						continue;
					MethodInfo m = FindMethod (mb.GetType (), name, hasValue ? 1 : 0) ?? FindMethod (mb.GetType (), name, hasValue ? 0 : 1);
					if (m == null)
						continue;
					received++;
					object[] args = new object[m.GetParameters ().Length];
					if (args.Length == 1)
						args [0] = Convert (hasValue ? value : null, m.GetParameters () [0].ParameterType);
					Run (() => m.Invoke (mb, args));
				}
			}
			if (received == 0)
				Debug.LogError ("SendMessage " + name + " has no receiver!");
		}

		static object Convert (object value, Type type)
		{
			if (value == null)
				return type.IsValueType ? Activator.CreateInstance (type) : null;
			if (type.IsInstanceOfType (value))
				return value;
			if (type == typeof(string))
				return System.Convert.ToString (value, CultureInfo.InvariantCulture);
			return System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
		}

		// ---------------------------------------------------------------- lifecycle

		static void Wake (MonoBehaviour mb)
		{
			if (!mb.awoken) {
				mb.awoken = true;
				Call (mb, "Awake");
			}
			if (mb.enabledFlag && !mb.onEnabled && !mb.destroyed && Live (mb.gameObject)) {
				mb.onEnabled = true;
				Call (mb, "OnEnable");
			}
		}

		static void Activate (GameObject go)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && !mb.destroyed && Live (go))
					Wake (mb);
			foreach (Transform child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelf && Live (child.gameObject))
					Activate (child.gameObject);
		}

		static void Deactivate (GameObject go)
		{
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour mb) {
					StopCoroutines (mb, null);
					if (mb.onEnabled) {
						mb.onEnabled = false;
						Call (mb, "OnDisable");
					}
				}
			}
			foreach (Transform child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					Deactivate (child.gameObject);
		}

		internal static void HierarchyChanged (GameObject go, bool wasActive)
		{
			if (building || go.isPrefab || go.destroyed)
				return;
			bool now = go.activeInHierarchy;
			if (now && !wasActive)
				Activate (go);
			else if (!now && wasActive)
				Deactivate (go);
		}

		internal static void EnabledChanged (Behaviour b)
		{
			if (building || !(b is MonoBehaviour mb) || !mb.awoken || !Live (b.gameObject))
				return;
			if (mb.enabledFlag && !mb.onEnabled) {
				mb.onEnabled = true;
				Call (mb, "OnEnable");
			} else if (!mb.enabledFlag && mb.onEnabled) {
				mb.onEnabled = false;
				Call (mb, "OnDisable");
			}
		}

		internal static void ActivateScene (List<GameObject> created)
		{
			foreach (GameObject go in created)
				if (Live (go) && (go.transform.parent == null))
					Activate (go);
		}

		// ---------------------------------------------------------------- coroutines and Invoke

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string name = null)
		{
			// Starts even on an inactive object, where Unity refuses with an error.
			Coroutine co = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add (co);
			Step (co);
			return co;
		}

		static void Step (Coroutine co)
		{
			bool more = false;
			Run (() => more = co.routine.MoveNext ());
			if (!more) {
				co.done = true;
				return;
			}
			object current = co.routine.Current;
			co.endOfFrame = false;
			co.waitFor = null;
			co.resumeTime = 0;
			// Any yielded value not matched below, null and WaitForFixedUpdate included, resumes
			// on the next frame; Unity resumes WaitForFixedUpdate after the physics step.
			co.resumeFrame = frameCount + 1;
			if (current is WaitForSeconds w) {
				co.resumeTime = Time.time + w.seconds;
				co.resumeFrame = 0;
			} else if (current is WaitForEndOfFrame) {
				co.endOfFrame = true;
			} else if (current is Coroutine other) {
				co.waitFor = other;
			} else if (current is IEnumerator nested) {
				co.waitFor = StartCoroutine (co.owner, nested);
			}
		}

		internal static void StopCoroutines (MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && (routine == null || co.routine == routine))
					co.done = true;
		}

		/// <summary>Stops the owner's coroutines started by this method name.</summary>
		internal static void StopNamedCoroutines (MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && co.name == name)
					co.done = true;
		}

		static void RunCoroutines (bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray ()) {
				if (co.done || co.owner.destroyed || co.endOfFrame != endOfFrame)
					continue;
				bool ready = co.waitFor != null ? co.waitFor.done : endOfFrame || (co.resumeFrame > 0 ? frameCount >= co.resumeFrame : Time.time >= co.resumeTime);
				if (ready)
					Step (co);
			}
			coroutines.RemoveAll (co => co.done || co.owner.destroyed);
		}

		internal static void Invoke (MonoBehaviour owner, string method, float delay)
		{
			invokes.Add ((owner, method, Time.time + delay));
		}

		internal static void CancelInvoke (MonoBehaviour owner, string method)
		{
			invokes.RemoveAll (i => i.owner == (object)owner && (method == null || i.method == method));
		}

		static void RunInvokes ()
		{
			foreach (var item in invokes.ToArray ()) {
				if (item.time > Time.time || !invokes.Contains (item))
					continue;
				invokes.Remove (item);
				if (!item.owner.destroyed && !Call (item.owner, item.method))
					Debug.LogError ("Trying to Invoke method: " + item.owner.GetType ().Name + "." + item.method + " couldn't be called.");
			}
		}

		// ---------------------------------------------------------------- Instantiate

		internal static T Instantiate<T> (T original, Vector3? position, Quaternion? rotation) where T : Object
		{
			GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
			if (source == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			List<GameObject> made = new List<GameObject> ();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CloneTree (source, null, map, made);
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields (from, (Component)pair.Value, map);
			building = wasBuilding;
			copy.name = source.name + "(Clone)";
			if (position.HasValue)
				copy.transform.position = position.Value;
			if (rotation.HasValue)
				copy.transform.rotation = rotation.Value;
			if (!building && Live (copy))
				Activate (copy);
			return original is GameObject ? copy as T : (T)map [original];
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map, List<GameObject> made)
		{
			GameObject go = new GameObject (source.name);
			made.Add (go);
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeSelfFlag = source.activeSelfFlag;
			if (source.transform is RectTransform)
				go.MakeRect ();
			go.transform.CopyValues (source.transform);
			if (parent != null) {
				go.transform.parentT = parent;
				parent.children.Add (go.transform);
			}
			map [source] = go;
			map [source.transform] = go.transform;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed)
					continue;
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				Attach (go, n);
				map [c] = n;
			}
			foreach (Transform child in source.transform.children)
				CloneTree (child.gameObject, go.transform, map, made);
			return go;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour fb)
				((Behaviour)to).enabledFlag = fb.enabledFlag;
			bool engineType = from.GetType ().Assembly == typeof(Engine).Assembly;
			for (Type t = from.GetType (); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (All)) {
					if (f.IsStatic || f.IsInitOnly || typeof(Delegate).IsAssignableFrom (f.FieldType) || f.IsDefined (typeof(NonSerializedAttribute)))
						continue;
					// For game types only public fields are copied, so a private field marked
					// SerializeField keeps its initial value in the clone, unlike Unity.
					if (!engineType && !f.IsPublic)
						continue;
					f.SetValue (to, CloneValue (f.GetValue (from), map));
				}
			}
		}

		static object CloneValue (object value, Dictionary<Object, Object> map)
		{
			if (value == null)
				return null;
			if (value is Object o)
				return map.TryGetValue (o, out Object mapped) ? mapped : o;
			Type type = value.GetType ();
			if (type.IsValueType || value is string)
				return value;
			if (value is Array array) {
				Array copy = Array.CreateInstance (type.GetElementType (), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue (CloneValue (array.GetValue (i), map), i);
				return copy;
			}
			// Dictionaries are copied too, though Unity does not serialize them.
			if (value is IDictionary dict) {
				IDictionary copy = (IDictionary)Activator.CreateInstance (type);
				foreach (DictionaryEntry e in dict)
					copy [e.Key] = CloneValue (e.Value, map);
				return copy;
			}
			if (value is IList list && type.IsGenericType) {
				IList copy = (IList)Activator.CreateInstance (type);
				foreach (object item in list)
					copy.Add (CloneValue (item, map));
				return copy;
			}
			// Private fields of a Serializable class are copied as well, where Unity takes only
			// public or SerializeField ones.
			if (type.IsDefined (typeof(SerializableAttribute), false) && !(value is Delegate)) {
				object copy = Activator.CreateInstance (type, true);
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (All))
						if (!f.IsStatic && !f.IsDefined (typeof(NonSerializedAttribute)))
							f.SetValue (copy, CloneValue (f.GetValue (value), map));
				return copy;
			}
			// Any other object is shared by original and clone, where Unity does not copy such a
			// field at all.
			return value;
		}

		// ---------------------------------------------------------------- Destroy

		internal static void QueueDestroy (Object obj, float delay)
		{
			if (!ReferenceEquals (obj, null))
				destroys.Add ((obj, Time.time + delay));
		}

		static void RunDestroys (bool all)
		{
			foreach (var item in destroys.ToArray ()) {
				if (!all && item.time > Time.time)
					continue;
				destroys.Remove (item);
				DestroyNow (item.obj);
			}
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject go) {
				if (Live (go))
					Deactivate (go);
				Transform t = go.transform;
				if (t.parentT != null)
					t.parentT.children.Remove (t);
				t.parentT = null;
				Destroyed (go);
			} else if (obj is Component c) {
				// Destroying a Transform is silently ignored; Unity logs an error instead.
				if (c is Transform)
					return;
				if (c is MonoBehaviour mb) {
					StopCoroutines (mb, null);
					if (mb.onEnabled) {
						mb.onEnabled = false;
						Call (mb, "OnDisable");
					}
					if (mb.awoken)
						Call (mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else {
				obj.destroyed = true;
			}
		}

		static void Destroyed (GameObject go)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && mb.awoken)
					Call (mb, "OnDestroy");
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			invokes.RemoveAll (i => i.owner.gameObject == (object)go);
			foreach (Transform child in go.transform.children.ToArray ())
				Destroyed (child.gameObject);
		}

		static void Sweep ()
		{
			objects.RemoveAll (go => go.destroyed);
			behaviours.RemoveAll (mb => mb.destroyed);
			ticking.RemoveAll (c => c.destroyed);
		}

		// ---------------------------------------------------------------- frames and scenes

		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static int activeScene = -1;
		internal static AsyncOperation pendingLoad;

		internal static void LoadScene (int index)
		{
			foreach (GameObject go in objects.ToArray ())
				if (!go.destroyed && !go.isPrefab && go.transform.parent == null && !go.dontDestroy)
					DestroyNow (go);
			Sweep ();
			activeScene = index;
			Time.levelLoadTime = Time.time;
			int first = objects.Count;
			building = true;
			try {
				scenes [index].build ();
			} finally {
				building = false;
			}
			ActivateScene (objects.GetRange (first, objects.Count - first));
			RunDestroys (false);
		}

		static bool Running (MonoBehaviour mb)
		{
			return mb.onEnabled && !mb.destroyed && Live (mb.gameObject);
		}

		internal static void Frame ()
		{
			frameCount++;
			Time.Advance ();
			Input.BeginFrame ();
			Action[] due = answers.ToArray ();
			answers.Clear ();
			foreach (Action answer in due)
				Run (answer);
			bool startedAny = true;
			while (startedAny) {
				startedAny = false;
				foreach (MonoBehaviour mb in behaviours.ToArray ()) {
					if (!mb.started && mb.awoken && Running (mb)) {
						mb.started = true;
						startedAny = true;
						Call (mb, "Start");
					}
				}
			}
			// FixedUpdate runs once per frame while timeScale is positive, not once per fixed
			// timestep as in Unity.
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour mb in behaviours.ToArray ())
					if (mb.started && mb.fixedUpdateCall != null && Running (mb))
						Run (mb.fixedUpdateCall);
				EngineHost.Stay ();
			}
			// Ticking components such as Animator advance before Update, whereas Unity updates
			// animators after Update in the same frame, so a trigger set in Update plays only from
			// the next frame here.
			foreach (Component c in ticking.ToArray ())
				if (!c.destroyed && Live (c.gameObject))
					((ITicking)c).Tick ();
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (mb.started && mb.updateCall != null && Running (mb))
					Run (mb.updateCall);
			RunInvokes ();
			RunCoroutines (false);
			foreach (Component c in ticking.ToArray ())
				if (c is NavMeshAgent agent && !c.destroyed && Live (c.gameObject))
					agent.Move ();
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (mb.started && mb.lateUpdateCall != null && Running (mb))
					Run (mb.lateUpdateCall);
			RunCoroutines (true);
			RunDestroys (false);
			if (pendingLoad != null && pendingLoad.Advance ()) {
				int index = pendingLoad.sceneIndex;
				pendingLoad = null;
				LoadScene (index);
			}
			Input.EndFrame ();
			Sweep ();
			PlayerPrefs.Flush ();
		}

		internal static void SendAll (string method, params object[] args)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (!mb.destroyed && !mb.gameObject.isPrefab && mb.awoken)
					Call (mb, method, args);
		}
	}

	/// <summary>
	/// The host's handle on the engine (not a Unity API): registers scenes, loads one, steps frames and
	/// passes input, contacts, drags and touches on.
	/// </summary>
	public static class EngineHost
	{
		public const float FrameStep = 0.02f;
		public static readonly List<Exception> Exceptions = new List<Exception> ();
		public static bool QuitRequested { get; internal set; }
		static readonly List<(Collider a, Collider b)> contacts = new List<(Collider, Collider)> ();

		public static void Register (string sceneName, Action build)
		{
			Engine.scenes.Add ((sceneName, build));
		}

		public static bool Load (string sceneName)
		{
			int index = Engine.scenes.FindIndex (s => s.name == sceneName);
			if (index < 0) {
				Debug.LogError ("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			contacts.Clear ();
			QuitRequested = false;
			Engine.pendingLoad = null;
			Engine.LoadScene (index);
			return true;
		}

		public static void Frame ()
		{
			Engine.Frame ();
		}

		public static void Wait (float seconds)
		{
			int frames = Math.Max (1, (int)Math.Ceiling (seconds / FrameStep - 0.001f));
			for (int i = 0; i < frames && !QuitRequested; i++)
				Engine.Frame ();
		}

		public static GameObject Prefab (GameObject go)
		{
			go.isPrefab = true;
			Engine.objects.Remove (go);
			foreach (Component c in go.components) {
				Engine.ticking.Remove (c);
				if (c is MonoBehaviour mb)
					Engine.behaviours.Remove (mb);
			}
			foreach (Transform child in go.transform.children)
				Prefab (child.gameObject);
			return go;
		}

		public static IEnumerable<GameObject> Objects ()
		{
			return Engine.LiveObjects ();
		}

		internal static void Report (Exception e)
		{
			Exceptions.Add (e);
			string where = string.Empty;
			foreach (string line in (e.StackTrace ?? string.Empty).Split ('\n')) {
				if (!line.Contains (" UnityEngine.") && !line.Contains (" System.")) {
					where = " " + line.Trim ();
					break;
				}
			}
			Console.WriteLine ("Exception: " + e.GetType ().Name + ": " + e.Message + where);
		}

		public static void PressKey (KeyCode key)
		{
			Input.pending.Add (key);
		}

		public static void SetAxis (string axisName, float value)
		{
			Input.axes [axisName] = value;
		}

		public static void SetMouseButton (int button, bool down)
		{
			Input.buttons [button] = down;
		}

		public static void Pause (bool paused)
		{
			Engine.SendAll ("OnApplicationPause", paused);
		}

		public static void Quit ()
		{
			QuitRequested = true;
			Engine.SendAll ("OnApplicationQuit");
			PlayerPrefs.Save ();
		}

		static Collider ColliderOf (GameObject go)
		{
			Collider c = go == null || !Engine.Live (go) ? null : go.GetComponent<Collider> ();
			return c != null && c.enabled ? c : null;
		}

		/// <summary>A contact between two objects, reported to both as the physics engine would.</summary>
		public static bool Touch (GameObject a, GameObject b)
		{
			Collider ca = ColliderOf (a), cb = ColliderOf (b);
			if (ca == null || cb == null)
				return false;
			// Neither object needs a Rigidbody here, though Unity sends these events only when a
			// body is involved.
			if (ca.isTrigger || cb.isTrigger) {
				contacts.Add ((ca, cb));
				Deliver (a, "OnTriggerEnter", cb);
				Deliver (b, "OnTriggerEnter", ca);
			} else {
				Vector3 point = (a.transform.position + b.transform.position) / 2;
				Deliver (a, "OnCollisionEnter", new Collision (cb, point));
				Deliver (b, "OnCollisionEnter", new Collision (ca, point));
			}
			return true;
		}

		public static bool Leave (GameObject a, GameObject b)
		{
			// The pair must be named in the order Touch was given; Unity sends OnTriggerExit by
			// itself when the colliders separate.
			int index = contacts.FindIndex (p => p.a.gameObject == (object)a && p.b.gameObject == (object)b);
			if (index < 0)
				return false;
			var pair = contacts [index];
			contacts.RemoveAt (index);
			Deliver (a, "OnTriggerExit", pair.b);
			Deliver (b, "OnTriggerExit", pair.a);
			return true;
		}

		internal static void Stay ()
		{
			contacts.RemoveAll (p => p.a == null || p.b == null);
			foreach (var pair in contacts.ToArray ()) {
				Deliver (pair.a.gameObject, "OnTriggerStay", pair.b);
				Deliver (pair.b.gameObject, "OnTriggerStay", pair.a);
			}
		}

		static void Deliver (GameObject go, string method, object arg)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken)
					Engine.Call (mb, method, arg);
		}

		/// <summary>A pointer drag on the object's drag handlers, from (0, 0) by (dx, dy).</summary>
		public static bool Drag (GameObject target, float dx, float dy)
		{
			// Only the target's own handlers are called, once each, with no OnEndDrag; Unity's
			// event system passes the drag up to a parent that handles it and ends it on release.
			bool handled = false;
			foreach (Component c in target.components.ToArray ()) {
				if (c is IBeginDragHandler begin) {
					handled = true;
					Engine.Run (() => begin.OnBeginDrag (new PointerEventData { position = Vector2.zero }));
				}
				if (c is IDragHandler drag) {
					handled = true;
					Engine.Run (() => drag.OnDrag (new PointerEventData { position = new Vector2 (dx, dy) }));
				}
			}
			return handled;
		}
	}
}
