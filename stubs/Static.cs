// Stand-ins for UnityEngine's static services: Time, Screen, Input, Application, PlayerPrefs, Resources, GUI,
// GUIUtility and Debug. PlayerPrefs are kept in a file beside the build output; Debug.Log writes Player.log there.
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Host;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		internal static float time, levelStart;

		/// <summary>The last frame's length, scaled by timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Input
	{
		public static float GetAxis(string axisName)
		{
			float value;
			Engine.axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.scenes[Engine.loadedLevel].Key; } }

		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.scenes.Count)
				Engine.Error("Level " + index + " is not in the build list");
			else
				Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.scenes.FindIndex(s => s.Key == name));
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(file))
						foreach (string line in File.ReadAllLines(file))
							values[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
				}
				return values;
			}
		}

		/// <summary>0 for a key that was never set.</summary>
		public static int GetInt(string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(file);
		}
	}

	public static class Resources
	{
		/// <summary>A texture for a file under the build's Resources folder (any extension), else null.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir) || Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Length == 0)
				return null;
			return new Texture { name = Path.GetFileName(path) };
		}
	}

	/// <summary>One texture drawn by an OnGUI pass, with the rotation in force then.</summary>
	public struct Drawing
	{
		public Rect position;
		public float angle;
		public Texture image;
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			Engine.drawing.drawn.Add(new Drawing { position = position, angle = GUIUtility.angle, image = image });
		}
	}

	public static class GUIUtility
	{
		internal static float angle;

		/// <summary>Turns what the rest of this OnGUI pass draws; the pivot is not kept.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			GUIUtility.angle += angle;
		}
	}

	public static class Debug
	{
		static StreamWriter log;

		public static void Log(object message)
		{
			if (log == null)
				log = new StreamWriter(Path.Combine(AppContext.BaseDirectory, "Player.log")) { AutoFlush = true };
			log.WriteLine(message);
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>Unity's UI namespace, which the scripts import and do not use; a type keeps it in the assembly.</summary>
	class Placeholder
	{
	}
}
