using System;
using System.Collections.Generic;
using System.Reflection;
using Prime31;
using UnityEngine;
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

	protected static string ActiveScene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
	protected static bool Printed(string text) { return Host.output.Exists(line => line.Contains(text)); }
}
