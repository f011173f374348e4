// Stand-in for the rest of the Unity engine that the scripts call: PlayerPrefs, Time, Application,
// Input, Debug, Resources, yield instructions, and plain components (Animator, AudioSource, Collider,
// CharacterController, Renderer). There is no renderer, sound or physics: these print or keep values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
		public static int GetInt(string key) { return values.TryGetValue(key, out var v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Time
	{
		/// <summary>The frame's seconds, already scaled by timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Loop.Request(name); }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
		public static void Quit() { Debug.Log("Application.Quit"); Loop.quit = true; }
	}

	public enum KeyCode { Escape = 27, Mouse0 = 323 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Loop.keys.ContainsKey(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && GetKeyDown(KeyCode.Mouse0); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		/// <summary>The asset the host registered under path.</summary>
		public static T Load<T>(string path) where T : Object { return Loop.assets.TryGetValue(path, out var a) ? a as T : null; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A scene load; the scene is ready to activate (0.9) until it loads at the end of the frame.</summary>
	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; } = 0.9f;
		public bool allowSceneActivation = true;
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public void Play(string stateName) { Debug.Log(gameObject.name + ": Animator plays " + stateName); }
	}

	public class AudioSource : Behaviour
	{
		public void Play() { Debug.Log(gameObject.name + ": AudioSource plays"); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public Collision(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; }
	}

	/// <summary>Moves by the motion asked for; there is nothing to collide with.</summary>
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
		public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out var v) ? v : new Vector2(); }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}
