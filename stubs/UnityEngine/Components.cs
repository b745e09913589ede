// Stand-in for the game engine: time, input, camera, physics, rendering, sound, UI, settings and
// logging, each plain and without rendering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, levelLoaded;
		public static float time => (float)now;
		public static float timeSinceLevelLoad => (float)(now - levelLoaded);
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector3 position;
	}

	/// <summary>A mouse, set by the host once a frame; there are never touches.</summary>
	public static class Input
	{
		static bool held, heldBefore, nextHeld;
		static Vector3 nextPosition;
		/// <summary>
		/// Always empty here, so every script's touch branch is skipped; Unity lists the current
		/// touches.
		/// </summary>
		public static Touch[] touches { get; } = new Touch[0];
		public static Vector3 mousePosition { get; private set; }
		public static bool GetMouseButton(int button) => button == 0 && held;
		/// <summary>
		/// Only button 0 is ever held here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !heldBefore;

		/// <summary>Where the pointer is, and whether it is pressed, from the next frame on.</summary>
		public static void SetPointer(Vector3 position, bool pressed)
		{
			nextPosition = position;
			nextHeld = pressed;
		}

		internal static void BeginFrame()
		{
			heldBefore = held;
			held = nextHeld;
			mousePosition = nextPosition;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	/// <summary>Orthographic, 1280x720 px, 100 px a world unit, world (0,0) at the screen centre.</summary>
	public class Camera
	{
		public const float Width = 1280, Height = 720, PixelsPerUnit = 100;
		public static Camera main { get; } = new Camera();
		/// <summary>
		/// Ignores the point's z and returns z 0, whereas Unity takes z as the distance from the
		/// camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - Width / 2) / PixelsPerUnit, (p.y - Height / 2) / PixelsPerUnit, 0);
		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x * PixelsPerUnit + Width / 2, p.y * PixelsPerUnit + Height / 2, p.z);
		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p) + new Vector3(0, 0, -10), new Vector3(0, 0, 1));
	}

	public class BoxCollider : Behaviour
	{
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		/// <summary>The active box whose x,y holds the ray's and that is nearest the camera.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// Tests only the x and y of the ray's origin against each box's square and ignores the
			// direction, whereas Unity casts along the ray in 3D; among the hits, the lowest z
			// wins.
			BoxCollider best = Engine.objects.Where(o => o.InScene && o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<BoxCollider>())
				.Where(b => b.enabled && Math.Abs(ray.origin.x - b.transform.position.x) <= b.size.x / 2 && Math.Abs(ray.origin.y - b.transform.position.y) <= b.size.y / 2)
				.OrderBy(b => b.transform.position.z).FirstOrDefault();
			hit = new RaycastHit { transform = best?.transform };
			return best != null;
		}
	}

	public class Material
	{
		public Color color = Color.white;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material() { }
		public Material(Material source) { color = source.color; floats = new Dictionary<string, float>(source.floats); }
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Sprite : Object { public Sprite(string name) { this.name = name; } }

	public class SpriteRenderer : Renderer { public Sprite sprite; }

	public class TextMesh : Component { public string text; }

	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }

	/// <summary>Prints what an enabled source plays; clips have no length, so a clip plays until paused.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public AudioClip lastPlayed;
		bool playing, paused;
		public bool isPlaying => playing && !paused;
		public void Play() => Sound(clip);
		public void PlayOneShot(AudioClip oneShot) => Sound(oneShot);
		public void Pause() { paused = true; Debug.Log("sound paused: " + lastPlayed); }
		public void UnPause() { paused = false; Debug.Log("sound resumed: " + lastPlayed); }

		void Sound(AudioClip played)
		{
			if (!enabled || !gameObject.activeInHierarchy) return;
			playing = true;
			lastPlayed = played;
			Debug.Log("sound: " + played);
		}
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string identifier = "";
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void OpenURL(string url) { Debug.Log("open URL: " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory and cleared by Engine.Boot, whereas Unity saves them between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Text : Behaviour { public string text; }

	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
			public void Invoke() { foreach (Action call in listeners) call(); }
		}
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}
}

namespace UnityScript.Lang
{
	/// <summary>Stand-in for the scripting runtime's untyped, growing array.</summary>
	public class Array
	{
		readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();
		public int length => items.Count;
		public void Add(object value) { items.Add(value); }
		public void clear() { items.Clear(); }
		public object this[int index]
		{
			get => items[index];
			set { if (index == items.Count) items.Add(value); else items[index] = value; }
		}
		public override string ToString() => string.Join(",", items);
	}
}

namespace Boo.Lang.Runtime
{
	/// <summary>Stand-in for the scripting runtime's equality: numbers compare by value.</summary>
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object a, object b)
		{
			if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
				return System.Convert.ToDouble(a) == System.Convert.ToDouble(b);
			return Equals(a, b);
		}
	}
}
