// The start: plays the Unity engine's part for the game's scripts. It registers the scenes
// (Scenes.cs), loads Splash, then reads one command a line from standard input; after each command
// one frame of 0.02 s runs.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	static bool registered;

	public static void Main()
	{
		Start();
		string line;
		while (!Loop.quit && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>A fresh run at the Splash scene: no saved prefs, full time and volume.</summary>
	public static void Start()
	{
		if (!registered) Scenes.Register();
		registered = true;
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Loop.quit = false;
		Loop.Load("Splash");
	}

	public static void Do(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if (w[0] == "wait")
			for (int n = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / 0.02f); n > 1; n--) Loop.Frame();
		else if (w[0] == "key" && Enum.TryParse<KeyCode>(w[1], out var key))
			Loop.Press(key);
		else if (w[0] == "touch" && w.Length == 3)
		{
			GameObject a = Find(w[1]), b = Find(w[2]);
			if (a && b) Loop.Touch(a, b);
		}
		else if (w[0] == "look")
			Look();
		else if (w.Length >= 2)
			Find(w[0])?.SendMessage(w[1], w.Length > 2 ? int.Parse(w[2]) : null);
		else
			Console.WriteLine("? " + line);
		Loop.Frame();
	}

	static GameObject Find(string name)
	{
		var g = GameObject.Find(name);
		if (!g) Console.WriteLine("No active object named " + name);
		return g;
	}

	static void Look()
	{
		Console.WriteLine("scene " + Loop.scene);
		foreach (var g in Loop.roots) Look(g, "  ");
		Console.Write("prefs");
		foreach (var p in Loop.prefs) Console.Write(" " + p.Key + "=" + p.Value);
		Console.WriteLine();
	}

	static void Look(GameObject g, string indent)
	{
		if (!g.activeSelf) return;
		var line = indent + g.name;
		if (g.GetComponent<Text>()) line += " \"" + g.GetComponent<Text>().text + "\"";
		if (g.GetComponent<Button>()) line += g.GetComponent<Button>().interactable ? " (interactable)" : " (not interactable)";
		if (g.transform.position.magnitude > 0) line += " at " + g.transform.position;
		if (g.transform.rotation.w < 0.99999f) line += " turned " + g.transform.rotation;
		if (g.GetComponent<Renderer>()) line += " offset " + g.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
		Console.WriteLine(line);
		for (int i = 0; i < g.transform.childCount; i++) Look(g.transform.GetChild(i).gameObject, indent + "  ");
	}
}
