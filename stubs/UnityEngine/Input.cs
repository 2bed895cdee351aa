// Stand-in for the Unity engine, which can't be had here: input that the host sets, and PlayerPrefs kept
// in memory for the run.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Tab }

	public static class Input {
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void PressKey(KeyCode key) { down.Add(key); } // down for the next frame only

		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }
		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0f; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}
}
