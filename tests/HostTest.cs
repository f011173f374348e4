using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the host as typed lines do, and reads what the game printed.</summary>
public abstract class HostTest
{
	readonly StringWriter output = new StringWriter();

	protected HostTest() { Console.SetOut(output); }

	protected string Log { get { return output.ToString(); } }

	/// <summary>Starts the host afresh, saves the given pref name/value pairs, then loads the scene.</summary>
	protected static void Open(string scene, params object[] prefs)
	{
		Host.Start();
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		Loop.Load(scene);
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines) Host.Do(line);
	}

	protected static void Shoot(string enemy, int times)
	{
		for (int i = 0; i < times; i++) Host.Do("touch " + enemy + " Bullet");
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}
