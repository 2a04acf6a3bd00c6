// Stand-in for Unity's static services (UnityEngine): application, input, time, screen, prefs, log, layers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		WindowsPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android,
		WP8Player
	}

	public static class Application
	{
		/// <summary>The game is built for Android; a test may set another.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.nextLevel = name;
		}

		public static void Quit()
		{
			Engine.Show("quit");
		}

		public static void OpenURL(string url)
		{
			Engine.Show("url " + url);
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The keys and touches that the host set for this frame.</summary>
	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Time
	{
		public static float deltaTime;
		internal static float time;
	}

	public static class Screen
	{
		/// <summary>A portrait phone screen; a test may set another.</summary>
		public static int width = 480, height = 800;
	}

	/// <summary>An in-memory store; a missing key or one of another type reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> store = new Dictionary<string, object>();

		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetFloat(string key, float value) { store[key] = value; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }

		static T Get<T>(string key, T none)
		{
			return store.TryGetValue(key, out var value) && value is T t ? t : none;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Show("log " + message);
		}
	}

	public struct LayerMask
	{
		/// <summary>Unity's built-in layers; the host adds the project's own from 8.</summary>
		internal static string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "" };

		public static int NameToLayer(string layerName)
		{
			return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
		}

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < names.Length ? names[layer] : "";
		}
	}
}
