// The host: starts a scene, feeds touches, keys and tilt from its input, runs frames and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : Scenes.Names[0]);
		Run(Console.In);
	}

	/// <summary>Loads the named scene, as the player does at launch.</summary>
	public static void Start(string scene)
	{
		Engine.SceneNames = Scenes.Names;
		Engine.BuildScene = Scenes.Build;
		Engine.Quitting = false;
		Engine.Load(Math.Max(0, Array.IndexOf(Scenes.Names, scene)));
	}

	/// <summary>Reads one command a line until the input ends or the game quits.</summary>
	public static void Run(TextReader input)
	{
		var fingers = new List<Touch>();
		string line;
		while (!Engine.Quitting && (line = input.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (word[0])
				{
					case "touch":
						fingers.Add(new Touch
						{
							phase = Enum.Parse<TouchPhase>(word[1]),
							position = new Vector2(Number(word[2]), Number(word[3])),
							deltaPosition = word.Length > 5 ? new Vector2(Number(word[4]), Number(word[5])) : Vector2.zero,
						});
						break;
					case "key":
						Input.pressed.Add(Enum.Parse<KeyCode>(word[1]));
						break;
					case "tilt":
						Input.acceleration = new Vector3(Number(word[1]), 0, 0);
						break;
					case "frames":
						Frames(int.Parse(word[1]), fingers);
						fingers.Clear();
						break;
					case "show":
						Show();
						break;
					default:
						throw new FormatException();
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.Error.WriteLine($"cannot read: {line}");
			}
		}
		if (Engine.Quitting)
			Console.WriteLine("quit");
	}

	/// <summary>Runs frames with the given fingers: Began holds as Stationary after the first frame, and Ended is gone.</summary>
	static void Frames(int count, List<Touch> fingers)
	{
		for (int i = 0; i < count && !Engine.Quitting; i++)
		{
			Input.touches = fingers.ToArray();
			Engine.Frame();
			Input.pressed.Clear();
			fingers.RemoveAll(f => f.phase == TouchPhase.Ended);
			for (int f = 0; f < fingers.Count; f++)
				if (fingers[f].phase == TouchPhase.Began)
					fingers[f] = new Touch { position = fingers[f].position, deltaPosition = fingers[f].deltaPosition, phase = TouchPhase.Stationary };
		}
		Input.touches = new Touch[0];
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	static void Show()
	{
		Console.WriteLine($"scene {Application.loadedLevel} {Application.loadedLevelName} time {Time.time:F2}");
		foreach (GameObject g in Engine.Active)
		{
			Console.WriteLine($"  {g.name} {g.transform.position}");
			GUIText text = g.GetComponent<GUIText>();
			if (text && text.enabled)
				Console.WriteLine($"    text \"{text.text}\"");
			GUITexture texture = g.GetComponent<GUITexture>();
			if (texture && texture.enabled)
				Console.WriteLine($"    texture {texture.GetScreenRect()}");
		}
		foreach (var (label, rect) in Engine.Buttons)
			Console.WriteLine($"  button \"{label}\" {new Rect(rect.x, Screen.height - rect.y - rect.height, rect.width, rect.height)}");
	}
}
