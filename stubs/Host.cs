// The host side of the Unity stand-in: what Unity's player does around the scripts. It makes
// scenes from registered functions, runs frames, feeds the keys and the pointer, calls a
// component's public method as a UI event would, and writes the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Host
{
	/// <summary>A call that the host can't follow: an unknown object, method, key or argument.</summary>
	public class HostException : Exception
	{
		public HostException(string message) : base(message) { }
	}

	public static class Engine
	{
		public const float FrameTime = 1f / 60;
		static long Frames;
		static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static List<GameObject> Objects = new List<GameObject>();
		static bool Building;
		internal static string PendingScene;
		public static bool QuitRequested;
		public static string SceneName { get; private set; }

		public static void Register(string scene, Action build) { Scenes[scene] = build; }

		/// <summary>Ends the current scene, makes the new one and runs its first frame.</summary>
		public static void Load(string scene)
		{
			PendingScene = null;
			foreach (var lBehaviour in Objects.SelectMany(o => o.Components).OfType<Behaviour>().ToList())
			{
				vSend(lBehaviour, "OnDestroy");
			}
			Objects = new List<GameObject>();
			Building = true;
			try
			{
				Scenes[scene]();
			}
			finally
			{
				Building = false;
			}
			SceneName = scene;
			Console.WriteLine("Scene loaded: " + scene);
			foreach (var lBehaviour in vLiveBehaviours())
			{
				Enable(lBehaviour);
			}
			Frame();
		}

		/// <summary>Start for the behaviours that have not started, then Update, then OnGUI; a load asked for loads at the end.</summary>
		public static void Frame()
		{
			Time.time = (float)(++Frames / 60.0);
			foreach (var lBehaviour in vLiveBehaviours())
			{
				if (lBehaviour.isActiveAndEnabled == true && lBehaviour.Started == false)
				{
					lBehaviour.Started = true;
					vSend(lBehaviour, "Start");
				}
			}
			foreach (string lMessage in new[] { "Update", "OnGUI" })
			{
				foreach (var lBehaviour in vLiveBehaviours())
				{
					if (lBehaviour.isActiveAndEnabled == true && lBehaviour.Started == true)
					{
						vSend(lBehaviour, lMessage);
					}
				}
			}
			Input.Released.Clear();
			if (PendingScene != null)
			{
				Load(PendingScene);
			}
		}

		public static void Run(float seconds)
		{
			for (int i = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i > 0 && QuitRequested == false; i--)
			{
				Frame();
			}
		}

		public static void Hold(string key) { Input.Held.Add(vKey(key)); }

		/// <summary>The next frame reads the key as released.</summary>
		public static void Release(string key)
		{
			var lCode = vKey(key);
			Input.Held.Remove(lCode);
			Input.Released.Add(lCode);
		}

		static KeyCode vKey(string key)
		{
			return Input.Names.TryGetValue(key, out KeyCode lCode) ? lCode : throw new HostException("no key " + key);
		}

		public static void Pointer(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

		/// <summary>The GameObject of that name in the scene, active or not.</summary>
		public static GameObject Find(string name) { return Objects.FirstOrDefault(o => o.name == name); }

		/// <summary>Calls the public method on the component that has it, as a button, slider or toggle event would.</summary>
		public static void Call(string objectName, string method, string argument = null)
		{
			var lObject = Find(objectName) ?? throw new HostException("no object " + objectName);
			foreach (var lComponent in lObject.Components)
			{
				var lMethod = lComponent.GetType().GetMethods().Where(m => m.Name == method && m.IsGenericMethod == false && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (argument == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
				if (lMethod != null)
				{
					var lParameters = lMethod.GetParameters();
					object[] lArguments;
					try
					{
						lArguments = lParameters.Length == 0 ? new object[0] : new[] { argument == null ? Activator.CreateInstance(lParameters[0].ParameterType) : Convert.ChangeType(argument, lParameters[0].ParameterType, CultureInfo.InvariantCulture) };
					}
					catch (Exception e) when (e is FormatException || e is InvalidCastException || e is MissingMethodException)
					{
						throw new HostException("no " + lParameters[0].ParameterType.Name + " in " + argument);
					}
					vInvoke(lComponent, lMethod, lArguments);
					return;
				}
			}
			throw new HostException("no method " + method + " on " + objectName);
		}

		/// <summary>A line for each GameObject active in the hierarchy, indented by depth, with what differs from the default.</summary>
		public static string Show()
		{
			var lScreen = new StringBuilder();
			foreach (var lRoot in Objects.Where(o => o.transform.parent == null))
			{
				vShow(lScreen, lRoot.transform, 0);
			}
			return lScreen.ToString();
		}

		static void vShow(StringBuilder screen, Transform transform, int depth)
		{
			if (transform.gameObject.activeInHierarchy == false)
			{
				return;
			}
			screen.Append(new string(' ', depth * 2)).Append(transform.name);
			foreach (var lComponent in transform.gameObject.Components)
			{
				switch (lComponent)
				{
					case UnityEngine.UI.Text lText: screen.Append(" \"").Append(lText.text).Append('"'); break;
					case Animator lAnimator:
						screen.Append(string.Concat(lAnimator.Bools.Where(b => b.Value).Select(b => " [" + b.Key + "]")));
						screen.Append(string.Concat(lAnimator.Triggers.Select(t => " !" + t)));
						break;
					case Light lLight when lLight.color.Equals(Color.white) == false: screen.Append(" light ").Append(lLight.color); break;
					case Renderer lRenderer:
						if (lRenderer.enabled == false) screen.Append(" hidden");
						if (lRenderer.material.color.Equals(Color.white) == false) screen.Append(" colour ").Append(lRenderer.material.color);
						break;
				}
			}
			if (transform.position.Equals(new Vector3()) == false) screen.Append(" at ").Append(transform.position);
			if (transform is RectTransform lRect && lRect.anchoredPosition.Equals(Vector2.zero) == false) screen.Append(" anchored ").Append((Vector3)lRect.anchoredPosition);
			if (transform.localScale.Equals(new Vector3(1, 1, 1)) == false) screen.Append(" scale ").Append(transform.localScale);
			if (transform.localRotation.Equals(Quaternion.identity) == false) screen.Append(" rotation ").Append(transform.localRotation);
			screen.AppendLine();
			foreach (var lChild in transform.Children)
			{
				vShow(screen, lChild, depth + 1);
			}
		}

		internal static void Enable(Behaviour behaviour)
		{
			if (Building == true)
			{
				return;
			}
			if (behaviour.Awoken == false)
			{
				behaviour.Awoken = true;
				vSend(behaviour, "Awake");
			}
			vSend(behaviour, "OnEnable");
		}

		static List<Behaviour> vLiveBehaviours()
		{
			return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components).OfType<Behaviour>().Where(b => b.enabled).ToList();
		}

		static void vSend(Behaviour behaviour, string message)
		{
			var lMethod = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (lMethod != null)
			{
				vInvoke(behaviour, lMethod, new object[0]);
			}
		}

		static void vInvoke(object target, MethodInfo method, object[] arguments)
		{
			try
			{
				method.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
