// Stand-in for the game engine: Object, GameObject, Component and Transform, with cloning and
// deferred destruction as the scripts rely on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool IsNull(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name;

		/// <summary>Clones a GameObject with its children and components, then wakes the clone.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObjects can be cloned here, since any other Object fails this cast, while
			// Unity also clones a component and returns the copy.
			var source = (GameObject)original;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneHierarchy(source, null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.localRotation = rotation;
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			Engine.Wake(clone);
			return clone;
		}

		static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var clone = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			clone.tag = source.tag;
			clone.active = source.active;
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.parentTransform = parent;
			parent?.children.Add(clone.transform);
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			clone.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
			{
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneHierarchy(child.gameObject, clone.transform, map);
			return clone;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is Material m) return new Material(m);
			if (value is System.Array array)
			{
				var copy = (System.Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
		}

		/// <summary>The active scene objects of that type, in the order they were made.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.InScene && o.activeInHierarchy).SelectMany(o => o.components.Cast<Object>().Prepend(o)).OfType<T>().ToArray();

		/// <summary>Takes effect at the end of the frame; a null object is ignored.</summary>
		public static void Destroy(Object obj)
		{
			// A component passed here is ignored, whereas Unity removes that component at the end
			// of the frame.
			if (obj is GameObject go && !IsNull(go)) Engine.destroyQueue.Add(go);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool prefab;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) : this(name, new Type[0]) { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool InScene => !destroyed && !Root.prefab;
		GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;

		public void SetActive(bool value)
		{
			active = value;
			if (value && activeInHierarchy && InScene) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is not called here, unlike Unity, which wakes a component added to an active
			// GameObject at once.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (var c in components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method == null) continue;
				received = true;
				try { method.Invoke(c, null); }
				catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); }
			}
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		static GameObject[] Live => FindObjectsOfType<GameObject>();
		/// <summary>
		/// Matches the whole name only, while Unity reads a name containing slashes as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Live.FirstOrDefault(o => o.name == name);
		/// <summary>
		/// A tag that was never defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Live.FirstOrDefault(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Live.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled { get => isEnabled; set => isEnabled = value; }
	}

	/// <summary>World position is the parent's world position plus localPosition (no rotation).</summary>
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		public Vector3 position
		{
			// Parent scale is ignored as well, so in this stub a child of a scaled parent is not
			// placed where Unity would place it.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 TransformPoint(Vector3 point) => position + Vector3.Scale(lossyScale, point);
	}

	public class RectTransform : Transform { }
}
