// The start: builds the scene that Unity would load, then runs frames and plays the game from commands typed one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	const int tapFinger = 99;
	static readonly Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();

	public static void Main()
	{
		Start();
		Console.Write(Screen());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(Run(line));
		}
	}

	/// <summary>Builds the boot scene and runs its first frame, which shows the loading screen.</summary>
	public static void Start()
	{
		Engine.Reset();
		fingers.Clear();
		Scene.Boot();
		Engine.Frame();
	}

	/// <summary>Runs one command and returns the screen after it.</summary>
	public static string Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return Screen();
		switch (w[0])
		{
			case "tap":
				Vector2? at = w.Length == 3 ? Point(w[1], w[2]) : Centre(string.Join(" ", w.Skip(1)));
				if (at == null) return "nothing to tap: " + line + "\n";
				fingers[tapFinger] = at.Value;
				Frame(tapFinger, TouchPhase.Began);
				Frame();
				Lift(tapFinger);
				break;
			case "down":
				fingers[int.Parse(w[1])] = Point(w[2], w[3]);
				Frame(int.Parse(w[1]), TouchPhase.Began);
				break;
			case "move":
				int id = int.Parse(w[1]);
				Vector2 to = Point(w[2], w[3]), from = fingers[id];
				fingers[id] = to;
				Frame(id, TouchPhase.Moved, to - from);
				break;
			case "up":
				Lift(int.Parse(w[1]));
				break;
			case "key":
				if (w.Length == 2 && w[1] == "escape") Input.pressed.Add(KeyCode.Escape);
				Frame();
				break;
			case "wait":
				for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) * 30); i > 0 && !Engine.quit; i--) Frame();
				return Screen();
			default:
				return "unknown command: " + line + "\n";
		}
		// One more frame, so that a screen opened by the command has laid itself out.
		Frame();
		return Screen();
	}

	static Vector2 Point(string x, string y) => new Vector2(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture));

	static Vector2? Centre(string name)
	{
		GUITexture t = Engine.Scene.Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<GUITexture>()).FirstOrDefault(t => t != null && t.enabled);
		if (t == null) return null;
		Rect r = t.pixelInset;
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	static void Lift(int id)
	{
		Frame(id, TouchPhase.Ended);
		fingers.Remove(id);
	}

	/// <summary>One frame; fingers that the command does not change stay where they are.</summary>
	static void Frame(int id = -1, TouchPhase phase = TouchPhase.Stationary, Vector2 delta = default)
	{
		if (Engine.quit) return;
		Input.touches = fingers.Select(f => new Touch
		{
			fingerId = f.Key, position = f.Value, phase = f.Key == id ? phase : TouchPhase.Stationary,
			deltaPosition = f.Key == id ? delta : Vector2.zero, deltaTime = Time.deltaTime
		}).ToArray();
		Engine.Frame();
	}

	/// <summary>What is shown, and what sounded and was said since the last call.</summary>
	public static string Screen()
	{
		var s = new StringBuilder($"--- {Time.time:0.00} s\n");
		foreach (GameObject g in Engine.Scene.Where(g => g.activeInHierarchy))
		{
			GUITexture tex = g.GetComponent<GUITexture>();
			if (tex && tex.enabled && tex.texture) s.Append($"texture {g.name} {tex.texture.name} {tex.pixelInset}\n");
			GUIText text = g.GetComponent<GUIText>();
			if (text && text.enabled && !string.IsNullOrEmpty(text.text)) s.Append($"text {g.name}: {Flat(text.text)}\n");
			TextMesh mesh = g.GetComponent<TextMesh>();
			if (mesh && !string.IsNullOrEmpty(mesh.text)) s.Append($"text {g.name}: {Flat(mesh.text)}\n");
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			if (sprite && sprite.enabled && sprite.sprite) s.Append($"sprite {g.name} {sprite.sprite.name}\n");
		}
		foreach (string said in Engine.log) s.Append(said.StartsWith("sound ") ? said : "said " + said).Append('\n');
		Engine.log.Clear();
		Camera cam = Camera.main;
		if (cam) s.Append($"camera {cam.transform.position} facing {cam.transform.forward}\n");
		return s.ToString();
	}

	static string Flat(string text) => string.Join(" | ", text.Split('\n', StringSplitOptions.RemoveEmptyEntries));
}
