using System;
using System.Collections.Generic;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh launch of the game: the engine reset, the stand-ins' records cleared and
// the game's static fields back to the values they had before any test ran. An exception that the game's
// code throws inside a frame (Unity would log it and go on) fails the test.
public abstract class GameTest : IDisposable
{
	static readonly Dictionary<FieldInfo, object> initialStatics = Snapshot();

	protected GameTest()
	{
		Host.Reset();
		MoPub.calls.Clear();
		IAP.androidPurchasedItems.Clear();
		IAP.products.Clear();
		IAP.paymentApproved = false;
		// The plugins' events lose the handlers of the objects the last test left behind.
		foreach (Type type in typeof(IAP).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
				if (type.Namespace == "Prime31" && typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
		EtceteraAndroid.alerts.Clear();
		PlayGameServices.playerId = null;
		PlayGameServices.authenticationError = "not signed in";
		IronSource.Agent.videoReady = false;
		foreach (KeyValuePair<FieldInfo, object> kv in initialStatics) kv.Key.SetValue(null, Copy(kv.Value));
	}

	public void Dispose() { Assert.Empty(Host.exceptions); }

	static Dictionary<FieldInfo, object> Snapshot()
	{
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		foreach (Type type in typeof(Intro).Assembly.GetTypes())
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly && !type.ContainsGenericParameters) values[f] = Copy(f.GetValue(null));
		return values;
	}

	static object Copy(object value) { return value is Array ? ((Array)value).Clone() : value; }

	protected static GameObject Make(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	protected static GameObject Child(GameObject parent, string name, bool active = true)
	{
		GameObject go = Make(name, active);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// A screen as its scene holds it: each public object, graphic, transform or sprite field that the
	// inspector shows (an array: fourteen) wired to a child named after it (a button or slider drawn with its
	// image), panels, popups and screens hidden; then activated.
	protected static T Screen<T>() where T : MonoBehaviour
	{
		GameObject root = Make(typeof(T).Name, false);
		T screen = root.AddComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (type != typeof(GameObject) && type != typeof(Sprite) && !type.IsSubclassOf(typeof(Component)) || f.IsDefined(typeof(HideInInspector))) continue;
			Array items = Array.CreateInstance(type, f.FieldType.IsArray ? 14 : 1);
			for (int i = 0; i < items.Length; i++)
			{
				string name = f.Name + i;
				GameObject child = type == typeof(Sprite) ? null : Child(root, name, !name.Contains("anel") && !name.Contains("opup") && !name.Contains("Screen"));
				if (type.IsSubclassOf(typeof(Selectable))) child.AddComponent<Image>();
				Component part = child == null ? null : type == typeof(Transform) ? child.transform : child.AddComponent(type == typeof(GameObject) ? typeof(Image) : type);
				items.SetValue(part == null ? Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), Vector2.zero, 100) : type == typeof(GameObject) ? part.gameObject : part, i);
			}
			f.SetValue(screen, f.FieldType.IsArray ? items : items.GetValue(0));
		}
		root.SetActive(true);
		return screen;
	}

	protected static string ActiveScene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
	protected static bool Loaded(string scene) { return UnityEngine.SceneManagement.SceneManager.GetSceneByName(scene).isLoaded; }
	protected static bool Printed(string text) { return Host.output.Exists(line => line.Contains(text)); }
}
