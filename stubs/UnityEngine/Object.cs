// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour): written from Unity's documented behaviour that the game's scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other == null ? destroyed : ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		internal Object CloneObject() { Object o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

		public static void Destroy(Object obj) { Host.Destroy(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.ownScene = Host.dontDestroyScene;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Instantiate(original); }
		/// <summary>
		/// A clone that is a Component keeps the original's position and rotation here, while Unity
		/// places the clone's GameObject at the given position and rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Host.Instantiate(original);
			GameObject go = clone as GameObject;
			if (go != null) { go.transform.position = position; go.transform.rotation = rotation; }
			return clone;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { List<Object> found = Host.FindAll(type); return found.Count > 0 ? found[0] : null; }
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = Host.FindAll(type);
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, isAsset;
		internal SceneRecord ownScene;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Host.Register(this);
		}

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }
		public Scene scene { get { return new Scene(transform.root.gameObject.ownScene); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !isAsset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Host.RefreshTree(this);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			Transform t = c as Transform;
			if (t != null)
			{
				if (transform != null)
				{
					t.CopyFrom(transform);
					components.Remove(transform);
					transform.destroyed = true;
				}
				transform = t;
				components.Insert(0, t);
			}
			else components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			// UI graphics require a RectTransform, which Unity adds with them.
			if (typeof(UI.Graphic).IsAssignableFrom(type) && !(transform is RectTransform)) AddComponent(typeof(RectTransform));
			Component c = Attach((Component)Activator.CreateInstance(type, true));
			Behaviour b = c as Behaviour;
			if (b != null) Host.Refresh(b);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponentInChildren<T>(bool includeInactive = false) { T[] all = GetComponentsInChildren<T>(includeInactive); return all.Length > 0 ? all[0] : default(T); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(transform, found, includeInactive);
			return found.ToArray();
		}
		static void Collect<T>(Transform t, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			foreach (Component c in t.gameObject.components) if (c is T) found.Add((T)(object)c);
			foreach (Transform child in t.children) Collect(child, found, includeInactive);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}
		public bool CompareTag(string value) { return tag == value; }
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.destroyed) Host.Send(m, methodName, value);
			}
		}

		/// <summary>
		/// The name is compared whole, so a name with slashes matches only an object whose own name
		/// contains those slashes, whereas Unity treats slashes as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			foreach (GameObject go in Host.objects) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public bool CompareTag(string value) { return gameObject.tag == value; }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal void CopyFrom(Transform t)
		{
			localPos = t.localPos; localRot = t.localRot; localScl = t.localScl;
			parentTransform = t.parentTransform; children = t.children;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(t)] = this;
			foreach (Transform child in children) child.parentTransform = this;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); } }
		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>
		/// Scales by lossyScale and rotates once, which agrees with Unity's localToWorldMatrix only
		/// while no non-uniform scale sits above a rotation in the parent chain.
		/// </summary>
		public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 d = Quaternion.Inverse(rotation) * (point - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
		}

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 worldPos = position;
			Quaternion worldRot = rotation;
			SceneRecord sceneNow = root.gameObject.ownScene;
			if (parentTransform != null) parentTransform.children.Remove(this);
			gameObject.ownScene = sceneNow;
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			// Only world position and rotation are kept and localScale is left as it was, whereas
			// Unity also adjusts localScale so that the world scale stays the same.
			if (worldPositionStays) { position = worldPos; rotation = worldRot; }
			Host.RefreshTree(gameObject);
		}
		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in t.children) if (child.name == part) { next = child; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 direction = worldPosition - position;
			if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction);
		}
		public void Rotate(Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Reads and writes localPosition, which matches Unity's anchoredPosition only when the
		/// anchor reference point coincides with the parent's pivot.
		/// </summary>
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, live, started;
		public bool enabled { get { return isEnabled; } set { if (isEnabled == value) return; isEnabled = value; Host.Refresh(this); } }
		public bool isActiveAndEnabled { get { return live; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value) { return Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName, value), methodName); }
		public void StopCoroutine(string methodName) { Host.StopCoroutines(this, methodName, null); }
		public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(this, null, routine); }
		public void StopAllCoroutines() { Host.StopCoroutines(this, null, null); }
		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Invoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Host.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}
}
