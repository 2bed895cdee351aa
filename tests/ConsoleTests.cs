/*
 * Drives rooms through the Game helpers and checks what the console controls. Each test starts a
 * level, moves Claire onto objects, holds input axes, steps frames, and then asserts on the
 * console text, audio, latches, PlayerPrefs and the chosen door. Play meets or misses a room's
 * condition, walks Claire into a door and reports the outcome. The EachRoom theory and the other
 * tests rely on that outcome.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ConsoleTests {
	/// <summary>
	/// Looks the GUIText up on every read, so after a rebuild it reflects the new room's text
	/// object.
	/// </summary>
	static GUIText Topleft { get { return Room.topleft.GetComponent<GUIText>(); } }

	static void Tab() {
		// The key press only shows in the state after the frame that follows it.
		Input.PressKey(KeyCode.Tab);
		Game.Run(1);
	}

	static void Flip(string name) {
		// Holding Vertical for one frame is the up press; the extra frame lets the result take
		// effect after the axis is reset to zero.
		Game.At(Game.Find(name));
		Game.Hold("Vertical", 1);
		Game.Run(1);
	}

	[Fact]
	public void TabShowsTheConsoleAndMutesTheOtherSounds() {
		Game.Start(0);
		var noise = Game.Find("Noise").GetComponent<AudioSource>();
		Assert.False(Topleft.enabled);
		Tab();
		Assert.True(Topleft.enabled);
		// Room 0's console text opens with its win conditions.
		Assert.StartsWith("Win Conditions:\nA < 2\nB == True", Topleft.text);
		Assert.True(Room.claire.GetComponent<AudioSource>().mute);
		// While the console is open Claire is muted but the noise keeps playing unmuted; the
		// second Tab stops the noise and unmutes the fairy.
		Assert.True(noise.isPlaying && !noise.mute);
		Tab();
		Assert.False(Topleft.enabled);
		Assert.False(Room.fairy.GetComponent<AudioSource>().mute);
		Assert.False(noise.isPlaying);
	}

	[Fact]
	public void StaticThickensNearAMagnet() {
		Game.Start(0);
		Tab();
		var noise = Game.Find("Noise");
		Game.At(Game.Find("Magnet"));
		Game.Run(1);
		// Near the magnet the console text is almost transparent while the noise is almost fully
		// opaque and loud; back at the origin the text is fully opaque and the noise volume drops
		// to 0.
		Assert.True(Topleft.color.a < 0.1f);
		Assert.True(noise.GetComponent<GUITexture>().color.a > 0.9f && noise.GetComponent<AudioSource>().volume > 0.9f);
		Room.claire.transform.position = new Vector3(0f, 0f, 0f);
		Game.Run(1);
		Assert.Equal(1f, Topleft.color.a);
		Assert.Equal(0f, noise.GetComponent<AudioSource>().volume);
	}

	// Each room's condition met (or not), then up at the door; what happens after the fade.
	static string Play(int level, bool meet) {
		Game.Start(level);
		var door = Game.CorrectDoor();
		switch (level) {
			// In these rooms the test is the door itself, so the condition is missed by walking to
			// the wrong door.
			case 0: case 4: case 6: case 9: case 12: if (!meet) door = Game.WrongDoor(); break;
			case 1: case 2: if (meet) Tab(); break;
			case 3: case 7: if (meet) { Game.At(Room.water); Game.Run(30); } break;
			case 5: Game.Run(meet ? 530 : 10); break;
			case 8: if (meet) { Flip("3"); Flip("4"); } break;
			case 10: if (meet) Game.Run(1010); break;
			case 11: if (meet) { Game.At(Game.Find("50")); Game.Run(2); } break;
			case 13: if (meet) { Game.At(Game.Find("10000")); Game.Run(2); } break;
			case 14: if (!meet) (Object.FindObjectOfType(typeof(Cubespin)) as Cubespin).enabled = false; break;
			// Steps until whether |sin(Time.time)| < 0.4 equals meet, and then re-reads the door
			// because room 15 moves it.
			case 15: while (Mathf.Abs(Mathf.Sin(Time.time)) < 0.4f != meet) Game.Run(1); door = Game.CorrectDoor(); break;
		}
		var claire = Room.claire;
		Game.At(door);
		Game.Hold("Vertical", 1);
		Game.Run(60);
		// A different Claire instance means a new room was built, so the result reports which
		// level loaded.
		if (!ReferenceEquals(claire, Room.claire)) return "loaded " + Game.Console.levelnumber;
		return Game.Find("Fade").GetComponent<GUITexture>().color.a > 0f ? "faded" : "stayed";
	}

	[Theory]
	[InlineData(0)] [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)] [InlineData(6)] [InlineData(7)]
	[InlineData(8)] [InlineData(9)] [InlineData(10)] [InlineData(11)] [InlineData(12)] [InlineData(13)] [InlineData(14)] [InlineData(15)]
	public void EachRoomPassesOnlyWhenItsConditionsHold(int level) {
		// A met condition loads the next level, except in room 15, which only fades.
		Assert.Equal(level < 15 ? "loaded " + (level + 1) : "faded", Play(level, true));
		// A missed condition keeps rooms 0 and 14 as they are and reloads the same level in every
		// other room.
		Assert.Equal(level == 0 || level == 14 ? "stayed" : "loaded " + level, Play(level, false));
		// After both plays of room 1, keys g and b sum to 1, so exactly one of them holds a 1.
		if (level == 1) Assert.Equal(1, PlayerPrefs.GetInt("g", 0) + PlayerPrefs.GetInt("b", 0));
		// Rooms 2 to 13 store a 1 under their own level number as the key.
		if (level >= 2 && level <= 13) Assert.Equal(1, PlayerPrefs.GetInt("" + level, 0));
	}

	[Fact]
	public void LatchesAreReleased() {
		int Latches() { return GameObject.FindGameObjectsWithTag("Latch").Length; }
		Game.Start(6);
		// At height 44 one latch exists, and at height 46 it has been released.
		Room.claire.transform.position = new Vector3(0f, 44f, 0f);
		Game.Run(1);
		Assert.Equal(1, Latches());
		Room.claire.transform.position = new Vector3(0f, 46f, 0f);
		Game.Run(1);
		Assert.Equal(0, Latches());

		Game.Start(10);
		// In room 10, flipping 2 creates a latch; flipping 2 back and then 3 clears it.
		Flip("2");
		Assert.Equal(1, Latches());
		Flip("2");
		Flip("3");
		Game.Run(1);
		Assert.Equal(0, Latches());

		// Build skips the first step, so setting blue directly is seen on the first frames that
		// run.
		Game.Build(13);
		Game.Find("1").GetComponent<Switch>().blue = true;
		Game.Run(2);
		Assert.Equal(1, Latches());
		Flip("1");
		Game.Run(1);
		Assert.Equal(0, Latches());
	}

	[Fact]
	public void TheRightDoorIsRandomNeverFalseAndATrueDoorWins() {
		var chosen = new HashSet<string>();
		// Ten seeds must give more than one distinct correct door across runs.
		for (int seed = 0; seed < 10; seed++) {
			Game.Start(4, seed);
			chosen.Add(Game.CorrectDoor().name);
			Game.Build(4, seed);
			// With gooddoor and baddoor both renamed FALSEDOOR, the console falls back to the
			// object named door.
			Game.Find("gooddoor").name = "FALSEDOOR";
			Game.Find("baddoor").name = "FALSEDOOR";
			Game.Run(1);
			Assert.Equal("door", Game.CorrectDoor().name);
		}
		Assert.True(chosen.Count > 1);
		Game.Build(4);
		// An object tagged TrueDoor is taken as the correct door over the named ones.
		var exit = new GameObject("exit") { tag = "TrueDoor" };
		Game.Run(1);
		Assert.Same(exit, Game.CorrectDoor());
	}

	[Fact]
	public void Room15MovesTheRightDoorEvery500Steps() {
		Game.Start(15);
		// Start already stepped once, so these 499 steps reach step 500, when a move is due.
		Game.Run(499);
		foreach (float x in new[] { 0f, 24f, 29f, 12f }) {
			Room.claire.transform.position = new Vector3(x, 0f, 0f);
			var last = Game.CorrectDoor();
			// The door nearest Claire, leaving out the current one, must not be chosen as the next
			// door.
			var nearest = GameObject.FindGameObjectsWithTag("Door").Where(d => d != last)
				.OrderBy(d => Mathf.Abs(d.transform.position.x - x)).First();
			Game.Run(499);
			Assert.Same(last, Game.CorrectDoor());
			Game.Run(1);
			Assert.NotSame(last, Game.CorrectDoor());
			Assert.NotSame(nearest, Game.CorrectDoor());
		}
	}

	[Fact]
	public void Room0ResetsProgress() {
		// Build without Start, so the prefs set here exist before room 1's first step runs.
		Game.Build(1);
		PlayerPrefs.SetInt("3", 1);
		PlayerPrefs.SetInt("g", 1);
		Game.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("3", 0));
		// Room.Build leaves the engine and seed as they are; one step in room 0 clears both keys.
		Room.Build(0);
		Game.Run(1);
		Assert.Equal(0, PlayerPrefs.GetInt("3", 0) + PlayerPrefs.GetInt("g", 0));
	}
}
