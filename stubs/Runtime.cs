// A stand-in for the Unity engine, not the engine: PlayerPrefs kept in a file, the frame's time and
// touches, the frame loop that the host drives, and scene loading by build index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		// The store's file, one key=value a line; setting it, even to the same file, reads it anew.
		public static string path
		{
			get => file;
			set
			{
				file = value;
				values = null;
			}
		}

		static Dictionary<string, string> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
		public static float GetFloat(string key) => Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
		public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
	}

	public static class Time
	{
		// The seconds the current frame takes.
		public static float deltaTime;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		// The touches of this frame, as the host feeds them; they end with the frame.
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public class AsyncOperation
	{
		internal int scene;

		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	// One frame of the engine, driven by the host: Start for what has not started, Update, the scene
	// loads, then the coroutines go on from their yields.
	public static class PlayerLoop
	{
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		public static void Frame(float deltaTime = 1f / 60)
		{
			Time.deltaTime = deltaTime;
			List<Component> running = SceneManager.ActiveObjects().SelectMany(g => g.components).ToList();
			foreach (Component component in running.Where(c => !c.started))
			{
				component.started = true;
				component.Call("Start");
			}
			running.ForEach(c => c.Call("Update"));
			SceneManager.Step();
			foreach (IEnumerator routine in coroutines.ToArray())
			{
				if (coroutines.Contains(routine) && !routine.MoveNext())
				{
					coroutines.Remove(routine);
				}
			}
			Input.touches = new Touch[0];
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The host's builder of each scene, by build index.
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			AsyncOperation operation = new AsyncOperation { scene = sceneBuildIndex };
			loads.Add(operation);
			return operation;
		}

		// Each frame a load comes 0.3 nearer to 0.9; on the frame after it gets there, the loaded
		// scene's objects and coroutines go and the new scene is built.
		internal static void Step()
		{
			foreach (AsyncOperation operation in loads.ToArray())
			{
				if (operation.progress < 0.9f)
				{
					operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
					continue;
				}
				loads.Remove(operation);
				roots.Clear();
				PlayerLoop.coroutines.Clear();
				scenes[operation.scene]();
				operation.isDone = true;
			}
		}

		// The loaded scene's objects that are active, with their parents.
		internal static List<GameObject> ActiveObjects()
		{
			List<GameObject> found = new List<GameObject>();
			roots.ToList().ForEach(g => Collect(g, found));
			return found;
		}

		static void Collect(GameObject gameObject, List<GameObject> found)
		{
			if (gameObject.activeSelf)
			{
				found.Add(gameObject);
				gameObject.transform.children.ForEach(c => Collect(c.gameObject, found));
			}
		}
	}
}
