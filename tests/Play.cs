using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's game at Menus in a data folder of its own and drives it with the commands
/// a player types. Shots are drags from Canhao1 in a level, in screen pixels.
/// </summary>
public abstract class Play : IDisposable
{
	protected const string Win = "176 160", Rest = "128 102", OntoCanhao2 = "176 112", IntoRing = "102 190", OverTheBasket = "200 190";
	protected readonly string data = Directory.CreateTempSubdirectory("game").FullName;
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;
	private int read;

	protected Play()
	{
		Console.SetOut(output);
		Game.Start(data);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Screen.width = 480;
		Screen.height = 320;
		Directory.Delete(data, true);
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Game.Run(command);
	}

	/// <summary>What the game printed since the last call.</summary>
	protected string Printed()
	{
		string all = output.ToString();
		string news = all.Substring(read);
		read = all.Length;
		return news;
	}

	protected static GameObject Find(string path) { return Game.Find(path); }
	protected static T Get<T>(string path) where T : Component { return Find(path).GetComponent<T>(); }
	protected static string Material(string path) { return Find(path).renderer.material.name; }
	protected static string Text(string path) { return Get<TextMesh>(path).text; }
	protected static int Count(string name) { return Host.Objects.Count(g => g.name == name); }

	protected static string At(string path)
	{
		Vector3 point = Camera.main.WorldToScreenPoint(Find(path).transform.position);
		return Math.Round(point.x) + " " + Math.Round(point.y);
	}

	protected static void Click(string path) { Do("click " + At(path)); }

	/// <summary>Presses on Canhao1, drags to the point, releases, and lets the shot fly.</summary>
	protected static void Shoot(string to, int frames = 90)
	{
		Do("down 80 54", "drag " + to, "up " + to, "wait " + frames);
	}
}
