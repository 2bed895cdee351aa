/*
 * Builds a level's room as game objects with blank art, then drives it a frame at a time. Build
 * fills the public statics that Program and the tests read, and it registers itself as
 * Application.levelBuilder, so a level load inside Engine.Frame rebuilds the room. Step runs one
 * engine frame and then finds the contacts that Rigidbody2D does not: it holds Claire on a floor
 * at height ground and sends collision and trigger messages. Build must run before Step, which
 * reads claire and floor.
 */
using System.Collections.Generic;
using UnityEngine;

// The scenes' part: builds a level's room in code, as its Unity scene would, with blank placeholder art,
// and delivers the contacts that Unity's physics would: a floor (at y = 0) and the triggers Claire touches.
public static class Room {
	public static GameObject claire, fairy, fairyText, console, topleft, water;
	static Collider2D floor;
	/// <summary>
	/// Whether Claire was on the floor after the last Step; it picks Enter or Stay and sets off the
	/// single Exit.
	/// </summary>
	static bool grounded;
	static float ground; // room 10 is won below y = 0, so its room stands lower
	/// <summary>
	/// Triggers Claire was within reach of after the last Step, used to tell Enter from Stay and to
	/// send Exit.
	/// </summary>
	static HashSet<Collider2D> inside = new HashSet<Collider2D>();

	public static void Build(int level) {
		Application.levelCount = 16;
		Application.levelBuilder = Build;
		// Reset here because a rebuild inside a frame skips Engine.Reset; a stale true would give
		// the new Claire Stay instead of Enter when she first lands.
		grounded = false;
		inside.Clear();
		ground = level == 10 ? -2f : 0f;

		claire = Make("RudeBear", 0f, 0f);
		var bear = claire.AddComponent<RudeBear>();
		claire.AddComponent<SpriteRenderer>();
		claire.AddComponent<Rigidbody2D>();
		claire.AddComponent<AudioSource>();
		claire.AddComponent<Collider2D>();
		Placeholders(bear);
		bear.rudetext = Child(claire, "rudetext");
		bear.rudetext.AddComponent<TextMesh>();
		bear.rudetext.AddComponent<Renderer>();
		bear.super = Child(claire, "super");
		bear.super.AddComponent<SpriteRenderer>().enabled = false;
		bear.light1 = Child(claire, "light1");
		bear.light1.AddComponent<ParticleSystem>().enableEmission = false;
		bear.light2 = Child(claire, "light2");
		bear.light2.AddComponent<ParticleSystem>().enableEmission = false;
		bear.blood = Child(claire, "blood");
		bear.blood.AddComponent<ParticleSystem>().enableEmission = false;
		bear.blood.AddComponent<AudioSource>().enabled = false;
		bear.bloodsound = Child(claire, "bloodsound");
		bear.bloodsound.AddComponent<AudioSource>().enabled = false;

		var camera = Make("Main Camera", 0f, 0f, "MainCamera");
		camera.AddComponent<Camera>().orthographicSize = 20f;
		camera.AddComponent<Camerapan>();

		fairy = Make("Fairy", -2f, 1.5f);
		Placeholders(fairy.AddComponent<Fairy>());
		fairy.AddComponent<SpriteRenderer>();
		fairy.AddComponent<AudioSource>();
		fairy.AddComponent<PolygonCollider2D>().enabled = false;
		fairyText = Make("FairyText", 0f, 4f);
		fairyText.AddComponent<Fairytext>();
		fairyText.AddComponent<TextMesh>();
		fairyText.AddComponent<Renderer>().enabled = false;
		fairyText.AddComponent<AudioSource>();

		console = Make("Console", 0f, 0f);
		var script = console.AddComponent<Console>();
		script.levelnumber = level;
		Placeholders(script);
		Child(console, "Console").AddComponent<GUITexture>();
		topleft = Child(console, "Topleft");
		topleft.AddComponent<GUIText>();
		Child(console, "PressTab").AddComponent<GUIText>().text = "Press Tab";
		Child(console, "Face").AddComponent<GUITexture>();
		var noise = Child(console, "Noise");
		noise.AddComponent<GUITexture>();
		noise.AddComponent<AudioSource>();
		Child(console, "Bar");
		Make("Fade", 0f, 0f).AddComponent<GUITexture>().gameObject.AddComponent<fade>();

		foreach (var (name, x) in new[] { ("gooddoor", 10f), ("baddoor", 20f), ("door", 30f) }) {
			var door = Make(name, x, 0f, "Door");
			door.AddComponent<SpriteRenderer>();
			Placeholders(door.AddComponent<Door>());
		}
		for (int i = 1; i <= 5; i++) Make("" + i, -5f - 5f * i, 0f, "Switch").AddComponent<Switch>();
		// Only the coins, the water and the spikes are triggers, so only they get trigger messages
		// from Step; each sits at least 40 from Claire's start, so none is touched at first.
		Trigger(Make("50", -40f, 0f)).AddComponent<Coin>();
		Trigger(Make("10000", -50f, 0f)).AddComponent<Coin>();
		water = Trigger(Make("Water", 40f, 0f));
		water.AddComponent<Drown>();
		water.AddComponent<AudioSource>();
		Trigger(Make("Spikes", -60f, 0f, "Death"));
		Make("Magnet", -70f, 0f, "Magnet").AddComponent<MagneticField>();
		Make("k1", 5f, 3f, "Latch");
		Make("DETHKUBE", 0f, 10f).AddComponent<Cubespin>();
		var wall = Make("Wall", 0f, 20f, "Colour");
		wall.AddComponent<Renderer>();
		wall.AddComponent<Colourer>();
		Make("Platform", 15f, 10f).AddComponent<Platform>();
		Make("Pulse", 0f, 15f).AddComponent<Renderer>().gameObject.AddComponent<Pulse>();
		var bricks = Make("Floor", 0f, -0.5f);
		bricks.transform.localScale = new Vector3(200f, 1f, 1f);
		bricks.AddComponent<Renderer>();
		bricks.AddComponent<Bricks>();
		floor = bricks.AddComponent<Collider2D>();
	}

