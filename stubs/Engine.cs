// The frame loop: the one part here that is not a Unity stand-in. It stands in for Unity's player: it holds the
// build list of scenes, builds a scene when it loads, and runs frames (Start, Update, Invokes, Destroys,
// collisions, OnGUI, a pending level load) for the example and the tests.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
	public static class Engine
	{
		public const float FramesPerSecond = 30f;
		/// <summary>The build list: scene names and the code that builds each.</summary>
		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Joystick axes held by the player, read by Input.GetAxis.</summary>
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int loadedLevel = -1, pendingLevel = -1;
		internal static GameObject drawing;

		public static void LoadLevel(int index)
		{
			objects.Clear();
			invokes.Clear();
			destroys.Clear();
			touching.Clear();
			pendingLevel = -1;
			loadedLevel = index;
			Time.levelStart = Time.time;
			Console.WriteLine("level loaded: " + scenes[index].Key);
			scenes[index].Value();
		}

		public static void Run(float seconds)
		{
			for (int frames = Math.Max(1, (int)Math.Round(seconds * FramesPerSecond)); frames > 0; frames--)
				Frame();
		}

		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / FramesPerSecond;
			Time.time += Time.deltaTime;
			StartPending();
			foreach (MonoBehaviour b in Running())
				Call(b, "Update", null);
			foreach (var invoke in invokes.ToArray())
				if (invoke.due <= Time.time && invokes.Remove(invoke) && !invoke.target.destroyed)
					Call(invoke.target, invoke.method, null);
			foreach (var destroy in destroys.ToArray())
				if (destroy.due <= Time.time && destroys.Remove(destroy) && !destroy.target.destroyed)
					destroy.target.DestroyNow();
			Collide();
			foreach (GameObject go in objects)
				go.drawn.Clear();
			foreach (MonoBehaviour b in Running())
			{
				drawing = b.gameObject;
				GUIUtility.angle = 0;
				Call(b, "OnGUI", null);
			}
			if (pendingLevel >= 0)
				LoadLevel(pendingLevel);
		}

		/// <summary>Start for the behaviours not yet started; input that arrives after a load waits for this.</summary>
		public static void StartPending()
		{
			foreach (MonoBehaviour b in Running())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start", null);
				}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && !b.destroyed && go.activeInHierarchy)
						yield return b;
		}

		/// <summary>OnCollisionEnter to both objects when two enabled colliders of active objects begin to overlap.</summary>
		static void Collide()
		{
			Collider[] colliders = Array.FindAll(Object.FindObjectsOfType<Collider>(), c => c.enabled);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.bounds.Intersects(b.bounds))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					a.gameObject.Message("OnCollisionEnter", new object[] { new Collision(b.gameObject) }, false);
					b.gameObject.Message("OnCollisionEnter", new object[] { new Collision(a.gameObject) }, false);
				}
			touching = now;
		}

		/// <summary>Calls a method of the behaviour by name, private ones too; false when it has none.</summary>
		internal static bool Call(MonoBehaviour target, string name, object[] args)
		{
			MethodInfo method;
			if (!methods.TryGetValue((target.GetType(), name), out method))
				methods[(target.GetType(), name)] = method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args ?? new object[1]);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + name + ")");
			}
			return true;
		}

		public static void Error(string message)
		{
			Console.Error.WriteLine("error: " + message);
		}
	}
}
