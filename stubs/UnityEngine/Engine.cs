// Stand-in for the Unity engine, which can't be had here: the frame loop, coroutines, time and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// What the host calls: Frame runs one frame of 0.02 s, Reset begins a new run.
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public float wake; public bool endOfFrame; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(Object obj, float time)> doomed = new List<(Object, float)>();
		static int frame;
		static bool running;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset() {
			foreach (var o in objects) Kill(o);
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			frame = 0;
			Time.time = 0f;
			Application.pending = -1;
			PlayerPrefs.ints.Clear();
			Input.axes.Clear();
			Input.down.Clear();
		}

		public static void Frame() {
			Time.deltaTime = 0.02f;
			running = true;
			var live = objects.SelectMany(o => o.components).ToList(); // the destroyed left at the last frame's end
			var scripts = live.OfType<MonoBehaviour>().ToList();
			foreach (var b in scripts.Where(b => !b.started && b.enabled)) {
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (var b in scripts.Where(b => b.started && b.enabled)) Call(b, "FixedUpdate", null);
			foreach (var body in live.OfType<Rigidbody2D>()) body.Step(Time.deltaTime);
			foreach (var b in scripts.Where(b => b.started && b.enabled)) Call(b, "Update", null);
			foreach (var r in routines.ToList().Where(r => !r.endOfFrame && frame >= r.frame && Time.time >= r.wake - 0.0001f)) Resume(r);
			foreach (var r in routines.ToList().Where(r => r.endOfFrame)) Resume(r);
			Input.down.Clear();
			foreach (var d in doomed.ToList().Where(d => d.time <= Time.time + 0.0001f)) {
				doomed.Remove(d);
				if (d.obj is GameObject go) Kill(go);
				else if (d.obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
			}
			if (Application.pending >= 0) {
				int level = Application.pending;
				Application.pending = -1;
				foreach (var o in objects) Kill(o);
				Application.levelBuilder(level);
			}
			objects.RemoveAll(o => o.destroyed);
			routines.RemoveAll(r => r.owner.destroyed);
			running = false;
			frame++;
			Time.time = frame * 0.02f;
		}

		static void Kill(GameObject go) {
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform) Kill(child.gameObject);
			go.transform.parent = null;
		}

		// Message methods are found by name whatever their access, as Unity finds them.
		internal static void Call(MonoBehaviour b, string name, object value) {
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) {
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r) {
			if (!routines.Contains(r)) return;
			if (!r.body.MoveNext()) { routines.Remove(r); return; }
			r.frame = running ? frame + 1 : frame; // started by the host between frames: the next frame
			r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application {
		public static int levelCount;
		public static Action<int> levelBuilder; // the host builds a level's scene, as Unity loads it
		internal static int pending = -1;

		// The scene goes at the end of the frame and the host builds the new one.
		public static void LoadLevel(int index) {
			if (index < 0 || index >= levelCount)
				System.Console.WriteLine("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
			else
				pending = index;
		}
	}
}
