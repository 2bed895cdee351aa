/*
 * xUnit tests that play Claire through room 0 and check her position, facing, sprite, velocity,
 * deaths, Saiyan mode and the closing dialogue. Each test, and each Peak run, calls Game.Start(0)
 * before reading Room's static objects. Frames run through Game's helpers, or messages go straight
 * to Claire as Room.Step would send them. Sprites are compared by reference, the only equality
 * Object has.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ClaireTests {
	/// <summary>
	/// Read anew on each use rather than cached, so they follow whatever object Room.claire holds
	/// at that moment.
	/// </summary>
	static SpriteRenderer Sprite { get { return Room.claire.GetComponent<SpriteRenderer>(); } }
	static Rigidbody2D Body { get { return Room.claire.GetComponent<Rigidbody2D>(); } }

	[Fact]
	public void WalksTurnsAndJumps() {
		Game.Start(0);
		Game.Hold("Horizontal", 30);
		Assert.True(Room.claire.transform.position.x > 3f);
		Assert.True(Game.Claire.rightface);
		Assert.Contains(Sprite.sprite, Game.Claire.walking);
		Game.Hold("Horizontal", 30, -1f);
		Assert.False(Game.Claire.rightface);
		Assert.Contains(Sprite.sprite, Game.Claire.walkingleft);
		Game.Hold("A", 5);
		Assert.True(Room.claire.transform.position.y > 1f);
		Assert.Equal(Game.Claire.jumpingleft, Sprite.sprite);
	}

	[Fact]
	public void JumpRisesHigherWhileAHeldAndOnlyFromTheGround() {
		float Peak(int held) {
			Game.Start(0);
			Game.Hold("A", held);
			float top = 0f;
			// Tracks the highest y over 100 frames, which is 2 s at 0.02 s a frame.
			for (int i = 0; i < 100; i++) { Game.Run(1); top = Mathf.Max(top, Room.claire.transform.position.y); }
			return top;
		}
		float tapped = Peak(1), held = Peak(30);
		Assert.True(held > tapped + 1f);
		Game.Start(0);
		Game.Hold("A", 1);
		// Three frames in the air, then a second press, which must leave vy below its value from
		// before that press.
		Game.Run(3);
		float vy = Body.velocity.y;
		Game.Hold("A", 1);
		Assert.True(Body.velocity.y < vy);
	}

	[Fact]
	public void SideContactAllowsAWallJumpAwayFromTheWall() {
		Game.Start(0);
		Game.Hold("A", 1);
		Game.Run(5);
		// The test expects a jump from a contact with normal (-1, 0) to go left and up, at more
		// than 20 on each axis.
		var wall = new Collision2D { collider = Room.claire.GetComponent<Collider2D>(), contacts = new[] { new ContactPoint2D { normal = new Vector2(-1f, 0f) } } };
		Room.claire.SendMessage("OnCollisionEnter2D", wall);
		Assert.Equal(Game.Claire.walling, Sprite.sprite);
		Game.Hold("A", 1);
		Assert.True(Body.velocity.x < -20f);
		Assert.True(Body.velocity.y > 20f);
	}

	[Fact]
	public void SpeedIsCapped() {
		Game.Start(0);
		Body.velocity = new Vector2(2000f, -3000f);
		Game.Run(1);
		Assert.True(Body.velocity.x <= 500f);
		// Lifted to y = 100 because Room.Step's floor check zeroes vy whenever y is at or below
		// ground and vy is not positive. Up here, only the cap can keep vy at -1000 or above.
		Room.claire.transform.position = new Vector3(0f, 100f, 0f);
		Body.velocity = new Vector2(0f, -3000f);
		Game.Run(1);
		Assert.True(Body.velocity.y >= -1000f);
	}

	[Fact]
	public void SpikesKillHer() {
		Game.Start(0);
		Game.At(Game.Find("Spikes"));
		Game.Run(30);
		var bear = Game.Claire;
		Assert.False(bear.inputallowed);
		Assert.True(bear.blood.particleSystem.enableEmission);
		Assert.True(bear.blood.particleSystem.particleCount > 0);
		Assert.True(bear.blood.GetComponent<AudioSource>().enabled && bear.bloodsound.GetComponent<AudioSource>().enabled);
		// For a turn about z alone, a z above 0.1 means more than 2·asin(0.1) ≈ 11.5°.
		Assert.True(Mathf.Abs(Room.claire.transform.rotation.z) > 0.1f);
		float x = Room.claire.transform.position.x;
		Game.Hold("Horizontal", 20);
		Assert.True(Room.claire.transform.position.x < x + 0.5f);
	}

	[Theory]
	[InlineData("Wizardkill")]
	[InlineData("Fry")]
	[InlineData("Drown")]
	[InlineData("squishdeath")]
	public void EachDeathStopsInput(string death) {
		Game.Start(0);
		Room.claire.SendMessage(death);
		Game.Run(2);
		Assert.False(Game.Claire.inputallowed);
		Assert.True(Game.Claire.blood.particleSystem.enableEmission);
		Assert.Equal(death == "squishdeath", Room.claire.transform.localScale.x < 0.5f);
	}

	[Fact]
	public void DeathContactKillsAndAProjectileCostsOneOfFiveInSaiyanMode() {
		Collision2D Hit(string name) {
			var o = new GameObject(name) { tag = "Death" };
			return new Collision2D { collider = o.AddComponent<Collider2D>(), contacts = new ContactPoint2D[0] };
		}
		Game.Start(0);
		Room.claire.SendMessage("OnCollisionEnter2D", Hit("Saw"));
		Assert.False(Game.Claire.inputallowed);

		Game.Start(0);
		Game.Claire.superinputallowed = true;
		Game.Hold("A", 1);
		Game.Run(40);
		// After 40 frames in Saiyan mode, four projectile hits leave no blood, while the fifth
		// brings it.
		for (int i = 0; i < 4; i++) Room.claire.SendMessage("OnCollisionEnter2D", Hit("Projectile"));
		Game.Run(2);
		Assert.True(Game.Claire.blood.particleSystem.particleCount == 0);
		Room.claire.SendMessage("OnCollisionEnter2D", Hit("Projectile"));
		Game.Run(2);
		Assert.True(Game.Claire.blood.particleSystem.particleCount > 0);
	}

	[Fact]
	public void SaiyanModeAtTheApexAndBack() {
		Game.Start(0);
		var bear = Game.Claire;
		bear.superinputallowed = true;
		Game.Hold("A", 1);
		Game.Run(40);
		Assert.True(bear.super.renderer.enabled);
		Assert.False(Sprite.enabled);
		Assert.True(bear.light1.particleSystem.enableEmission);
		Assert.Equal(0.5f, bear.light1.particleSystem.startLifetime);
		Assert.Equal(2f, Camera.main.GetComponent<Camerapan>().mod);
		bear.SaiyanOff();
		Assert.False(bear.super.renderer.enabled);
		Assert.True(Sprite.enabled);
		Assert.True(bear.inputallowed);
		Assert.False(bear.light1.particleSystem.enableEmission);
	}

	[Fact]
	public void SaiyanJumpsTwice() {
		Game.Start(0);
		Game.Claire.superinputallowed = true;
		Game.Hold("A", 1);
		Game.Run(200);
		// After 200 frames (4 s) she must be back on the floor, where Room.Step sets y exactly to
		// ground, which is 0 in room 0.
		Assert.Equal(0f, Room.claire.transform.position.y);
		Game.Hold("A", 1);
		Assert.True(Body.velocity.y > 15f);
		Assert.Equal(Game.Claire.saiyanjump, Game.Claire.super.GetComponent<SpriteRenderer>().sprite);
		Game.Run(1);
		Game.Hold("A", 1);
		Assert.True(Body.velocity.y > 45f);
		Assert.Equal(Game.Claire.saiyanfly, Game.Claire.super.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void TheEnding() {
		Game.Start(0);
		Game.Claire.Activate(-108);
		var said = new HashSet<string>();
		var fairyText = Room.fairyText.GetComponent<TextMesh>();
		var fade = Game.Find("Fade").GetComponent<GUITexture>();
		// GUITexture colour starts all zero, so this runs until the fade begins, for at most 6000
		// frames (120 s), gathering every line either speaker shows.
		for (int i = 0; i < 6000 && fade.color.a == 0f; i++) {
			Game.Run(1);
			said.Add("Claire: " + Game.Claire.rudetext.GetComponent<TextMesh>().text);
			said.Add("fairy: " + fairyText.text);
		}
		Assert.Contains("Claire: .. It's all gone.", said);
		Assert.Contains("fairy: You have to survive.", said);
		Assert.Contains("Claire: If you have all the answers..\nThen why?", said);
		Assert.Contains("fairy: ...", said);
		Assert.Contains("Claire: That's what I thought.", said);
		Assert.True(Fairy.fairy.start);
		Assert.True(Room.fairy.GetComponent<Rigidbody2D>().velocity.y < -5f);
		Assert.True(fade.color.a > 0f);
		var claire = Room.claire;
		Game.Run(60);
		// fade.cs adds 0.02 to alpha each frame, so about 50 frames bring it to 1. The same claire
		// means no level load rebuilt the room, because Engine.Frame calls Room.Build for a load
		// and Build replaces claire.
		Assert.Equal(1f, fade.color.a, 1);
		Assert.Same(claire, Room.claire);
	}
}
