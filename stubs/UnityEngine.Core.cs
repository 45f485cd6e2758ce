// Stand-in for the game engine (UnityEngine): objects, game objects, components, behaviours and
// transforms, with the engine's own work on them (Awake/OnEnable on activation, Destroy at the end
// of the frame, Instantiate cloning a hierarchy). Not the engine; just enough for the scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float seconds) { Engine.Destroy(obj, seconds); }

		/// <summary>Clones a game object with its children and components; references inside the
		/// hierarchy point at the clones. The clones wake up once the whole copy is made.</summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy;
			using (Engine.Build())
			{
				copy = Clone(source, null, map);
				copy.name = source.name + "(Clone)";
				foreach (Object o in map.Values)
				{
					if (!(o is Component comp) || comp is Transform) continue;
					for (Type t = comp.GetType(); t != typeof(Component); t = t.BaseType)
					{
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							if (f.GetValue(comp) is Object value && map.TryGetValue(value, out Object mapped)) f.SetValue(comp, mapped);
						}
					}
				}
			}
			return original is Component ? map[original] : copy;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.activeSelf = source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component comp in source.components)
			{
				if (comp is Transform) continue;
				// MemberwiseClone copies every field, private ones included, and shares lists and
				// arrays with the source. Unity instead copies only serialized fields.
				var clone = (Component)comp.MemberwiseCloneComponent();
				clone.gameObject = copy;
				if (clone is MonoBehaviour b) b.awoken = b.started = false;
				copy.Attach(clone);
				map[comp] = clone;
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public class ScriptableObject : Object { }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
			foreach (Type t in components) AddComponent(t);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var comp = (Component)Activator.CreateInstance(type, true);
			comp.gameObject = this;
			Attach(comp);
			return comp;
		}

		internal void Attach(Component comp)
		{
			components.Add(comp);
			Engine.Added(comp);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
			return list.ToArray();
		}

		/// <summary>
		/// Deactivating an object calls no OnDisable in this stub, unlike Unity, which calls it on
		/// each enabled behaviour that leaves the hierarchy.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Activated(this);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent) received |= Engine.Send(t.gameObject, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { gameObject.SendMessageUpwards(methodName, value, options); }
		internal object MemberwiseCloneComponent() { return MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				bool was = _enabled;
				_enabled = value;
				// Setting enabled to false calls no OnDisable here, unlike Unity.
				if (!was && value && this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Engine.Call(mb, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine handle.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	/// <summary>Position, rotation and scale. World values add up the parents' positions and angles;
	/// rotation and scale do not turn or stretch the children here.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
		}

		/// <summary>Setting the parent keeps the world position, as the engine does.</summary>
		public Transform parent
		{
			get { return _parent; }
			set
			{
				Vector3 world = position, angles = eulerAngles;
				bool was = gameObject.activeInHierarchy;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (_parent != null) _parent.children.Add(this);
				position = world;
				eulerAngles = angles;
				if (!was && gameObject.activeInHierarchy) Engine.Activated(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}
}
