using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does what Unity did for the scripts: loads the scenes that Scenes builds, runs the frames, and
/// turns typed commands into mouse input. Coordinates are screen pixels from the bottom left.
/// </summary>
public static class Game
{
	public const float FrameLength = 0.02f;
	private static Vector3 mouse;

	/// <summary>Starts at Menus with the given data folder.</summary>
	public static void Start(string dataPath)
	{
		Application.persistentDataPath = System.IO.Directory.CreateDirectory(dataPath).FullName;
		Host.Reset();
		Host.BuildScene = Scenes.Build;
		Application.LoadLevel("Menus");
		Frame(false, false);
	}

	/// <summary>Runs a frame, and more while a frame loads a scene, so that scene starts.</summary>
	private static void Frame(bool down, bool up)
	{
		bool loaded = Host.Frame(FrameLength, mouse, down, up);
		for (int i = 0; loaded && i < 5 && !Host.quit; i++)
			loaded = Host.Frame(FrameLength, mouse, false, false);
	}

	/// <summary>A frame of input, then an idle one so that what it made starts.</summary>
	private static void Press(bool down, bool up)
	{
		Frame(down, up);
		Frame(false, false);
	}

	/// <summary>Runs one command line; one it can't read is answered with a line saying so.</summary>
	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try
		{
			switch (words[0])
			{
				case "load": Application.LoadLevel(words[1]); Frame(false, false); break;
				case "down": Move(words); Press(true, false); break;
				case "drag": Move(words); Press(false, false); break;
				case "up": Move(words); Press(false, true); break;
				case "click": Move(words); Frame(true, false); Press(false, true); break;
				case "wait":
					for (int i = int.Parse(words[1]); i > 0 && !Host.quit; i--)
						Frame(false, false);
					break;
				case "show": Show(string.Join(" ", words.Skip(1))); break;
				case "send":
					GameObject target = Find(words[1]);
					if (target == null)
						Console.WriteLine("no object " + words[1]);
					else
						target.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
					break;
				case "screen": Screen.width = int.Parse(words[1]); Screen.height = int.Parse(words[2]); break;
				default: throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
		{
			Console.WriteLine("cannot read: " + line);
		}
	}

	private static void Move(string[] words)
	{
		if (words.Length != 3)
			throw new FormatException();
		mouse = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
	}

	/// <summary>An object by name, active ones first, or by a path such as Canhao1/SparkParticle.</summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split('/', 2);
		GameObject found = Host.Objects.Where(g => g.name == parts[0]).OrderBy(g => !g.active).FirstOrDefault();
		if (found != null && parts.Length > 1)
		{
			Transform child = found.transform.FindChild(parts[1]);
			found = child == null ? null : child.gameObject;
		}
		return found;
	}

	/// <summary>Prints the object's state: what a player would see of it.</summary>
	public static void Show(string name)
	{
		GameObject g = Find(name);
		if (g == null)
		{
			Console.WriteLine("no object " + name);
			return;
		}
		List<string> parts = new List<string> { g.active ? "active" : "inactive", "position " + g.transform.position };
		if (Camera.main != null)
		{
			Vector3 point = Camera.main.WorldToScreenPoint(g.transform.position);
			parts.Add(string.Format(CultureInfo.InvariantCulture, "screen ({0:0}, {1:0})", point.x, point.y));
		}
		parts.Add("rotation z " + g.transform.eulerAngles.z.ToString("0.0", CultureInfo.InvariantCulture));
		Renderer renderer = g.renderer;
		if (renderer != null && renderer.material != null)
			parts.Add("material " + renderer.material.name + (renderer.material.mainTexture != null ? ", texture " + renderer.material.mainTexture.name : ""));
		if (renderer != null && !renderer.enabled)
			parts.Add("hidden");
		LineRenderer line = renderer as LineRenderer;
		if (line != null)
			parts.Add("line " + line.positions[0] + " to " + line.positions[1] + " " + line.startColor);
		if (g.GetComponent<TextMesh>() != null)
			parts.Add("text \"" + g.GetComponent<TextMesh>().text + "\"");
		if (g.rigidbody != null)
			parts.Add("velocity " + g.rigidbody.velocity);
		foreach (AudioSource source in g.GetComponents<AudioSource>())
			if (source.isPlaying)
				parts.Add("playing " + source.clip);
		Console.WriteLine(name + ": " + string.Join(", ", parts));
	}
}
