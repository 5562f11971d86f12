// Stand-in for Unity's scene management: the build list is Scenes.txt (src/Scenes.txt, copied beside the
// program), scenes hold no objects of their own, and loads take effect at the end of the frame.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal SceneRecord record;
		internal Scene(SceneRecord record) { this.record = record; }
		public string name { get { return record == null ? null : record.name; } }
		public int buildIndex { get { return record == null ? -1 : record.buildIndex; } }
		public bool isLoaded { get { return record != null && SceneManager.loaded.Contains(record); } }
	}

	public static class SceneManager
	{
		internal static readonly string[] buildScenes = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Scenes.txt"));
		internal static List<SceneRecord> loaded = new List<SceneRecord>();
		internal static SceneRecord activeRecord;
		static List<PendingLoad> pending = new List<PendingLoad>();
		static List<AsyncOperation> operations = new List<AsyncOperation>();

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		class PendingLoad { public int index; public LoadSceneMode mode; public AsyncOperation operation; }

		internal static void Reset(string firstScene)
		{
			sceneLoaded = null;
			pending.Clear(); operations.Clear(); loaded.Clear();
			activeRecord = new SceneRecord(firstScene, Array.IndexOf(buildScenes, firstScene));
			loaded.Add(activeRecord);
		}

		public static int sceneCount { get { return loaded.Count; } }
		public static Scene GetActiveScene() { return new Scene(activeRecord); }
		public static Scene GetSceneAt(int index) { return new Scene(loaded[index]); }
		public static Scene GetSceneByName(string name) { return new Scene(loaded.Find(s => s.name == name)); }
		public static bool SetActiveScene(Scene scene)
		{
			if (!scene.isLoaded) return false;
			activeRecord = scene.record;
			return true;
		}

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		// As in Unity, a load that is not async forces every earlier async load to complete first.
		public static void LoadScene(string sceneName, LoadSceneMode mode) { Queue(IndexOf(sceneName), mode); }
		public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= buildScenes.Length) Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
			else Queue(sceneBuildIndex, mode);
		}
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return StartAsync(IndexOf(sceneName), mode); }
		internal static AsyncOperation StartAsync(int index, LoadSceneMode mode)
		{
			if (index < 0) return null;
			AsyncOperation op = new AsyncOperation { index = index, mode = mode };
			operations.Add(op);
			return op;
		}

		// Unity's synchronous unload: the scene leaves the loaded list and its objects are destroyed now.
		public static bool UnloadScene(string sceneName)
		{
			SceneRecord record = loaded.Find(s => s.name == sceneName);
			if (record == null) return false;
			loaded.Remove(record);
			foreach (GameObject go in Host.objects.ToArray())
				if (go.transform.parent == null && go.ownScene == record) Host.DestroyNow(go);
			if (activeRecord == record && loaded.Count > 0) activeRecord = loaded[0];
			return true;
		}

		static int IndexOf(string sceneName)
		{
			int index = Array.IndexOf(buildScenes, sceneName);
			if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
			return index;
		}

		static void Queue(int index, LoadSceneMode mode)
		{
			if (index < 0) return;
			foreach (AsyncOperation op in operations) pending.Add(new PendingLoad { index = op.index, mode = op.mode, operation = op });
			operations.Clear();
			pending.Add(new PendingLoad { index = index, mode = mode });
		}

		internal static void EndOfFrame()
		{
			foreach (AsyncOperation op in operations.ToArray())
			{
				// Progress rises by 0.3 per frame up to 0.9, so a load with activation allowed is
				// queued on its third EndOfFrame (0.3, 0.6, then 0.9) and finishes at the end of
				// that same call; Unity's progress follows the real loading work instead.
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
				if (op.progress < 0.9f || !op.allowSceneActivation) continue;
				operations.Remove(op);
				pending.Add(new PendingLoad { index = op.index, mode = op.mode, operation = op });
			}
			while (pending.Count > 0)
			{
				PendingLoad load = pending[0];
				pending.RemoveAt(0);
				Load(load.index, load.mode);
				if (load.operation != null) { load.operation.isDone = true; load.operation.progress = 1f; }
			}
		}

		static void Load(int index, LoadSceneMode mode)
		{
			SceneRecord record = new SceneRecord(buildScenes[index], index);
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in Host.objects.ToArray())
					if (go.transform.parent == null && go.ownScene != Host.dontDestroyScene) Host.DestroyNow(go);
				loaded.Clear();
				activeRecord = record;
				Time.LevelLoaded();
			}
			loaded.Add(record);
			Debug.Log("Scene loaded: " + record.name + (mode == LoadSceneMode.Additive ? " (additive)" : ""));
			Host.buildingScene = record;
			try { if (sceneLoaded != null) sceneLoaded(new Scene(record), mode); }
			finally { Host.buildingScene = null; }
			if (mode == LoadSceneMode.Single)
				foreach (GameObject go in Host.objects.ToArray())
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).live) Host.Send((MonoBehaviour)c, "OnLevelWasLoaded", index);
		}
	}
}

namespace UnityEngine
{
	internal class SceneRecord
	{
		public string name;
		public int buildIndex;
		public SceneRecord(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int index;
		internal LoadSceneMode mode;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
