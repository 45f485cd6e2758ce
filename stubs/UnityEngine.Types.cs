// Stand-in for the game engine's value types, assets and platform services (UnityEngine and its
// .UI, .EventSystems, .Events, .SocialPlatforms namespaces): plain data with the members the
// scripts call. There is no renderer, sound device, Java VM or sign-in service behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public record struct Vector2(float x, float y)
	{
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	/// <summary>
	/// Equality of this record compares the three floats exactly, unlike Unity, whose == operator
	/// counts two vectors as equal when they lie within a tiny distance (about 1e-5) of each other.
	/// </summary>
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		/// <summary>
		/// Here t is not clamped, so values outside 0..1 extrapolate, unlike Unity's Vector3.Lerp,
		/// which clamps t to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
	}

	public record struct Vector4(float x, float y, float z, float w)
	{
		public static Vector4 zero { get { return new Vector4(0, 0, 0, 0); } }
	}

	public record struct Color(float r, float g, float b, float a)
	{
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		/// <summary>
		/// Also unclamped, unlike Unity's Color.Lerp, which clamps t to 0..1.
		/// </summary>
		public static Color Lerp(Color a, Color b, float t) { return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t); }
	}

	public record struct Rect(float x, float y, float width, float height);

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
	}

	/// <summary>Seeded, so that every run draws the same numbers.</summary>
	public static class Random
	{
		static readonly System.Random random = new System.Random(1);
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer,
		XBOX360, PS3, Android, NaCl, FlashPlayer, LinuxPlayer, MetroPlayerX86, MetroPlayerX64,
		MetroPlayerARM, WP8Player, BB10Player
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, Landscape, LandscapeRight, AutoRotation }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	/// <summary>The screen the run reports; the start or a test may set it.</summary>
	public static class Screen
	{
		/// <summary>
		/// Width and height can be set here, unlike Unity, where both are read-only.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Landscape;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// A fixed, settable string here, unlike Unity, where it is read-only and describes the
		/// real machine.
		/// </summary>
		public static string operatingSystem { get; set; } = "Linux";
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class Header : Attribute
	{
		public Header(string header) { }
	}

	public class AudioClip : Object { }
	public class Material : Object { }

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			// Rect, pivot and pixelsPerUnit are ignored, so the sprite keeps only the texture and
			// its name, unlike Unity, which cuts the sprite from that rectangle of the texture.
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	public class Renderer : Component { public bool enabled = true; public Material sharedMaterial; }
	public class Collider : Component { public bool enabled = true; }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class GUITexture : Behaviour { public Color color = Color.white; }
	public class Camera : Behaviour { public Color backgroundColor = Color.white; }

	/// <summary>No sound device: playing prints the clip's name.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { Debug.Log("[audio] " + (clip == null ? "(no clip)" : clip.name)); }
	}

	/// <summary>There is no Java VM here: every use fails as on a machine without one.</summary>
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className) { throw new InvalidOperationException("no Java VM for " + className); }
		public T GetStatic<T>(string fieldName) { throw new InvalidOperationException("no Java VM"); }
		public void Call(string methodName, params object[] args) { throw new InvalidOperationException("no Java VM"); }
		public T Call<T>(string methodName, params object[] args) { throw new InvalidOperationException("no Java VM"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	/// <summary>The social platform behind the scripts. Nobody can sign in here: every request is
	/// printed with its values and answered false.</summary>
	public static class Social
	{
		sealed class LocalUser : SocialPlatforms.ILocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("[social] sign in: not signed in");
				if (callback != null) callback(false);
			}
		}

		public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("[social] report score " + score + " to " + board + ": not sent");
			if (callback != null) callback(false);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("[social] report achievement " + achievementID + " at " + progress + "%: not sent");
			if (callback != null) callback(false);
		}

		public static void ShowAchievementsUI() { Debug.Log("[social] show achievements: not signed in"); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

	public class BaseEventData { }

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> delegates;

		public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback;
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>The scripts only name this namespace; none of its widgets is used.</summary>
	internal static class Widgets { }
}
