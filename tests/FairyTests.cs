/*
 * Checks the fairy that follows Claire and the dialogue that Fairytext types into fairyText. Tests
 * set fields on the static Fairy.fairy and Fairytext.fairy, step frames, and then read the
 * position, sprites, sound and shown text.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FairyTests {
	static string Text { get { return Room.fairyText.GetComponent<TextMesh>().text; } }
	static bool Shown { get { return Room.fairyText.GetComponent<Renderer>().enabled; } }

	[Fact]
	public void FollowsOnTheSideClaireFacesAndAnimatesItsMood() {
		Game.Start(0);
		Game.Run(60);
		var fairy = Room.fairy.transform;
		// After 60 frames at rest the fairy is more than one unit left of Claire; after moving
		// left it is more than one unit to her right.
		Assert.True(fairy.position.x < Room.claire.transform.position.x - 1f);
		float low = Room.fairy.GetComponent<Fairy>().effectiveposition.y;
		Game.Hold("Horizontal", 1, -1f);
		Game.Run(60);
		Assert.True(fairy.position.x > Room.claire.transform.position.x + 1f);
		Fairy.fairy.flyhigh = true;
		Game.Run(60);
		// flyhigh raises effectiveposition.y by more than two units.
		Assert.True(Room.fairy.GetComponent<Fairy>().effectiveposition.y > low + 2f);
		Fairy.fairy.chosen = Fairy.fairy.angry;
		Game.Run(5);
		var seen = new HashSet<Sprite>();
		for (int i = 0; i < 20; i++) { Game.Run(1); seen.Add(Room.fairy.GetComponent<SpriteRenderer>().sprite); }
		// The sprites seen over 20 frames must be exactly the set in angry, so the animation uses
		// every frame and nothing else.
		Assert.True(seen.SetEquals(Fairy.fairy.angry));
	}

	[Fact]
	public void CutsceneFliesToItsMarkAndABumpSoundsOnlyWhenFlyingHigh() {
		Game.Start(0);
		var sound = Room.fairy.GetComponent<AudioSource>();
		// A collision while flying low is silent; the same message after flyhigh starts the bump
		// sound.
		Room.fairy.SendMessage("OnCollisionEnter2D", new Collision2D());
		Assert.False(sound.isPlaying);
		Fairy.fairy.flyhigh = true;
		Room.fairy.SendMessage("OnCollisionEnter2D", new Collision2D());
		Assert.True(sound.isPlaying);
		Fairy.fairy.Cutscene(1);
		Game.Run(1000);
		// After cutscene 1 and 1000 frames the fairy rests within one unit of that fixed point.
		Assert.True(Vector2.Distance(Fairy.fairy.effectiveposition, new Vector2(194.3335f, 265.3533f)) < 1f);
	}

	[Fact]
	public void TypesALineLetterByLetterThenTheNext() {
		Game.Start(0);
		Fairytext.fairy.Activate(0);
		Game.Run(5);
		Assert.True(Shown);
		Assert.True(Room.fairyText.GetComponent<AudioSource>().isPlaying);
		Assert.Equal(Fairy.fairy.sad, Fairy.fairy.chosen);
		// After 5 frames only one to four letters are shown.
		Assert.True(Text.Length > 0 && Text.Length < 5);
		// The arguments are reversed on purpose: the expected line must start with the shown text,
		// so the text is a prefix of it.
		Assert.StartsWith(Text, "We're really in for it this time.");
		Game.Run(66);
		Assert.Equal("We're really in for it this time.", Text);
		Game.Run(140);
		Assert.Equal("Estimated 80% chance of doom.", Text);
		// The first line uses the sad mood and the next one the alert mood.
		Assert.Equal(Fairy.fairy.alert, Fairy.fairy.chosen);
		Fairytext.fairy.Activate(16);
		Game.Run(300);
		Assert.False(Shown);
		Assert.Equal(19, Fairytext.fairy.textsequence);
	}

	[Theory]
	[InlineData(47, "2", 0, "Hey, we did it!")]
	[InlineData(47, "2", 1, "No, remember to press tab to use me!")]
	[InlineData(61, "3", 0, "There's some dihydrogen monoxide down there.")]
	[InlineData(61, "3", 1, "Why didn't you satisfy the condition?")]
	public void LinesBranchOnProgress(int id, string key, int value, string line) {
		Game.Start(1);
		PlayerPrefs.SetInt(key, value);
		Fairytext.fairy.Activate(id);
		// Two frames per letter plus 20, so "Hey, we did it!" (15 letters) gets 50 frames.
		Game.Run(2 * line.Length + 20);
		Assert.Equal(line, Text);
	}

	[Fact]
	public void GlitchLinePicksAmongFourteen() {
		var lines = new HashSet<string>();
		for (int seed = 0; seed < 10; seed++) {
			Game.Start(0, seed);
			Fairytext.fairy.Activate(117);
			Game.Run(120);
			Assert.Equal(Fairy.fairy.glitch, Fairy.fairy.chosen);
			lines.Add(Text);
		}
		// Ten seeds must produce more than three distinct lines, all shown in the glitch mood.
		Assert.True(lines.Count > 3);
	}
}
