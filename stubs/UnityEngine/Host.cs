// Stand-in for the Unity player loop. Host is not a Unity type: it is the one entry the start and the
// tests use to run frames (Frame, Run), reset all engine state (Reset) and play the user's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 30f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static SceneRecord dontDestroyScene = new SceneRecord("DontDestroyOnLoad", -1), buildingScene;
		static List<Object> pendingDestroy = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static List<Invocation> invocations = new List<Invocation>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool inFrame, inEndOfFrame;

		public static readonly List<string> output = new List<string>();
		public static readonly List<Exception> exceptions = new List<Exception>();
		public static bool quit;
		public static int frameCount;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		static string dataPath;
		public static string persistentDataPath
		{
			get { return dataPath; }
			set { dataPath = value; Directory.CreateDirectory(value); PlayerPrefs.Load(); }
		}

		// Clears every object, scene, coroutine, pref and clock, then opens the given scene (build index 0 by
		// default) as the player does at launch. Objects of the last run compare equal to null afterwards.
		public static void Reset(string firstScene = null)
		{
			// Every object of the last run is only marked destroyed. No OnDisable or OnDestroy
			// message is sent, unlike the unloading of a scene in Unity.
			foreach (GameObject go in objects) MarkDestroyed(go);
			objects.Clear(); pendingDestroy.Clear(); routines.Clear(); invocations.Clear();
			output.Clear(); exceptions.Clear();
			quit = false; frameCount = 0; inFrame = inEndOfFrame = false; dataPath = null;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Time.Reset(); Input.Clear(true); PlayerPrefs.Clear(); Resources.Clear(); Shader.globals.Clear();
			Application.targetFrameRate = -1; AudioListener.volume = 1f; Android.Permission.requested.Clear();
			SetScreen(1920, 1080, 420);
			SceneManager.Reset(firstScene ?? SceneManager.buildScenes[0]);
		}

		/// <summary>
		/// Each frame sends only Start, Update and LateUpdate, with coroutines and Invoke calls run
		/// between them. Unity also calls FixedUpdate, OnGUI and the physics callbacks, and this
		/// loop never sends those.
		/// </summary>
		public static void Frame()
		{
			DestroyPending(); // asked for between frames, as when the host built a scene: due before this frame
			inFrame = true;
			Time.Advance();
			foreach (MonoBehaviour b in LiveBehaviours()) if (b.live && !b.started) { b.started = true; Send(b, "Start", null); }
			foreach (MonoBehaviour b in LiveBehaviours()) if (b.live && b.started) Send(b, "Update", null);
			ResumeRoutines(false);
			foreach (Invocation inv in invocations.ToArray())
			{
				if (!invocations.Contains(inv) || Time.time < inv.at - 1e-4f) continue;
				if (inv.repeat < 0) invocations.Remove(inv); else inv.at += inv.repeat;
				if (!inv.owner.destroyed) Call(inv.owner, inv.method, null);
			}
			foreach (MonoBehaviour b in LiveBehaviours()) if (b.live && b.started) Send(b, "LateUpdate", null);
			inEndOfFrame = true;
			ResumeRoutines(true);
			SceneManager.EndOfFrame();
			DestroyPending();
			inFrame = inEndOfFrame = false;
			Input.Clear(false);
			frameCount++;
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
			for (int i = 0; i < frames && !quit; i++) Frame();
		}

		// A phone of 1920x1080 pixels at 420 dpi unless the host sets another screen.
		public static void SetScreen(int width, int height, float dpi) { Screen.width = width; Screen.height = height; Screen.dpi = dpi; }

		// A key (Escape is the Android back key) pressed down for the next frame.
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }

		// A mouse button goes down or up for the next frame; it stays held until it goes up.
		public static void MouseButton(int button, bool down)
		{
			(down ? Input.buttonsDown : Input.buttonsUp).Add(button);
			if (down) Input.buttonsHeld.Add(button); else Input.buttonsHeld.Remove(button);
		}

		// Moves the pointer; the Mouse X and Mouse Y axes give the move for the next frame.
		public static void MoveMouse(Vector3 position)
		{
			Input.mouseDelta = new Vector2(position.x - Input.mousePosition.x, position.y - Input.mousePosition.y);
			Input.mousePosition = position;
		}

		public static void SetTouchCount(int fingers) { Input.touchCount = fingers; }

		internal static void Print(string line)
		{
			Console.WriteLine(line);
			output.Add(line);
		}

		internal static void Register(GameObject go)
		{
			go.ownScene = buildingScene ?? SceneManager.activeRecord;
			objects.Add(go);
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components) { MonoBehaviour b = c as MonoBehaviour; if (b != null && b.live) list.Add(b); }
			return list;
		}

		internal static List<Object> FindAll(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found;
		}

		// Awake when the object first becomes active, OnEnable/OnDisable as it becomes live or not;
		// coroutines stop when its object is deactivated.
		internal static void Refresh(Behaviour b)
		{
			if (b.destroyed) return;
			bool activeObject = b.gameObject.activeInHierarchy;
			if (activeObject && !b.awoken)
			{
				b.awoken = true;
				if (b is MonoBehaviour) Send((MonoBehaviour)b, "Awake", null);
				if (b.destroyed) return;
			}
			bool shouldLive = activeObject && b.enabled;
			if (!activeObject) routines.RemoveAll(r => r.owner == b);
			if (shouldLive == b.live) return;
			b.live = shouldLive;
			if (b is MonoBehaviour) Send((MonoBehaviour)b, shouldLive ? "OnEnable" : "OnDisable", null);
		}

		internal static void RefreshTree(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) { Behaviour b = c as Behaviour; if (b != null) Refresh(b); }
			foreach (Transform child in go.transform.children.ToArray()) RefreshTree(child.gameObject);
		}

		internal static void Destroy(Object obj)
		{
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
			if (!ReferenceEquals(obj, null) && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		static void DestroyPending()
		{
			while (pendingDestroy.Count > 0)
			{
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				if (obj.destroyed) continue;
				GameObject go = obj as GameObject;
				if (go != null) DestroyNow(go);
				else if (obj is Component)
				{
					Component c = (Component)obj;
					DestroyComponent(c);
					c.gameObject.components.Remove(c);
				}
				else obj.destroyed = true;
			}
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray()) DestroyComponent(c);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
			go.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.live) { b.live = false; Send(b, "OnDisable", null); }
				if (b.awoken) Send(b, "OnDestroy", null);
				routines.RemoveAll(r => r.owner == b);
				invocations.RemoveAll(i => i.owner == b);
			}
			c.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
		}

		// Copies a GameObject with its children and components; references between the copied parts are
		// pointed at the copies, as Unity does. Any other Object is copied member by member.
		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (source == null) { Object clone = original.CloneObject(); clone.name += "(Clone)"; return clone; }
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			foreach (Object o in map.Values)
			{
				if (!(o is Component)) continue;
				for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(o) as Object;
						Object mapped;
						if (value != null && !(o is Transform) && map.TryGetValue(value, out mapped)) f.SetValue(o, mapped);
					}
			}
			// A copy of a copy keeps a single (Clone) suffix here, whereas Unity appends another
			// each time, giving names such as Bullet(Clone)(Clone). A copied Object that is not a
			// GameObject or component always gets one more suffix.
			if (copy.name.IndexOf("(Clone)", StringComparison.Ordinal) < 0) copy.name += "(Clone)";
			RefreshTree(copy);
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = (GameObject)source.CloneObject();
			copy.isAsset = false;
			copy.components = new List<Component>();
			Register(copy);
			map[source] = copy;
			foreach (Component c in source.components)
			{
				Component cc = (Component)c.CloneObject();
				cc.gameObject = copy;
				Behaviour b = cc as Behaviour;
				if (b != null) { b.awoken = false; b.live = false; b.started = false; }
				Transform t = cc as Transform;
				if (t != null)
				{
					copy.transform = t;
					t.children = new List<Transform>();
					t.parentTransform = parent;
					if (parent != null) parent.children.Add(t);
				}
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// Messages are found by name, private or public, on the type or its bases. One returning
		// IEnumerator runs as a coroutine. An exception is logged and the frame goes on, as in Unity.
		internal static object Send(MonoBehaviour target, string name, object value)
		{
			object result = Call(target, name, value);
			IEnumerator routine = result as IEnumerator;
			if (routine != null) StartCoroutine(target, routine, name);
			return result;
		}

		internal static object Call(MonoBehaviour target, string name, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value }); }
			catch (TargetInvocationException e)
			{
				exceptions.Add(e.InnerException);
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + name + ")");
				return null;
			}
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[key] = found;
			return found;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public object wait;
			public int frame;
			public float until;
			public Coroutine handle = new Coroutine();
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string method)
		{
			Routine r = new Routine { owner = owner, body = body, method = method };
			if (body == null) return r.handle;
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e)
			{
				exceptions.Add(e);
				Debug.LogError(e.GetType().Name + ": " + e.Message + " (coroutine " + r.owner.GetType().Name + ")");
				more = false;
			}
			if (!more) { routines.Remove(r); r.handle.done = true; return; }
			r.wait = r.body.Current;
			r.frame = inFrame ? frameCount + 1 : frameCount;
			WaitForSeconds seconds = r.wait as WaitForSeconds;
			if (seconds != null) r.until = Time.time + seconds.seconds;
			if (r.wait is WaitForEndOfFrame) r.frame = inEndOfFrame ? frameCount + 1 : frameCount;
			if (r.wait is IEnumerator) r.wait = StartCoroutine(r.owner, (IEnumerator)r.wait, null);
		}

		static bool Ready(Routine r, bool endOfFrame)
		{
			if (r.wait is WaitForEndOfFrame) return endOfFrame && frameCount >= r.frame;
			if (endOfFrame) return false;
			if (r.wait is WaitForSeconds) return Time.time >= r.until - 1e-4f;
			if (r.wait is Coroutine) return ((Coroutine)r.wait).done;
			if (r.wait is AsyncOperation) return ((AsyncOperation)r.wait).isDone;
			if (r.wait is WWW) return ((WWW)r.wait).isDone;
			return frameCount >= r.frame;
		}

		static void ResumeRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && !r.owner.destroyed && Ready(r, endOfFrame)) Step(r);
		}

		internal static void StopCoroutines(MonoBehaviour owner, string method, IEnumerator body)
		{
			routines.RemoveAll(r => r.owner == owner && (method == null || r.method == method) && (body == null || r.body == body));
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invocations.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal bool done; }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
