// Stand-in for Unity 4's UnityEngine (not Unity's code): the frame loop, scene loading, time,
// input, screen, log, PlayerPrefs and Resources. Engine is the host's handle on it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host drives: clearing the state between runs, building scenes, frames and the pointer.
	/// </summary>
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public float rate;
		}

		public static List<GameObject> objects = new List<GameObject>();

		public static List<string> log = new List<string>();

		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour>();

		internal static List<Invocation> invokes = new List<Invocation>();

		internal static bool loading;

		internal static string pendingLevel;

		private static Func<string, string> build;

		private static Dictionary<FieldInfo, object> initial;

		/// <summary>
		/// Puts every static field of the scripts, the stand-ins and the engine back as it was
		/// first read, as a new play session does, and takes the host's scene builder: it builds
		/// the named scene's objects and returns the scene's own name.
		/// </summary>
		public static void Reset(Func<string, string> buildScene)
		{
			if (initial == null)
			{
				initial = new Dictionary<FieldInfo, object>();
				foreach (Type type in typeof(Engine).Assembly.GetTypes())
				{
					if (type.ContainsGenericParameters)
					{
						continue;
					}
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!field.IsLiteral && field.Name != "initial")
						{
							initial[field] = field.GetValue(null);
						}
					}
				}
			}
			foreach (KeyValuePair<FieldInfo, object> pair in initial)
			{
				if (!pair.Key.IsInitOnly)
				{
					pair.Key.SetValue(null, pair.Value);
				}
				MethodInfo clear = pair.Value == null ? null : pair.Value.GetType().GetMethod("Clear", Type.EmptyTypes);
				if (clear != null)
				{
					clear.Invoke(pair.Value, null);
				}
			}
			build = buildScene;
		}

		/// <summary>
		/// One frame of step seconds: a pending scene load, Start, FixedUpdate, Update, then the
		/// invokes that fall due.
		/// </summary>
		public static void Frame(float step)
		{
			if (pendingLevel != null)
			{
				LoadPending();
			}
			Time.frameCount++;
			Time.deltaTime = step * Time.timeScale;
			foreach (MonoBehaviour script in scripts.ToArray())
			{
				if (script.live && !script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			}
			foreach (string method in new string[] { "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour script in scripts.ToArray())
				{
					if (script.live && script.started)
					{
						script.Call(method);
					}
				}
			}
			foreach (Invocation invocation in invokes.ToArray())
			{
				if (Time.deltaTime <= 0f || invocation.owner.destroyed)
				{
					continue;
				}
				invocation.time -= Time.deltaTime;
				if (invocation.time > 0f)
				{
					continue;
				}
				if (invocation.rate < 0f)
				{
					invokes.Remove(invocation);
				}
				else
				{
					invocation.time += invocation.rate;
				}
				invocation.owner.Call(invocation.method);
			}
			Input.down = false;
			Input.up = false;
		}

		public static void Press(Vector2 point)
		{
			Input.mousePosition = point;
			Input.down = true;
		}

		public static void Release(Vector2 point)
		{
			Input.mousePosition = point;
			Input.up = true;
		}

		private static void LoadPending()
		{
			string level = pendingLevel;
			pendingLevel = null;
			foreach (MonoBehaviour script in scripts.ToArray())
			{
				if (!script.gameObject.kept && script.live && script.awoken)
				{
					script.Call("OnDisable");
				}
			}
			foreach (GameObject gameObject in objects)
			{
				if (!gameObject.kept)
				{
					gameObject.destroyed = true;
					gameObject.components.ForEach(c => c.destroyed = true);
				}
			}
			objects.RemoveAll(o => o.destroyed);
			scripts.RemoveAll(s => s.destroyed);
			invokes.RemoveAll(i => i.owner.destroyed);
			loading = true;
			Application.loadedLevelName = build(level);
			loading = false;
			foreach (MonoBehaviour script in scripts.ToArray())
			{
				if (!script.awoken && script.gameObject.activeInHierarchy)
				{
					script.Enable();
				}
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		/// <summary>
		/// The scene changes at the start of the next frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime;

		public static int frameCount;
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		internal static bool down;

		internal static bool up;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}
	}

	public static class Screen
	{
		public const int width = 1280;

		public const int height = 800;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log.Add(message == null ? "Null" : message.ToString());
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Loads Resources/NAME.wav beside the program as an AudioClip named NAME; null when there
		/// is none.
		/// </summary>
		public static Object Load(string path)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav")) ? new AudioClip { name = path } : null;
		}
	}
}
