// Stand-in for the Unity engine's player loop, input, screen, application, PlayerPrefs and
// Resources (not Unity itself). Host is the stand-in's own: it does what Unity's player loop does,
// calling the scripts' Awake, Start, Update, OnGUI and OnApplicationPause and resuming coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		/// <summary>A new start of the program: no objects yet, PlayerPrefs read anew from its file.</summary>
		public static void NewScene()
		{
			GameObject.live.Clear();
			coroutines.Clear();
			PlayerPrefs.values = null;
			Application.levelRequested = null;
		}

		/// <summary>Loads the scene built since NewScene: Awake of every script, then Start.</summary>
		public static void Start()
		{
			Send("Awake");
			Send("Start");
		}

		/// <summary>One frame with the keys pressed in it, a click in GUI coordinates (top-left
		/// origin) and touches in screen coordinates (bottom-left origin).</summary>
		public static void Frame(KeyCode[] keys = null, Vector2? click = null, params Vector2[] touches)
		{
			Input.keysDown = keys ?? new KeyCode[0];
			Input.touches = touches.Select(p => new Touch { position = p }).ToArray();
			Send("Update");
			foreach (var routine in coroutines.ToArray())
				if (!routine.MoveNext())
					coroutines.Remove(routine);
			GUI.BeginFrame(click);
			Send("OnGUI");
			Input.keysDown = new KeyCode[0];
			Input.touches = new Touch[0];
		}

		public static void Pause(bool paused) { Send("OnApplicationPause", paused); }

		/// <summary>Quits as Unity does, saving PlayerPrefs.</summary>
		public static void Quit() { PlayerPrefs.Save(); }

		static void Send(string message, params object[] args)
		{
			var scripts = GameObject.live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts)
			{
				var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(script, args);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public enum KeyCode { E, Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static KeyCode[] keysDown = new KeyCode[0];
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static bool GetKeyDown(KeyCode key) { return Array.IndexOf(keysDown, key) >= 0; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 800;
		public static bool showCursor;
	}

	public static class Application
	{
		/// <summary>The stand-in's record of the level the game last asked for, or null.</summary>
		public static int? levelRequested;

		public static void LoadLevel(int index) { levelRequested = index; }

		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(Directory.GetCurrentDirectory(), "PersistentData")).FullName; }
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (var line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
		}

		public static float GetFloat(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0f;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }

		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Resources
	{
		/// <summary>The TextAsset of Assets/Resources/&lt;path&gt;.bytes under the working folder, or null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine("Assets", "Resources", path + ".bytes");
			if (!File.Exists(file))
				return null;
			return new TextAsset { name = path, bytes = File.ReadAllBytes(file) };
		}
	}
}
