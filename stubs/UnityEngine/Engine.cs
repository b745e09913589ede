// Stand-in for the game engine: the frame loop, script life cycle, coroutines and scene loading
// that the host example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int resumeFrame;
		internal double resumeTime;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the engine: scene builders, and one frame of 1/50 s at a time.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingScene;
		static bool building;
		public static int frameCount { get; private set; }
		public static string loadedScene { get; private set; }

		public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

		/// <summary>Keeps an object and its children out of the scene, as a prefab to clone.</summary>
		public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

		/// <summary>Starts the program afresh with the named scene.</summary>
		public static void Boot(string scene)
		{
			objects.Clear(); destroyQueue.Clear(); coroutines.Clear();
			PlayerPrefs.values.Clear();
			Time.now = 0; Time.timeScale = 1; frameCount = 0;
			Input.SetPointer(Vector3.zero, false);
			Load(scene);
		}

		static void Load(string scene)
		{
			foreach (GameObject go in objects.Where(o => o.InScene).ToList())
				foreach (MonoBehaviour c in go.components.OfType<MonoBehaviour>().Where(c => c.awoken).ToList())
					Call(c, "OnDestroy");
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear(); coroutines.Clear(); destroyQueue.Clear();
			Debug.Log("scene: " + scene);
			loadedScene = scene;
			Time.levelLoaded = Time.now;
			building = true;
			try { builders[scene](); }
			finally { building = false; }
			foreach (GameObject go in objects.Where(o => o.transform.parent == null && o.InScene).ToList())
				Wake(go);
		}

		/// <summary>Awake, once, for the components of every object of this hierarchy that is active.</summary>
		internal static void Wake(GameObject go)
		{
			if (building || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList())
			{
				if (c.awoken) continue;
				c.awoken = true;
				if (c is MonoBehaviour mb) Call(mb, "Awake");
			}
			foreach (Transform child in go.transform.children.ToList())
				Wake(child.gameObject);
		}

		/// <summary>Runs one frame: Start, Update, coroutines, then destruction and scene loading.</summary>
		public static void Frame()
		{
			frameCount++;
			// Every frame is exactly 0.02 s times timeScale; Unity's deltaTime follows real frame
			// time.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Input.BeginFrame();
			var live = objects.Where(o => o.InScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour c in live)
				if (!c.started && c.enabled && c.awoken && Live(c))
				{
					c.started = true;
					if (Call(c, "Start") is IEnumerator routine) StartCoroutine(c, routine);
				}
			foreach (MonoBehaviour c in live)
				if (c.started && c.enabled && Live(c)) Call(c, "Update");
			foreach (Coroutine co in coroutines.ToList())
			{
				if (!coroutines.Contains(co)) continue;
				if (!Live(co.owner)) { coroutines.Remove(co); continue; }
				if (co.resumeFrame <= frameCount && Time.now >= co.resumeTime - 1e-6) Step(co);
			}
			foreach (GameObject go in destroyQueue.ToList().Distinct()) DestroyNow(go);
			destroyQueue.Clear();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				Load(scene);
			}
		}

		static bool Live(Component c) => c.gameObject.InScene && c.gameObject.activeInHierarchy;

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Component c in go.components.ToList())
				if (c.awoken && c is MonoBehaviour mb) Call(mb, "OnDestroy");
			foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
			go.destroyed = true;
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { coroutines.Remove(co); return; }
			co.resumeFrame = frameCount + 1;
			// Only WaitForSeconds delays beyond the next frame; a yielded Coroutine resumes on the
			// next frame without waiting for it to end, unlike Unity.
			co.resumeTime = co.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
		}

		/// <summary>
		/// Only Awake, Start, Update and OnDestroy are sent, as parameterless methods; Unity also
		/// sends messages such as OnEnable and OnDisable, which never run here.
		/// </summary>
		static object Call(MonoBehaviour c, string name)
		{
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
				methods[key] = method = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null) return null;
			try { return method.Invoke(c, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		/// <summary>Prints a script's exception, as the engine's console does; the frame goes on.</summary>
		public static void Report(Exception e) => Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
	}
}
