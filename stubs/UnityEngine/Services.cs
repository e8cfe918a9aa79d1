// Stand-in for the Unity engine's static services: Input (set by the host), Time, Screen, Application,
// PlayerPrefs (kept in memory for the run) and Debug. Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape, S }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;

		public TouchPhase phase;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static Vector3 acceleration;

		/// <summary>The keys that go down, are held and come up in this frame; the host sets them.</summary>
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => pressed.Contains(key);

		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

		public static bool GetKeyUp(KeyCode key) => pressed.Contains(key);

		public static bool anyKeyDown => pressed.Count > 0;
	}

	public static class Time
	{
		internal const double Frame = 1.0 / 60;

		internal static double now, sinceLoad;

		public static float timeScale = 1;

		public static float deltaTime => (float)(Frame * timeScale);

		public static float time => (float)now;

		public static float timeSinceLevelLoad => (float)sinceLoad;
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName => Engine.SceneNames[loadedLevel];

		/// <summary>The scene is built at the end of the frame.</summary>
		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(Engine.SceneNames, name));

		public static void Quit() => Engine.Quitting = true;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => values[key] = value;

		public static bool HasKey(string key) => values.ContainsKey(key);

		public static void DeleteAll() => values.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
