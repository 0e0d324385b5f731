/*
 * Builds scene content in code. Obj makes a named object and parents it, and Add, Label, Panel and
 * Camera each put components on a fresh child made that way. Wire fills a component's public
 * fields by reflection: each empty field of an engine type gets a child object or assets named
 * after the field. Fields set before Wire runs are kept, and Wire returns the component so calls
 * can chain.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a scene file would hold, built in code: named objects, their components, and a helper
/// that gives every unassigned UI field a named child of its own.
/// </summary>
public static class Build
{
	public static GameObject Obj (string name, Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent, false);
		if (tag != null)
			go.tag = tag;
		return go;
	}

	public static GameObject Obj (string name, GameObject parent, string tag = null)
	{
		return Obj (name, parent == null ? null : parent.transform, tag);
	}

	public static T Add<T> (string name, GameObject parent) where T : Component
	{
		return Obj (name, parent).AddComponent<T> ();
	}

	public static Text Label (string name, GameObject parent, string text = "")
	{
		Text t = Add<Text> (name, parent);
		t.text = text;
		return t;
	}

	/// <summary>A menu or panel that shows and hides by its CanvasGroup.</summary>
	public static GameObject Panel (string name, GameObject parent, bool visible = true)
	{
		GameObject go = Obj (name, parent);
		// A hidden panel stays active and is only set to alpha 0.
		go.AddComponent<CanvasGroup> ().alpha = visible ? 1 : 0;
		return go;
	}

	public static GameObject Inactive (GameObject go)
	{
		go.SetActive (false);
		return go;
	}

	/// <summary>Gives each unassigned engine-typed public field of c a child object named after it.</summary>
	public static T Wire<T> (T c) where T : Component
	{
		foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public)) {
			object value = f.GetValue (c);
			Type type = f.FieldType;
			// Empty clip or material arrays get two assets. Value is updated too, so the check
			// below then skips the field.
			if ((type == typeof(AudioClip[]) || type == typeof(Material[])) && (value == null || ((Array)value).Length == 0))
				f.SetValue (c, value = Assets (type.GetElementType (), f.Name));
			else if (type == typeof(GameObject[]) && value == null)
				f.SetValue (c, new GameObject[0]);
			// A field counts as set unless it is null or holds a destroyed engine object, which
			// the !o test treats as unset.
			if (value != null && !(value is UnityEngine.Object o && !o))
				continue;
			if (type == typeof(GameObject))
				f.SetValue (c, Obj (f.Name, c.gameObject));
			else if (type == typeof(Transform))
				f.SetValue (c, Obj (f.Name, c.gameObject).transform);
			else if (type == typeof(RectTransform))
				f.SetValue (c, Obj (f.Name, c.gameObject).AddComponent<RectTransform> ());
			else if (type == typeof(Camera))
				f.SetValue (c, Camera (f.Name, c.gameObject));
			else if (typeof(Component).IsAssignableFrom (type) && type.Assembly == typeof(GameObject).Assembly && !type.IsAbstract)
				f.SetValue (c, Obj (f.Name, c.gameObject).AddComponent (type));
			else if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(Material))
				f.SetValue (c, Assets (type, f.Name).GetValue (0));
		}
		return c;
	}

	static Array Assets (Type type, string name)
	{
		// Makes two assets through a string constructor, named after the field: for "Clips" they
		// are "Clips" and "Clips_1". A single Sprite, clip or material field takes element 0.
		Array a = Array.CreateInstance (type, 2);
		for (int i = 0; i < 2; i++)
			a.SetValue (Activator.CreateInstance (type, name + (i == 0 ? "" : "_" + i)), i);
		return a;
	}

	public static Camera Camera (string name, GameObject parent, string tag = null)
	{
		GameObject go = Obj (name, parent, tag);
		// Every camera made here also gets an AudioListener on its object.
		go.AddComponent<AudioListener> ();
		return go.AddComponent<Camera> ();
	}

	public static Sprite[] Sprites (params string[] names)
	{
		return Array.ConvertAll (names, n => new Sprite (n));
	}
}
