// Stand-in for Unity's built-in components and assets (physics, rendering, animation, audio): they hold
// the values the game sets; there is no physics world, no renderer and no sound.
namespace UnityEngine
{
	public class Collider : Component { }
	public class BoxCollider : Collider { }

	public struct RaycastHit
	{
		public Vector3 point;
	}

	// There is no physics world: a ray hits nothing.
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f;
		public static Camera main { get { foreach (Object o in Host.FindAll(typeof(Camera))) if (((Camera)o).tag == "MainCamera") return (Camera)o; return null; } }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material[] slots = new Material[0];
		public bool enabled = true;
		// A copy, as in Unity: changes take effect when the array is assigned back.
		public Material[] materials { get { return (Material[])slots.Clone(); } set { slots = (Material[])value.Clone(); } }
	}
	public class MeshRenderer : Renderer { }

	public class Animator : Behaviour
	{
		public string currentState;
		public void Play(string stateName) { currentState = stateName; }
		public void StopPlayback() { }
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool playOnAwake = true;
		public AudioClip clip;
		// The clips played, in order, for a test to read.
		public System.Collections.Generic.List<AudioClip> played = new System.Collections.Generic.List<AudioClip>();
		public void PlayOneShot(AudioClip oneShot) { played.Add(oneShot); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	// No physics world: a rigidbody holds its values, and the host delivers collisions.
	public class Rigidbody : Component
	{
		public bool useGravity = true, freezeRotation;
		public Vector3 velocity, angularVelocity;
		public float drag;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Collision(Collider collider) { this.collider = collider; }
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public static class Shader
	{
		internal static System.Collections.Generic.Dictionary<string, object> globals = new System.Collections.Generic.Dictionary<string, object>();
		public static void SetGlobalColor(string name, Color value) { globals[name] = value; }
		public static void SetGlobalFloat(string name, float value) { globals[name] = value; }
		public static Color GetGlobalColor(string name) { object v; return globals.TryGetValue(name, out v) && v is Color ? (Color)v : default(Color); }
		public static float GetGlobalFloat(string name) { object v; return globals.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}
