// Stand-in for the game engine's player loop (UnityEngine): scenes registered by name and built by
// the start, the per-frame calls to the scripts, coroutines, deferred destroys, simulated time,
// Application, PlayerPrefs (kept in a file) and Debug (printed). Not the engine itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The start's handle on the engine: register scenes, run frames, see the objects.</summary>
	public static class Engine
	{
		/// <summary>One frame is one fixed step of simulated time, 50 frames a second.</summary>
		public const float Step = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<Component> sleeping = new List<Component>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int building;

		internal static int frameCount;
		internal static double time;
		/// <summary>Runs once a frame after the coroutines: the tweens hang on it.</summary>
		internal static event Action Tick;

		public static IList<GameObject> Objects { get { return objects.ToArray(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			time = frameCount / 50.0;
			MonoBehaviour[] now = behaviours.ToArray();
			foreach (MonoBehaviour b in now)
			{
				if (!Live(b) || b.started) continue;
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
			}
			foreach (MonoBehaviour b in now) if (Live(b) && b.started) Call(b, "FixedUpdate");
			// FixedUpdate runs exactly once per frame, followed by one Update. LateUpdate is never
			// called, whereas Unity calls it after Update, and Unity may run FixedUpdate zero or
			// several times in a frame.
			foreach (MonoBehaviour b in now) if (Live(b) && b.started) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if ((r.wait == null || r.wait.isDone) && frameCount >= r.frame && time >= r.until - 1e-6 && !Advance(r)) routines.Remove(r);
			}
			if (Tick != null) Tick();
			foreach (AsyncOperation op in loads.ToArray())
			{
				// An async load advances by a made-up 0.05 per frame, so its scene is built after
				// about 18 frames. As in Unity, progress stops at 0.9 while allowSceneActivation
				// is false.
				op.progress = Math.Min(0.9f, op.progress + 0.05f);
				if (op.progress < 0.9f || !op.allowSceneActivation) continue;
				loads.Remove(op);
				Load(op.scene, op.additive);
				op.progress = 1f;
				op.isDone = true;
			}
			foreach (var pair in doomed.ToArray())
			{
				if (time < pair.Value - 1e-6) continue;
				doomed.Remove(pair);
				DestroyNow(pair.Key);
			}
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		/// <summary>Objects made inside this scope wake up together when it ends, in creation order,
		/// as after a scene is read in and wired.</summary>
		internal static IDisposable Build()
		{
			building++;
			return new EndBuild();
		}

		sealed class EndBuild : IDisposable
		{
			public void Dispose()
			{
				if (--building > 0) return;
				Component[] all = sleeping.ToArray();
				sleeping.Clear();
				foreach (Component c in all) Wake(c);
			}
		}

		internal static void Load(string scene, bool additive)
		{
			if (!scenes.TryGetValue(scene, out Action build))
			{
				Debug.LogError("Scene '" + scene + "' is not registered");
				return;
			}
			if (!additive) foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			using (Build()) build();
		}

		internal static AsyncOperation LoadAsync(string scene, bool additive)
		{
			var op = new AsyncOperation { scene = scene, additive = additive };
			loads.Add(op);
			return op;
		}

		internal static void Added(Component c)
		{
			if (c is MonoBehaviour b) behaviours.Add(b);
			if (building > 0) sleeping.Add(c);
			else Wake(c);
		}

		static void Wake(Component c)
		{
			if (!(c is MonoBehaviour b) || b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed) Call(b, "OnEnable");
		}

		/// <summary>An object became active in the hierarchy: Awake where it never ran, OnEnable.</summary>
		internal static void Activated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b)) continue;
				if (!b.awoken) { if (building == 0) Wake(b); }
				else if (b.enabled) Call(b, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Activated(child.gameObject);
		}

		internal static void Destroy(Object obj, float seconds)
		{
			if (obj != null) doomed.Add(new KeyValuePair<Object, double>(obj, time + seconds));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				objects.Remove(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b)
				{
					// A destroyed behaviour gets OnDestroy here without an OnDisable first, unlike
					// Unity.
					if (b.awoken) Call(b, "OnDestroy");
					behaviours.Remove(b);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public AsyncOperation wait;
			public int frame;
			public double until;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			if (Advance(r)) routines.Add(r);
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		static bool Advance(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
			r.frame = frameCount + 1;
			r.wait = r.steps.Current as AsyncOperation;
			r.until = r.steps.Current is WaitForSeconds w ? time + w.seconds : 0;
			return true;
		}

		/// <summary>Calls a script's message method if it has one, as the engine does; an exception
		/// is printed and the frame goes on.</summary>
		internal static object Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Find(b.GetType(), name, 0);
			if (m == null) return null;
			try
			{
				return m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = Find(b.GetType(), name, 1) ?? Find(b.GetType(), name, 0);
				if (m == null) continue;
				received = true;
				m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
			}
			return received;
		}

		static MethodInfo Find(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[key] = found;
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		/// <summary>
		/// deltaTime is always the fixed 0.02-second step here. In Unity it follows the real frame
		/// time.
		/// </summary>
		public static float deltaTime { get { return Engine.Step; } }
		public static float fixedDeltaTime { get { return Engine.Step; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal string scene;
		internal bool additive;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}

	public static class Application
	{
		/// <summary>The platform the run reports; the start sets it.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static bool isEditor { get { return platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor; } }
		public static bool isWebPlayer { get { return platform == RuntimePlatform.OSXWebPlayer || platform == RuntimePlatform.WindowsWebPlayer; } }

		/// <summary>There is no browser here: the address is printed.</summary>
		public static void OpenURL(string url) { Debug.Log("[browser] open " + url); }

		/// <summary>
		/// The scene is torn down, built and woken within this call, whereas Unity finishes a
		/// LoadLevel only on the next frame.
		/// </summary>
		public static void LoadLevel(string name) { Engine.Load(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.Load(name, true); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadAsync(name, false); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return Engine.LoadAsync(name, true); }
	}

	/// <summary>Whole-number preferences, kept in PlayerPrefs.txt in Folder so that a later run sees
	/// them.</summary>
	public static class PlayerPrefs
	{
		static string folder = Directory.GetCurrentDirectory();
		static Dictionary<string, int> values;

		public static string Folder
		{
			get { return folder; }
			set { folder = value; values = null; }
		}

		static string FilePath { get { return Path.Combine(folder, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, int>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] parts = line.Split('\t');
						values[parts[0]] = int.Parse(parts[1]);
					}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			// Each SetInt rewrites the whole file at once, whereas Unity writes preferences to
			// disk on Save or when the application quits.
			Values[key] = value;
			Directory.CreateDirectory(folder);
			File.WriteAllLines(FilePath, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + Text(message)); }
		public static void LogError(object message) { Console.WriteLine("Error: " + Text(message)); }

		static string Text(object message)
		{
			return message is Exception e ? e.GetType().Name + ": " + e.Message : Convert.ToString(message);
		}
	}
}
