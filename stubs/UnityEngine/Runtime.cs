// Stand-in for the Unity 4 engine: time, input the host gives, PlayerPrefs in memory, logging, attributes and yields.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Space = 32, Mouse0 = 323 }

	/// <summary>Keys and mouse buttons the host presses and releases; Down and Up last for the next frame only.</summary>
	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed) {
				held.Add(key);
				down.Add(key);
			} else {
				held.Remove(key);
				up.Add(key);
			}
		}

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		internal static void Reset()
		{
			EndFrame();
			held.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		/// <summary>
		/// Values live only in memory and vanish with the process, unlike Unity, which saves
		/// PlayerPrefs between runs.
		/// </summary>
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && (v is float || v is int) ? Convert.ToSingle(v) : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed, writable fields here, whereas Unity reports the real window size
		/// read-only.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class HideInInspector : Attribute { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }
}
