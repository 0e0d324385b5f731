// Stand-in for UnityEngine.Transform and RectTransform: the hierarchy with local and world values.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal virtual void CopyValues (Transform other)
		{
			localPosition = other.localPosition;
			localRotation = other.localRotation;
			localScale = other.localScale;
		}

		internal void TakePlaceOf (Transform other)
		{
			CopyValues (other);
			parentT = other.parentT;
			if (parentT != null)
				parentT.children [parentT.children.IndexOf (other)] = this;
			children.AddRange (other.children);
			foreach (Transform child in children)
				child.parentT = this;
		}

		public Transform parent {
			get { return parentT; }
			set { SetParent (value, true); }
		}

		public Transform root {
			get { return parentT == null ? this : parentT.root; }
		}

		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				Transform next = null;
				foreach (Transform child in t.children)
					if (next == null && child.gameObject.name == part)
						next = child;
				if ((t = next) == null)
					return null;
			}
			return t;
		}

		public IEnumerator GetEnumerator ()
		{
			return new List<Transform> (children).GetEnumerator ();
		}

		Vector3 lossyScale {
			get { return parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.position + parentT.rotation * Vector3.Scale (parentT.lossyScale, localPosition); }
			set {
				if (parentT == null) {
					localPosition = value;
					return;
				}
				Vector3 s = parentT.lossyScale;
				Vector3 p = Quaternion.Inverse (parentT.rotation) * (value - parentT.position);
				localPosition = new Vector3 (s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
			}
		}

		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		/// <summary>
		/// Read-only here, unlike Unity, where localEulerAngles can also be set.
		/// </summary>
		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public void SetParent (Transform newParent)
		{
			SetParent (newParent, true);
		}

		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			if (newParent == parentT)
				return;
			bool was = gameObject.activeInHierarchy;
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentT != null)
				parentT.children.Remove (this);
			parentT = newParent;
			if (newParent != null)
				newParent.children.Add (this);
			if (worldPositionStays) {
				position = p;
				rotation = r;
			}
			Engine.HierarchyChanged (gameObject, was);
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero)
				rotation = Quaternion.LookRotation (dir);
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 offsetMin = new Vector2 (-50, -50);
		public Vector2 offsetMax = new Vector2 (50, 50);

		internal override void CopyValues (Transform other)
		{
			base.CopyValues (other);
			if (other is RectTransform r) {
				offsetMin = r.offsetMin;
				offsetMax = r.offsetMax;
			}
		}

		public Vector2 sizeDelta {
			get { return offsetMax - offsetMin; }
			set {
				offsetMin = new Vector2 (-value.x / 2, -value.y / 2);
				offsetMax = new Vector2 (value.x / 2, value.y / 2);
			}
		}

		/// <summary>
		/// Always centred on the local origin, as for a pivot of (0.5, 0.5), unlike Unity, where
		/// the rect's position follows the pivot: a 100-wide rect with pivot x 0 starts at x 0
		/// there, not at -50.
		/// </summary>
		public Rect rect {
			get {
				Vector2 size = sizeDelta;
				return new Rect (-size.x / 2, -size.y / 2, size.x, size.y);
			}
		}

		public void GetLocalCorners (Vector3[] fourCornersArray)
		{
			Rect r = rect;
			fourCornersArray [0] = new Vector3 (r.x, r.y, 0);
			fourCornersArray [1] = new Vector3 (r.x, r.y + r.height, 0);
			fourCornersArray [2] = new Vector3 (r.x + r.width, r.y + r.height, 0);
			fourCornersArray [3] = new Vector3 (r.x + r.width, r.y, 0);
		}
	}
}
