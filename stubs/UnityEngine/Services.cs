// Stand-in for Unity's static services (Application, Time, Input, Debug, PlayerPrefs, Resources, WWW):
// written from Unity's documented behaviour that the game's scripts rely on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum KeyCode { None = 0, Escape = 27, Space = 32, A = 97, D = 100, H = 104, O = 111, S = 115, W = 119 }

	public static class Application
	{
		public static string persistentDataPath { get { return Host.persistentDataPath; } }
		public static NetworkReachability internetReachability { get { return Host.internetReachability; } }
		/// <summary>
		/// Always reports Android, whatever machine runs the program, whereas Unity reports the
		/// platform it is actually running on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int targetFrameRate = -1;
		/// <summary>
		/// Only logs the URL, whereas Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.quit = true;
			Debug.Log("Application.Quit");
		}
		public static int loadedLevel { get { return SceneManager.GetActiveScene().buildIndex; } }
		public static void LoadLevel(string name) { SceneManager.LoadScene(name); }
		public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
		public static void LoadLevelAdditive(string name) { SceneManager.LoadScene(name, LoadSceneMode.Additive); }
		public static void LoadLevelAdditive(int index) { SceneManager.LoadScene(index, LoadSceneMode.Additive); }
		public static AsyncOperation LoadLevelAsync(string name) { return SceneManager.LoadSceneAsync(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return SceneManager.StartAsync(index < SceneManager.buildScenes.Length ? index : -1, LoadSceneMode.Single); }
	}

	public static class Time
	{
		static double elapsed, levelStart;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)elapsed; } }
		public static float timeSinceLevelLoad { get { return (float)(elapsed - levelStart); } }
		internal static void Reset() { elapsed = levelStart = 0; timeScale = 1f; deltaTime = 0; }
		internal static void Advance() { deltaTime = Host.FrameTime * timeScale; elapsed += deltaTime; }
		internal static void LevelLoaded() { levelStart = elapsed; }
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>(), buttonsHeld = new HashSet<int>();
		internal static Vector2 mouseDelta;
		// What happened this frame is cleared after it; held buttons, the pointer and touches stay.
		internal static void Clear(bool all)
		{
			keysDown.Clear(); buttonsDown.Clear(); buttonsUp.Clear(); mouseDelta = Vector2.zero;
			if (all) { buttonsHeld.Clear(); mousePosition = Vector3.zero; touchCount = 0; }
		}
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
		public static bool GetMouseButton(int button) { return buttonsHeld.Contains(button); }
		/// <summary>
		/// Only the two mouse axes have values and any other name gives 0, whereas Unity throws an
		/// ArgumentException for an axis that is not set up, and its default axes such as
		/// Horizontal respond to input.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? mouseDelta.x : axisName == "Mouse Y" ? mouseDelta.y : 0f; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Host.Print("Warning: " + message); }
		public static void LogError(object message) { Host.Print("Error: " + message); }
	}

	// Values live in memory; Save (and Application.Quit) writes them to a plain file under
	// persistentDataPath, which is read back when the host sets that path.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string FilePath { get { return Host.persistentDataPath == null ? null : Path.Combine(Host.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Clear() { values.Clear(); }
		internal static void Load()
		{
			values.Clear();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] f = line.Split('\t');
				string value = Uri.UnescapeDataString(f[2]);
				values[Uri.UnescapeDataString(f[1])] = f[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture) : f[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
			}
		}
		public static void Save()
		{
			if (FilePath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				lines.Add(type + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
			}
			File.WriteAllLines(FilePath, lines);
		}

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	// Reads the placeholder files of src/Resources (copied beside the program): a .png gives a Texture2D
	// (a Sprite when one is asked for), a .prefab an empty GameObject of that name. No file gives null.
	// Each asset is loaded once: later loads of that path, of any type it is, give the same object.
	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		internal static void Clear() { loaded.Clear(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			string key = path + (type == typeof(Sprite) ? "|Sprite" : ""), file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object asset;
			if (!loaded.TryGetValue(key, out asset) && File.Exists(file + ".png"))
			{
				Texture2D texture = new Texture2D(2, 2);
				texture.LoadImage(File.ReadAllBytes(file + ".png"));
				texture.name = Path.GetFileName(path);
				asset = type == typeof(Sprite) ? Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 100f) : texture;
			}
			else if (asset == null && File.Exists(file + ".prefab"))
			{
				GameObject prefab = new GameObject(Path.GetFileName(path));
				Host.objects.Remove(prefab);
				prefab.isAsset = true;
				asset = prefab;
			}
			if (asset != null) loaded[key] = asset;
			return asset != null && type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	// Does the real request through HttpClient (http and https) or reads the file of a file:// URL.
	public class WWW
	{
		static HttpClient client = new HttpClient();
		Task task;
		byte[] data = new byte[0];
		string failure;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, byte[] postData) { this.url = url; task = Task.Run(() => Fetch(url, postData)); }

		async Task Fetch(string url, byte[] postData)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile) { data = File.ReadAllBytes(uri.LocalPath); return; }
				HttpResponseMessage response = postData == null ? await client.GetAsync(uri) : await client.PostAsync(uri, new ByteArrayContent(postData));
				data = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { failure = e.Message; }
		}

		public string url { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { task.Wait(); return failure; } }
		/// <summary>
		/// Blocks until the request finishes, whereas Unity's WWW does not wait and gives an empty
		/// result while the download is still running; text and texture go through this too.
		/// </summary>
		public byte[] bytes { get { task.Wait(); return data; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static float dpi { get; internal set; }
	}

	public static class Caching { public static bool ready { get { return true; } } }

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.Android
{
	// The device's runtime permissions: none is granted until the player is asked; the requests are kept.
	public static class Permission
	{
		public const string ExternalStorageWrite = "android.permission.WRITE_EXTERNAL_STORAGE";
		public static readonly List<string> requested = new List<string>();
		/// <summary>
		/// A permission counts as granted as soon as it has been requested, so the player never
		/// denies one here, unlike on an Android device.
		/// </summary>
		public static bool HasUserAuthorizedPermission(string permission) { return requested.Contains(permission); }
		public static void RequestUserPermission(string permission) { Debug.Log("Permission requested: " + permission); requested.Add(permission); }
	}
}
