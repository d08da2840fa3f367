// Stand-in for Unity's Time, Input, PlayerPrefs, Application, Screen and Debug.
// Time moves only with the frames the host runs, input is what the host sets, settings live in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		static double sinceStartup;

		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)now; } }
		public static float realtimeSinceStartup { get { return (float)sinceStartup; } }

		internal static void Advance(float frame)
		{
			now += frame;
			sinceStartup += frame;
			deltaTime = fixedDeltaTime = unscaledDeltaTime = frame;
		}

		internal static void Reset()
		{
			now = sinceStartup = 0;
		}
	}

	public enum KeyCode
	{
		Tab
	}

	/// <summary>The host sets an axis or a button, and presses a key for one frame.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly HashSet<string> keys = new HashSet<string>();

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float value) ? value : 0f;
		}

		public static bool GetButton(string buttonName)
		{
			return buttons.Contains(buttonName);
		}

		public static bool GetKeyDown(string name)
		{
			return keys.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key.ToString().ToLowerInvariant());
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetButton(string buttonName, bool down)
		{
			if (down)
				buttons.Add(buttonName);
			else
				buttons.Remove(buttonName);
		}

		/// <summary>Down for the next frame only, by Unity's key name ("page up", "tab").</summary>
		public static void PressKey(string name)
		{
			keys.Add(name);
		}

		internal static void EndFrame()
		{
			keys.Clear();
		}

		internal static void Reset()
		{
			axes.Clear();
			buttons.Clear();
			keys.Clear();
		}
	}

	/// <summary>In memory; a missing key reads its default, else 0.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Application
	{
		public static bool isEditor;//False: a player
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>Nothing is drawn: there is no renderer.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
