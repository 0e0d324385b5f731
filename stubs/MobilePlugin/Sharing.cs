// Stand-in for the mobile plug-in's sharing: nothing is posted; each share is kept and logged.
using System.Collections.Generic;
using UnityEngine;

public static class UM_ShareUtility {
	static readonly List<(string service, string caption, string message, Texture2D image)> shared = new List<(string service, string caption, string message, Texture2D image)> ();

	public static IReadOnlyList<(string service, string caption, string message, Texture2D image)> Shared { get { return shared; } }

	public static void FacebookShare (string message, Texture2D image = null) {
		Share ("Facebook", null, message, image);
	}

	public static void TwitterShare (string message, Texture2D image = null) {
		Share ("Twitter", null, message, image);
	}

	public static void ShareMedia (string caption, string message, Texture2D image = null) {
		Share ("Native", caption, message, image);
	}

	public static void WhatsappShare (string message, Texture2D image = null) {
		Share ("WhatsApp", null, message, image);
	}

	static void Share (string service, string caption, string message, Texture2D image) {
		Debug.Log ("Share on " + service + ": " + (caption != null ? caption + ", " : "") + message + (image != null ? " with an image" : ""));
		shared.Add ((service, caption, message, image));
	}
}
