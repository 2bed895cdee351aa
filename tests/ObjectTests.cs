/*
 * Checks the room objects that the console reads: coins, switches, water, the fade, and scenery
 * such as the camera, the kube and the floor. Each test starts a level, places Claire, steps
 * frames and asserts on positions, colours, sounds and Console.console values.
 */
using UnityEngine;
using Xunit;

public class ObjectTests {
	[Fact]
	public void ACoinAddsItsValueOnceSpawnsItsEffectAndGoes() {
		Game.Start(11);
		var coin = Game.Find("50");
		// A fresh sparkle makes the spawned effect countable by Unity's "(Clone)" name.
		coin.GetComponent<Coin>().cointhing = new GameObject("sparkle");
		Game.At(coin);
		Game.Run(1);
		Room.claire.transform.position = new Vector3(0f, 0f, 0f);
		Game.Run(1);
		// Leaving and touching the coin again must not add its value twice: coins stay at 50 and
		// only one sparkle exists.
		Game.At(coin);
		Game.Run(1);
		Assert.Equal(50f, Console.console.coins);
		Assert.Single((Transform[])Object.FindObjectsOfType(typeof(Transform)), t => t.name == "sparkle(Clone)");
		Game.Run(5);
		// Unity's == reports a destroyed object as null.
		Assert.True(coin == null);
	}

	[Fact]
	public void UpNearASwitchFlipsItOncePerPress() {
		Game.Start(8);
		var s = Game.Find("2").GetComponent<Switch>();
		Game.At(Game.Find("2"), 3f);
		// Three units above the switch, pressing up does not flip it.
		Game.Hold("Vertical", 1);
		Assert.False(s.blue);
		Game.At(Game.Find("2"));
		Game.Run(1);
		// The console text ends with C: 01101 before the flip and with C: 00101 after it.
		Assert.EndsWith("C: 01101", Room.topleft.GetComponent<GUIText>().text);
		// Ten held frames still flip once, so blue changes only once per press.
		Game.Hold("Vertical", 10);
		Assert.True(s.blue);
		Game.Run(1);
		Assert.EndsWith("C: 00101", Room.topleft.GetComponent<GUIText>().text);
		Game.Hold("Vertical", 1);
		Assert.False(s.blue);
	}

	[Fact]
	public void WaterDrainsTheBarAndLeavingRefillsIt() {
		Game.Start(3);
		var sound = Room.water.GetComponent<AudioSource>();
		var bar = Game.Find("Bar").transform;
		Game.At(Room.water);
		Game.Run(10);
		Assert.True(sound.isPlaying && sound.volume > 0.1f);
		// After 10 frames in water the bar's y scale lies between 1 and 30, and after 30 more both
		// inwater and the bar reach 0.
		Assert.InRange(bar.localScale.y, 1f, 30f);
		Game.Run(30);
		Assert.Equal(0f, Console.console.inwater);
		Assert.Equal(0f, bar.localScale.y);

		Game.Start(3);
		sound = Room.water.GetComponent<AudioSource>();
		bar = Game.Find("Bar").transform;
		Game.At(Room.water);
		Game.Run(10);
		float low = Console.console.inwater;
		Room.claire.transform.position = new Vector3(0f, 0f, 0f);
		Game.Run(60);
		Assert.True(Console.console.inwater > low);
		// After 60 frames away, inwater has risen and the bar's y scale exceeds 69 times the
		// earlier inwater value.
		Assert.True(bar.localScale.y > low * 69f);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void FadeGoesToBlackOnceThenLoadsTheNextLevel() {
		Game.Start(3);
		var black = Game.Find("Fade").GetComponent<GUITexture>();
		var claire = Room.claire;
		fade.Fade.Go(3);
		Game.Run(25);
		Assert.InRange(black.color.a, 0.3f, 0.7f);
		// A second Go while fading does not restart it: alpha keeps climbing and level 4 loads,
		// not 7.
		fade.Fade.Go(7);
		Game.Run(1);
		Assert.True(black.color.a > 0.5f);
		Game.Run(29);
		Assert.NotSame(claire, Room.claire);
		Assert.Equal(4, Game.Console.levelnumber);
		claire = Room.claire;
		Game.Run(60);
		// After the load, 60 more frames keep the same Claire, so the fade fires only once.
		Assert.Same(claire, Room.claire);
	}

	[Fact]
	public void Scenery() {
		Game.Start(0);
		var camera = Camera.main;
		var kube = Game.Find("DETHKUBE").transform;
		var wall = Game.Find("Wall").renderer.material;
		var door = Game.Find("door").GetComponent<SpriteRenderer>();
		var platform = Game.Find("Platform").transform;
		var pulse = Game.Find("Pulse").renderer.material;
		var bricks = Game.Find("Floor");
		// The floor texture repeats 50 times along x and 0 along y.
		Assert.Equal(new Vector2(50f, 0f), bricks.renderer.material.mainTextureScale);
		Room.claire.transform.position = new Vector3(3f, 0f, 0f);
		Game.Run(10);
		// At x 3 the camera stays at 0; near gooddoor after 100 frames it has panned past 5 with
		// an orthographic size of about 11.5.
		Assert.Equal(0f, camera.transform.position.x);
		var sprite = door.sprite;
		float alpha = pulse.color.a, y = platform.position.y;
		Game.At(Game.Find("gooddoor"));
		Game.Run(100);
		Assert.True(camera.transform.position.x > 5f);
		Assert.Equal(11.5f, camera.orthographicSize, 1);
		Assert.True(wall.color.g > wall.color.r);
		Assert.NotEqual(sprite, door.sprite);
		Assert.Contains(door.sprite, door.GetComponent<Door>().frames);
		Assert.NotEqual(alpha, pulse.color.a);
		Assert.NotEqual(y, platform.position.y);
		Assert.True(kube.position.x > 3f && kube.position.y > 1.5f);
		var before = kube.rotation;
		var target = Quaternion.LookRotation(kube.position - Room.claire.transform.position);
		Game.Run(1);
		// Each frame the kube turns one degree closer to facing Claire, to one decimal place.
		Assert.Equal(Quaternion.Angle(before, target) - 1f, Quaternion.Angle(kube.rotation, target), 1);
		camera.GetComponent<Camerapan>().dethshake = true;
		bricks.GetComponent<Bricks>().DethFade = true;
		Game.Run(1);
		Assert.NotEqual(0f, camera.transform.rotation.z);
		// dethshake tilts the camera and DethFade brings the floor's alpha below 0.5 within one
		// frame.
		Assert.True(bricks.renderer.material.color.a < 0.5f);
	}
}
