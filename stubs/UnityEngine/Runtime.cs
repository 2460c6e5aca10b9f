// Stand-in for the Unity engine, not Unity itself: the frame loop, level loading, input, time,
// screen and what a player would see printed on standard output.
using System;
using System.Collections.Generic;
using System.Web;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>Set by the host.</summary>
		public static string persistentDataPath = ".";
		public static string loadedLevelName = "";

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.levelToLoad = name; }

		public static void Quit()
		{
			Console.WriteLine("quit");
			Host.quit = true;
		}

		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
	}

	/// <summary>The left button and pointer as the host sets them for the frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, up;

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return HttpUtility.UrlEncode(s); }
	}

	/// <summary>What the host drives: the scene's objects, the frames and the scene builder.</summary>
	public static class Host
	{
		/// <summary>Builds the named scene's objects; set by the host.</summary>
		public static Action<string> BuildScene;
		public static bool quit;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static string levelToLoad;

		/// <summary>Every object of the scene, inactive ones too.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		/// <summary>Takes the object and its children out of the scene, to be instantiated later.</summary>
		public static GameObject Prefab(GameObject root)
		{
			List<GameObject> tree = new List<GameObject>();
			root.transform.Collect(tree);
			objects.RemoveAll(tree.Contains);
			return root;
		}

		/// <summary>Destroys everything, kept objects too, and forgets any pending load.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			objects.Clear();
			destroyQueue.Clear();
			levelToLoad = null;
			quit = false;
		}

		/// <summary>
		/// One frame: pending Awakes, then Starts, FixedUpdate, one physics step, Update, the
		/// deferred destroys, then a level load. True when a level was loaded.
		/// </summary>
		public static bool Frame(float deltaTime, Vector3 mousePosition, bool buttonDown, bool buttonUp)
		{
			Time.deltaTime = deltaTime;
			Input.mousePosition = mousePosition;
			Input.down = buttonDown;
			Input.up = buttonUp;
			foreach (GameObject g in objects.ToArray())
				Awake(g);
			foreach (MonoBehaviour m in Behaviours())
				if (!m.started && m.awoken)
				{
					m.started = true;
					m.Call("Start", null);
				}
			foreach (MonoBehaviour m in Behaviours())
				if (m.started)
					m.Call("FixedUpdate", null);
			Physics.Step(deltaTime);
			foreach (MonoBehaviour m in Behaviours())
				if (m.started)
					m.Call("Update", null);
			Input.down = Input.up = false;
			foreach (Object o in destroyQueue.ToArray())
				Kill(o as GameObject ?? ((Component)o).gameObject);
			destroyQueue.Clear();
			if (levelToLoad == null)
				return false;
			string level = levelToLoad;
			levelToLoad = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.root.gameObject.keep)
					Kill(g);
			Application.loadedLevelName = level;
			Console.WriteLine("scene: " + level);
			BuildScene(level);
			return true;
		}

		internal static void Awake(GameObject g)
		{
			if (g.active && g)
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour m = c as MonoBehaviour;
					if (m != null && !m.awoken && g)
					{
						m.awoken = true;
						m.Call("Awake", null);
					}
				}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.active && g)
					foreach (Component c in g.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
							behaviours.Add((MonoBehaviour)c);
			return behaviours;
		}

		/// <summary>Destroys the object with its children, calling OnDestroy on awoken scripts.</summary>
		private static void Kill(GameObject g)
		{
			if (!g)
				return;
			foreach (Transform child in g.transform.children.ToArray())
				Kill(child.gameObject);
			foreach (Component c in g.components)
			{
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
					((MonoBehaviour)c).Call("OnDestroy", null);
				c.destroyed = true;
			}
			g.destroyed = true;
			g.transform.parent = null;
			objects.Remove(g);
		}
	}
}
