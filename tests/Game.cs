/*
 * Static helpers that drive the game from the tests: build a room with a fixed random seed, step
 * frames, set input axes, move Claire and look up objects and the console's private door field.
 * All of them share the static Room, Engine and Input state.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays a room that the example's builder makes, as the example host does.
static class Game {
	/// <summary>
	/// Read on every call so a rebuilt room's console is used.
	/// </summary>
	public static Console Console { get { return Room.console.GetComponent<Console>(); } }
	public static RudeBear Claire { get { return Room.claire.GetComponent<RudeBear>(); } }

	public static void Build(int level, int seed = 1) {
		Engine.Reset();
		// A fixed seed makes random choices, such as the correct door, repeat for the same seed.
		UnityEngine.Random.seed = seed;
		Room.Build(level);
	}

	public static void Start(int level, int seed = 1) {
		Build(level, seed);
		// One step runs the new room's first frame.
		Room.Step();
	}

	public static void Run(int frames) {
		for (int i = 0; i < frames; i++) Room.Step();
	}

	public static void Hold(string axis, int frames, float value = 1f) {
		Input.SetAxis(axis, value);
		Run(frames);
		// The axis returns to 0 so later frames see no input.
		Input.SetAxis(axis, 0f);
	}

	public static void At(GameObject o, float dy = 0f) {
		var p = o.transform.position;
		// Keeps Claire's z at 0 and offsets only y by dy.
		Room.claire.transform.position = new Vector3(p.x, p.y + dy, 0f);
	}

	public static GameObject Find(string name) {
		// Returns the first Transform with that name; First throws if none matches.
		return ((Transform[])Object.FindObjectsOfType(typeof(Transform))).First(t => t.name == name).gameObject;
	}

	public static T Private<T>(object o, string field) {
		return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
	}

	public static GameObject CorrectDoor() { return Private<GameObject>(Console, "CorrectDoor"); }
	/// <summary>
	/// Calls CorrectDoor for each candidate and returns the first Door-tagged object that is not
	/// it.
	/// </summary>
	public static GameObject WrongDoor() { return GameObject.FindGameObjectsWithTag("Door").First(d => d != CorrectDoor()); }
}
