// A plain stand-in for the Unity engine, which can't run here: only the members that the game's
// scripts use, with the lifecycle of Unity's messages driven by Host.Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return Vector3.Lerp(a, b, t); }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float lDistance = Distance(current, target);
			return lDistance <= maxDistanceDelta || lDistance == 0 ? target : current + (target - current) * (maxDistanceDelta / lDistance);
		}

		public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Degrees, applied about z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return vAxis(0, 1, 0, y) * vAxis(1, 0, 0, x) * vAxis(0, 0, 1, z);
		}

		/// <summary>A rotation of the given degrees about a unit axis.</summary>
		static Quaternion vAxis(float x, float y, float z, float degrees)
		{
			float lSin = (float)Math.Sin(degrees * Math.PI / 360);
			return new Quaternion(x * lSin, y * lSin, z * lSin, (float)Math.Cos(degrees * Math.PI / 360));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			                      a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			                      a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			                      a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public override string ToString() { return FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})"); }
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public float this[int index]
		{
			get { return index == 0 ? r : index == 1 ? g : index == 2 ? b : index == 3 ? a : throw new IndexOutOfRangeException(); }
			set { if (index == 0) r = value; else if (index == 1) g = value; else if (index == 2) b = value; else if (index == 3) a = value; else throw new IndexOutOfRangeException(); }
		}

		public override string ToString() { return FormattableString.Invariant($"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})"); }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Random
	{
		static readonly System.Random mRandom = new System.Random();

		public static int Range(int min, int max) { return min < max ? mRandom.Next(min, max) : min; }

		/// <summary>
		/// Never reaches max, since NextDouble stays below 1, where Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static float value { get { return (float)mRandom.NextDouble(); } }
	}

	public static class Time
	{
		/// <summary>
		/// Counts frames at 60 a second and ignores timeScale, where Unity's Time.time is scaled
		/// game time.
		/// </summary>
		public static float time { get; internal set; }
		/// <summary>
		/// Always one sixtieth of a second times timeScale, where Unity's deltaTime follows the
		/// real frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		None = 0,
		Space = 32,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		Alpha5 = 53
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> Released = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, KeyCode> Names = new Dictionary<string, KeyCode>
		{
			{ "space", KeyCode.Space }, { "1", KeyCode.Alpha1 }, { "2", KeyCode.Alpha2 },
			{ "3", KeyCode.Alpha3 }, { "4", KeyCode.Alpha4 }, { "5", KeyCode.Alpha5 }
		};

		public static Vector3 mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

		public static bool GetKey(KeyCode key) { return Held.Contains(key); }

		/// <summary>
		/// An unknown name throws KeyNotFoundException here, where Unity throws ArgumentException.
		/// </summary>
		public static bool GetKeyUp(string name) { return Released.Contains(Names[name]); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 that nothing updates, where Unity reports the real window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		/// <summary>
		/// Only stored; in Unity, setting it controls whether the device screen dims.
		/// </summary>
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.PendingScene = name; }

		public static void Quit()
		{
			Console.WriteLine("Application quit");
			Engine.QuitRequested = true;
		}

		/// <summary>
		/// Only writes the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
	}

	/// <summary>Kept as key=value lines in a text file of the working directory.</summary>
	public static class PlayerPrefs
	{
		public const string FileName = "PlayerPrefs.txt";

		static Dictionary<string, string> vRead()
		{
			return File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static int GetInt(string key) { return vRead().TryGetValue(key, out string lValue) ? int.Parse(lValue) : 0; }

		public static void SetInt(string key, int value)
		{
			// Each SetInt rewrites the file at once, where Unity writes its prefs on Save or on
			// quit.
			var lPrefs = vRead();
			lPrefs[key] = value.ToString();
			File.WriteAllLines(FileName, lPrefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored: AddComponent here never adds required components, as Unity does.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public class GameObject
	{
		public string name;
		/// <summary>
		/// Any string can be set, where Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		internal readonly List<Component> Components = new List<Component>();
		bool mActiveSelf = true;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			vAttach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			Engine.Objects.Add(this);
		}

		public Transform transform { get { return (Transform)Components[0]; } }

		public bool activeSelf { get { return mActiveSelf; } }

		public bool activeInHierarchy { get { return mActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public bool active { get { return activeInHierarchy; } }

		/// <summary>Runs Awake and OnEnable at once for each behaviour that this makes active and enabled.</summary>
		public void SetActive(bool value)
		{
			bool lWasActive = activeInHierarchy;
			mActiveSelf = value;
			if (lWasActive == false && activeInHierarchy == true)
			{
				foreach (var lBehaviour in GetComponentsInChildren<Behaviour>().Where(b => b.enabled))
				{
					Engine.Enable(lBehaviour);
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var lComponent = vAttach(new T());
			if (lComponent is Behaviour lBehaviour && lBehaviour.isActiveAndEnabled)
			{
				Engine.Enable(lBehaviour);
			}
			return lComponent;
		}

		T vAttach<T>(T component) where T : Component
		{
			component.gameObject = this;
			Components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return Components.OfType<T>().FirstOrDefault(); }

		internal T[] GetComponentsInChildren<T>()
		{
			return activeInHierarchy ? Components.OfType<T>().Concat(transform.Children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray() : new T[0];
		}

		/// <summary>
		/// Never throws: a tag not defined gives null here, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string name { get { return gameObject.name; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Transform : Component
	{
		/// <summary>One position: a position here is not inherited from the parent.</summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> Children = new List<Transform>();
		Transform mParent;

		public Vector3 localPosition { get { return position; } set { position = value; } }

		public Transform parent
		{
			get { return mParent; }
			set
			{
				mParent?.Children.Remove(this);
				mParent = value;
				mParent?.Children.Add(this);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Rect rect;
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;
		internal bool Awoken;
		internal bool Started;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				bool lWasOn = isActiveAndEnabled;
				mEnabled = value;
				if (lWasOn == false && isActiveAndEnabled == true)
				{
					Engine.Enable(this);
				}
			}
		}

		public bool isActiveAndEnabled { get { return mEnabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		float? mAspect;

		public float aspect { get { return mAspect ?? (float)Screen.width / Screen.height; } set { mAspect = value; } }
	}

	public struct AnimationInfo
	{
	}

	/// <summary>Keeps its parameters only: there are no clips to play.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		internal readonly HashSet<string> Triggers = new HashSet<string>();
		internal readonly Dictionary<string, bool> Bools = new Dictionary<string, bool>();

		/// <summary>
		/// A trigger stays set until ResetTrigger, where Unity's animator clears it once a
		/// transition uses it.
		/// </summary>
		public void SetTrigger(string name) { Triggers.Add(name); }

		public void ResetTrigger(string name) { Triggers.Remove(name); }

		public void SetBool(string name, bool value) { Bools[name] = value; }

		public bool GetBool(string name) { return Bools.TryGetValue(name, out bool lValue) && lValue; }

		/// <summary>
		/// Does nothing, where Unity switches to the named state.
		/// </summary>
		public void Play(string stateName) { }

		/// <summary>
		/// Always empty, where Unity returns the clips playing on the layer.
		/// </summary>
		public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex) { return new AnimationInfo[0]; }
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	/// <summary>Answers through the active platform; until one is activated, nobody signs in.</summary>
	public static class Social
	{
		public static ISocialPlatform Active = new NoPlatform();

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }

		class NoPlatform : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public string userName { get { return ""; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
			public void ShowLeaderboardUI() { }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}
}
