// Stand-in for the Unity engine's scripting API (UnityEngine), not Unity itself: only the members
// that the game's scripts call, plus the frame loop (Engine) that the start in example/ drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Like Unity's, it finds only what is active in the scene.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message) => Console.WriteLine(message);

		internal object Call(string methodName)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(this, null);
		}

		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Call(methodName));
		public void Invoke(string methodName, float time) => StartCoroutine(After(methodName, time));

		IEnumerator After(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Call(methodName);
		}
	}

	// The engine's frame loop: Start once for each newly active component in creation order, then
	// Update, then the coroutines and invokes that are due, then the scene load under way.
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		static readonly List<(IEnumerator routine, int frame, float time)> waiting = new List<(IEnumerator, int, float)>();
		static int frame;
		internal static AsyncOperation loading;

		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext()) {
				var wait = routine.Current as WaitForSeconds;
				waiting.Add((routine, frame + 1, Time.time + (wait?.seconds ?? 0)));
			}
		}

		internal static void Clear()
		{
			foreach (var behaviour in Behaviours().Where(b => b.started)) {
				behaviour.Call("OnDestroy");
			}
			GameObject.scene.Clear();
			waiting.Clear();
			loading = null;
		}

		static List<MonoBehaviour> Behaviours() => GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

		public static void Step()
		{
			frame++;
			// In this stub every Step adds a fixed 0.02 s to Time.time, unlike Unity, whose frame
			// time varies.
			Time.time += FrameTime;
			foreach (var behaviour in Behaviours()) {
				// Start runs here in the order the components were created, an order Unity does
				// not promise.
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (var behaviour in Behaviours()) {
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.Call("Update");
				}
			}
			var due = waiting.FindAll(w => frame >= w.frame && Time.time >= w.time);
			waiting.RemoveAll(due.Contains);
			foreach (var w in due) {
				Run(w.routine);
			}
			// In this stub a LoadLevelAsync finishes on its fourth Step, after progress reaches
			// 0.3, 0.6 and 0.9, unlike Unity, which paces the load by real loading work.
			if (loading != null && loading.progress < 0.9f) {
				loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
			} else if (loading != null) {
				var done = loading;
				SceneManager.LoadScene(done.scene);
				done.isDone = true;
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class AsyncOperation
	{
		internal string scene;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static event Action quitting;

		public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { scene = name };
		/// <summary>
		/// This stub prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static void Quit() => quitting?.Invoke();
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Mathf
	{
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	// Plays no animation: it keeps the parameters that the scripts set and read.
	public class Animator : Component
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
		public void Play(string stateName, int layer, float normalizedTime) { }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		/// <summary>
		/// This stub prints the clip's name instead of playing it as Unity does.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip.name);
	}
}