	// One frame, then the contacts that it made.
	public static void Step() {
		var before = claire;
		Engine.Frame();
		// A level load in that frame replaced claire. The new room's contacts begin on the next
		// Step, after its scripts' Start has run.
		if (claire != before) return;
		var body = claire.GetComponent<Rigidbody2D>();
		var p = claire.transform.position;
		// Resting still dips every frame: gravity gives vy = -9.81 × 0.02 = -0.1962, which moves
		// her 0.0039 below ground, so she is snapped back and sent Stay on each frame she stands.
		if (p.y <= ground && body.velocity.y <= 0f) {
			claire.transform.position = new Vector3(p.x, ground, p.z);
			body.velocity = new Vector2(body.velocity.x, 0f);
			var contact = new Collision2D { collider = floor, contacts = new[] { new ContactPoint2D { normal = new Vector2(0f, 1f) } } };
			claire.SendMessage(grounded ? "OnCollisionStay2D" : "OnCollisionEnter2D", contact);
			grounded = true;
		}
		else if (grounded) {
			grounded = false;
			claire.SendMessage("OnCollisionExit2D", new Collision2D { collider = floor });
		}
		// Reach is a distance under 1 between centres, whatever the collider's size. At x = -39.5
		// Claire is 0.5 from the coin at -40 and gets Enter, then Stay; at -41.2 she is 1.2 away
		// and gets Exit.
		foreach (Collider2D other in Object.FindObjectsOfType(typeof(Collider2D))) {
			if (!other.isTrigger) continue;
			bool near = Vector2.Distance(claire.transform.position, other.transform.position) < 1f, was = inside.Contains(other);
			if (!near && !was) continue;
			string message = !near ? "OnTriggerExit2D" : was ? "OnTriggerStay2D" : "OnTriggerEnter2D";
			if (near) inside.Add(other); else inside.Remove(other);
			other.gameObject.SendMessage(message, claire.GetComponent<Collider2D>());
			claire.SendMessage(message, other);
		}
	}

	static GameObject Make(string name, float x, float y, string tag = "Untagged") {
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, ground + y, 0f);
		return o;
	}

	static GameObject Child(GameObject parent, string name) {
		var o = Make(name, 0f, 0f);
		o.transform.parent = parent.transform;
		// Set after parenting, since the parent setter keeps the world position; this puts the
		// child exactly on its parent.
		o.transform.localPosition = new Vector3(0f, 0f, 0f);
		return o;
	}

	static GameObject Trigger(GameObject o) {
		o.AddComponent<Collider2D>().isTrigger = true;
		return o;
	}

	// Blank art for every sprite, sprite set and texture set that the scene would assign.
	static void Placeholders(MonoBehaviour script) {
		foreach (var field in script.GetType().GetFields()) {
			// Each single sprite is its own object and Sprite equality is by reference, so tests
			// can tell one named sprite from another.
			if (field.FieldType == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
			else if (field.FieldType == typeof(Sprite[])) field.SetValue(script, new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() });
			else if (field.FieldType == typeof(Texture[])) field.SetValue(script, new[] { new Texture(), new Texture(), new Texture(), new Texture() });
		}
	}
}
