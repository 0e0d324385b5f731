// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// coroutines. Destroyed objects read as null; the lifecycle itself runs in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name = string.Empty;
		internal bool destroyed;

		public string name {
			get { return this is Component c ? ((Object)c.gameObject)._name : _name; }
			set { if (this is Component c) ((Object)c.gameObject)._name = value; else _name = value; }
		}

		static bool IsNull (Object o)
		{
			return ReferenceEquals (o, null) || o.destroyed;
		}

		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return !IsNull (o);
		}

		public override bool Equals (object other)
		{
			return other is Object o ? this == o : other == null && destroyed;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().Name + ")";
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return Engine.Instantiate (original, null, null);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Instantiate (original, position, rotation);
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t)
		{
			Engine.QueueDestroy (obj, t);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null)
				go.transform.root.gameObject.dontDestroy = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return (T)FindObjectOfType (typeof(T));
		}

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.LiveObjects ()) {
				if (type == typeof(GameObject))
					return go;
				foreach (Component c in go.components)
					if (!c.destroyed && type.IsInstanceOfType (c))
						return c;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfFlag = true;
		internal bool isPrefab;
		internal bool dontDestroy;
		internal int order;
		Transform _transform;

		/// <summary>
		/// Any string is stored here, unlike Unity, which throws when a tag not defined in the
		/// project is assigned.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is kept here, whereas Unity reports an error for a layer outside 0 to 31.
		/// </summary>
		public int layer;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			_transform = new Transform ();
			Engine.Attach (this, _transform);
			Engine.Register (this);
		}

		public Transform transform {
			get { return _transform; }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return activeSelfFlag; }
		}

		public bool activeInHierarchy {
			get { return activeSelfFlag && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (activeSelfFlag == value)
				return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			Engine.HierarchyChanged (this, was);
		}

		internal void MakeRect ()
		{
			if (_transform is RectTransform)
				return;
			RectTransform r = new RectTransform ();
			r.TakePlaceOf (_transform);
			components [components.IndexOf (_transform)] = r;
			r.gameObject = this;
			_transform.destroyed = true;
			_transform = r;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			if (type == typeof(RectTransform) || type == typeof(Transform)) {
				if (type == typeof(RectTransform))
					MakeRect ();
				return _transform;
			}
			Component c = (Component)Activator.CreateInstance (type, true);
			Engine.Attach (this, c);
			Engine.Added (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T t)
					return t;
			return default(T);
		}

		public T[] GetComponents<T> ()
		{
			List<T> list = new List<T> ();
			foreach (Component c in components)
				if (!c.destroyed && c is T t)
					list.Add (t);
			return list.ToArray ();
		}

		public T GetComponentInChildren<T> ()
		{
			return GetComponentInChildren<T> (false);
		}

		public T GetComponentInChildren<T> (bool includeInactive)
		{
			T[] all = GetComponentsInChildren<T> (includeInactive);
			return all.Length > 0 ? all [0] : default(T);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return GetComponentsInChildren<T> (false);
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			List<T> list = new List<T> ();
			Collect (this, includeInactive, list);
			return list.ToArray ();
		}

		static void Collect<T> (GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy)
				return;
			foreach (Component c in go.components)
				if (!c.destroyed && c is T t)
					list.Add (t);
			foreach (Transform child in go.transform.children)
				Collect (child.gameObject, includeInactive, list);
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = _transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public void SendMessage (string methodName)
		{
			Engine.Send (this, methodName, null, false, false);
		}

		public void SendMessage (string methodName, object value)
		{
			Engine.Send (this, methodName, value, true, false);
		}

		public void BroadcastMessage (string methodName)
		{
			Engine.Send (this, methodName, null, false, true);
		}

		public void BroadcastMessage (string methodName, object value)
		{
			Engine.Send (this, methodName, value, true, true);
		}

		public static GameObject Find (string name)
		{
			if (name.Contains ("/")) {
				string[] parts = name.Trim ('/').Split ('/');
				foreach (GameObject go in Engine.LiveObjects ()) {
					if ((name.StartsWith ("/") && go.transform.parent != null) || go.name != parts [0])
						continue;
					Transform t = parts.Length == 1 ? go.transform : go.transform.Find (string.Join ("/", parts, 1, parts.Length - 1));
					if (t != null && t.gameObject.activeInHierarchy)
						return t.gameObject;
				}
				return null;
			}
			foreach (GameObject go in Engine.LiveObjects ())
				if (go.name == name)
					return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			GameObject[] all = FindGameObjectsWithTag (tag);
			return all.Length > 0 ? all [0] : null;
		}

		/// <summary>
		/// A tag that is not defined gives an empty array here, and so null from
		/// FindGameObjectWithTag, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> list = new List<GameObject> ();
			foreach (GameObject go in Engine.LiveObjects ())
				if (go.tag == tag)
					list.Add (go);
			return list.ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T GetComponentInChildren<T> (bool includeInactive)
		{
			return gameObject.GetComponentInChildren<T> (includeInactive);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return gameObject.GetComponentsInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			return gameObject.GetComponentsInChildren<T> (includeInactive);
		}

		public T GetComponentInParent<T> ()
		{
			return gameObject.GetComponentInParent<T> ();
		}

	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled {
			get { return enabledFlag; }
			set {
				if (enabledFlag == value)
					return;
				enabledFlag = value;
				Engine.EnabledChanged (this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnabled;
		internal Action updateCall, lateUpdateCall, fixedUpdateCall;

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Engine.StartCoroutine (this, routine);
		}

		/// <summary>Runs the named method of this script (private ones too) as a coroutine that StopCoroutine(name) stops.</summary>
		public Coroutine StartCoroutine (string methodName)
		{
			// When no method has this name, GetMethod returns null and Invoke throws a
			// NullReferenceException here, whereas Unity logs that the coroutine couldn't be
			// started.
			IEnumerator routine = (IEnumerator)GetType ().GetMethod (methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Invoke (this, null);
			return Engine.StartCoroutine (this, routine, methodName);
		}

		public void StopCoroutine (string methodName)
		{
			Engine.StopNamedCoroutines (this, methodName);
		}

		public void StopCoroutine (IEnumerator routine)
		{
			Engine.StopCoroutines (this, routine);
		}

		public void StopCoroutine (Coroutine routine)
		{
			if (routine != null)
				routine.done = true;
		}

		public void StopAllCoroutines ()
		{
			Engine.StopCoroutines (this, null);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.Invoke (this, methodName, time);
		}

		public void CancelInvoke ()
		{
			Engine.CancelInvoke (this, null);
		}

		public void CancelInvoke (string methodName)
		{
			Engine.CancelInvoke (this, methodName);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done, endOfFrame;
		internal int resumeFrame;
		internal float resumeTime;
		internal Coroutine waitFor;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
