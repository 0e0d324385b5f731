// Stand-in for Unity's built-in components, plain: UI, audio, animator, particles, camera, renderers
// and materials keep state only; physics gets its contacts from the host; navigation walks a flat floor.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		public Sprite (string name)
		{
			this.name = name;
		}
	}

	public sealed class Canvas : Behaviour
	{
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class AudioClip : Object
	{
		public AudioClip (string name)
		{
			this.name = name;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop; in Unity it turns false when a non-looping clip ends.
		/// </summary>
		public void Play ()
		{
			isPlaying = clip != null;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip oneShot)
		{
			lastOneShot = oneShot;
		}
	}

	public sealed class AudioListener : Behaviour
	{
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		/// <summary>
		/// withChildren is ignored; no child systems are stopped as they are in Unity.
		/// </summary>
		public void Stop (bool withChildren)
		{
			isPlaying = false;
		}
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime { get; internal set; }
		/// <summary>
		/// Every state lasts one second here, whatever its clip; Unity gives the state's real
		/// length.
		/// </summary>
		public float length { get { return 1f; } }

		public bool IsName (string name)
		{
			return state == name;
		}
	}

	/// <summary>
	/// Bool, float and trigger parameters. A trigger reads as set until the next frame consumes it;
	/// its state, named after it, then plays for one second before the animator is idle again.
	/// </summary>
	public sealed class Animator : Behaviour, ITicking
	{
		Dictionary<string, float> parameters = new Dictionary<string, float> ();
		List<string> triggers = new List<string> ();
		string state = string.Empty;
		float stateTime;

		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool (string name, bool value) { parameters [name] = value ? 1f : 0f; }
		public bool GetBool (string name) { return GetFloat (name) != 0f; }
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public float GetFloat (string name) { return parameters.TryGetValue (name, out float v) ? v : 0f; }

		public void SetTrigger (string name)
		{
			parameters [name] = 1f;
			triggers.Remove (name);
			triggers.Add (name);
		}

		public void ResetTrigger (string name)
		{
			if (triggers.Remove (name))
				parameters [name] = 0f;
		}

		public void Rebind ()
		{
			parameters.Clear ();
			triggers.Clear ();
			state = string.Empty;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			return new AnimatorStateInfo { state = state, normalizedTime = state.Length > 0 ? stateTime : 0f };
		}

		void ITicking.Tick ()
		{
			if (!enabled)
				return;
			if (state.Length > 0) {
				stateTime += Time.deltaTime;
				if (stateTime >= 1f)
					state = string.Empty;
			}
			// Every trigger set since the last tick is consumed at once, and only the last one
			// becomes the state; Unity keeps a trigger set until a transition uses it.
			if (triggers.Count > 0) {
				state = triggers [triggers.Count - 1];
				stateTime = 0f;
				foreach (string t in triggers)
					parameters [t] = 0f;
				triggers.Clear ();
			}
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				foreach (GameObject go in Engine.LiveObjects ())
					if (go.tag == "MainCamera")
						foreach (Camera c in go.GetComponents<Camera> ())
							if (c.enabled)
								return c;
				return null;
			}
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;

		public Material (string name)
		{
			this.name = name;
		}

		public Material (Material source)
		{
			name = source.name;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		Material[] materials = new Material[0];
		bool instanced;
		public bool enabled = true;

		public Material[] sharedMaterials {
			get { return (Material[])materials.Clone (); }
			set { materials = (Material[])value.Clone (); instanced = false; }
		}

		public Material sharedMaterial {
			get { return materials.Length > 0 ? materials [0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}

		public Material material {
			get {
				if (materials.Length == 0)
					materials = new Material[] { new Material ("Default-Material") };
				if (!instanced) {
					materials [0] = new Material (materials [0]);
					instanced = true;
				}
				return materials [0];
			}
			set { sharedMaterial = value; }
		}
	}

	public sealed class MeshRenderer : Renderer
	{
	}

	public sealed class SkinnedMeshRenderer : Renderer
	{
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4
	}

	public sealed class Texture2D : Object
	{
		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D (int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Empty: no pixels are read, unlike Unity, which copies them from the active render
		/// target.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY)
		{
		}

		public void Apply ()
		{
		}
	}

	public enum TextAnchor
	{
		UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
	}

	public sealed class TextMesh : Component
	{
		public string text = string.Empty;
	}

	// ---------------------------------------------------------------- physics

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public sealed class BoxCollider : Collider
	{
	}

	public sealed class SphereCollider : Collider
	{
	}

	public sealed class CapsuleCollider : Collider
	{
	}

	public sealed class CharacterController : Collider
	{
	}

	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2,
		Acceleration = 5
	}

	public sealed class Rigidbody : Component
	{
		public bool freezeRotation;
		public Vector3 velocity;

		/// <summary>
		/// Every mode adds the force straight to velocity, as Unity does only for VelocityChange;
		/// mass and frame time are ignored.
		/// </summary>
		public void AddForce (Vector3 force, ForceMode mode)
		{
			velocity += force;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public ContactPoint[] contacts { get; private set; }

		internal Collision (Collider other, Vector3 point)
		{
			collider = other;
			contacts = new ContactPoint[] { new ContactPoint { point = point } };
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>
		/// Always reports no hit; Unity tests the colliders along the line.
		/// </summary>
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			return false;
		}

		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			hitInfo = new RaycastHit ();
			return false;
		}
	}

	// ---------------------------------------------------------------- navigation on a flat floor

	public enum NavMeshPathStatus
	{
		PathComplete = 0,
		PathPartial = 1,
		PathInvalid = 2
	}

	public sealed class NavMeshPath
	{
		public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
	}

	public struct NavMeshHit
	{
		public Vector3 position { get; internal set; }
	}

	public static class NavMesh
	{
		/// <summary>
		/// Always succeeds, dropping the point to height 0 whatever maxDistance is; Unity fails
		/// when no mesh lies within range.
		/// </summary>
		public static bool SamplePosition (Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = new Vector3 (sourcePosition.x, 0f, sourcePosition.z) };
			return true;
		}

		public static bool CalculatePath (Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
		{
			path.status = NavMeshPathStatus.PathComplete;
			return true;
		}
	}

	public sealed class NavMeshAgent : Behaviour, ITicking
	{
		Vector3? target;
		bool stopped;

		public float speed = 3.5f;
		public float acceleration = 8f;

		public Vector3 destination {
			get { return target ?? transform.position; }
			set { SetDestination (value); }
		}

		public float remainingDistance {
			get {
				if (!target.HasValue)
					return 0f;
				Vector3 d = target.Value - transform.position;
				d.y = 0f;
				return d.magnitude;
			}
		}

		public bool SetDestination (Vector3 value)
		{
			target = value;
			return true;
		}

		public bool CalculatePath (Vector3 targetPosition, NavMeshPath path)
		{
			return NavMesh.CalculatePath (transform.position, targetPosition, -1, path);
		}

		public void Stop ()
		{
			stopped = true;
		}

		public void Resume ()
		{
			stopped = false;
		}

		void ITicking.Tick ()
		{
		}

		/// <summary>
		/// Walks straight toward the target at full speed, ignoring acceleration and obstacles, and
		/// keeps the agent's own height.
		/// </summary>
		internal void Move ()
		{
			if (!enabled || stopped || !target.HasValue)
				return;
			Vector3 goal = new Vector3 (target.Value.x, transform.position.y, target.Value.z);
			transform.position = Vector3.MoveTowards (transform.position, goal, speed * Time.deltaTime);
		}
	}

	public sealed class NavMeshObstacle : Behaviour
	{
		public bool carving;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		float fill = 1f;
		public Sprite sprite;
		public Sprite overrideSprite;

		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp01 (value); }
		}
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class ToggleGroup : MonoBehaviour
	{
		internal readonly List<Toggle> toggles = new List<Toggle> ();
	}

	public class Toggle : MonoBehaviour
	{
		bool on;
		ToggleGroup toggleGroup;

		public ToggleGroup group {
			get { return toggleGroup; }
			set {
				if (toggleGroup != null)
					toggleGroup.toggles.Remove (this);
				toggleGroup = value;
				if (value != null)
					value.toggles.Add (this);
			}
		}

		public bool isOn {
			get { return on; }
			set {
				on = value;
				if (value && toggleGroup != null)
					foreach (Toggle other in toggleGroup.toggles.ToArray ())
						if (other != this && other != null)
							other.on = false;
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position { get; set; }
	}

	public interface IBeginDragHandler
	{
		void OnBeginDrag (PointerEventData eventData);
	}

	public interface IDragHandler
	{
		void OnDrag (PointerEventData eventData);
	}
}
